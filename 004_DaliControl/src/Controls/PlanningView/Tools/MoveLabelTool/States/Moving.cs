/*
 * Drags a plan element's label. Each move sets the label offset to the start offset plus the
 * logical pointer distance from the press point. Release turns the result into one undoable
 * label-move command and returns to the idle state.
 */
using System.Drawing;
using System.Windows.Forms;

using GeometryLib;

using DaliControl.Util;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.PlanElements;
using DaliControl.Core.PlanElements.Commands;

using DaliControl.Resources.Controls.PlanningView.Tools;

namespace DaliControl.Controls.PlanningView.Tools.MoveLabelTool.States
{
    sealed internal class Moving : BaseToolState<MoveLabelTool>
    {
        private static Moving instance;

        private Moving()
        {
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            Point delta = new Point(e.X - Tool.StartMouseLocation.X, e.Y - Tool.StartMouseLocation.Y);
            Vec2 logDelta = Tool.PlanningView.PhysicalToLogical(delta);

            // For example, a start offset of (10,5) and a logical delta of (3,-2) give (13,3),
            // independent of the moves in between.
            Vec2 predictedOffset = new Vec2(Tool.StartLabelOffset.X + logDelta.X, Tool.StartLabelOffset.Y + logDelta.Y);
            Tool.PlanElementOfLabelBeingDragged.LabelOffset = predictedOffset;
            Tool.PlanningView.UpdateDragHandlesAndLabelForPlanElement(Tool.PlanElementOfLabelBeingDragged);
        }

        public override void MouseUp(HandledMouseEventArgs e)
        {
            using (UpdateLock updateLock = new UpdateLock(Tool.PlanningView))
            {
                // Cached bounds are dropped so that Bounds below reflects the offset set by the
                // last move.
                Tool.LabelEditElementBeingDragged.ClearCachedBounds();
                Vec2 newLabelOffset = Tool.PlanElementOfLabelBeingDragged.LabelOffset;

                // Keep label from going out of bounds, but update label offset to reflect this actual position, to take effect when asked by gui
                RectangleD labelBounds = Tool.LabelEditElementBeingDragged.Bounds;
                // A negative edge is pushed back by its overshoot. Label bounds X of -4 raise the
                // offset X by 4, and Y is left alone unless it is negative too.
                if (labelBounds.X < 0 || labelBounds.Y < 0)
                {
                    if (labelBounds.X < 0)
                    {
                        newLabelOffset = new Vec2(newLabelOffset.X - labelBounds.X, newLabelOffset.Y);
                    }
                    if (labelBounds.Y < 0)
                    {
                        newLabelOffset = new Vec2(newLabelOffset.X, newLabelOffset.Y - labelBounds.Y);
                    }
                }

                // Undo for command to take affect
                Tool.PlanElementOfLabelBeingDragged.LabelOffset = Tool.StartLabelOffset;

                // The command receives only the element and the new offset, and at this point the
                // model holds the start offset again.
                MovePlanElementLabelCommand command = new MovePlanElementLabelCommand();
                command.PlanElement = Tool.PlanElementOfLabelBeingDragged;
                command.NewLabelOffset = newLabelOffset;

                CommandManager.Instance.Add(command);

                CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningView.Tools.MoveLabelTool.MoveLabel);
            }

            // The cursor is reset only after the update lock has been disposed.
            Tool.PlanningView.Cursor = CustomCursors.MoveLabel_Default;
            Tool.GotoState(Default.Instance);
        }

        // Singleton
        public static Moving Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Moving();
                }

                return instance;
            }
        }
    }
}
