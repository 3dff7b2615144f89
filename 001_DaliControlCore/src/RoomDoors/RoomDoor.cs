/*
 * Represents a door on the plan with a Null shape type and no name. It has no dependent or
 * connected elements. Its type is always Door, assigning a type has no effect, and it uses the
 * namespace "Door".
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.Shapes;

namespace DaliControl.Core.RoomDoors
{
    /// <summary>
    /// Class to create room doors
    /// </summary>
    [Serializable]
    public class RoomDoor : PlanElement, IRoomDoor
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public RoomDoor() 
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
        public RoomDoor(RoomDoor other)
            : base(other)
        {
        }

        public override object Clone()
        {
            return new RoomDoor(this);
        }

        /// <summary>
        /// not intended for doors, just return empty list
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
            // doors have no name so nothing to return
        }

        /// <summary>
        /// A new empty list is returned on every call, so changing it affects nothing.
        /// </summary>
        public override List<IPlanElement> ConnectedPlanElements {
            get {return new List<IPlanElement>();}
        }


        public override PlanElementType PlanElementType {
            get {
                return PlanElementType.Door;
            }
            // The setter is empty, so the type stays Door whatever is assigned.
            set {
            }
        }

        public override string NamespaceID {
            get { return "Door"; }
        }
    }
}
