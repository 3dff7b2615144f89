/*
 * Places a drag handle on one corner of a room polygon. The handle's identity pairs the room with
 * the corner index and is handed to the base class. UpdatePosition moves the handle to the
 * corner's current location, re-files it in the view's element tree and can trigger a redraw.
 */
using System;


using DaliControl.Core.Common;
using DaliControl.Core.RoomDoors;
using DaliControl.Controls.PlanningView.DrawElements;
using GeometryLib;
using DaliControl.Core.Shapes;
using DaliControl.Core.Rooms;
using DaliControl.Core;

namespace DaliControl.Controls.PlanningView.EditElements
{
    internal class RoomDragHandleEditElement : PlanElementDragHandleEditElement
    {
        /// <summary>
        /// This identity object is passed to the base constructor and holds only the room and the
        /// corner index.
        /// </summary>
        private class RoomDragHandleID
        {
            IRoom room;
            int index;

            public RoomDragHandleID(IRoom room, int index)
            {
                this.room = room;
                this.index = index;
            }

            public IRoom Room { get { return room; } }
            public int Index { get { return index; } }
        }

        private RoomEditElement roomEditElement;
        private int index = -1;


        public RoomDragHandleEditElement(PlanningViewControl planningView, RoomEditElement roomEditElement,
            int index) :
            base(planningView, new RoomDragHandleID(roomEditElement.Room, index), roomEditElement.PlanElement)
        {
            this.roomEditElement = roomEditElement;
            this.index = index;

            // The index must be a valid corner of the current polygon; otherwise the array access
            // throws an IndexOutOfRangeException.
            Position = roomEditElement.PlanElement.Shape.GetPolyPoints()[index];
        }

        public override string ToString()
        {
            return base.ToString() + " Index=" + index + " Room=" + roomEditElement.Room.Name;
        }


        public override System.Windows.Forms.Cursor Cursor
        {
            get
            {
                return System.Windows.Forms.Cursors.Cross;
            }
        }

        public override void UpdatePosition(bool doUpdate)
        {
            // If the polygon has lost corners so that index is out of range, the handle is left
            // where it was and nothing is redrawn.
            if (index < roomEditElement.PlanElement.Shape.GetPolyPoints().Length)
            {
                // Invalidating before and after the move covers both the old and the new spot;
                // UpdateInTree re-files the moved handle in the element tree.
                Invalidate();
                Position = roomEditElement.PlanElement.Shape.GetPolyPoints()[index];
                PlanningView.PVDomTree.UpdateInTree(this);
                Invalidate();
                // Passing false lets a caller move several handles and redraw once at the end.
                if (doUpdate)
                    PlanningView.UpdateDrawing();
            }
        }


        protected override void DisposeCore()
        {
            base.DisposeCore();
        }


        public IRoom Room
        {
            get
            {
                return roomEditElement.Room;
            }
        }
        
        public override int Index { get { return index; } }
    }
}
