/*
 * Idle state of the background-image tool. A left press on one of the image's resize handles
 * enters MoveDragHandle, a press on the image body enters MoveImage, and plain movement only
 * tracks which handle is under the pointer. Before either switch, the press location and the
 * floor's current image bounds are stored on the tool. The next state measures every move from
 * that point and uses those bounds as the previous value of its undo command.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DaliControl.Util;

using GeometryLib;

using DaliControl.Controls.PlanningView.EditElements;

namespace DaliControl.Controls.PlanningView.Tools.BackgroundTool.States
{
    internal sealed class Default : BaseToolState<BackgroundTool>
    {
        private static Default instance;

        private Default()
        {
        }

        public override void MouseDown(HandledMouseEventArgs e)
        {
            // Right and middle presses are ignored, so only the left button can start a move or a
            // resize.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            HitTestInfo hit = Tool.PlanningView.CalcHitTestInfo(e.Location);
            switch (hit.Type)
            {
                case HitTestType.DragHandle:
                    // A drag handle of any other kind falls through without changing state.
                    if (hit.EditElement is BackgroundImageDragHandleEditElement)
                    {
                        Tool.CurrentDragHandleEditElement = hit.EditElement as BackgroundImageDragHandleEditElement;
                        Tool.GotoState(MoveDragHandle.Instance);
                        Tool.MouseStartLocation = e.Location;
                        // These are stored before any move event can reach the new state, so the
                        // resize always finds its starting point and starting bounds in place.
                        Tool.StartImageBounds = Tool.PlanningView.CurrentFloor.BackgroundImageBounds;
                    }

                    break;
                case HitTestType.BackgroundImage:
                    Tool.GotoState(MoveImage.Instance);
                    Tool.PlanningView.Cursor = CustomCursors.BackgroundImage_MovingImage;
                    Tool.MouseStartLocation = e.Location;
                    Tool.StartImageBounds = Tool.PlanningView.CurrentFloor.BackgroundImageBounds;
                    break;
            }
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            Point delta = new Point(e.X - Tool.MouseStartLocation.X, e.Y - Tool.MouseStartLocation.Y);
            Tool.PlanningView.PhysicalToLogical(delta);
            HitTestInfo hit = Tool.PlanningView.CalcHitTestInfo(e.Location);
            BackgroundImageDragHandleEditElement dragHandle = null;
            switch (hit.Type)
            {
                case HitTestType.DragHandle:
                    if (hit.EditElement is BackgroundImageDragHandleEditElement)
                    {
                        dragHandle = hit.EditElement as BackgroundImageDragHandleEditElement;
                    }

                    break;
            }
            // This is assigned on every move, so it goes back to null as soon as the pointer
            // leaves a handle.
            Tool.CurrentDragHandleEditElement = dragHandle;
        }

        // Singleton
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
    }
}
