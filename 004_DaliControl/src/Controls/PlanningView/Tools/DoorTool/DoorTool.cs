/*
 * Places doors on the walls of rooms and edits them through their drag handles (the drawing, the
 * Start, End and Move handles and undo are BaseDoorWindowTool's). A door's orientation picks the
 * hinge side and the swing side: a new door opens LeftIn, and a click on the Flip handle turns it
 * to the next orientation through one SetPlanElementPlacementCommand.
 */
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.RoomDoors;
using DaliControl.Resources.Controls.PlanningView.Tools;
using DaliControl.Util;
using GeometryLib;
using DoorStrings = DaliControl.Resources.Controls.PlanningView.Tools.DoorTool;
using DoorHandleId = DaliControl.Controls.PlanningView.EditElements.DoorDragHandleEditElement.DoorDragHandleId;

namespace DaliControl.Controls.PlanningView.Tools.DoorTool
{
    [Tool(typeof(NewToolBitmaps), "NewDoorTool", typeof(NewToolStrings), "NewDoorTool_Caption", typeof(NewToolStrings), "NewDoorTool_Tooltip", ToolGroupEnum.DoorTools, SortKey = "32 NewDoorTool", BeginGroup = false, HelpTopicName = "door_window_tool.htm")]
    internal class DoorTool : BaseDoorWindowTool
    {
        private static DoorTool instance;

        /// <summary>
        /// Set when the handle being dragged is the Flip handle.
        /// </summary>
        private bool flipping;

        private DoorTool()
        {
            RegisterState(States.Default.Instance);
            RegisterState(DoorWindowDrawing<DoorTool>.Instance);
            RegisterState(DoorWindowMoveDragHandle<DoorTool>.Instance);
        }

        public static DoorTool Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new DoorTool();
                }
                return instance;
            }
        }

        internal override IState DefaultState
        {
            get { return States.Default.Instance; }
        }

        protected override Cursor DefaultCursor
        {
            get { return CustomCursors.NewDoor_Default; }
        }

        protected override IPlanElement CreateElement()
        {
            return new RoomDoor();
        }

        protected override string AddMarker
        {
            get { return DoorStrings.AddDoor; }
        }

        protected override string MoveMarker
        {
            get { return DoorStrings.MoveDoor; }
        }

        protected override void UpdatePosition(IEditElement editElement)
        {
            if (editElement is RoomDoorEditElement)
            {
                ((RoomDoorEditElement)editElement).UpdatePosition();
            }
            else if (editElement is DoorDragHandleEditElement)
            {
                ((DoorDragHandleEditElement)editElement).UpdatePosition();
                editElement.Visible = true;
            }
        }

        public void BeginHandleDrag(DoorDragHandleEditElement handle, Vec2 logicalPosition)
        {
            flipping = handle.Id == DoorHandleId.Flip;
            BeginHandleDrag(handle.RoomDoorEditElement.RoomDoor, handle.RoomDoorEditElement.RoomEditElement,
                handle.Id == DoorHandleId.Start ? HandleDrag.Start
                : handle.Id == DoorHandleId.End ? HandleDrag.End
                : handle.Id == DoorHandleId.Move ? HandleDrag.Move : HandleDrag.None, logicalPosition);
        }

        /// <summary>
        /// A release on the Flip handle turns the door to the next orientation instead of moving it.
        /// </summary>
        public override void EndHandleDrag()
        {
            if (!flipping)
            {
                base.EndHandleDrag();
                return;
            }
            RoomDoorPlacement p = (RoomDoorPlacement)SelectedElement.Placement;
            CommitHandleDrag(new RoomDoorPlacement(p.Building, p.Floor, p.Room, p.LineIndex, p.Start, p.End,
                (RoomDoorOrientation)(((int)p.Orientation + 1) % 4)), DoorStrings.FlipDoor);
        }

        public IRoomDoor SelectedRoomDoor
        {
            get { return (IRoomDoor)SelectedElement; }
        }

        public IRoomDoor NewRoomDoor
        {
            get { return (IRoomDoor)NewElement; }
        }
    }
}
