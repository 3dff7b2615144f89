/*
 * Idle state of the window tool. A left press on a room wall starts a new window there and switches
 * to Drawing; a press on a window handle starts that handle's drag in MoveDragHandle; a press on a
 * window selects it. Moving the pointer highlights the wall a new window would go on.
 */
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Util;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.Tools.WindowTool.States
{
    /// <summary>
    /// One shared instance is the window tool's idle state, and the Tool it acts on comes from
    /// BaseToolState&lt;WindowTool&gt;.
    /// </summary>
    internal sealed class Default : BaseToolState<WindowTool>
    {
        /// <summary>
        /// Created on the first read of Instance and reused after that.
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
        /// Only room, window and window-handle edit elements near the pointer count as hits. Press
        /// and hover share this test, so the cursor matches what a press would do.
        /// </summary>
        private HitTestInfo HitTest(HandledMouseEventArgs e)
        {
            return Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance,
                editElement => editElement is RoomEditElement || editElement is RoomWindowEditElement || editElement is WindowDragHandleEditElement);
        }

        public override void MouseDown(HandledMouseEventArgs e)
        {
            // Any button other than the left one returns before the hit test runs.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // Both the wall position and the handle drag use logical coordinates, so the press
            // point is converted first.
            Vec2 logMousePos = Tool.PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y));
            HitTestInfo hit = HitTest(e);
            switch (hit.Type)
            {
                case HitTestType.PlanElement:
                    // A window is started only on a room hit with a wall index of 0 or more. A
                    // negative index does nothing.
                    if (hit.EditElement is RoomEditElement && hit.RoomLineIndex >= 0)
                    {
                        // The hover highlight is cleared here, because the Drawing state never
                        // calls SetCurrentLine.
                        Tool.SetCurrentLine(null, -1);
                        // The new window starts at the press point's position along the hit wall.
                        Tool.StartNewElement((RoomEditElement)hit.EditElement, hit.RoomLineIndex,
                            ((RoomEditElement)hit.EditElement).GetPositionAlongLine(logMousePos, hit.RoomLineIndex));
                        Tool.GotoState(DoorWindowDrawing<WindowTool>.Instance);
                    }
                    break;
                case HitTestType.RoomWindow:
                    // The UpdateLock is released when the using block ends, even if Select throws.
                    using (new UpdateLock(Tool.PlanningView))
                    {
                        Tool.Select(((RoomWindowEditElement)hit.EditElement).RoomWindow);
                    }
                    break;
                case HitTestType.RoomWindowDragHandle:
                    // The drag is begun before switching states, so the first move in
                    // MoveDragHandle has a drag to update.
                    Tool.BeginHandleDrag((WindowDragHandleEditElement)hit.EditElement, logMousePos);
                    Tool.GotoState(DoorWindowMoveDragHandle<WindowTool>.Instance);
                    break;
            }
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            HitTestInfo hit = HitTest(e);
            // This stays null unless a room is hit, which clears the highlight at the end.
            RoomEditElement roomEditElement = null;
            switch (hit.Type)
            {
                case HitTestType.PlanElement:
                    roomEditElement = hit.EditElement as RoomEditElement;
                    Tool.PlanningView.Cursor = CustomCursors.NewWindow_Default;
                    break;
                case HitTestType.RoomWindow:
                    // A window under the pointer shows the plain arrow.
                    Tool.PlanningView.Cursor = Cursors.Arrow;
                    break;
                case HitTestType.RoomWindowDragHandle:
                    // Only the Move handle has its own cursor, so the Start and End handles both
                    // show a cross.
                    Tool.PlanningView.Cursor = ((WindowDragHandleEditElement)hit.EditElement).Id == WindowDragHandleEditElement.WindowDragHandleId.Move
                        ? CustomCursors.NewWindow_Move : Cursors.Cross;
                    break;
                // With no hit, or an unlisted hit type, the cursor becomes Cursors.No and the
                // highlight is cleared.
                default:
                    Tool.PlanningView.Cursor = Cursors.No;
                    break;
            }
            // A room hit on wall 3 passes (room, 3). A window or handle hover passes (null, -1).
            Tool.SetCurrentLine(roomEditElement, roomEditElement == null ? -1 : hit.RoomLineIndex);
        }

        /// <summary>
        /// Leaving the view clears the highlight, since no later move will.
        /// </summary>
        public override void MouseLeave()
        {
            Tool.SetCurrentLine(null, -1);
        }
    }
}
