/*
 * Drags the whole background image of the current floor. Every move offsets the start bounds
 * stored at press time by the logical pointer distance from the press point, writes the result to
 * the floor, repaints the old and new areas and realigns the resize handles. Release restores the
 * tool's default cursor and records one undoable command from the start bounds to the final
 * bounds.
 */
using System.Drawing;
using System.Windows.Forms;

using GeometryLib;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Groups.Commands;
using DaliControl.Resources.Controls.PlanningView.Tools;
using DaliControl.Util;

namespace DaliControl.Controls.PlanningView.Tools.BackgroundTool.States
{
    sealed class MoveImage : BaseToolState<BackgroundTool>
    {
        private static MoveImage instance;

        private MoveImage()
        {
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            Point delta = new Point(e.X - Tool.MouseStartLocation.X, e.Y - Tool.MouseStartLocation.Y);
            Vec2 logDelta = Tool.PlanningView.PhysicalToLogical(delta);

            // Only the position changes; width and height stay as captured at press time. For
            // example, a start X of 50 and a logical delta of 12 give X 62, whatever the moves in
            // between were.
            RectangleD imageBounds = Tool.StartImageBounds;
            imageBounds.X = Tool.StartImageBounds.X + logDelta.X;
            imageBounds.Y = Tool.StartImageBounds.Y + logDelta.Y;

            // Get rid of the old image
            Tool.PlanningView.InvalidateDrawing(Tool.PlanningView.RectangleFToRectangle(Tool.PlanningView.LogicalToPhysical(
                Tool.PlanningView.CurrentFloor.BackgroundImageBounds)));

            // Update model
            Tool.PlanningView.CurrentFloor.BackgroundImageBounds = imageBounds;

            // Paint new image
            Tool.PlanningView.InvalidateDrawing(Tool.PlanningView.RectangleFToRectangle(Tool.PlanningView.LogicalToPhysical(
                Tool.PlanningView.CurrentFloor.BackgroundImageBounds)));

            // Update edit elements
            Tool.PlanningView.UpdateBackgroundImage(Tool.PlanningView.CurrentFloor);
            Tool.UpdateDragHandlePositions();
        }

        public override void MouseUp(HandledMouseEventArgs e)
        {
            // Any button release ends the move, and the moving cursor set by the idle state is
            // replaced.
            Tool.GotoState(Default.Instance);
            Tool.PlanningView.Cursor = CustomCursors.BackgroundImage_Default;

            RectangleD imageBounds = Tool.PlanningView.CurrentFloor.BackgroundImageBounds;

            SetBackgroundImageBoundsCommand command = new SetBackgroundImageBoundsCommand();
            command.Floor = Tool.PlanningView.CurrentFloor;
            command.PreviousBounds = Tool.StartImageBounds;
            command.NewBounds = imageBounds;

            CommandManager.Instance.Add(command);

            // Labels the recorded step with the move text resource.
            CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningView.Tools.BackgroundTool.MoveBackgroundImage);
        }

        // Singleton
        public static MoveImage Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MoveImage();
                }

                return instance;
            }
        }
    }
}
