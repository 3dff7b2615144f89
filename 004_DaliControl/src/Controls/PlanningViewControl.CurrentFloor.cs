/*
 * Keeps the floor-plan drawing surface in step with the chosen floor of the current building.
 * UpdateCurrentFloor drives a floor switch: it picks the tool, syncs the cached background image,
 * rebuilds the edit-element tree with the background element first, clears the selection, and then
 * refreshes the panel size, the buttons and the floor list. An updateLock counter gates the work:
 * while it is nonzero, UpdateDrawingPanelEx and UpdateControlsByCurrentTool only set needToUpdate,
 * and EndUpdateEx runs them again when the count returns to zero. floorImages caches each floor's
 * image together with its filename and last applied bounds, so images are reloaded and areas
 * invalidated only when they change.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DaliControl.Controls.PlanningView;
using DaliControl.Controls.PlanningView.EditElements;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.Tools.DoorTool;
using DaliControl.Controls.PlanningView.Tools.WindowTool;
using DaliControl.Controls.PlanningView.Tools.MoveLabelTool;
using DaliControl.CommandInfrastructure;
using DaliControl.Controls.PlanningView.Tools;
using DaliControl.Core;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.HelperLines;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.LightFixtures.Commands;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Rooms;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.RoomWindows;
using DaliControl.Core.Selections;
using DaliControl.Core.VirtualDevices;
using DaliControl.Forms;
using DaliControl.Util;
using DaliControl.Core.Common;
using GeometryLib;
using DaliControl.Core.Shapes.Commands;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.Floors;
using DaliControl.Core.GeometryCheck;
using RectangleF=System.Drawing.RectangleF;
using Color = System.Drawing.Color;

namespace DaliControl.Controls
{
    public partial class PlanningViewControl : XtraUserControl, IUpdateLockable, ISelectionBindable, IPlanningViewControl
    {
        /// <summary>
        /// Rebuilds the floor list from the current building and sorts it by name. With no building
        /// the list stays empty, but EditValue is still assigned an item wrapping CurrentFloor.
        /// </summary>
        private void UpdateFloorsComboBox()
        {
            // BeginUpdate and EndUpdate bracket the clear and the refill, so the item collection
            // is changed as one batch instead of once per floor.
            repositoryItemComboBoxFloors.Items.BeginUpdate();
            repositoryItemComboBoxFloors.Items.Clear();

            var list = new List<FloorComboboxItem>();

            if (currentBuilding != null)
                foreach (IFloor floor in currentBuilding.GetFloors())
                    list.Add(new FloorComboboxItem(floor));

            // CompareTo is called on a's name, so every floor needs a non-null Name. List.Sort is
            // not stable, so floors with equal names may come out in either order.
            list.Sort(delegate(FloorComboboxItem a, FloorComboboxItem b)
                      { return a.Floor.Name.CompareTo(b.Floor.Name); });

            repositoryItemComboBoxFloors.Items.AddRange(list);

            repositoryItemComboBoxFloors.Items.EndUpdate();

            barEditItemFloors.EditValue = new FloorComboboxItem(CurrentFloor);

            UpdateToolButtons();
        }

        /// <summary>
        /// Brings the cached image data for this floor in line with the floor's properties using
        /// three separate checks: first use of the floor, a changed filename, and changed bounds. A
        /// null floor returns before anything is invalidated.
        /// </summary>
        public void UpdateBackgroundImage(IFloor floor)
        {
            if (floor == null)
                return;

            backgroundImageEditElement.Invalidate();

            BackgroundImageData d;

            // First time this floor is seen: the image is loaded, or null for an empty filename.
            // Only if the floor has no bounds yet are they set to the image size, so a 1200x800
            // image gives bounds (0,0,1200,800).
            if (!floorImages.TryGetValue(floor, out d))
            {
                d = new BackgroundImageData();
                d.image = string.IsNullOrEmpty(floor.BackgroundImageFilename) ? null : LoadBackgroundImage(floor.BackgroundImageFilename);
                d.filename = floor.BackgroundImageFilename;
                RectangleD b = floor.BackgroundImageBounds;
                if (b.IsEmpty && d.image != null)
                    floor.BackgroundImageBounds = new RectangleD(0, 0, d.image.Width, d.image.Height);
                floorImages[floor] = d;
            }

            // Right after the first-use branch the filenames already match, so this branch runs
            // only for a floor that was cached earlier and whose file has since changed. Bounds
            // are reset to the new image size only when they are empty or zero in both width and
            // height, so bounds the floor already has survive an image swap.
            if (floor.BackgroundImageFilename != d.filename)
            {
                if (d.image != null)
                    d.image.Dispose();
                d.image = string.IsNullOrEmpty(floor.BackgroundImageFilename) ? null : LoadBackgroundImage(floor.BackgroundImageFilename);
                d.filename = floor.BackgroundImageFilename;
                RectangleD b = floor.BackgroundImageBounds;
                if (b.IsEmpty || (floor.BackgroundImageBounds.Width == 0 && floor.BackgroundImageBounds.Height == 0))
                    if (d.image != null)
                        floor.BackgroundImageBounds = new RectangleD(0, 0, d.image.Width, d.image.Height);
            }

            // The old area, d.bounds, is invalidated before d.bounds is overwritten, so the region
            // the image used to cover is repainted. Updating d.bounds first would invalidate only
            // the new area.
            if (floor.BackgroundImageBounds != d.bounds)
            {
                InvalidateDrawing(RectangleFToRectangle(LogicalToPhysical(d.bounds)));
                backgroundImageEditElement.UpdateBounds();
                d.bounds = floor.BackgroundImageBounds;
            }

            // Visibility follows the floor's flag and is written only when the two differ.
            if (floor.BackgroundImageVisible != backgroundImageEditElement.Visible)
                backgroundImageEditElement.Visible = floor.BackgroundImageVisible;

            // After the tree entry is updated, the element is invalidated again so it repaints at
            // its current bounds; the panel size and the tool-dependent controls are then
            // recomputed.
            pvDomTree.UpdateInTree(backgroundImageEditElement);
            backgroundImageEditElement.Invalidate();
            UpdateDrawingPanel();
            UpdateToolButtons();
            UpdateControlsByCurrentTool();
        }

        /// <summary>
        /// Only a real floor change picks the tool and clears the FunctionBaseElements selection.
        /// Everything after that block runs on every call, so passing the current floor again still
        /// rebuilds the edit elements and clears the Default selection.
        /// </summary>
        private void UpdateCurrentFloor(IFloor value)
        {
            if (currentFloor != value)
            {
                currentFloor = value;

                // The room selection tool is kept across floor changes; any other tool falls back
                // to the arrow tool. The cast to ITool gives both branches of the conditional the
                // same type.
                CurrentTool = CurrentTool == PlanningView.Tools.RoomSelectionTool.RoomSelectionTool.Instance
                                  ? (ITool)PlanningView.Tools.RoomSelectionTool.RoomSelectionTool.Instance
                                  : PlanningView.Tools.ArrowTool.ArrowTool.Instance;

                panelControlDrawing.Refresh();

                SelectionManager.Instance.Get(@"FunctionBaseElements").Clear();
            }

            // The floor's background bounds are settled here, before CreateEditElements builds a
            // new background element that reads the floor's visibility.
            UpdateBackgroundImage(currentFloor);
            CreateEditElements(currentBuilding, currentFloor);

            // The Default selection is cleared by sending a ClearSelectionCommand through
            // CommandManager, unlike the direct Clear of FunctionBaseElements above.
            var com = new ClearSelectionCommand();
            com.Selection = SelectionManager.Instance.Get(@"Default");
            CommandManager.Instance.Add(com);
            // With no floor the arrow tool is forced, even if the room selection tool was kept
            // above.
            if (currentFloor == null)
            {
                CurrentTool = PlanningView.Tools.ArrowTool.ArrowTool.Instance;
                panelControlDrawing.Refresh();
            }
            // Reset runs on every call, even when the tool did not change.
            CurrentTool.Reset();
            UpdateToolButtons();

            UpdateDrawingPanel();
            UpdateFloorsComboBox();

            // The function element selector is rebuilt only if the main form has one.
            if (MainForm.Instance.FunctionElementSelector != null)
                MainForm.Instance.FunctionElementSelector.RecreateElements();
        }

        private void UpdateDrawingPanel()
        {
            UpdateDrawingPanelEx(true);
        }

        /// <summary>
        /// Puts the with-background-image defaults into the line colour and width editors and into
        /// every plan-element tool in barButtonToToolMapping, then makes them the room defaults.
        /// </summary>
        internal void SetDefaultColorAndLineWidthWhenBackgroundImageIsSet()
        {
            Color c = (Color) barEditItemLineColor.EditValue;
            barEditItemLineColor.EditValue = roomDefaultColorAndLineWidthWithBackgroundImage.Color;
            foreach (KeyValuePair<BarButtonItem, ITool> kv in barButtonToToolMapping)
                if (kv.Value is IPlanElementTool)
                    (kv.Value as IPlanElementTool).SetColor(DrawingColorToCoreColor(roomDefaultColorAndLineWidthWithBackgroundImage.Color));

            barEditItemLineWidth.EditValue = roomDefaultColorAndLineWidthWithBackgroundImage.LineWidth;
            foreach (KeyValuePair<BarButtonItem, ITool> kv in barButtonToToolMapping)
                if (kv.Value is IPlanElementTool)
                    (kv.Value as IPlanElementTool).SetLineWidth(roomDefaultColorAndLineWidthWithBackgroundImage.LineWidth);

            // A new DefaultColorAndLineWidth is built from the values, so the room defaults are a
            // separate instance from the with-background-image defaults.
            roomDefaultColorAndLineWidth = new DefaultColorAndLineWidth(roomDefaultColorAndLineWidthWithBackgroundImage.Color,
                                                                        roomDefaultColorAndLineWidthWithBackgroundImage.LineWidth);
        }

        /// <summary>
        /// Sizes the drawing panel to hold all edit elements and the background image plus a
        /// margin. The panel starts at the origin and is at least one grid step larger than the
        /// viewport. Under an update lock the call only sets needToUpdate.
        /// </summary>
        private void UpdateDrawingPanelEx(bool updateScrollPosition)
        {
            if (updateLock != 0)
            {
                needToUpdate = true;
                return;
            }
            // Bounds of all elements are joined in logical units and converted to physical ones.
            // With no floor or no extent a 500x500 area is used. Inflating adds 100 on each side,
            // so physical (50,50)-(450,350) becomes X=-50, Y=-50, 600 wide and 500 high.
            RectangleD drawRect = RectangleD.Empty;
            if (currentFloor != null)
                foreach (IEditElement editElement in pvDomTree)
                    drawRect = RectangleD.Union(drawRect, editElement.Bounds);
            RectangleF displayRect = LogicalToPhysical(drawRect);
            if (displayRect.IsEmpty)
                displayRect = new RectangleF(0, 0, 500, 500);
            displayRect.Inflate(safetyMargin, safetyMargin);

            // The background image bounds are joined in only when the current floor has a non-null
            // cache entry.
            if (currentFloor != null && floorImages.ContainsKey(currentFloor) &&
                floorImages[currentFloor] != null)
                displayRect = RectangleF.Union(displayRect,
                                               LogicalToPhysical(currentFloor.BackgroundImageBounds));

            Rectangle r = RectangleFToRectangle(displayRect);

            // The left edge is moved to 0 and the width grows by the distance moved. X=-50 with
            // Width=600 gives X=0, Width=650; X=30 with Width=400 gives Width=430, so the old
            // right edge is still covered.
            if (r.X > 0)
            {
                r.Width += r.X;
                r.X = 0;
            }
            else
            {
                r.Width -= r.X;
                r.X = 0;
            }
            if (r.Y > 0)
            {
                r.Height += r.Y;
                r.Y = 0;
            }
            else
            {
                r.Height -= r.Y;
                r.Y = 0;
            }

            // The panel is kept larger than the visible area by clipRectsGridSize. With a viewport
            // 800 wide and a grid size of 50, a 650-wide panel is widened to 850.
            if (r.Width < xtraScrollableControl.Size.Width + clipRectsGridSize)
                r.Width = xtraScrollableControl.Size.Width + clipRectsGridSize;

            if (r.Height < xtraScrollableControl.Size.Height + clipRectsGridSize)
                r.Height = xtraScrollableControl.Size.Height + clipRectsGridSize;

            // remove autoscroll offset before changing panel position
            Point savedScrollPosition = xtraScrollableControl.AutoScrollPosition;
            // When the view is scrolled, AutoScrollPosition is negative. Adding it places the
            // panel where it sits on screen: scrolled 200 to the right, the panel's left edge
            // becomes -200.
            r.X += savedScrollPosition.X;
            r.Y += savedScrollPosition.Y;
            panelControlDrawing.SetBounds(r.X, r.Y, r.Width, r.Height);
            // The AutoScrollPosition setter takes positive offsets while the getter returns
            // negative ones, so negating the saved value restores the scroll offset from before
            // the resize.
            xtraScrollableControl.AutoScrollPosition = new Point(-savedScrollPosition.X, -savedScrollPosition.Y);
        }

        /// <summary>
        /// Sets which controls are enabled, and the colour and width shown, from the tool, the
        /// selection, lock states and user level, then passes the current targets to the bound
        /// commands. Selected plan elements are split into virtual devices and light fixtures with
        /// as-casts.
        /// </summary>
        private void UpdateControlsByCurrentTool()
        {
            IPlanElement[] selPlanElements = GetSelectedPlanElements().ToArray();
            IVirtualDevice[] selDevices = null;
            ILightFixture[] selLightFixtures = null;
            selDevices = (
                             from planElement in selPlanElements.Cast<IPlanElement>()
                             select new { planElement, device = planElement as IVirtualDevice }).Where(a => a.device != null).Select(a => a.device).ToArray();
            selLightFixtures = (
                                   from planElement in selPlanElements.Cast<IPlanElement>()
                                   select new { planElement, lightFixture = planElement as ILightFixture }).Where(a => a.lightFixture != null).Select(a => a.lightFixture).ToArray();

            // The arrow tool counts as an editing tool for line colour and width only when
            // something is selected and no selected element is a virtual device.
            bool pointerToolIsSelectionTool = CurrentTool == PlanningView.Tools.ArrowTool.ArrowTool.Instance && selPlanElements.Count() > 0 && selDevices.Count() == 0;

            bool lineButtonsEnabled = (CurrentTool is IPlanElementTool || pointerToolIsSelectionTool) && isCurrentToolUnlocked && !MainForm.Instance.IsIdentifyLocked;

            // Door, window and label tools need at least one non-hidden room on the current floor.
            bool roomsDoorWindowButtonsEnabled = CurrentBuilding != null && CurrentFloor != null &&
                                                 (
                                                     from planElement in CurrentBuilding.GetPlanElementsForFloor(CurrentFloor,
                                                                                                                 PlanElementVisibility.AllVisibleObjects).Cast<IPlanElement>()
                                                     select new { planElement, room = planElement as IRoom }).Where(
                                                         a => a.room != null).Select(a => a.room).Count() > 0;

            // Both editors first get the shared enable state, then each is further limited by the
            // user level its own command requires.
            barEditItemLineColor.Enabled =
                barEditItemLineWidth.Enabled = lineButtonsEnabled;
            barEditItemLineColor.Enabled &= UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementColorCommand)));
            barEditItemLineWidth.Enabled &= UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementLineWidthCommand)));
            // enable/disable all buttons which add or edit elements
            foreach (BarItemLink itemLink in barTools.ItemLinks)
            {
                BarItem item = itemLink.Item;
                // Door and window tools need the user level of all ten listed commands, while the
                // move-label tool needs only MovePlanElementLabelCommand's level. Other tool items
                // are left as they are here.
                if (item.Tag is DoorTool || item.Tag is WindowTool)
                    item.Enabled = roomsDoorWindowButtonsEnabled && isCurrentToolUnlocked &&
                                   !MainForm.Instance.IsIdentifyLocked && 
                                   UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddToSelectionCommand))) &&
                                   UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(ClearSelectionCommand))) &&
                                   UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveFromSelectionCommand))) &&
                                   UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetSelectionCommand))) &&
                                   UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddPlanElementCommand))) &&
                                   UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(MovePlanElementLabelCommand))) &&
                                   UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeCommand))) &&
                                   UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementPlacementCommand))) &&
                                   UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeVertexPositionCommand)));
                else if (item.Tag is MoveLabelTool)
                    item.Enabled = roomsDoorWindowButtonsEnabled && isCurrentToolUnlocked &&
                                   !MainForm.Instance.IsIdentifyLocked && 
                                   UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(MovePlanElementLabelCommand)));
            }

            UpdateToolItems();

            barButtonItemAddFloor.Enabled = isCurrentToolUnlocked && !MainForm.Instance.IsIdentifyLocked;

            // updatingColorAndLineWidth is true only across the two EditValue writes below.
            updatingColorAndLineWidth = true;
            IPlanElement firstPlanElement = selPlanElements.Length > 0 ? selPlanElements[0] : null;
            // The tool type chooses the defaults first. Under the arrow tool the first selected
            // element decides, so a selection led by a light fixture shows light-fixture defaults
            // even if rooms follow it. Anything else keeps the room defaults.
            DefaultColorAndLineWidth currentDefaultColorAndLineWidth = roomDefaultColorAndLineWidth;
            if (CurrentTool is BaseRoomTool)
                currentDefaultColorAndLineWidth = roomDefaultColorAndLineWidth;
            else if (CurrentTool is BaseLightFixtureTool)
                currentDefaultColorAndLineWidth = lightFixtureDefaultColorAndLineWidth;
            else if (CurrentTool is PlanningView.Tools.HelperLineTool.HelperLineTool)
                currentDefaultColorAndLineWidth = lineDefaultColorAndLineWidth;
            else if (CurrentTool is PlanningView.Tools.ArrowTool.ArrowTool)
                if (firstPlanElement is IRoom)
                    currentDefaultColorAndLineWidth = roomDefaultColorAndLineWidth;
                else if (firstPlanElement is ILightFixture)
                    currentDefaultColorAndLineWidth = lightFixtureDefaultColorAndLineWidth;
                else if (firstPlanElement is IHelperLine)
                    currentDefaultColorAndLineWidth = lineDefaultColorAndLineWidth;

            barEditItemLineColor.EditValue = currentDefaultColorAndLineWidth.Color;
            barEditItemLineWidth.EditValue = currentDefaultColorAndLineWidth.LineWidth;
            updatingColorAndLineWidth = false;

            // Command targets are refreshed only when unlocked; otherwise needToUpdate makes
            // EndUpdateEx run this method again.
            if (updateLock == 0)
            {
                IPlanElement editedPlanElement = contextPlanElement;
                // A single selected element wins; otherwise contextPlanElement is used, which may
                // be null.
                IPlanElement currentPlanElement = selPlanElements.Count() == 1 ? selPlanElements[0] : editedPlanElement;
                RenameCommonCommand rcc =
                    CommandBindingsManager.Instance.GetCommandByType<RenameCommonCommand>();
                // Renaming is offered only for an element that allows it and is neither a door nor
                // a window.
                if (rcc != null)
                    rcc.Common = currentPlanElement != null && currentPlanElement.CanRename && !(currentPlanElement is IRoomDoor) && !(currentPlanElement is IRoomWindow) ?
                                 currentPlanElement : null;

                DeletePlanElementProxyCommand dpc =
                    CommandBindingsManager.Instance.GetCommandByType<DeletePlanElementProxyCommand>();

                if (dpc != null)
                {
                    // The delete targets are the selected plan elements, or the context element
                    // when nothing is selected.
                    Selection selection = new Selection(GetSelectedPlanElements().Cast<ISelectable>());
                    if (selection.Count == 0 && editedPlanElement != null)
                        selection.Add(editedPlanElement);
                    dpc.PlanElements = selection.Cast<IPlanElement>().ToList();
                    dpc.PlanningView = this;
                }

                PartitionGroupCommand pgc =
                    CommandBindingsManager.Instance.GetCommandByType<PartitionGroupCommand>();
                if (pgc != null)
                {
                    // Partitioning works on a copy of the whole Default selection, not only its
                    // plan elements. If the command is not bound, its button is disabled.
                    Selection selection = new Selection(SelectionManager.Instance.Get(@"Default"));
                    if (selection.Count == 0 && editedPlanElement != null)
                        selection.Add(editedPlanElement);
                    pgc.CurrentSelection = selection;
                }
                else
                    barButtonItemPartitionGroup.Enabled = false;

                ConfigureLightFixtureLightPointsCommand clflpc =
                    CommandBindingsManager.Instance.GetCommandByType<ConfigureLightFixtureLightPointsCommand>();
                if (clflpc != null)
                    clflpc.LightFixture = selLightFixtures.Length == 1 ? selLightFixtures[0] : null;
                
                // Update runs after all targets are set, so it sees the new values.
                CommandBindingsManager.Instance.Update();
            }
            else
                needToUpdate = true;
        }

        /// <summary>
        /// Each BeginUpdate must be matched by one call here, and a count below zero throws. When
        /// the last lock is released with pending work, queued paints are flushed, then the panel
        /// is resized, and then the controls and drag handles are refreshed.
        /// </summary>
        private void EndUpdateEx(bool fullRedraw, bool updateScrollPosition)
        {
            updateLock--;
            if (updateLock < 0)
                throw new InvalidOperationException(@"EndUpdate() called without BeginUpdate()");
            if (updateLock == 0 && needToUpdate)
            {
                panelControlDrawing.Update();
                UpdateDrawingPanelEx(updateScrollPosition);
                UpdateControlsByCurrentTool();
                UpdateDragHandleVisibilities();
            }
        }

        /// <summary>
        /// Rebuilds the edit-element tree for the floor inside one UpdateLock on this control. A
        /// background element is always created, visible only when both a building and a floor
        /// exist and the floor shows its image.
        /// </summary>
        private void CreateEditElements(IBuilding building, IFloor floor)
        {
            using (new UpdateLock(this))
            {
                pvDomTree.Clear();
                backgroundImageEditElement = new BackgroundImageEditElement(this);
                backgroundImageEditElement.Visible = false;
                // A null parent makes it a top-level entry, and adding it first puts it ahead of
                // the plan elements when the tree is enumerated.
                pvDomTree.Add(null, backgroundImageEditElement);    // add background image first
                if (building != null && floor != null)
                {
                    backgroundImageEditElement.Visible = floor.BackgroundImageVisible;
                    pvDomTree.Fill(this, building, floor);
                }
                else
                    backgroundImageEditElement.Visible = false;
            }
        }

        /// <summary>
        /// Flag changes are ignored while an update lock is held. Otherwise drag handles are
        /// refreshed only for plan-element edit elements, then the element is invalidated and the
        /// panel size is recomputed.
        /// </summary>
        private void editElement_FlagsChanged(object sender, EditElementEventArgs e)
        {
            if (updateLock > 0)
                return;

            if (e.EditElement is PlanElementEditElement)
                UpdateDragHandleVisibilitiesForPlanElement((e.EditElement as PlanElementEditElement).PlanElement);
            e.EditElement.Invalidate();
            UpdateDrawingPanel();
        }
    }
}
