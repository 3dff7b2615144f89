/*
 * Hosts the floor-plan drawing surface and its state: a stack of tools whose top entry is the
 * active tool, a zoom factor kept between a minimum and 4, the building and floor on show, and
 * selections bound from outside. A right-click picks one plan element as the menu's context, adds
 * it to the "Default" selection through the command manager, then lets the active tool add its
 * entries before the popup opens. Zoom changes and the update lock work together: while a lock is
 * held, zoom only sets a flag and the redraw waits; with no lock, every edit element is refreshed
 * and the panel repaints at once. Other code reads the movers' elements, the error and highlight
 * flags and the scroll state through the public members.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Controls.PlanningView.Tools;
using DaliControl.Controls.PlanningView.Tools.ArrowTool;
using DaliControl.Controls.PlanningView.Tools.DoorTool;
using DaliControl.Controls.PlanningView.Tools.WindowTool;
using DaliControl.Core;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Commands;
using DaliControl.Core.Floors;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.Repository;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Resources.Controls;
using DaliControl.Util;
using GeometryLib;
using Log;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using XMLSolrodorConfig;

namespace DaliControl.Controls
{
    public partial class PlanningViewControl : XtraUserControl, IUpdateLockable, ISelectionBindable, IPlanningViewControl
    {
        private void ShowContextMenu(MouseEventArgs e)
        {
            // The context element is cleared first so that a right-click with no selection and no
            // hit opens the menu with no context element.
            contextPlanElement = null;

            Predicate<IEditElement> exclusionDelegate = null;
            IPlanElement[] selectedPlanElements = GetSelectedPlanElements().ToArray();
            // A selection of exactly one element becomes the default context; with none or
            // several, only a hit or the tool's own element can set it.
            if (selectedPlanElements.Length == 1)
            {
                contextPlanElement = selectedPlanElements[0];
            }

            if (CurrentTool == DoorTool.Instance)
            {
                // The filter returns true for every room door except the one the door tool is
                // creating, and false for all other edit elements.
                exclusionDelegate = editElement =>
                {
                    RoomDoorEditElement roomDoorEditElement = editElement as RoomDoorEditElement;
                    if (roomDoorEditElement != null)
                    {
                        if (roomDoorEditElement.RoomDoor == DoorTool.Instance.NewRoomDoor)
                        {
                            return false;
                        }
                        return true;
                    }
                    return false;
                };
            }
            else if (CurrentTool == WindowTool.Instance)
            {
                // Same rule as for doors: it matches existing room windows and lets the window
                // under construction and every other element through.
                exclusionDelegate = editElement =>
                {
                    RoomWindowEditElement roomWindowEditElement = editElement as RoomWindowEditElement;
                    if (roomWindowEditElement != null)
                    {
                        if (roomWindowEditElement.RoomWindow == WindowTool.Instance.NewRoomWindow)
                        {
                            return false;
                        }
                        return true;
                    }
                    return false;
                };
            }

            HitTestInfo hitTestInfo = CalcHitTestInfo(e.Location, DaliControl.Controls.PlanningView.Tools.ClickTolerance.Tolerance, exclusionDelegate);
            if (hitTestInfo.Type != HitTestType.None)
            {
                IPlanElement hitTestPlanElement = pvDomTree.GetPlanElementForEditElement(hitTestInfo.EditElement);
                // A hit counts only if its edit element maps to a plan element that is still in
                // the repository, so edit elements with no stored plan element never become the
                // context.
                if (hitTestPlanElement != null && RepositoryService.GetPlanElementRepository().Contains(hitTestPlanElement))
                {
                    contextPlanElement = hitTestPlanElement;
                }
            }

            // The door and window tools get the last word: their selected door or window replaces
            // whatever the selection or hit test chose.
            if (CurrentTool == DoorTool.Instance)
            {
                if (DoorTool.Instance.SelectedRoomDoor != null)
                {
                    contextPlanElement = DoorTool.Instance.SelectedRoomDoor;
                }
            }
            else if (CurrentTool == WindowTool.Instance)
            {
                if (WindowTool.Instance.SelectedRoomWindow != null)
                {
                    contextPlanElement = WindowTool.Instance.SelectedRoomWindow;
                }
            }

            if (contextPlanElement != null)
            {
                // Records whether the element was already selected before the add runs; once the
                // command has run it is always selected, so this field is the only record of the
                // earlier state.
                previousContextPlanElementSelected = SelectionManager.Instance.Get("Default").Contains(contextPlanElement);
                AddToSelectionCommand addToSelectionCommand = new AddToSelectionCommand();
                addToSelectionCommand.Selection = SelectionManager.Instance.Get("Default");
                addToSelectionCommand.Selectables = new ISelectable[] { contextPlanElement };
                // Going through the command manager rather than changing the selection directly
                // keeps the change in the same path as other selection commands.
                CommandManager.Instance.Add(addToSelectionCommand);
            }

            UpdateControlsByCurrentTool();

            // The tool is stored here because the active tool can change while the popup is open;
            // this field keeps the one that added its entries to the menu.
            currentToolWhileContextMenu = CurrentTool;
            if (currentToolWhileContextMenu != null)
            {
                currentToolWhileContextMenu.HookPopupMenu(popupMenu, e.Location);
            }

            // The click location is relative to the drawing panel, so it is converted to screen
            // coordinates before the popup opens.
            popupMenu.ShowPopup(panelControlDrawing.PointToScreen(e.Location));
        }

        public event EventHandler ContextMenuLocked;

        public event EventHandler ContextMenuUnlocked;

        /// <summary>
        /// Reads and writes the drawing panel's cursor, not the cursor of this control itself.
        /// </summary>
        public Cursor Cursor
        {
            get
            {
                return panelControlDrawing.Cursor;
            }
            set
            {
                panelControlDrawing.Cursor = value;
            }
        }

        private bool CheckRoomGeometry()
        {
            // The check runs first and the errors are then highlighted whatever the result, so a
            // failed check always leaves its faulty elements marked on the plan.
            GeometryChecker2 gc = new GeometryChecker2(this, null, null, -1);
            bool result = gc.Check();
            gc.HighlightGeometryErrors();
            return result;
        }

        private void SetDevicePlacementHint()
        {
            // No hint is shown while hints are turned off or when no devices are left to place, so
            // "0 remaining" never appears.
            if (!devicePlacementHintVisible || devicePlacementCounter == 0)
            {
                return;
            }

            // The hint sits 16 pixels below the last mouse position, then goes to screen
            // coordinates; with the mouse at (100, 50) on the panel it appears at panel point
            // (100, 66).
            Point hintLocation = panelControlDrawing.PointToScreen(new Point(lastMouseLocation.X, lastMouseLocation.Y + 16));
            toolTipController.ShowHint(string.Format(DaliControl.Resources.Controls.PlanningViewControl.RemainingDevices, devicePlacementCounter), hintLocation);
        }

        private static HandledMouseEventArgs MouseEventArgs2HandledMouseEventArgs(MouseEventArgs e)
        {
            // Handled starts as false, so the receiving code must set it to stop further handling.
            return new HandledMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta, false);
        }

        public IBuilding CurrentBuilding
        {
            get
            {
                return currentBuilding;
            }
            set
            {
                // Reference comparison: assigning the building already shown does nothing, and
                // only a different object triggers the update.
                if (currentBuilding != value)
                {
                    UpdateCurrentBuilding(value);
                }
            }
        }

        public IFloor CurrentFloor
        {
            get
            {
                return currentFloor;
            }
            set
            {
                // As with the building, only a different floor object triggers the update; setting
                // the same floor again keeps the current view.
                if (currentFloor != value)
                {
                    UpdateCurrentFloor(value);
                }
            }
        }

        public DaliControl.Core.Color NewRoomColor
        {
            // Converted again on each read, so a change to the stored default color shows up for
            // the next new room.
            get { return DrawingColorToCoreColor(roomDefaultColorAndLineWidth.Color); }
        }

        public float NewRoomLineWidth
        {
            get { return roomDefaultColorAndLineWidth.LineWidth; }
        }

        public DaliControl.Core.Color NewLightFixtureColor
        {
            get { return DrawingColorToCoreColor(lightFixtureDefaultColorAndLineWidth.Color); }
        }

        public float NewLightFixtureLineWidth
        {
            get { return lightFixtureDefaultColorAndLineWidth.LineWidth; }
        }

        public DaliControl.Core.Color NewHelperLineColor
        {
            get { return DrawingColorToCoreColor(lineDefaultColorAndLineWidth.Color); }
        }

        public float NewHelperLineLineWidth
        {
            get { return lineDefaultColorAndLineWidth.LineWidth; }
        }

        public GeometryLib.Vec2[] DebugFreePointsVisualization { get; set; }
        public GeometryLib.Vec2[] DebugExaminedPointsVisualization { get; set; }

        public HelpProvider HelpProvider
        {
            get
            {
                return helpProvider;
            }
            set
            {
                // Only a different provider is handled; the old one has help turned off for this
                // control before the new one is attached.
                if (helpProvider != value)
                {
                    /* detach the old HelpProvider */
                    if (helpProvider != null)
                    {
                        helpProvider.SetShowHelp(this, false);
                    }

                    helpProvider = value;

                    /* attach the new HelpProvider */
                    if (helpProvider != null)
                    {
                        // Help is shown only when the current tool names a topic; otherwise it is
                        // switched off so F1 opens no unrelated topic.
                        if (!string.IsNullOrEmpty(CurrentTool.HelpTopicName))
                        {
                            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
                            helpProvider.SetHelpKeyword(this, CurrentTool.HelpTopicName);
                            helpProvider.SetShowHelp(this, true);
                        }
                        else
                        {
                            helpProvider.SetShowHelp(this, false);
                        }
                    }
                }
            }
        }

        public bool DebugInvalidationModeEnabled
        {
            get
            {
                return debugInvalidationModeEnabled;
            }
            set
            {
                // Toggling the mode invalidates and redraws the whole plan at once so the change
                // is visible right away.
                if (debugInvalidationModeEnabled != value)
                {
                    debugInvalidationModeEnabled = value;
                    InvalidateDrawing();
                    UpdateDrawing();
                }
            }
        }

        internal ITool CurrentTool
        {
            get
            {
                // An empty stack means no tool has been activated yet, and callers then get null.
                if (toolStack.Count <= 0)
                {
                    return null;
                }

                return toolStack.Peek();
            }
            set
            {
                // The update lock bundles the tool switch, button states and drag handles into one
                // redraw instead of one per step.
                using (new UpdateLock(this))
                {
                    // force the arrow tool when there is no current floor
                    if(currentFloor == null)
                        value = ArrowTool.Instance;

                    // The setter replaces the top of the stack instead of pushing over it; the old
                    // tool is deactivated and loses its view before the new tool is pushed.
                    if (toolStack.Count > 0)
                    {
                        if (toolStack.Peek() == value)
                        {
                            // Choosing the active tool again returns early, so Activate is not
                            // called twice and the lock is still released by the using block.
                            return;
                        }
                        ITool oldTool = toolStack.Pop();
                        oldTool.Deactivate();
                        oldTool.PlanningView = null;
                    }
                    toolStack.Push(value);

                    // The view is assigned before Activate so the tool can reach the control while
                    // it activates.
                    value.PlanningView = this;
                    value.Activate();
                    // A tool that hands over to another tool while it activates (the background
                    // file and visibility tools) has already been replaced, buttons included.
                    if (CurrentTool != value)
                    {
                        return;
                    }

                    if (helpProvider != null)
                    {
                        if (!string.IsNullOrEmpty(CurrentTool.HelpTopicName))
                        {
                            helpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
                            helpProvider.SetHelpKeyword(this, CurrentTool.HelpTopicName);
                            helpProvider.SetShowHelp(this, true);
                        }
                        else
                        {
                            helpProvider.SetShowHelp(this, false);
                        }
                    }

                    bool isInvisible = false;
                    object[] toolAttributes = value.GetType().GetCustomAttributes(typeof(ToolAttribute), false);
                    // Only the first ToolAttribute is read; a tool without one counts as visible.
                    foreach (ToolAttribute attr in toolAttributes)
                    {
                        isInvisible = attr.Invisible;
                        break;
                    }
                    foreach (KeyValuePair<BarButtonItem, ITool> pair in barButtonToToolMapping)
                    {
                        // For a tool marked invisible every toolbar button may be up, since none
                        // of them stands for that tool; otherwise the matching button is held down
                        // as in a radio group.
                        pair.Key.AllowAllUp = isInvisible;
                        pair.Key.Down = pair.Value == value;
                    }

                    UpdateDragHandleVisibilities();
                    UpdateControlsByCurrentTool();
                }
            }
        }

        internal ZoomFactor ZoomFactor
        {
            get
            {
                return zoomFactor;
            }
            set
            {
                // Every requested factor is clamped and then rounded to two places: asking for 4.3
                // gives 4 with zoom-in disabled, and 1.23456 gives 1.23 with both buttons enabled.
                if (zoomFactor != value)
                {
                    this.zoomFactor = new ZoomFactor(value.Factor);
                    // Sicherstellen, dass das Zoom nicht kleiner wird, als der minimale Zoomfaktor
                    if (this.zoomFactor.Factor <= minZoomFactor)
                    {
                        this.zoomFactor = new ZoomFactor(minZoomFactor);
                        this.barButtonItemZoomOut.Enabled = false;
                    }
                    else
                    {
                        this.barButtonItemZoomOut.Enabled = true;
                    }

                    if (this.zoomFactor.Factor >= maxZoomFactor)
                    {
                        this.zoomFactor = new ZoomFactor(maxZoomFactor);
                        this.barButtonItemZoomIn.Enabled = false;
                    }
                    else
                    {
                        this.barButtonItemZoomIn.Enabled = true;
                    }

                    // this is here to avoid strange float values
                    this.zoomFactor = new ZoomFactor((float)Math.Round(this.zoomFactor.Factor, 2));

                    // The flag marks this write as coming from code, so the combo box's change
                    // handler can tell it apart from a user's pick.
                    inUpdateBarEditItemZoomFactors = true;
                    barEditItemZoomFactors.EditValue = this.zoomFactor;
                    inUpdateBarEditItemZoomFactors = false;

                    UpdateDrawingPanel();

                    // With no lock held, every edit element is refreshed for the new scale and the
                    // panel repaints synchronously; under a lock only needToUpdate is set and the
                    // redraw waits for the unlock.
                    if (updateLock == 0)
                    {
                        foreach (IEditElement editElement in pvDomTree)
                        {
                            pvDomTree.UpdateInTree(editElement);
                        }

                        panelControlDrawing.Invalidate();
                        panelControlDrawing.Update();
                    }
                    else
                    {
                        needToUpdate = true;
                    }
                }
            }
        }

        internal BackgroundImageEditElement BackgroundImageEditElement
        {
            get
            {
                return backgroundImageEditElement;
            }
        }

        internal PlanElementsMover PlanElementsMover
        {
            get
            {
                return planElementsMover;
            }
            set
            {
                planElementsMover = value;
            }
        }



        internal PVDomTree PVDomTree
        {
            get
            {
                return pvDomTree;
            }
        }

        public void BindSelection(object bindingPoint, Selection selection)
        {
            // A null binding point means the main selection; any non-string point, or a string not
            // matched below, ends in the exception.
            string bindingPointAsString = bindingPoint as string;
            if (bindingPoint == null)
            {
                // The handler is removed from the old selection before the new one is stored, so
                // an earlier selection stops sending change events here.
                if (boundSelection != null)
                {
                    boundSelection.Changed -= new EventHandler<SelectionChangedEventArgs>(boundSelection_Changed);
                }
                boundSelection = selection;
                if (boundSelection != null)
                {
                    boundSelection.Changed += new EventHandler<SelectionChangedEventArgs>(boundSelection_Changed);
                }
            }
            else if (bindingPointAsString == "FunctionSelectionConnections")
            {
                if (boundFunctionSelectionConnections != null)
                {
                    boundFunctionSelectionConnections.Changed -= new EventHandler<SelectionChangedEventArgs>(boundFunctionSelectionConnections_Changed);
                }
                boundFunctionSelectionConnections = selection;
                if (boundFunctionSelectionConnections != null)
                {
                    boundFunctionSelectionConnections.Changed += new EventHandler<SelectionChangedEventArgs>(boundFunctionSelectionConnections_Changed);
                }
            }
            else if (bindingPointAsString == "FunctionSelectionHighlight")
            {
                if (boundFunctionHighlightSelection != null)
                {
                    boundFunctionHighlightSelection.Changed -= new EventHandler<SelectionChangedEventArgs>(boundFunctionHighlightSelection_Changed);
                }
                boundFunctionHighlightSelection = selection;
                if (boundFunctionHighlightSelection != null)
                {
                    boundFunctionHighlightSelection.Changed += new EventHandler<SelectionChangedEventArgs>(boundFunctionHighlightSelection_Changed);
                }
            }
            else
            {
                throw new ArgumentException("PlanningViewControl can only bind to a Selection at binding point 'null' or 'FunctionSelectionHighlight'", "bindingPoint");
            }
        }

        public void UnbindSelection(object bindingPoint)
        {
            // Releases the main selection for a null point, the connections selection for
            // "FunctionSelectionConnections" or the highlight selection for
            // "FunctionSelectionHighlight"; every other point throws.
            string bindingPointAsString = bindingPoint as string;
            if (bindingPoint == null)
            {
                if (boundSelection != null)
                {
                    boundSelection.Changed -= new EventHandler<SelectionChangedEventArgs>(boundSelection_Changed);
                }
                boundSelection = null;
            }
            else if (bindingPointAsString == "FunctionSelectionConnections")
            {
                if (boundFunctionSelectionConnections != null)
                {
                    boundFunctionSelectionConnections.Changed -= new EventHandler<SelectionChangedEventArgs>(boundFunctionSelectionConnections_Changed);
                }
                boundFunctionSelectionConnections = null;
            }
            else if (bindingPointAsString == "FunctionSelectionHighlight")
            {
                if (boundFunctionHighlightSelection != null)
                {
                    boundFunctionHighlightSelection.Changed -= new EventHandler<SelectionChangedEventArgs>(boundFunctionHighlightSelection_Changed);
                }
                boundFunctionHighlightSelection = null;
            }
            else
            {
                throw new ArgumentException("PlanningViewControl can only bind to a Selection at binding point 'null' or 'FunctionSelectionHighlight'", "bindingPoint");
            }
        }

        public void Update(object bindingPoint)
        {
        }

        public void BeginUpdateLock()
        {
            // Begin and End must be called in pairs; End disposes the lock that the last Begin
            // created.
            _PlaningViewUpdateLock = new UpdateLock(this);
        }
        public void EndUpdateLock()
        {
            _PlaningViewUpdateLock.Dispose();
        }
        public void SetEditElementsInvalid(bool isInvalid, IPlanElement _IPlanElement)
        {
            if (PVDomTree != null)
            {

                // One plan element can have several edit elements on the plan, and all of them get
                // the same error flag.
                foreach (var iEditElement in PVDomTree.GetEditElementsForPlanElement(_IPlanElement))
                {
                    iEditElement.Error = isInvalid;
                }

            }
        }

        public void SetEditElementsHighlighted(bool isHighlighted,bool isInverseHighlighted, IPlanElement _IPlanElement)
        {
            if (PVDomTree != null)
            {

                // Both flags are set on every edit element of the plan element, so a single call
                // can also clear a previous inverse highlight.
                foreach (var iEditElement in PVDomTree.GetEditElementsForPlanElement(_IPlanElement))
                {
                    iEditElement.Highlighted = isHighlighted;
                    iEditElement.InverseHighlighted = isInverseHighlighted;
                }
            }
        }

        public IEnumerable<IPlanElement> GetMoversPlanElements()
        {
            if (this.PlanElementsMover != null)
            {
                return this.PlanElementsMover.PlanElements;
            }
            // Returns an empty array rather than null when nothing is being moved, so callers can
            // enumerate the result directly.
            return new IPlanElement[] { };
        }

        public Vec2 GetMoversPlanElementsOffset()
        {
            if (this.PlanElementsMover != null)
            {
                // The mover's offset is in panel pixels and is turned into plan units here; with
                // no mover the offset is zero.
                return PhysicalToLogical((PointF)this.PlanElementsMover.Offset);
            }
            else
            {
                return Vec2.Zero;
            }
        }

        public IBuilding GetCurrentBuilding()
        {
            return this.CurrentBuilding;
        }

        public IFloor GetCurrentFloor()
        {
            return this.currentFloor;
        }

        public RectangleD CalcLogicalDeviceBounds()
        {
            return DeviceEditElement.CalcLogicalDeviceBounds();
        }

        public bool IsUserScrolling
        {
            get
            {
                return this._IsUserScrolling;
            }
            private set
            {
                // Begin or end events fire only when the state really changes, so repeated scroll
                // messages of the same kind raise nothing more.
                if (this._IsUserScrolling != value)
                {
                    this._IsUserScrolling = value;
                    if (this._IsUserScrolling)
                    {
                        RaiseBeginUserScroll();
                    }
                    else
                    {
                        RaiseEndUserScroll();
                    }
                }
            }
        }

        private void xtraScrollableControl_Scroll(object sender, DevExpress.XtraEditors.XtraScrollEventArgs e)
        {
            switch (e.Type)
            {
                // A thumb jump is a whole scroll in one message: when not scrolling yet it raises
                // begin and then end, and when already scrolling it raises only end.
                case System.Windows.Forms.ScrollEventType.ThumbPosition:
                    if (!this.IsUserScrolling)
                    {
                        this.IsUserScrolling = true;
                    }
                    this.IsUserScrolling = false;
                    break;
                case System.Windows.Forms.ScrollEventType.EndScroll:
                    this.IsUserScrolling = false;
                    break;
                default:
                    // Every other scroll type, such as line or page steps and thumb tracking,
                    // counts as ongoing scrolling until an EndScroll or thumb-position message
                    // arrives.
                    this.IsUserScrolling = true;
                    break;
            }
        }

        public event Action BeginUserScroll;
        public event Action EndUserScroll;

        public void RaiseBeginUserScroll()
        {

            if (this.BeginUserScroll != null)
            {
                this.BeginUserScroll();
            }
            // Subscribers run first, then the whole drawing is invalidated and repainted so that
            // what they changed is drawn in the same pass.
            this.InvalidateDrawing();
            this.UpdateDrawing();
        }

        public void RaiseEndUserScroll()
        {

            if (this.EndUserScroll != null)
            {
                this.EndUserScroll();
            }
            // As at the start of scrolling, listeners are told first and the full redraw follows.
            this.InvalidateDrawing();
            this.UpdateDrawing();
        }
    }
}
