/*
 * A room on the plan, drawn as a rectangle or a polygon. The plan elements placed in it (devices,
 * light fixtures, doors, windows, helper lines) are those whose placement names this room; the doors
 * and windows on its edges and the helper lines in it depend on it and go when it is deleted, the
 * other elements stay on the floor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.HelperLines;
using DaliControl.Core.Repository;
using DaliControl.Core.RoomWindows;
using DaliControl.Core.Shapes;

namespace DaliControl.Core.Rooms
{
    [Serializable]
    public class Room : PlanElement, IRoom
    {
        private PlanElementType planElementType;

        public Room()
            : base()
        {
            Shape = ShapeFactory.CreateNewShape(ShapeType.Rectangle);
        }

        public Room(Room other)
            : base(other)
        {
            planElementType = other.planElementType;
        }

        public override object Clone()
        {
            return new Room(this);
        }

        public IEnumerable<IPlanElement> GetPlanElements()
        {
            return RepositoryService.GetPlanElementRepository()
                .Where(pe => !ReferenceEquals(pe.Placement, null) && pe.Placement.Room == this)
                .ToList();
        }

        public override IEnumerable<IPlanElement> GetDependentPlanElements()
        {
            return GetPlanElements().Where(pe => pe is IRoomDoor || pe is IRoomWindow || pe is IHelperLine).ToList();
        }

        public override List<IPlanElement> ConnectedPlanElements
        {
            get { return new List<IPlanElement>(); }
        }

        public override PlanElementType PlanElementType
        {
            get { return planElementType; }
            set { planElementType = value; }
        }

        public override string NamespaceID
        {
            get { return "Room"; }
        }
    }
}
