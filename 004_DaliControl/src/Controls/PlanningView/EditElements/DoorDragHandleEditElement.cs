/*
 * Drag handle for a door, of one of four kinds: Start, End, Flip or Move. The handle finds the
 * edit element of the door's room by scanning the view's element tree, then computes the door
 * geometry with it. It then places itself on one point of that geometry. Start and End switch
 * between the center and ArcStart depending on the orientation, Flip sits on ArcEnd and Move sits
 * on the arc centroid. The position is set at construction, again by UpdatePosition, and by
 * room_Changed on geometry or placement changes.
 */
using System.Windows.Forms;
using DaliControl.Core;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.EditElements
{
    internal class DoorDragHandleEditElement : BaseDragHandleEditElement
    {
        private RoomDoorEditElement roomDoorEditElement;
        private RoomEditElement roomEditElement;

        public enum DoorDragHandleId
        {
            Start, 
            End,   
            Flip,  
            Move,  
        }

        /// <summary>
        /// The door's room as of the last position update.
        /// </summary>
        private IRoom room;

        public DoorDragHandleEditElement(PlanningViewControl planningView, RoomDoorEditElement roomDoorEditElement, DoorDragHandleId id) : base(planningView, id)
        {
            this.roomDoorEditElement = roomDoorEditElement;
            UpdatePositionInternal();
        }

        private void room_Changed(object sender, CommonChangedEventArgs<Core.Common.ICommon> e)
        {
            // Only geometry and placement changes move the handle; other change reasons are
            // ignored.
            switch(e.Reason)
            {
                case CommonChangeReason.Geometry:
                case CommonChangeReason.Placement:
                    {
                       UpdatePositionInternal();   
                    }
                    break;
            }   
        }

        public RoomDoorEditElement RoomDoorEditElement
        {
            get
            {
                return roomDoorEditElement;
            }
        }

        public DoorDragHandleId Id
        {
            // The handle kind is kept in the base Tag.
            get { return (DoorDragHandleId)Tag; }
        }

        public override string ToString()
        {
            return base.ToString() + " id=" + Id;
        }

        public void UpdatePosition()
        {
            UpdatePositionInternal();
        }

        public override HitTestType HitTestType
        {
            get { return HitTestType.RoomDoorDragHandle; }
        }

        public override int Index
        {
            // The Index is the enum value: Start 0, End 1, Flip 2, Move 3.
            get { return (int)Id; }
        }

        public override IPlanElement PlanElement
        {
            get { return roomDoorEditElement.RoomDoor; }
        }

        protected override void DisposeCore()
        {
            base.DisposeCore();
        }

        private void UpdatePositionInternal()
        {
            // Cleared first, so a room with no edit element in the tree leaves it null instead of
            // stale; CalcDoorGeometry then receives null.
            roomEditElement = null;
            var roomDoor = roomDoorEditElement.PlanElement as IRoomDoor;           
            var room = roomDoor.Placement.Room;
            Core.RoomDoorPlacement doorPlacement = roomDoor.Placement as Core.RoomDoorPlacement;
            // A linear scan of every element in the tree; the first RoomEditElement whose Room is
            // the door's room is used.
            foreach(IEditElement element in PlanningView.PVDomTree)
            {
                if (element is RoomEditElement)
                {
                    RoomEditElement ele = element as RoomEditElement;

                    if (ele.Room == room)
                    {
                        roomEditElement = ele;        
                        break;
                    }
                }
            }

            this.room = room;
            RoomDoorEditElement.DoorGeometry doorGeometry = RoomDoorEditElement.CalcDoorGeometry(roomDoor, PlanningView, roomEditElement); 
            switch (Id)
            {    
                case DoorDragHandleId.Start:
                {
                    // With orientation Clock0 or Clock2 the Start handle sits on the center and
                    // the End handle on ArcStart; every other orientation swaps the two.
                    if (doorPlacement.Orientation == Core.RoomDoorOrientation.LeftIn || doorPlacement.Orientation == Core.RoomDoorOrientation.RightIn)
                    {
                        Position = doorGeometry.Center;
                    }
                    else
                    {
                        Position = doorGeometry.ArcStart;
                    }
                }
                break;

                case DoorDragHandleId.End:
                { 
                    if (doorPlacement.Orientation == Core.RoomDoorOrientation.LeftIn || doorPlacement.Orientation == Core.RoomDoorOrientation.RightIn)
                    {
                        Position = doorGeometry.ArcStart;
                    }
                    else
                    {
                        Position = doorGeometry.Center;
                    }
                }
                break;

                case DoorDragHandleId.Flip:
                {
                    Position = doorGeometry.ArcEnd;
                }
                break;

                case DoorDragHandleId.Move:
                {
                    Position = doorGeometry.ArcCentroid;
                }
                break;
            }
        }
    }
}
