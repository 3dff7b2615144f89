/*
 * Resizes the floor's background image while a corner handle is dragged, keeping the image's
 * height-to-width ratio. Each move measures the pointer from the press point stored by the idle
 * state, converts that distance to logical units, and rebuilds the bounds from the stored start
 * bounds, so small errors never add up across moves. The model is written on every move for live
 * feedback. On release, one undoable bounds command is recorded from the start bounds to the final
 * bounds, and the tool returns to its idle state.
 */
using System.Drawing;
using System.Windows.Forms;

using GeometryLib;

using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Groups.Commands;

using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Resources.Controls.PlanningView.Tools;

namespace DaliControl.Controls.PlanningView.Tools.BackgroundTool.States
{
    sealed class MoveDragHandle : BaseToolState<BackgroundTool>
    {
        private static MoveDragHandle instance;

        private MoveDragHandle()
        {
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            Point delta = new Point(e.X - Tool.MouseStartLocation.X, e.Y - Tool.MouseStartLocation.Y);
            Vec2 logDelta = Tool.PlanningView.PhysicalToLogical(delta);

            // If the handle ID matches none of the four corners, the image keeps its start bounds.
            RectangleD bounds = Tool.StartImageBounds;
            
            switch (Tool.CurrentDragHandleEditElement.HandleID)
            {
                // Each corner passes itself, its diagonal opposite and flags saying whether it
                // lies on the left and upper edges. The opposite corner is the one that stays
                // fixed.
                case BackgroundImageDragHandleEditElement.DragHandleID.NorthWest:
                    bounds = CalcAspectRatioConstrainedNewBounds(Tool.StartImageBounds, logDelta,
                                    new Vec2(Tool.StartImageBounds.X, Tool.StartImageBounds.Y),
                                    new Vec2(Tool.StartImageBounds.X + Tool.StartImageBounds.Width,
                                            Tool.StartImageBounds.Y + Tool.StartImageBounds.Height),
                                    true, true);
                    break;
                case BackgroundImageDragHandleEditElement.DragHandleID.NorthEast:
                    bounds = CalcAspectRatioConstrainedNewBounds(Tool.StartImageBounds, logDelta,
                                    new Vec2(Tool.StartImageBounds.X + Tool.StartImageBounds.Width, Tool.StartImageBounds.Y),
                                    new Vec2(Tool.StartImageBounds.X,
                                            Tool.StartImageBounds.Y + Tool.StartImageBounds.Height),
                                    false, true);
                    break;
                case BackgroundImageDragHandleEditElement.DragHandleID.SouthEast:
                    bounds = CalcAspectRatioConstrainedNewBounds(Tool.StartImageBounds, logDelta,
                                    new Vec2(Tool.StartImageBounds.X + Tool.StartImageBounds.Width,
                                            Tool.StartImageBounds.Y + Tool.StartImageBounds.Height),
                                    new Vec2(Tool.StartImageBounds.X, Tool.StartImageBounds.Y),
                                    false, false);
                    break;
                case BackgroundImageDragHandleEditElement.DragHandleID.SouthWest:
                    bounds = CalcAspectRatioConstrainedNewBounds(Tool.StartImageBounds, logDelta,
                                    new Vec2(Tool.StartImageBounds.X, Tool.StartImageBounds.Y + Tool.StartImageBounds.Height),
                                    new Vec2(Tool.StartImageBounds.X + Tool.StartImageBounds.Width,
                                            Tool.StartImageBounds.Y), true, false);
                    break;
            }

            // Get rid of the old image
            Tool.PlanningView.InvalidateDrawing(Tool.PlanningView.RectangleFToRectangle(Tool.PlanningView.LogicalToPhysical(
                Tool.PlanningView.CurrentFloor.BackgroundImageBounds)));

            // Update model
            Tool.PlanningView.CurrentFloor.BackgroundImageBounds = bounds;

            // Paint new image
            Tool.PlanningView.InvalidateDrawing(Tool.PlanningView.RectangleFToRectangle(Tool.PlanningView.LogicalToPhysical(
                Tool.PlanningView.CurrentFloor.BackgroundImageBounds)));

            // Update edit elements
            Tool.PlanningView.UpdateBackgroundImage(Tool.PlanningView.CurrentFloor);
            // The old rectangle was invalidated before the model update and the new one after it,
            // so the area a shrinking image leaves is repainted as well. The handles are then
            // moved to the new corners.
            Tool.UpdateDragHandlePositions();
        }

        public override void MouseUp(HandledMouseEventArgs e)
        {
            // Any button release ends the resize. The command takes the start bounds captured at
            // press time as the previous value and the bounds already written to the floor as the
            // new value.
            Tool.GotoState(Default.Instance);

            RectangleD imageBounds = Tool.PlanningView.CurrentFloor.BackgroundImageBounds;

            SetBackgroundImageBoundsCommand command = new SetBackgroundImageBoundsCommand();
            command.Floor = Tool.PlanningView.CurrentFloor;
            command.PreviousBounds = Tool.StartImageBounds;
            command.NewBounds = imageBounds;

            CommandManager.Instance.Add(command);

            // Marks the command history with the resize text resource for this step.
            CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningView.Tools.BackgroundTool.ResizeBackgroundImage);
        }

        /// <summary>
        /// Returns the old bounds grown or shrunk by a delta that keeps the ratio, anchored at the
        /// opposite corner. For the south-east handle on bounds (0,0,200,100) with a delta of
        /// (20,4), the ratio is 0.5, the horizontal prediction is (20,10) and the vertical one is
        /// (8,4). Measured against the diagonal (-200,-100), they lie about 246 and 233 away, so
        /// (8,4) wins and the result is (0,0,208,104).
        /// </summary>
        RectangleD CalcAspectRatioConstrainedNewBounds(RectangleD oldBounds, Vec2 delta, Vec2 cornerBeingResized,
                                                        Vec2 oppositeCorner, bool leftSide, bool upperSide)
        {
            RectangleD newBounds = oldBounds;
            double aspectRatio = oldBounds.Height / oldBounds.Width;

            // For the north-east and south-west corners, a growing drag moves X and Y in opposite
            // directions. The ratio is negated so that both predictions stay on that corner's
            // diagonal.
            if (!(leftSide == upperSide))
            {
                aspectRatio = -aspectRatio;
            }

            // Predicted delta using changes horizontally and vertically
            double horizPredictionX = delta.X;
            double horizPredictionY = delta.X * aspectRatio;
            // The ratio is height divided by width and this line divides by the ratio, so the
            // starting width and height must both be non-zero.
            double vertPredictionX = delta.Y / aspectRatio;
            double vertPredictionY = delta.Y;

            Vec2 horizDelta = new Vec2(horizPredictionX, horizPredictionY);
            Vec2 vertDelta = new Vec2(vertPredictionX, vertPredictionY);

            // Determine which prediction is better.
            // Predictions are measured by distance from prediction to the original diagonal vector
            Vec2 diagonalVec = oppositeCorner - cornerBeingResized;
            Vec2 bestDelta = horizDelta;
            Vec2 horizDiff = horizDelta - diagonalVec;
            // On a tie the horizontal prediction is kept.
            if (horizDiff.Length() > (vertDelta - diagonalVec).Length())
            {
                bestDelta = vertDelta;
            }
            // A left or upper corner grows when the pointer moves left or up, so the delta is
            // flipped into a size increase. For the north-west handle on the same bounds, a
            // pointer delta of (-20,-4) picks (-8,-4), which becomes (8,4).
            if (leftSide)
            {
                bestDelta.X = -bestDelta.X;
            }
            if (upperSide)
            {
                bestDelta.Y = -bestDelta.Y;
            }

            // Use best prediction to update bounds
            newBounds.Width = oldBounds.Width + bestDelta.X;
            newBounds.Height = oldBounds.Height + bestDelta.Y;
            // Moving the left or upper edge by the amount the size grew keeps the opposite corner
            // fixed. In the north-west example, X and Y become -8 and -4, and the far corner stays
            // at (200,100).
            if (leftSide)
            {
                newBounds.X -= bestDelta.X;
            }
            if (upperSide)
            {
                newBounds.Y -= bestDelta.Y;
            }

            return newBounds;
        }

        // Singleton
        public static MoveDragHandle Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MoveDragHandle();
                }

                return instance;
            }
        }
    }
}
