/*
 * Represents a window on the plan with a Null shape type and no name. It has no dependent or
 * connected elements. Its type is always Window, assigning a type has no effect, and it uses the
 * namespace "Window".
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.Shapes;

namespace DaliControl.Core.RoomWindows
{
    /// <summary>
    /// Class to create room windows
    /// </summary>
    [Serializable]
    public class RoomWindow : PlanElement, IRoomWindow
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RoomWindow() 
            : base()
        {
            // The shape goes through the Shape setter, so the base class subscribes to its vertex
            // changes.
            Shape = ShapeFactory.CreateNewShape(ShapeType.Null);
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="other"></param>
        public RoomWindow(RoomWindow other)
            : base(other)
        {
        }

        public override object Clone() {
            return new RoomWindow(this);
        }

        /// <summary>
        /// not intended for windows, just return empty list
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<IPlanElement> GetDependentPlanElements()
        {
            return new List<IPlanElement>();
        }

        /// <summary>
        /// GetUsedNames adds nothing to the result list.
        /// </summary>
        public override void GetUsedNames(IList<string> result) {
            // windows have no name so nothing to return
        }

        /// <summary>
        /// A new empty list is returned on every call, so changing it affects nothing.
        /// </summary>
        public override List<IPlanElement> ConnectedPlanElements {
            get {return new List<IPlanElement>();}
        }

        public override PlanElementType PlanElementType {
            get {
                return PlanElementType.Window;
            }
            // The setter is empty, so the type stays Window whatever is assigned.
            set {
            }
        }

        public override string NamespaceID {
            get { return "Window"; }
        }
    }
}
