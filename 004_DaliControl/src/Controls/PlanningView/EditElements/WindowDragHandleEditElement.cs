/*
 * Places one of three drag handles on a window: at its start, at its end, or at its midpoint for
 * moving the whole window along the wall. The handle's id is given to the base class and read back
 * from Tag. UpdatePositionInternal looks up the room element of the window's room and takes the
 * handle position from RoomWindowEditElement.CalcWindowGeometry, so the handle follows the
 * window's placement and the room polygon.
 */
using System;


using DaliControl.Core.Common;
using DaliControl.Controls.PlanningView.DrawElements;
using GeometryLib;
using DaliControl.Core.Shapes;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.Rooms;
using DaliControl.Core;
using DaliControl.Core.RoomWindows;

namespace DaliControl.Controls.PlanningView.EditElements
{
    internal class WindowDragHandleEditElement : BaseDragHandleEditElement
    {
        /// <summary>
        /// The order of these values is what the Index property reports: Start is 0, End is 1 and
        /// Move is 2.
        /// </summary>
        public enum WindowDragHandleId
        {
            Start,
            End,
            Move        //change position along room line
        }

        #region Private

        private RoomWindowEditElement roomWindowEditElement;
        private RoomEditElement roomEditElement;
        /// <summary>
        /// This holds the window's room as of the last position update.
        /// </summary>
        private IRoom room;

        #endregion

        public WindowDragHandleEditElement(PlanningViewControl planningView, RoomWindowEditElement roomWindowEditElement,
            WindowDragHandleId id) :
            base(planningView, id)
        {
            this.roomWindowEditElement = roomWindowEditElement;

            // The position is computed immediately, so the window's room element must already be
            // in the view's tree.
            UpdatePositionInternal();
        }

        private void room_Changed(object sender, CommonChangedEventArgs<ICommon> e)
        {
            // Only PropertyChanged and Update reasons reposition the handle; every other reason
            // returns without changes.
            switch (e.Reason)
            {
                case CommonChangeReason.Content:
                    break;
                case CommonChangeReason.Geometry:
                    break;
                default:
                    return;
            }

            UpdatePositionInternal();
        }

        public override string ToString()
        {
            return base.ToString() + " id=" + Id;
        }

        /// <summary>
        /// Recalculates position.
        /// </summary>
        public void UpdatePosition()
        {
            UpdatePositionInternal();
        }


        protected override void DisposeCore()
        {
            base.DisposeCore();
        }

        /// <summary>
        /// If no room element matches the room, this.roomEditElement stays null and
        /// CalcWindowGeometry throws an ArgumentNullException.
        /// </summary>
        private void UpdatePositionInternal()
        {
            roomEditElement = null;

            // The window element's plan element is its IRoomWindow.
            IRoomWindow roomWindow = roomWindowEditElement.PlanElement as IRoomWindow;

            IRoom room = roomWindow.Placement.Room;
            RoomDoorPlacement placement = roomWindow.Placement as RoomDoorPlacement;
            foreach (IEditElement elem in PlanningView.PVDomTree)
            {
                if (elem is RoomEditElement)
                {
                    RoomEditElement roomEditElement = elem as RoomEditElement;
                    if (roomEditElement.Room == room)
                    {
                        this.roomEditElement = roomEditElement;
                        break;
                    }
                }
            }

            this.room = room;

            RoomWindowEditElement.WindowGeometry geometry = RoomWindowEditElement.CalcWindowGeometry(roomWindow,
                this.PlanningView, this.roomEditElement);

            // For any id outside the three cases, Position is left unchanged.
            switch (Id)
            {
                case WindowDragHandleId.Start:
                    Position = geometry.Start;
                    break;
                case WindowDragHandleId.End:
                    Position = geometry.End;
                    break;
                case WindowDragHandleId.Move:
                    Position = geometry.Center;
                    break;
                default:
                    break;
            }
        }

        #region Public Properties

        public RoomWindowEditElement RoomWindowEditElement
        {
            get { return roomWindowEditElement; }
        }

        public WindowDragHandleId Id
        {
            get
            {
                // The base constructor received the id, and Tag returns it here as an object that
                // is cast back.
                return (WindowDragHandleId)Tag;
            }
        }

        public override HitTestType HitTestType
        {
            get
            {
                return HitTestType.RoomWindowDragHandle;
            }
        }

        public override int Index
        {
            get
            {
                // The enum's numeric value (0, 1 or 2) is used as the handle index.
                return (int)Id;
            }
        }

        public override IPlanElement PlanElement
        {
            get { return roomWindowEditElement.RoomWindow; }
        }

        #endregion
    }
}
