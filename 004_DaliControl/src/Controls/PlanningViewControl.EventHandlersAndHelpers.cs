/*
 * Connects the floor-plan drawing panel of the planning view to its toolbar, menus, command
 * history, selection and timer, and turns those events into redraws, tool changes and undoable
 * commands. Colour and line-width edits become one command per selected plan element, are also
 * offered to every plan-element tool, and update a per-kind default that later drawing uses.
 * Repainting goes through a shared update lock: InvalidateDrawing and UpdateDrawing paint at once
 * when the lock count is zero and otherwise collect rectangles in clipRects or set needToUpdate.
 * Coordinate helpers scale between plan units and panel pixels by the current zoom factor, and
 * scrolling and zooming use them to keep the visible plan area in place. A timer drives
 * edit-element animation and sends repeated key presses to the current tool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;
using GeometryLib;
using DaliControl.CommandInfrastructure;
using DaliControl.Core;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Commands;
using DaliControl.Core.Common;
using DaliControl.Core.Devices;
using DaliControl.Core.Groups;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.HelperLines;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.LightFixtures.Commands;
using DaliControl.Core.PlanElements;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Repository;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections;
using DaliControl.Core.StructureTrees;
using DaliControl.Util;
using DaliControl.Forms;
using DaliControl.Resources;
using DaliControl.Controls.PlanningView;
using DaliControl.Controls.PlanningView.Tools;
using DaliControl.Controls.PlanningView.Tools.ArrowTool;
using DaliControl.Controls.PlanningView.Tools.DoorTool;
using DaliControl.Controls.PlanningView.Tools.HelperLineTool;
using DaliControl.Controls.PlanningView.Tools.WindowTool;
using DaliControl.Controls.PlanningView.EditElements;

using DaliControl.Core.GeometryCheck;
using DaliControl.Core.Selections.Commands;



namespace DaliControl.Controls
{
	public partial class PlanningViewControl :
		DevExpress.XtraEditors.XtraUserControl, IUpdateLockable, ISelectionBindable, IPlanningViewControl
    {
        #region Event Handler
        /// <summary>
        /// Runs when the pointer leaves the drawing panel. The placement hint is hidden before the
        /// floor check so it is also cleared when no floor is shown; the tool only hears about the
        /// leave when a floor, a tool and no tool-event lock are present.
        /// </summary>
        void panelControlDrawing_MouseLeave(object sender, EventArgs e)
        {
            devicePlacementHintVisible = false;
            SetDevicePlacementHint();

            if (currentFloor == null)
                return;
            if (CurrentTool != null && toolEventsLockCount == 0)
                CurrentTool.MouseLeave();
        }

        /// <summary>
        /// The flag stops this handler from acting a second time if assigning ZoomFactor writes
        /// back to the same combo box while the first call is still running.
        /// </summary>
        private void barEditItemZoomFactors_EditValueChanged(object sender, EventArgs e)
        {
            if (inUpdateBarEditItemZoomFactors)
                return;

            inUpdateBarEditItemZoomFactors = true;

            ZoomFactor = barEditItemZoomFactors.EditValue as Controls.PlanningView.ZoomFactor;

            inUpdateBarEditItemZoomFactors = false;

        }

        /// <summary>
        /// The combo box can hold two kinds of value. Typed text arrives as a String and is treated
        /// as a new name for the current floor; choosing an entry arrives as a FloorComboboxItem
        /// and switches floors.
        /// </summary>
        private void barEditItemFloors_EditValueChanged(object sender, EventArgs e)
        {
            if (barEditItemFloors.EditValue is String)
            {
                // The rename goes through the command manager so it can be undone, and the marker
                // labels it with the rename text.
                CommandManager.Instance.Add(new SetCommonNameCommand()
                {
                    Common = CurrentFloor,
                    NewName = barEditItemFloors.EditValue as String
                });

                CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.StructureTreeBaseControl.Rename);

                // Puts the matching floor entry back into the combo box so it shows a floor item
                // again rather than the raw typed text.
                foreach (FloorComboboxItem floorComboboxItem in
                    (barEditItemFloors.Edit as RepositoryItemComboBox).Items)
                {
                    if (floorComboboxItem.Floor == CurrentFloor)
                    {
                        barEditItemFloors.EditValue = floorComboboxItem;

                        break;
                    }
                }
            }
            else if (barEditItemFloors.EditValue is FloorComboboxItem)
            {
                // After switching floors, the structure tree is told which node to select without
                // raising its own selection event, so the tree does not trigger another floor
                // change here.
                CurrentFloor = (barEditItemFloors.EditValue as FloorComboboxItem).Floor;
                StructureTreeBaseControl structureTreeControl = MainForm.Instance.StructureTree.
                    GetTreeControl(TreeType.Structure);
                structureTreeControl.SetSelectedNodeNoRaiseEvent(structureTreeControl.RootNode.
                    FindNodeByData(CurrentFloor, true), true);

            }
        }

        /// <summary>
        /// Zooms in one step while keeping the centre of the view fixed. The factor is raised by
        /// minZoomFactor and rounded to one decimal, so float drift such as 1.2999999 settles at
        /// 1.3.
        /// </summary>
        private void barButtonItemZoomIn_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RectangleD oldVisiblePlanBounds = GetVisiblePlanBounds();

            ZoomFactor = new Controls.PlanningView.ZoomFactor((float)Math.Round(zoomFactor.Factor + minZoomFactor, 1));

            RectangleD visiblePlanBounds = oldVisiblePlanBounds;
            RectangleD newVisiblePlanBounds = GetVisiblePlanBounds();
            // Zooming in makes the new visible area smaller, so Inflate gets negative amounts and
            // shrinks the old area evenly on all sides. For example, an old area of X 0 and width
            // 100 with a new width of 50 is inflated by -25, giving X 25 and width 50 around the
            // same centre of 50. Its top-left corner is then the scroll target.
            visiblePlanBounds.Inflate((newVisiblePlanBounds.Width - visiblePlanBounds.Width) / 2.0,
                (newVisiblePlanBounds.Height - visiblePlanBounds.Height) / 2.0);

            ScrollTo(new Vec2(visiblePlanBounds.X, visiblePlanBounds.Y));
        }

        /// <summary>
        /// Same centre-keeping step as zooming in, but with the factor lowered by minZoomFactor.
        /// The new area is larger, so Inflate grows the old area and the top-left moves up and to
        /// the left.
        /// </summary>
        private void barButtonItemZoomOut_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RectangleD oldVisiblePlanBounds = GetVisiblePlanBounds();
            
            ZoomFactor = new Controls.PlanningView.ZoomFactor((float)Math.Round(zoomFactor.Factor - minZoomFactor, 1));
            
            RectangleD visiblePlanBounds = oldVisiblePlanBounds;
            RectangleD newVisiblePlanBounds = GetVisiblePlanBounds();
            visiblePlanBounds.Inflate((newVisiblePlanBounds.Width - visiblePlanBounds.Width) / 2.0,
                (newVisiblePlanBounds.Height - visiblePlanBounds.Height) / 2.0);

            ScrollTo(new Vec2(visiblePlanBounds.X, visiblePlanBounds.Y));
        }

        /// <summary>
        /// Opens the debug window and fills it with the current tree of edit elements; the button
        /// is only shown to admin users (see Globals_CurrentUserLevelChanged).
        /// </summary>
        private void barButtonItemDebugEditElements_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DebugPlanningViewPVDomTreeForm.Instance.Show();

            DebugPlanningViewPVDomTreeForm.Instance.FillTree(pvDomTree);
            DebugPlanningViewPVDomTreeForm.Instance.BringToFront();
            
        }

        /// <summary>
        /// Applies the picked colour in three ways: as one colour command per selected plan
        /// element, as the colour of every plan-element tool in barButtonToToolMapping that accepts
        /// it, and as the stored default for the kind of element in use. The guard flag skips all
        /// of this while the control itself is filling the editors from the selection.
        /// </summary>
        private void barEditItemLineColor_EditValueChanged(object sender, EventArgs e)
        {
            if (updatingColorAndLineWidth)
                return;

            System.Drawing.Color drawingColor = (System.Drawing.Color)barEditItemLineColor.EditValue;
            DaliControl.Core.Color color = DrawingColorToCoreColor(drawingColor);
            
            // The singular or plural label is chosen from the selection count before any command
            // runs, so it describes the whole batch.
            string description = GetSelectedPlanElements().Count() > 1 ?
                        DaliControl.Resources.Globals.SetBuildingPartColorCommand_Description_Plural : DaliControl.Resources.Globals.SetBuildingPartColorCommand_Description_Singular;
            bool commandExecuted = false;
            foreach (IPlanElement planElement in GetSelectedPlanElements())
            {
                SetPlanElementColorCommand command = new SetPlanElementColorCommand();
                command.PlanElement = planElement;
                command.NewColor = color;
                CommandManager.Instance.Add(command);
                commandExecuted = true;
            }

            // A tool returning true from SetColor also counts as a change, so the marker is set
            // even when nothing is selected.
            foreach (var keyValuePair in barButtonToToolMapping)
                if (keyValuePair.Value is IPlanElementTool && (keyValuePair.Value as IPlanElementTool).SetColor(color))
                    commandExecuted = true;

            // With the arrow tool, the first selected element decides which default is changed:
            // room, light fixture or helper line. Any other element type, or no selection, leaves
            // every default as it was.
            IPlanElement planElementInCurrentTool = GetSelectedPlanElements().FirstOrDefault();

            DefaultColorAndLineWidth defaultColorAndLineWidth = null;
            if (CurrentTool is BaseRoomTool)
                defaultColorAndLineWidth = roomDefaultColorAndLineWidth;
            else if (CurrentTool is DaliControl.Controls.PlanningView.Tools.BaseLightFixtureTool)
                defaultColorAndLineWidth = lightFixtureDefaultColorAndLineWidth;
            else if (CurrentTool is HelperLineTool)
                defaultColorAndLineWidth = lineDefaultColorAndLineWidth;
            else if (CurrentTool is ArrowTool)
            {
                if (planElementInCurrentTool is IRoom)
                    defaultColorAndLineWidth = roomDefaultColorAndLineWidth;
                else if (planElementInCurrentTool is ILightFixture)
                    defaultColorAndLineWidth = lightFixtureDefaultColorAndLineWidth;
                else if (planElementInCurrentTool is IHelperLine)
                    defaultColorAndLineWidth = lineDefaultColorAndLineWidth;
            }
            if (defaultColorAndLineWidth != null)
            {
                // A new DefaultColorAndLineWidth is built with the new colour and the old line
                // width. It is written back to the same field it was read from, using the same
                // branch choice as above.
                defaultColorAndLineWidth = new DefaultColorAndLineWidth(
                    CoreColorToDrawingColor(color),
                    defaultColorAndLineWidth.LineWidth);
                if (CurrentTool is BaseRoomTool)
                    roomDefaultColorAndLineWidth = defaultColorAndLineWidth;
                else if (CurrentTool is DaliControl.Controls.PlanningView.Tools.BaseLightFixtureTool)
                    lightFixtureDefaultColorAndLineWidth = defaultColorAndLineWidth;
                else if (CurrentTool is HelperLineTool)
                    lineDefaultColorAndLineWidth = defaultColorAndLineWidth;
                else if (CurrentTool is ArrowTool)
                {
                    if (planElementInCurrentTool is IRoom)
                        roomDefaultColorAndLineWidth = defaultColorAndLineWidth;
                    else if (planElementInCurrentTool is ILightFixture)
                        lightFixtureDefaultColorAndLineWidth = defaultColorAndLineWidth;
                    else if (planElementInCurrentTool is IHelperLine)
                        lineDefaultColorAndLineWidth = defaultColorAndLineWidth;
                }
            }

            // The marker is only set when at least one command was added or one tool accepted the
            // colour, so an edit with no effect leaves no empty entry in the history.
            if (commandExecuted)
                CommandManager.Instance.SetMarker(description);
        }

        /// <summary>
        /// Mirrors the colour handler for line width. The selected elements get one command each,
        /// plan-element tools get SetLineWidth, and the matching default keeps its colour but takes
        /// the new width.
        /// </summary>
        private void barEditItemLineWidth_EditValueChanged(object sender, EventArgs e)
        {
            if (updatingColorAndLineWidth)
                return;

            float lineWidth = (float)barEditItemLineWidth.EditValue;

            string description = GetSelectedPlanElements().Count() > 1 ?
                        DaliControl.Resources.Globals.SetBuildingPartLineWidthCommand_Description_Plural :
                        DaliControl.Resources.Globals.SetBuildingPartLineWidthCommand_Description_Singular;
            bool commandExecuted = false;
            foreach (IPlanElement planElement in GetSelectedPlanElements())
            {
                SetPlanElementLineWidthCommand command = new SetPlanElementLineWidthCommand();
                command.PlanElement = planElement;
                command.NewLineWidth = lineWidth;
                CommandManager.Instance.Add(command);
                commandExecuted = true;
            }

            foreach (var keyValuePair in barButtonToToolMapping)
                if (keyValuePair.Value is IPlanElementTool &&
                    (keyValuePair.Value as IPlanElementTool).SetLineWidth(lineWidth))
                    commandExecuted = true;

            IPlanElement planElementInCurrentTool = GetSelectedPlanElements().FirstOrDefault();

            DefaultColorAndLineWidth defaultColorAndLineWidth = null;
            if (CurrentTool is BaseRoomTool)
                defaultColorAndLineWidth = roomDefaultColorAndLineWidth;
            else if (CurrentTool is DaliControl.Controls.PlanningView.Tools.BaseLightFixtureTool)
                defaultColorAndLineWidth = lightFixtureDefaultColorAndLineWidth;
            else if (CurrentTool is HelperLineTool)
                defaultColorAndLineWidth = lineDefaultColorAndLineWidth;
            else if (CurrentTool is ArrowTool)
            {
                if (planElementInCurrentTool is IRoom)
                    defaultColorAndLineWidth = roomDefaultColorAndLineWidth;
                else if (planElementInCurrentTool is ILightFixture)
                    defaultColorAndLineWidth = lightFixtureDefaultColorAndLineWidth;
                else if (planElementInCurrentTool is IHelperLine)
                    defaultColorAndLineWidth = lineDefaultColorAndLineWidth;
            }
            if (defaultColorAndLineWidth != null)
            {
                defaultColorAndLineWidth = new DefaultColorAndLineWidth(defaultColorAndLineWidth.Color, lineWidth);
                if (CurrentTool is BaseRoomTool)
                    roomDefaultColorAndLineWidth = defaultColorAndLineWidth;
                else if (CurrentTool is DaliControl.Controls.PlanningView.Tools.BaseLightFixtureTool)
                    lightFixtureDefaultColorAndLineWidth = defaultColorAndLineWidth;
                else if (CurrentTool is HelperLineTool)
                    lineDefaultColorAndLineWidth = defaultColorAndLineWidth;
                else if (CurrentTool is ArrowTool)
                {
                    if (planElementInCurrentTool is IRoom)
                        roomDefaultColorAndLineWidth = defaultColorAndLineWidth;
                    else if (planElementInCurrentTool is ILightFixture)
                        lightFixtureDefaultColorAndLineWidth = defaultColorAndLineWidth;
                    else if (planElementInCurrentTool is IHelperLine)
                        lineDefaultColorAndLineWidth = defaultColorAndLineWidth;
                }
            }

            if (commandExecuted)
                CommandManager.Instance.SetMarker(description);
        }

        /// <summary>
        /// Shortcuts only reach this control when it is the focused control or one of its
        /// ancestors. The loop walks up from the form's ActiveControl through Parent and cancels
        /// the shortcut if it never meets this control. Without a parent form the shortcut is let
        /// through.
        /// </summary>
        private void barManager_ShortcutItemClick(object sender, ShortcutItemClickEventArgs e)
        {
            // nur ein Control in der Hauptform darf auf Tastatureingaben reagieren; Klicks auf die Toolbar erzeugen 
            // sonst Fehler, wenn die MessageBox "Wollen Sie wirklich löschen?" im FunctionArea Tree, StructureTree usw. ist

            Form parentForm = FindForm();
            if (parentForm != null)
            {
                Control parentFormControl = parentForm.ActiveControl;
                bool thisControlIsAnParentOfActiveControl = false;
                while (parentFormControl != null)
                {
                    if (parentFormControl == this)
                    {
                        thisControlIsAnParentOfActiveControl = true;
                        break;
                    }

                    parentFormControl = parentFormControl.Parent;
                }

                if (!thisControlIsAnParentOfActiveControl)
                    e.Cancel = true;
            }
        }

        /// <summary>
        /// Gives the element under the context menu back the selection state it had before the menu
        /// opened, through an undoable selection command. The field is then cleared so a later
        /// close-up does not repeat the change.
        /// </summary>
        private void popupMenu_CloseUp(object sender, EventArgs e)
        {
            if (contextPlanElement != null)
            {
                SetSelectionCommand command = new SetSelectionCommand()
                {
                    Selection = SelectionManager.Instance.Get("Default"),
                    Selectables = new Dictionary<ISelectable, bool>()
                };
                command.Selectables[contextPlanElement] = previousContextPlanElementSelected;
                CommandManager.Instance.Add(command);
                contextPlanElement = null;
            }
            // Removes the menu entries that the tool active during the context menu added to the
            // shared popup menu.
            if (currentToolWhileContextMenu != null)
                currentToolWhileContextMenu.UnhookPopupMenu(popupMenu);
        }

        private void xtraScrollableControl1_SizeChanged(object sender, EventArgs e)
        {
            UpdateDrawingPanel();
        }
        #endregion

        #region CommandManager Event Handler
        /// <summary>
        /// After an undo, the whole refresh runs inside an UpdateLock so the many invalidations
        /// below are collected instead of painted one by one.
        /// </summary>
        void CommandManager_UnExecuted(object sender, EventArgs e)
        {
            using (new UpdateLock(this))
            {
                // The tool buttons are updated first because the loop below reads their Enabled
                // state. If undo disabled the button of the active door, window or helper-line
                // tool, the view falls back to the arrow tool.
                UpdateToolButtons();

                // adjust current tool if a command is undone (e.g. if a window has been cancelled, the window tool must be activated again)
                foreach(KeyValuePair<BarButtonItem, ITool> kvPair in barButtonToToolMapping)
                {
                    if (kvPair.Key.Tag is DoorTool)
                    {
                        if (!kvPair.Key.Enabled && CurrentTool is DoorTool)
                            CurrentTool = ArrowTool.Instance;
                    }
                    else if (kvPair.Key.Tag is WindowTool)
                    {
                        if (!kvPair.Key.Enabled && CurrentTool is WindowTool)
                            CurrentTool = ArrowTool.Instance;
                    }
                    else if (kvPair.Key.Tag is HelperLineTool)
                    {
                        if (!kvPair.Key.Enabled && CurrentTool is HelperLineTool)
                            CurrentTool = ArrowTool.Instance;
                    }
                }

                // Resets whatever tool is now current so it drops any half-finished operation that
                // the undone command may have changed.
                CurrentTool.Reset();

                if (CurrentBuilding != null && CurrentFloor != null)
                {
                    IEnumerable<IPlanElement> planElements =
                        CurrentBuilding.GetPlanElementsForFloor(CurrentFloor, PlanElementVisibility.AllVisibleObjects);

                    // Undo can move elements, so the drag handles and labels of every visible
                    // element on the current floor are placed again from their model positions.
                    // Each edit element is then invalidated.
                    foreach (IPlanElement planElement in planElements)
                    {
                        foreach (IEditElement editElement in pvDomTree.GetEditElementsForPlanElement(planElement))
                        {
                            if (editElement is DoorDragHandleEditElement)
                                (editElement as DoorDragHandleEditElement).UpdatePosition();
                            else if (editElement is WindowDragHandleEditElement)
                                (editElement as WindowDragHandleEditElement).UpdatePosition();
                            else if (editElement is RoomDragHandleEditElement)
                                (editElement as RoomDragHandleEditElement).UpdatePosition(false);
                            else if (editElement is LightFixtureDragHandleEditElement)
                                (editElement as LightFixtureDragHandleEditElement).UpdatePosition(false);
                            else if (editElement is LabelEditElement)
                                (editElement as LabelEditElement).UpdatePosition();
                            editElement.Invalidate();
                        }
                    }
                    InvalidateDrawing();
                    UpdateDrawing();
                }

                UpdateAll();

                MainForm.Instance.StructureTree.UpdateTrees();
				
            }
        }

        private void CommandManager_MarkerSet(object sender, EventArgs e)
        {
            UpdateAll();
        }
        #endregion

        #region Selection
        /// <summary>
        /// Redraws after the bound selection changes. Only selected elements on the current floor
        /// have their drag handles updated, and only their room, device and light-fixture edit
        /// elements are invalidated.
        /// </summary>
        private void boundSelection_Changed(object sender, EventArgs e)
        {
            if (CurrentBuilding == null || CurrentFloor == null)
                return;

            using (new UpdateLock(this))
            {
                foreach (IPlanElement planElement in CurrentBuilding.GetPlanElementsForFloor(CurrentFloor, PlanElementVisibility.AllVisibleObjects))
                {
                    UpdateDragHandleVisibilitiesForPlanElement(planElement);
                
                    foreach (IEditElement editElement in pvDomTree.GetEditElementsForPlanElement(planElement))
                    {
						if (editElement is RoomEditElement || 
                            editElement is DeviceEditElement ||
							editElement is LightFixtureEditElement)
							editElement.Invalidate();
                    }
                }
				

            }

            // Paints only when no outer lock is still held; inside an outer lock, the pending
            // areas wait in clipRects.
            if (updateLock == 0)
                UpdateDrawing();

            // The editors, tool buttons and drag handles are updated outside the lock, after
            // drawing.
            UpdateControlsByCurrentTool();
            UpdateToolButtons();
            UpdateDragHandleVisibilities();
        }
        #endregion

        #region boundFunctionSelectionConnections_Changed
        /// <summary>
        /// Connection changes can affect any part of the plan, so the whole panel is invalidated.
        /// Refresh then also repaints the control's child controls.
        /// </summary>
        private void boundFunctionSelectionConnections_Changed(object sender, EventArgs e)
        {
            InvalidateDrawing();
            UpdateDrawing();
            Refresh();
        }
        #endregion

        #region boundFunctionHightlightSelecetion
        /// <summary>
        /// Only device edit elements show the highlight, so only they are invalidated.
        /// panelControlDrawing.Update paints them at once, without the update lock or clipRects.
        /// </summary>
        private void boundFunctionHighlightSelection_Changed(object sender, EventArgs e)
        {
            foreach (IEditElement editElement in pvDomTree)
            {
                if (editElement is DeviceEditElement)
                {
                    DeviceEditElement devicePlanElementEditElement = (DeviceEditElement)editElement;
                    devicePlanElementEditElement.Invalidate();
                }
            }

            panelControlDrawing.Update();
        }

        #endregion

        #region Animation
        /// <summary>
        /// currentAnimationTime adds the nominal timer interval on each tick, not the measured
        /// time. Animated edit elements advance only once more than safetyMargin has built up since
        /// their last update, and each such step ends in one UpdateDrawing.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            currentAnimationTime += timer.Interval;

            if (currentAnimationTime - lastAnimationUpdateTime > safetyMargin)
            {
                foreach (IEditElement editElement in pvDomTree)
                {
                    if (editElement.IsAnimated)
                        editElement.UpdateAnimation(currentAnimationTime);
                }

                lastAnimationUpdateTime = currentAnimationTime;
                UpdateDrawing();
            }

            // Sends repeated key presses to the current tool once more than 25 time units have
            // passed since the last one. With an interval of 10, this happens every third tick,
            // because 20 is not over 25 but 30 is.
            if (currentAnimationTime - lastKeyPressTime > 25)
            {
                if (currentFloor != null && CurrentTool != null && toolEventsLockCount == 0)
                    CurrentTool.KeyPress();
                lastKeyPressTime = currentAnimationTime;
            }
        }
        #endregion

        #region Identify Light Fixtures
        /// <summary>
		/// Handles the locking of the control while identifying lights.
		/// </summary>
		private void FormMain_IdentifyLockedChanged(object sender, EventArgs e)
		{
			if (MainForm.Instance.IsIdentifyLocked)
				LockCurrentTool();
			else
				UnlockCurrentTool();
		}
        #endregion

        #region Userlevel Changing
        /// <summary>
		/// Hides the toolbar buttons and distinct elements of the menu, depending on the userlevel assigned.
		/// </summary>
		public void Globals_CurrentUserLevelChanged(object sender, EventArgs e)
		{
			// Only the debug edit-elements button depends on the user level. It is shown when the
			// current level meets the admin requirement and hidden otherwise.
			if (UserLevelChecks.RequiredUserLevelSatisfied(Globals.CurrentUserLevel, CommandUserLevel.Developer))
            {
                barButtonItemDebugEditElements.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			}
			else
            {
                barButtonItemDebugEditElements.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
		}
		#endregion

        #region LightFixtureVisualizationUpdater.LightFixtureVisualizationUpdateCompeleted
        /// <summary>
        /// Once light-fixture visuals have been recalculated, every fixture in the repository has
        /// its edit elements invalidated, not just those on the current floor. All of them are then
        /// painted in one UpdateDrawing.
        /// </summary>
        private void LightFixtureVisualizationUpdater_LightFixtureVisualizationUpdateCompleted(object sender, EventArgs e)
        {
            foreach (ILightFixture lightFixture in RepositoryService.GetLightFixtureRepository())
            {
                foreach (IEditElement lightFixutreEditElement in pvDomTree.GetEditElementsForPlanElement(lightFixture))
                    lightFixutreEditElement.Invalidate();
            }

            UpdateDrawing();
        }
        #endregion

        // methods that need to know about DevExpress controls so they were moved here to keep
		// the Domain/Controller code DevExpress-free

		#region Type Conversions
		public System.Drawing.PointF LogicalToPhysical(Vec2 p)
        {
            // Plan units become panel pixels by multiplying with the zoom factor. For example, at
            // factor 2 the plan point (3, 4) maps to (6, 8); PhysicalToLogical divides to reverse
            // it.
            return new System.Drawing.PointF((float)(p.X * zoomFactor.Factor), 
                (float)(p.Y * zoomFactor.Factor));
        }

        public Vec2 PhysicalToLogical(System.Drawing.PointF p)
        {
            return new Vec2((double)(p.X / zoomFactor.Factor),
                (double)(p.Y / zoomFactor.Factor));
        }

        public System.Drawing.RectangleF LogicalToPhysical(RectangleD r)
        {
            // Empty rectangles stay empty in both directions. Otherwise position and size are
            // scaled alike.
            return r.IsEmpty ? System.Drawing.RectangleF.Empty : new System.Drawing.RectangleF((float)(r.X * zoomFactor.Factor), 
                (float)(r.Y * zoomFactor.Factor),
                (float)(r.Width * zoomFactor.Factor),
                (float)(r.Height * zoomFactor.Factor));
        }

        public RectangleD PhysicalToLogical(System.Drawing.RectangleF r)
        {
            return r.IsEmpty ? RectangleD.Empty : new RectangleD((double)(r.X / zoomFactor.Factor),
                (double)(r.Y / zoomFactor.Factor),
                (double)(r.Width / zoomFactor.Factor),
                (double)(r.Height / zoomFactor.Factor));
        }

        /// <summary>
        /// FromArgb takes alpha first, while the Core.Color constructor in DrawingColorToCoreColor
        /// takes it last, so the two conversions list their arguments in different orders.
        /// </summary>
        public System.Drawing.Color CoreColorToDrawingColor(DaliControl.Core.Color color)
        {
            return System.Drawing.Color.FromArgb(color.A, color.R, color.G, color.B);
        }

        /// <summary>
        /// Widens a float rectangle to the smallest pixel rectangle that covers it. The left and
        /// top edges are floored and the right and bottom edges are ceiled before the width is
        /// derived. For example, X 1.5 with width 2.2 gives x 1, right ceil(3.7) = 4, and width 3.
        /// </summary>
        private System.Drawing.Rectangle DrawingRectangleFToRectangle(System.Drawing.RectangleF rect)
        {
            int x = (int)Math.Floor(rect.X);
            int y = (int)Math.Floor(rect.Y);
            int w = (int)Math.Ceiling(rect.X + rect.Width);
            int h = (int)Math.Ceiling(rect.Y + rect.Height);

            w -= x;
            h -= y;

            return new System.Drawing.Rectangle(x, y, w, h);
        }

        private static DaliControl.Core.Color DrawingColorToCoreColor(System.Drawing.Color color)
        {
            return new Core.Color(color.R, color.G, color.B, color.A);
        }

        /// <summary>
        /// Public form of the same covering rule as DrawingRectangleFToRectangle. For example, Y
        /// 0.2 with height 0.5 gives y 0 and height 1.
        /// </summary>
        public System.Drawing.Rectangle RectangleFToRectangle(System.Drawing.RectangleF rect)
        {
            int x = (int)Math.Floor(rect.X);
            int y = (int)Math.Floor(rect.Y);
            int w = (int)Math.Ceiling(rect.X + rect.Width);
            int h = (int)Math.Ceiling(rect.Y + rect.Height);

            w -= x;
            h -= y;

            return new System.Drawing.Rectangle(x, y, w, h);
        }
        #endregion

        #region Convenience Functions
        /// <summary>
        /// Returns the plan area currently visible in the scrollable control. AutoScrollPosition is
        /// negative once scrolled, so it is negated to get the top-left pixel. The scroll bar width
        /// and height are always subtracted, whether or not the bars are showing.
        /// </summary>
        public RectangleD GetVisiblePlanBounds()
        {
            Vec2 minPos = PhysicalToLogical(new System.Drawing.PointF(
                -xtraScrollableControl.AutoScrollPosition.X, -xtraScrollableControl.AutoScrollPosition.Y));
            Vec2 maxPos = PhysicalToLogical(new System.Drawing.PointF(xtraScrollableControl.Width - 
                xtraScrollableControl.AutoScrollPosition.X - SystemInformation.VerticalScrollBarWidth,
                xtraScrollableControl.Height - xtraScrollableControl.AutoScrollPosition.Y - 
                SystemInformation.HorizontalScrollBarHeight));

            return new RectangleD(minPos.X, minPos.Y, maxPos.X - minPos.X, maxPos.Y - minPos.Y);
        }

        public System.Drawing.Point DrawingPanelPointToScreen(System.Drawing.Point p)
        {
            return panelControlDrawing.PointToScreen(p);
        }

        /// <summary>
        /// Math.Round rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        internal System.Drawing.PointF SnapToIntCoords(System.Drawing.PointF p)
        {
            return new System.Drawing.PointF((float)Math.Round(p.X), (float)Math.Round(p.Y));
        }

        /// <summary>
        /// Rounds the edges, not the size, so neighbouring rectangles that share an edge still
        /// meet. For example, X 0.6 with width 1.8 gives x 1, right round(2.4) = 2, and width 1.
        /// </summary>
        internal System.Drawing.RectangleF SnapToIntCoords(System.Drawing.RectangleF rect)
        {
            float x = SnapToIntCoord(rect.X);
            float y = SnapToIntCoord(rect.Y);
            float right = SnapToIntCoord(rect.X + rect.Width);
            float bottom = SnapToIntCoord(rect.Y + rect.Height);

            return new System.Drawing.RectangleF(x, y, right - x, bottom - y);
        }

        internal float SnapToIntCoord(float h)
        {
            return (float)Math.Round(h);
        }
        #endregion

        /// <summary>
        /// While the update lock is held, the full panel rectangle is queued in clipRects instead
        /// of being invalidated.
        /// </summary>
        public void InvalidateDrawing()
        {
            if (updateLock == 0)
                panelControlDrawing.Invalidate();
            else
            {
                clipRects.Add(new System.Drawing.Rectangle(0, 0, panelControlDrawing.Width, panelControlDrawing.Height));
            }
        }

        /// <summary>
        /// Adds a rectangle to the pending clipRects while keeping that list small. The rectangle
        /// is dropped if Windows' pending update area or an existing clip rectangle already
        /// contains it. Clip rectangles that the new one covers, or that lie inside the pending
        /// update area, are removed.
        /// </summary>
        public void InvalidateDrawing(System.Drawing.Rectangle rect)
        {
            if (rect.IsEmpty)
                return;

            DaliControl.Util.Interop.Win32.RECT updateRect;
            // GetUpdateRect gives the bounding box of the panel's pending update region, without
            // erasing the background.
            DaliControl.Util.Interop.Win32.GetUpdateRect(panelControlDrawing.Handle, out updateRect, false);
            System.Drawing.Rectangle currentUpdateRect = (System.Drawing.Rectangle)updateRect;
            bool rectAlreadyContainedInUpdateRegion = false;
            if (currentUpdateRect.Contains(rect))
                rectAlreadyContainedInUpdateRegion = true;

            List<System.Drawing.Rectangle> rectsToBeRemoved = new List<System.Drawing.Rectangle>();
            foreach (System.Drawing.Rectangle clipRect in clipRects)
            {
                if (!rectAlreadyContainedInUpdateRegion && clipRect.Contains(rect))
                    rectAlreadyContainedInUpdateRegion = true;
                if (!rectAlreadyContainedInUpdateRegion && rect.Contains(clipRect))
                    rectsToBeRemoved.Add(clipRect);
                if (currentUpdateRect.Contains(clipRect))
                    rectsToBeRemoved.Add(clipRect);
            }

            foreach (System.Drawing.Rectangle clipRect in rectsToBeRemoved)
                clipRects.Remove(clipRect);

            if (!rectAlreadyContainedInUpdateRegion)
                clipRects.Add(rect);
        }

        /// <summary>
        /// With no lock held, paints at once, and returns early when neither clipRects nor the
        /// pending update region has anything to paint. While locked, it only sets needToUpdate.
        /// </summary>
        public void UpdateDrawing()
        {
            if (updateLock == 0)
            {
                DaliControl.Util.Interop.Win32.RECT updateRect;
                DaliControl.Util.Interop.Win32.GetUpdateRect(panelControlDrawing.Handle, out updateRect, false);
                System.Drawing.Rectangle currentUpdateRect = (System.Drawing.Rectangle)updateRect;

                if(clipRects.Count == 0 && currentUpdateRect.Width == 0 && currentUpdateRect.Height == 0)
                    return;

                if (clipRects.Count > 0)
                {
                    // hack to make things update asynchronously
                    panelControlDrawing.Invalidate(
                        new System.Drawing.Rectangle(-xtraScrollableControl.AutoScrollPosition.X,
                        -xtraScrollableControl.AutoScrollPosition.Y, 1, 1));
                }
                panelControlDrawing.Update();
            }
            else
                needToUpdate = true;
        }

        #region Locking
        /// <summary>
        /// Nested calls just raise the counter; drawing resumes only when it falls back to zero.
        /// </summary>
        public void BeginUpdate()
        {
            ++updateLock;
        }

        public void EndUpdate()
        {
            EndUpdateEx(true, true);
        }

        /// <summary>
        /// Counts nested locks. Only the first lock locks undo and redo, refreshes the command
        /// bindings and raises the locked event, and only the matching last unlock reverses all
        /// three.
        /// </summary>
        public void LockContextMenu()
        {
            ++contextMenuLock;
            if (contextMenuLock == 1)
            {
                CommandBindingsManager.Instance.GetCommandByType<UndoCommand>().BeginLock();
                CommandBindingsManager.Instance.GetCommandByType<RedoCommand>().BeginLock();
                CommandBindingsManager.Instance.Update();
                OnContextMenuLocked();
            }
        }

        public void UnlockContextMenu()
        {
            --contextMenuLock;
            if (contextMenuLock == 0)
            {
                CommandBindingsManager.Instance.GetCommandByType<UndoCommand>().EndLock();
                CommandBindingsManager.Instance.GetCommandByType<RedoCommand>().EndLock();
                CommandBindingsManager.Instance.Update();
                OnContextMenuUnlocked();
            }
        }
        #endregion

        #region EditElementLabel
        /// <summary>
        /// Adds a rename command for the element and labels it as one history step with the rename
        /// text.
        /// </summary>
        public void EditPlanElementLabel(IPlanElement planElement)
        {
            RenameCommonCommand command = new RenameCommonCommand()
            {
                Common = planElement
            };
            CommandManager.Instance.Add(command);

            CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningViewControl.Rename);
        }

        #endregion

        #region Methods to scroll the panel
        /// <summary>
        /// Returns early when the element's bounds already fit inside the visible area.
        /// </summary>
        public void ScrollIntoView(IPlanElement planElement)
        {
            RectangleD planElementBounds = planElement.GetBounds();
            RectangleD visiblePlanBounds = GetVisiblePlanBounds();

            // check if the planelement is already in the visible part of the panel
            if (visiblePlanBounds.Contains(planElementBounds))
                return;

            // Otherwise moves the visible area's top-left by the vector from the visible area's
            // centre to the element's centre.
            var offset = planElementBounds.GetCenter() - visiblePlanBounds.GetCenter();
            ScrollTo(new Vec2(visiblePlanBounds.X + offset.X, visiblePlanBounds.Y + offset.Y));
        }

        public void ScrollTo(Vec2 position)
        {
            // Converts the plan position to pixels and cuts off the fraction. Negative results are
            // raised to zero before being assigned, since AutoScrollPosition is set with positive
            // offsets.
            var posInPanel = LogicalToPhysical(position);
            var pos = new System.Drawing.Point((int)posInPanel.X, (int)posInPanel.Y);
            // Avoid setting any negative values for AutoScrollPosition
            if (pos.X < 0)
                pos.X = 0;
            if (pos.Y < 0)
                pos.Y = 0;
            xtraScrollableControl.AutoScrollPosition = pos;
        }
        #endregion
    }
}
