/*
 * Drag handle bound to one plan element that is given at construction. Subclasses decide how its
 * position follows that element through UpdatePosition, and the doUpdate flag is passed on to
 * them.
 */
using DaliControl.Core;

namespace DaliControl.Controls.PlanningView.EditElements
{
  abstract class PlanElementDragHandleEditElement : BaseDragHandleEditElement
  {
    #region constructor

    public PlanElementDragHandleEditElement(PlanningViewControl planningView, 
      object tag, IPlanElement planElement)
      : base(planningView, tag)
    {
      this.planElement = planElement;
    }

    #endregion


    #region Properties

    public override IPlanElement PlanElement
    {
      get { return planElement; }
    }

    #endregion


    #region methods

    public abstract void UpdatePosition(bool doUpdate);
    
    #endregion

    #region Fields

    private IPlanElement planElement;

    #endregion
  }
}
