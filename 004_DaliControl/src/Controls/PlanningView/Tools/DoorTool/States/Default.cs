/*
 * Idle state of the door tool. A left press on a room wall starts a new door there and switches to
 * Drawing; a press on a door handle starts that handle's drag in MoveDragHandle; a press on a door
 * selects it. Moving the pointer highlights the wall a new door would go on and sets the cursor.
 */
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Util;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.Tools.DoorTool.States
{
    /// <summary>
    /// One shared instance is the door tool's idle state, and the Tool it acts on comes from
    /// BaseToolState&lt;DoorTool&gt;.
    /// </summary>
    internal sealed class Default : BaseToolState<DoorTool>
    {
        /// <summary>
        /// Created on the first read of Instance and returned for every later read.
        /// </summary>
        private static Default instance;

        /// <summary>
        /// The constructor is private, so Instance is the only way to get this state.
        /// </summary>
        private Default()
        {
        }

        public static Default Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Default();
                }
                return instance;
            }
        }

        /// <summary>
        /// Only room, door and door-handle edit elements within ClickTolerance.Tolerance count as
        /// hits. MouseDown and MouseMove both use this test, so the cursor shown on hover matches
        /// what a press would do.
        /// </summary>
        private HitTestInfo HitTest(HandledMouseEventArgs e)
        {
            return Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance,
                editElement => editElement is RoomEditElement || editElement is RoomDoorEditElement || editElement is DoorDragHandleEditElement);
        }

        public override void MouseDown(HandledMouseEventArgs e)
        {
            // Any button other than the left one returns before the hit test runs.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The press point is converted to logical coordinates, because the wall position and
            // the handle drag are both measured in that space.
            Vec2 logMousePos = Tool.PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y));
            HitTestInfo hit = HitTest(e);
            switch (hit.Type)
            {
                case HitTestType.PlanElement:
                    // A plan-element hit starts a door only when it is a room and RoomLineIndex is
                    // 0 or more. With a negative index the press does nothing.
                    if (hit.EditElement is RoomEditElement && hit.RoomLineIndex >= 0)
                    {
                        // The wall highlight that MouseMove set is cleared here, because the
                        // Drawing state never calls SetCurrentLine.
                        Tool.SetCurrentLine(null, -1);
                        // The new door starts at the press point's position along the hit wall,
                        // and the Drawing state's moves update it from there.
                        Tool.StartNewElement((RoomEditElement)hit.EditElement, hit.RoomLineIndex,
                            ((RoomEditElement)hit.EditElement).GetPositionAlongLine(logMousePos, hit.RoomLineIndex));
                        // The shared Drawing state is closed over DoorTool, so it uses the door
                        // tool's own instance.
                        Tool.GotoState(DoorWindowDrawing<DoorTool>.Instance);
                    }
                    break;
                case HitTestType.RoomDoor:
                    // Select runs under an UpdateLock on the view, and the lock is released when
                    // the using block ends, even if Select throws.
                    using (new UpdateLock(Tool.PlanningView))
                    {
                        Tool.Select(((RoomDoorEditElement)hit.EditElement).RoomDoor);
                    }
                    break;
                case HitTestType.RoomDoorDragHandle:
                    // The drag is begun before the state switch, so the first move in
                    // MoveDragHandle has a drag to update.
                    Tool.BeginHandleDrag((DoorDragHandleEditElement)hit.EditElement, logMousePos);
                    Tool.GotoState(DoorWindowMoveDragHandle<DoorTool>.Instance);
                    break;
            }
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e);
            // This stays null unless a room is hit, and a null value clears the wall highlight at
            // the end.
            RoomEditElement roomEditElement = null;
            switch (hit.Type)
            {
                case HitTestType.PlanElement:
                    // The as-cast gives null when the plan element that was hit is not a room.
                    roomEditElement = hit.EditElement as RoomEditElement;
                    Tool.PlanningView.Cursor = CustomCursors.NewDoor_Default;
                    break;
                case HitTestType.RoomDoor:
                    Tool.PlanningView.Cursor = CustomCursors.ArrowTool_Doors;
                    break;
                case HitTestType.RoomDoorDragHandle:
                    // The handle's Id picks the cursor: Flip and Move have their own cursors, and
                    // any other handle gets a cross.
                    switch (((DoorDragHandleEditElement)hit.EditElement).Id)
                    {
                        case DoorDragHandleEditElement.DoorDragHandleId.Flip:
                            Tool.PlanningView.Cursor = CustomCursors.NewDoor_FlipX;
                            break;
                        case DoorDragHandleEditElement.DoorDragHandleId.Move:
                            Tool.PlanningView.Cursor = CustomCursors.NewDoor_Move;
                            break;
                        default:
                            Tool.PlanningView.Cursor = Cursors.Cross;
                            break;
                    }
                    break;
                // With no hit, or a hit type not listed above, the cursor becomes Cursors.No and
                // the highlight is cleared.
                default:
                    Tool.PlanningView.Cursor = Cursors.No;
                    break;
            }
            // Hovering wall 2 of a room passes (room, 2). A door or handle hover passes (null,
            // -1). A room hit with a negative index passes that negative index on.
            Tool.SetCurrentLine(roomEditElement, roomEditElement == null ? -1 : hit.RoomLineIndex);
        }

        /// <summary>
        /// Leaving the view clears the highlight, since no further move arrives to clear it.
        /// </summary>
        public override void MouseLeave()
        {
            Tool.SetCurrentLine(null, -1);
        }
    }
}
