/*
 * Base for edit elements tied to a plan element. The selected state is read from the shared
 * "Default" selection of SelectionManager, so an element counts as selected exactly when its
 * PlanElement is in that set.
 */
using System.Linq;

using DaliControl.Core;
using GeometryLib;
using DaliControl.Controls.PlanningView;

namespace DaliControl.Controls.PlanningView.EditElements
{
    internal abstract class PlanElementEditElement : BaseEditElement
    {      
        public PlanElementEditElement(PlanningViewControl planningView) : base(planningView)
        {                      
        }

        public override bool Selected
        {
            get { return DaliControl.Core.Selections.SelectionManager.Instance.Get("Default").Contains(PlanElement); }
        }

        public abstract IPlanElement PlanElement
        {
            get;
        }
    }
}
