/*
 * Idle state of the polygon-room tool. A left press on empty space or on the background image only
 * sets a flag; the new room is started on release, if the release point is still free, and the
 * state switches to Drawing. A press on a drag handle enters MoveDragHandle and starts the node
 * drag. A press on a plan element or its label makes that element the only item in the "Default"
 * selection and enters PreMove. Mouse moves choose the cursor and track the hovered drag handle
 * through a private property that keeps its highlight in step.
 */
using System;
using System.Windows.Forms;

using DaliControl.Util;

using GeometryLib;

using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections;

using DaliControl.Controls.PlanningView;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core.Selections.Commands;
using DaliControl.Forms;

namespace DaliControl.Controls.PlanningView.Tools.PolygonRoomTool.States
{
    internal sealed class Default : KeyArrowMoverBaseState<PolygonRoomTool>
    {
        private static Default instance;

        /// <summary>
        /// The handle currently under the pointer, or null. It is changed only through
        /// CurrentDragHandle.
        /// </summary>
        private PlanElementDragHandleEditElement currentDragHandle;

        // We will wait until MouseUp to start a new room. This will prevent funny stuff from happening if the Tool changes 
        // in the middle of the MouseDown.
        private bool mouseIsDown;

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

            // ClickTolerance.Tolerance is passed to every hit test in this state.
            HitTestInfo hit = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance);
            switch (hit.Type)
            {
                case HitTestType.None:
                case HitTestType.BackgroundImage:
                    // No room is started yet; MouseUp checks this flag.
                    mouseIsDown = true;
                    break;
                case HitTestType.DragHandle:
                    // Switching before BeginNodeDrag sends the next move events to MoveDragHandle.
                    Tool.GotoState(MoveDragHandle.Instance);
                    Tool.BeginNodeDrag(e, hit.EditElement as PlanElementDragHandleEditElement);
                    break;
                case HitTestType.PlanElement:
                case HitTestType.Label:
                    using (UpdateLock updateLock = new UpdateLock(Tool.PlanningView))
                    {
                        // The hit edit element, whether an element or a label, is mapped back to
                        // its plan element through the view's tree, so pressing a label selects
                        // the element that owns it.
                        IPlanElement planElem = Tool.PlanningView.PVDomTree.GetPlanElementForEditElement(hit.EditElement);

                        // Clear existing selection, if any
                        ClearSelectionCommand clearCommand = new ClearSelectionCommand();
                        clearCommand.Selection = SelectionManager.Instance.Get("Default");
                        CommandManager.Instance.Add(clearCommand);

                        // Select the plan element that was hit
                        AddToSelectionCommand addCommand = new AddToSelectionCommand();
                        addCommand.Selection = SelectionManager.Instance.Get("Default");
                        addCommand.Selectables = new ISelectable[] { planElem };
                        CommandManager.Instance.Add(addCommand);

                        // Get ready for dragging
                        PreMove.Instance.MouseStartLocation = e.Location;
                        Tool.GotoState(PreMove.Instance);
                    }

                    break;
            }
        }

        public override void MouseMove(HandledMouseEventArgs e)
        {
            base.MouseMove(e);

            HitTestInfo hit = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance);
            PlanElementDragHandleEditElement dragHandle = null;
            switch (hit.Type)
            {
                case HitTestType.None:
                case HitTestType.BackgroundImage:
                    // A second hit test with extra arguments decides whether this free-looking
                    // spot still counts as a plan element. If it does, the invalid cross warns
                    // that no room can start there. MouseUp uses the same call.
                    HitTestInfo planElementHit = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, null, true);
                    if (planElementHit.Type == HitTestType.PlanElement)
                    {
                        Tool.PlanningView.Cursor = Util.CustomCursors.NewPolygonRoom_Cross_Invalid;
                    }
                    else
                    {
                        Tool.PlanningView.Cursor = Util.CustomCursors.NewPolygonRoom_Cross;
                    }
                    break;
                case HitTestType.PlanElement:
                case HitTestType.Label:
                    Tool.PlanningView.Cursor = Util.CustomCursors.NewPolygonRoom_Arrow;
                    break;
                case HitTestType.DragHandle:
                    Tool.PlanningView.Cursor = Cursors.Cross;
                    dragHandle = hit.EditElement as PlanElementDragHandleEditElement;
                    break;
                // Any other hit type falls back to the standard cursor.
                default:
                    Tool.PlanningView.Cursor = Cursors.Default;
                    break;
            }

            // This is assigned on every move, so leaving a handle clears its highlight.
            CurrentDragHandle = dragHandle;
        }

        public override void MouseUp(HandledMouseEventArgs e)
        {
            // A release of any other button returns before the flag is cleared.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }

            // This uses the same extended hit test as the cursor check, so a release over a plan
            // element does not start a room.
            HitTestInfo hit = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, null, true);
            switch (hit.Type)
            {
                case HitTestType.None:
                case HitTestType.BackgroundImage:
                    // Begin new room if mouse was down on background
                    if ((mouseIsDown) && (Tool.BeginNewRoom(e)))
                    {
                        // Reached only when the press also landed on empty space and BeginNewRoom
                        // accepted. Otherwise the state stays Default.
                        Tool.GotoState(Drawing.Instance);
                    }
                    break;
            }
            // The flag is cleared after every left release, so a later release without a fresh
            // press on empty space starts nothing.
            mouseIsDown = false;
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
        #region Hovering Properties
        /// <summary>
        /// Setting a new value unmarks and invalidates the old handle, marks and invalidates the
        /// new one, and redraws MainForm.Instance.PlanningView once. Setting the same value does
        /// nothing.
        /// </summary>
        private PlanElementDragHandleEditElement CurrentDragHandle
        {
            get
            {
                return currentDragHandle;
            }

            set
            {
                // Only react when the hovered drag handle actually changes
                if (currentDragHandle != value)
                {
                    if (currentDragHandle != null)
                    {
                        currentDragHandle.Current = false;
                        currentDragHandle.Invalidate();
                    }

                    currentDragHandle = value;

                    if (currentDragHandle != null)
                    {
                        currentDragHandle.Current = true;
                        currentDragHandle.Invalidate();
                    }

                    MainForm.Instance.PlanningView.UpdateDrawing();
                }
            }
        }
        #endregion
    }
}
