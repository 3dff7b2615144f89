/*
 * Idle state of the helper-line tool. A left press inside a room starts a new line and switches to
 * Drawing. A press on an existing helper line makes it the only item in the "Default" selection
 * and moves to PreMove for a possible drag. A press on a line's drag handle switches to
 * MoveDragHandle and starts the node drag. Mouse moves only update the cursor and the hovered
 * handle. Both handlers pass the event to the base state before doing their own hit test.
 */
using System.Windows.Forms;
using DaliControl.Util;

using GeometryLib;

using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Selections;
using DaliControl.Core.Rooms;

using DaliControl.Controls.PlanningView;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core.Selections.Commands;

namespace DaliControl.Controls.PlanningView.Tools.HelperLineTool.States
{
    internal sealed class Default : KeyArrowMoverBaseState<HelperLineTool>
    {
        private static Default instance;

        private Default()
        {
        }

        public override void MouseDown(HandledMouseEventArgs e)
        {
            base.MouseDown(e);

            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // The logical position of the press, used as the first point of a new line.
            Vec2 logMousePos = Tool.PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y));

            // The predicate limits hits to rooms, helper lines and helper-line drag handles.
            HitTestInfo hit = Tool.PlanningView.CalcHitTestInfo(e.Location, 1f, editElement => editElement is RoomEditElement || editElement is HelperLineEditElement || editElement is HelperLineDragHandleEditElement, true);
            switch (hit.Type)
            {
                case HitTestType.PlanElement:
                    if (hit.EditElement is RoomEditElement)
                    {
                        IRoom room = (hit.EditElement as RoomEditElement).PlanElement as IRoom;

                        // The tool decides whether a line may start at this point. If it refuses,
                        // the state stays Default and nothing else happens.
                        if (Tool.StartNewLine(room, logMousePos))
                        {
                            Tool.GotoState(Drawing.Instance);
                        }
                    }
                    else if (hit.EditElement is HelperLineEditElement)
                    {
                        HelperLineEditElement editElement = (hit.EditElement as HelperLineEditElement);

                        // The clear and add commands are both added inside one UpdateLock on the
                        // view, which is disposed when the block ends.
                        using (UpdateLock updateLock = new UpdateLock(Tool.PlanningView))
                        {
                            // Clear existing selection, if any
                            ClearSelectionCommand clearCommand = new ClearSelectionCommand();
                            // Clearing first makes the hit line the only selected item, even if
                            // other items were selected before.
                            clearCommand.Selection = SelectionManager.Instance.Get("Default");
                            CommandManager.Instance.Add(clearCommand);

                            // Select the helper line that was hit
                            AddToSelectionCommand addCommand = new AddToSelectionCommand();
                            addCommand.Selection = SelectionManager.Instance.Get("Default");
                            addCommand.Selectables = new ISelectable[] { editElement.HelperLine };
                            CommandManager.Instance.Add(addCommand);

                            // Get ready for dragging
                            Tool.MouseIsDown = true;
                            // The press flag and location are set on the tool before the switch,
                            // so they are in place for the next state.
                            Tool.MouseStartLocation = e.Location;
                            Tool.GotoState(PreMove.Instance);
                        }
                    }

                    break;
                case HitTestType.HelperLineDragHandle:
                    // The state switches before the drag begins, so the following move events
                    // reach MoveDragHandle.
                    Tool.GotoState(MoveDragHandle.Instance);
                    Tool.BeginNodeDrag(e, hit.EditElement as HelperLineDragHandleEditElement);
                    break;
            }
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            base.MouseMove(e);
            Vec2 logMousePos = Tool.PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y));

            HitTestInfo hit = Tool.PlanningView.CalcHitTestInfo(e.Location, 1f, editElement => editElement is RoomEditElement || editElement is HelperLineEditElement || editElement is HelperLineDragHandleEditElement, true);
            HelperLineDragHandleEditElement dragHandle = null;
            // The cross over a room signals that a line can start, the arrow over a helper line
            // that it can be selected, and the invalid cross covers everything else. Hit types not
            // listed keep the previous cursor.
            switch (hit.Type)
            {
                case HitTestType.PlanElement:
                    if (hit.EditElement is RoomEditElement)
                    {
                        Tool.PlanningView.Cursor = CustomCursors.NewHelperLine_Cross;
                    }
                    else if (hit.EditElement is HelperLineEditElement)
                    {
                        Tool.PlanningView.Cursor = CustomCursors.NewHelperLine_Arrow;
                    }
                    else
                    {
                        Tool.PlanningView.Cursor = CustomCursors.NewHelperLine_Cross_Invalid;
                    }
                    break;
                case HitTestType.HelperLineDragHandle:
                    Tool.PlanningView.Cursor = Cursors.Cross;
                    dragHandle = hit.EditElement as HelperLineDragHandleEditElement;
                    break;
                case HitTestType.None:
                    Tool.PlanningView.Cursor = CustomCursors.NewHelperLine_Cross_Invalid;
                    break;
            }

            // This is assigned on every move, so the hovered handle becomes null once the pointer
            // leaves it.
            Tool.CurrentDragHandle = dragHandle;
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
