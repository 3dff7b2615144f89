/*
 * Idle state of the polygon light fixture tool, deciding from hit tests what a left click starts.
 * Pressing on empty space or the background image only arms mouseIsDown. The matching release then
 * begins a fixture and switches to Drawing. Pressing a drag handle hands over to MoveDragHandle,
 * and pressing an element or label selects it and moves to PreMove. Mouse moves choose the cursor
 * and keep one drag handle highlighted through CurrentDragHandle. Doors and windows are filtered
 * out of every hit test.
 */
using System;
using DaliControl.Util;
using DaliControl.Forms;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.PlanElements.Commands;

namespace DaliControl.Controls.PlanningView.Tools.PolygonLightFixtureTool.States
{
    internal sealed class Default : KeyArrowMoverBaseState<PolygonLightFixtureTool>
    {
        #region Singleton

        private Default() { }

        public static Default Instance
        {
            get
            {
                if (instance == null)
                    instance = new Default();
                return instance;
            }
        }

        #endregion

        #region MouseDown

        /// <summary>
        /// Setting a different handle clears Current on the old one, sets it on the new one, and
        /// redraws once; setting the same handle or null twice does nothing.
        /// </summary>
        PlanElementDragHandleEditElement CurrentDragHandle
        {
            get { return currentDragHandle; }
            set
            {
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

        /// <summary>
        /// The base class sees every button; only the left button acts here.
        /// </summary>
        public override void MouseDown(HandledMouseEventArgs e)
        {
            base.MouseDown(e);

            if (e.Button != MouseButtons.Left)
                return;

            HitTestInfo info = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows);

            switch (info.Type)
            {
                case HitTestType.None:
                case HitTestType.BackgroundImage:
                    {
                        this.mouseIsDown = true;
                        break;
                    }
                case HitTestType.DragHandle:
                    {
                        // The state is switched before BeginNodeDrag, so the following moves
                        // already reach MoveDragHandle.
                        Tool.GotoState(MoveDragHandle.Instance);
                        Tool.BeginNodeDrag(e, info.EditElement as PlanElementDragHandleEditElement);
                        break;
                    }
                case HitTestType.PlanElement:
                case HitTestType.Label:
                    {
                        // The clicked element replaces the whole default selection as two commands
                        // under one UpdateLock, before PreMove takes over.
                        using (UpdateLock updateLock = new UpdateLock(Tool.PlanningView))
                        {
                            IPlanElement planElement = Tool.PlanningView.PVDomTree.GetPlanElementForEditElement(info.EditElement);

                            ClearSelectionCommand clearSelection = new ClearSelectionCommand();
                            clearSelection.Selection = SelectionManager.Instance.Get("Default");
                            CommandManager.Instance.Add(clearSelection);

                            AddToSelectionCommand addToSelection = new AddToSelectionCommand();
                            addToSelection.Selection = SelectionManager.Instance.Get("Default");
                            addToSelection.Selectables = new ISelectable[] { planElement };
                            CommandManager.Instance.Add(addToSelection);

                            PreMove.Instance.MouseStartLocation = e.Location;
                            Tool.GotoState(PreMove.Instance);
                        }
                        break;
                    }
            }
        }

        private bool HitTestFilterNoDoorsAndWindows(IEditElement editElement)
        {
            return !(editElement is RoomDoorEditElement) && !(editElement is RoomWindowEditElement);
        }

        #endregion

        #region MouseMove

        public override void MouseMove(HandledMouseEventArgs e)
        {
            base.MouseMove(e);

            HitTestInfo info = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows);
            PlanElementDragHandleEditElement dragHandle = null;
            switch (info.Type)
            {
                case HitTestType.None:
                case HitTestType.BackgroundImage:
                    {
                        // A second hit test with the extra true argument finds the plan element
                        // below the empty spot. A room, or nothing, gives the valid cross. Any
                        // other plan element gives the invalid cross.
                        HitTestInfo extendedInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows, true);

                        IRoom roomOrNullExtended = (extendedInfo.Type == HitTestType.PlanElement && extendedInfo.EditElement is PlanElementEditElement) ? (extendedInfo.EditElement as PlanElementEditElement).PlanElement as IRoom : null;
                        if (extendedInfo.Type == HitTestType.PlanElement && roomOrNullExtended == null)
                            Tool.PlanningView.Cursor = CustomCursors.PolygonLightFixture_Cross_Invalid;
                        else
                            Tool.PlanningView.Cursor = CustomCursors.PolygonLightFixture_Cross;
                        break;
                    }
                case HitTestType.PlanElement:
                case HitTestType.Label:
                    {
                        Tool.PlanningView.Cursor = CustomCursors.PolygonLightFixture_Arrow;
                        break;
                    }
                case HitTestType.DragHandle:
                    {
                        Tool.PlanningView.Cursor = Cursors.Cross;
                        dragHandle = info.EditElement as PlanElementDragHandleEditElement;
                        break;
                    }
                default:
                    {
                        Tool.PlanningView.Cursor = Cursors.Default;
                        break;
                    }
            }
            // Stays null unless the mouse is over a drag handle, which removes the highlight when
            // leaving one.
            CurrentDragHandle = dragHandle;
        }

        #endregion
        #region MouseUp

        /// <summary>
        /// A fixture starts only when the left press also began on empty space. The point must not
        /// be over an existing light fixture. The room found by the extended hit test is passed on,
        /// and null is passed when the point is over no room. If BeginNewLightFixture fails, the
        /// state stays Default.
        /// </summary>
        public override void MouseUp(HandledMouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;

            HitTestInfo info = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows);
            switch (info.Type)
            {
                case HitTestType.None:
                case HitTestType.BackgroundImage:
                    {
                        if (mouseIsDown)
                        {
                            HitTestInfo extendedInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows, true);
                            IRoom roomOrNullExtended = (extendedInfo.Type == HitTestType.PlanElement && extendedInfo.EditElement is PlanElementEditElement) ? (extendedInfo.EditElement as PlanElementEditElement).PlanElement as IRoom : null;
                            bool isLightFixture = (extendedInfo.Type == HitTestType.PlanElement && extendedInfo.EditElement is PlanElementEditElement && (extendedInfo.EditElement as PlanElementEditElement).PlanElement is ILightFixture);

                            if (!isLightFixture)
                                if (Tool.BeginNewLightFixture(e, roomOrNullExtended)) // create a new light fixture and start drawing it
                                    Tool.GotoState(Drawing.Instance);
                        }
                        break;
                    }
            }

            // Reset on every left release, so a press elsewhere never arms a later release.
            mouseIsDown = false;
        }

        #endregion

        #region Instance variables

        bool mouseIsDown;
        private static Default instance = null;
        private PlanElementDragHandleEditElement currentDragHandle = null;

        #endregion
    }
}
