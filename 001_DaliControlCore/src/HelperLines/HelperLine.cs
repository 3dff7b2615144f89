/*
 * Implements a nameless line on the plan. It starts with a line shape, has no dependent or
 * connected elements and cannot be renamed. It always reports HelperLine as its type, and
 * assigning a type has no effect.
 */
using System.Collections.Generic;
using DaliControl.Core.Shapes;
using DaliControl.Core.Util;

namespace DaliControl.Core.HelperLines {

    /// <summary>
    /// Implements a helper line.
    /// </summary>
    public class HelperLine : PlanElement, IHelperLine {
        public HelperLine()
            : base() {
            // The shape goes through the Shape setter, so the base class subscribes to its vertex
            // changes and marks the new line dirty.
            Shape = ShapeFactory.CreateNewShape(ShapeType.Line);
        }

        /// <summary>
        /// The copy shares the original's shape instance, because the base copy constructor copies
        /// the reference.
        /// </summary>
        public HelperLine(HelperLine other) : base(other) {}

        public override IEnumerable<IPlanElement> GetDependentPlanElements() {
            return new List<IPlanElement>();
        }

        public override object Clone() {
            return new HelperLine(this);
        }

        public override void GetUsedNames(IList<string> result) {
            // HelperLine has no name so nothing to return
        }

        public override PlanElementType PlanElementType {
            get {
                return PlanElementType.HelperLine;
            }
            // The setter is empty, so the type stays HelperLine whatever is assigned.
            set {
            }
        }

        public override List<IPlanElement> ConnectedPlanElements {
            get {return new List<IPlanElement>();}
        }

        public override bool CanRename {
            get {
                return false;
            }
        }
    }

}
