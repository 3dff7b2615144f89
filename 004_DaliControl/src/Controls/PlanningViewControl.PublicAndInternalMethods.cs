/*
 * Shows one floor of the current building as editable plan elements held in pvDomTree and keeps
 * that tree in step with the plan-element repository. UpdateAll runs under an UpdateLock. It picks
 * a building and floor, builds edit elements for added entities, repositions dirty ones, refreshes
 * light fixtures and their devices, removes deleted ones, redraws and clears the repository's
 * dirty state. Tools sit on a stack: PushTool and PopTool detach and deactivate the old top,
 * attach and activate the new one, sync the toolbar buttons and refresh drag-handle visibility,
 * which depends on CurrentTool and on the "Default" selection of SelectionManager. Hit testing
 * converts a mouse point into logical coordinates, queries the tree and takes the topmost visible
 * edit element that passes an optional filter. The selection helpers widen a selection with the
 * elements the building reports for each selected room or light fixture.
 */
namespace DaliControl.Controls
{
    #region Using directives

    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraBars;

    using GeometryLib;

    using DaliControl.Core;
    using DaliControl.Controls.PlanningView;
    using DaliControl.Controls.PlanningView.Tools;
    using DaliControl.Controls.PlanningView.Tools.RectangleRoomTool;
    using DaliControl.Controls.PlanningView.Tools.PolygonRoomTool;
    using DaliControl.Controls.PlanningView.Tools.CircleLightFixtureTool;
    using DaliControl.Controls.PlanningView.Tools.EllipseLightFixtureTool;
    using DaliControl.Controls.PlanningView.Tools.RectangleLightFixtureTool;
    using DaliControl.Controls.PlanningView.Tools.PolygonLightFixtureTool;
    using DaliControl.Controls.PlanningView.Tools.DoorTool;
    using DaliControl.Controls.PlanningView.Tools.WindowTool;
    using DaliControl.Controls.PlanningView.Tools.HelperLineTool;
    using DaliControl.Controls.PlanningView.EditElements;
    using DevExpress.XtraEditors.Repository;
    using System.Linq;
    using DaliControl.Core.Repository;
    using System.Windows.Media;
    using DaliControl.Core.Common;
    using DaliControl.Util;
    using DaliControl.Core.Selections;
    using DaliControl.Core.Functions;
    using System.Timers;
    using DaliControl.Core.HelperLines;
    using DaliControl.Core.Commands;
    using DaliControl.Core.LightFixtures.Commands;
    using DaliControl.Core.Buildings;
    using DaliControl.Core.Rooms;
    using DaliControl.Core.LightFixtures;
    using DaliControl.Core.RoomDoors;
    using DaliControl.Core.RoomWindows;
    using DaliControl.Controls.PlanningView.DrawElements;
    using DaliControl.Core.Floors;
    using DaliControl.Core.VirtualDevices;
    using DaliControl.Core.VirtualDevices.Commands;
    using DaliControl.Core.GeometryCheck;
    using DaliControl.Core.Interfaces;

    #endregion

    /// <summary>
    /// This user control is used to display a PlanningView.
    /// </summary>
    public partial class PlanningViewControl : XtraUserControl
        , IUpdateLockable
        , ISelectionBindable
        , IPlanningViewControl
    {
        #region Public methods

        /// <summary>
        /// Calculate effective selection.
        /// </summary>
        /// <remarks>If rooms are selected then add the corresponding room doors and room windows to the effective selection. If
        /// light fixtures are selected then add the corresponding light sensors and light actors.</remarks>
        /// <param name="planElements">Selection</param>
        public IEnumerable<IPlanElement> CalcEffectiveSelection(IEnumerable<IPlanElement> planElements)
        {
            // A HashSet keeps each element once, so a door that is selected and also returned for
            // its selected room appears only once. HashSet enumeration order is not guaranteed, so
            // callers must not rely on order.
            var effectiveSel = new HashSet<IPlanElement>();
            foreach (var planElement in planElements)
            {
                effectiveSel.Add(planElement);
                // Every input element is kept. A room also adds everything its building returns
                // for that room's floor at Building visibility.
                if (planElement is IRoom)
                {
                    var room = planElement as IRoom;
                    foreach (var element in room.Placement.Building.GetPlanElementsForFloorAndRoom(room.Placement.Floor, room, PlanElementVisibility.All))
                    {
                        effectiveSel.Add(element);
                    }
                }
                else if (planElement is ILightFixture)
                {
                    // A light fixture adds what the building returns for its floor, its room and
                    // the fixture itself, again at Building visibility.
                    var lightFix = planElement as ILightFixture;
                    foreach (var element in lightFix.Placement.Building.GetPlanElementsForFloorRoomAndLightFixture(lightFix.Placement.Floor, lightFix.Placement.Room, lightFix, PlanElementVisibility.All))
                    {
                        effectiveSel.Add(element);
                    }
                }
            }
            return effectiveSel;
        }

        /// <summary>
        /// Update all drag handle objects.
        /// </summary>
        /// <remarks>Update all drag handle objects by calling UpdateDragHandleVisibilitiesForPlanElement().</remarks>
        public void UpdateDragHandleVisibilities()
        {
            // Without both a building and a floor this does nothing, not even a redraw.
            if (CurrentBuilding != null && CurrentFloor != null)
            {
                foreach (var planElement in CurrentBuilding.GetPlanElementsForFloor(CurrentFloor, PlanElementVisibility.All))
                {
                    // Passing false suppresses the per-element position refresh and the per-device
                    // redraw, so a whole floor is handled with the single UpdateDrawing call
                    // below.
                    UpdateDragHandleVisibilitiesForPlanElement(planElement, false);
                }
                UpdateDrawing();
            }
        }

        /// <summary>
        /// Update drag handle objects for a certain plan element.
        /// </summary>
        /// <remarks>Update the positions and visibilities for all drag handle edit elements of one plan element.</remarks>
        /// <param name="planElement">Certain plan element.</param>
        public void UpdateDragHandleVisibilitiesForPlanElement(IPlanElement planElement)
        {
            // The public overload passes true, so room and light-fixture handles refresh their
            // position at once and a virtual device triggers UpdateDrawing itself.
            UpdateDragHandleVisibilitiesForPlanElement(planElement, true);
        }

        private void UpdateDragHandleVisibilitiesForPlanElement(IPlanElement planElement, bool doUpdate)
        {
            // Tools are compared by reference against each tool's singleton Instance. The room
            // tools and the light-fixture tools both make room and fixture handles eligible for
            // display.
            bool isRoomInToolState = CurrentTool == RectangleRoomTool.Instance
                                  || CurrentTool == PolygonRoomTool.Instance;
            bool isLightFixtureInToolState = CurrentTool == CircleLightFixtureTool.Instance
                                          || CurrentTool == EllipseLightFixtureTool.Instance
                                          || CurrentTool == RectangleLightFixtureTool.Instance
                                          || CurrentTool == PolygonLightFixtureTool.Instance;

            // View->Edit Rooms and Light Fixtures
            if (planElement is IRoom)
            {
                foreach (IEditElement editElement in PVDomTree.GetEditElementsForPlanElement(planElement))
                {
                    if (editElement is RoomDragHandleEditElement)
                    {
                        RoomDragHandleEditElement roomDragHandleEditElement = (RoomDragHandleEditElement)editElement;
                        roomDragHandleEditElement.UpdatePosition(doUpdate);
                        // A room handle shows only when a room or light-fixture tool is current
                        // and the room is in the "Default" selection. For example, a selected room
                        // with DoorTool active gets hidden handles.
                        editElement.Visible = (isRoomInToolState || isLightFixtureInToolState)
                                           && SelectionManager.Instance.Get("Default").Contains(planElement);
                    }
                    // Update the room label element to display a changed id.
                    else if (editElement is LabelEditElement)
                    {
                        // Labels are only invalidated here so they repaint with the current id;
                        // their position is not recalculated.
                        editElement.Invalidate();
                    }
                }
            }

            // Visibility of RoomDoorDragHandleEditElements
            else if (planElement is IRoomDoor)
            {
                // Door handles show whenever DoorTool is current, whether or not the door is
                // selected. Their UpdatePosition call does not receive doUpdate.
                bool isDoorInToolState = CurrentTool == DoorTool.Instance;
                foreach (IEditElement editElement in PVDomTree.GetEditElementsForPlanElement(planElement))
                {
                    if (editElement is DoorDragHandleEditElement)
                    {
                        DoorDragHandleEditElement doorDragHandleEditElement = (DoorDragHandleEditElement)editElement;
                        doorDragHandleEditElement.UpdatePosition();
                        editElement.Visible = isDoorInToolState;
                    }
                }
            }

            // Visibility of RoomWindowDragHandleEditElements
            else if (planElement is IRoomWindow)
            {
                // Window handles follow the same rule as doors, keyed on WindowTool.
                bool isWindowInToolState = CurrentTool == WindowTool.Instance;
                foreach (IEditElement editElement in PVDomTree.GetEditElementsForPlanElement(planElement))
                {
                    if (editElement is WindowDragHandleEditElement)
                    {
                        WindowDragHandleEditElement windowDragHandleEditElement = (WindowDragHandleEditElement)editElement;
                        windowDragHandleEditElement.UpdatePosition();
                        editElement.Visible = isWindowInToolState;
                    }
                }
            }

            // Visibility of LightFixtureDragHandleEditElements
            else if (planElement is ILightFixture)
            {
                foreach (IEditElement editElement in PVDomTree.GetEditElementsForPlanElement(planElement))
                {
                    if (editElement is LightFixtureDragHandleEditElement)
                    {
                        LightFixtureDragHandleEditElement lightFixtureDragHandleEditElement = (LightFixtureDragHandleEditElement)editElement;
                        lightFixtureDragHandleEditElement.UpdatePosition(doUpdate);
                        // Same rule as rooms: a room or light-fixture tool must be current and the
                        // fixture must be selected.
                        editElement.Visible = (isRoomInToolState || isLightFixtureInToolState)
                                           && SelectionManager.Instance.Get("Default").Contains(planElement);
                    }
                    // Update the light fixture label element to display a changed id.
                    else if (editElement is LabelEditElement)
                    {
                        editElement.Invalidate();
                    }
                }
            }
            // Visibility of HelperLineDragHandleEditElements
            else if (planElement is IHelperLine)
            {
                // Helper-line handles need both HelperLineTool as current tool and the line in the
                // "Default" selection.
                bool isHelperLineInToolState = CurrentTool == HelperLineTool.Instance;
                foreach (IEditElement editElement in PVDomTree.GetEditElementsForPlanElement(planElement))
                {
                    if (editElement is HelperLineDragHandleEditElement)
                    {
                        HelperLineDragHandleEditElement helperLineDragHandleEditElement = (HelperLineDragHandleEditElement)editElement;
                        helperLineDragHandleEditElement.UpdatePosition();
                        editElement.Visible = isHelperLineInToolState && SelectionManager.Instance.Get("Default").Contains(planElement);
                    }
                }
            }
            // Visibility of CircleDeviceEditElement, RectangleDeviceEditElement...
            else if (planElement is IVirtualDevice)
            {
                // Update the device edit elements to display a changed id.
                foreach (IEditElement editElement in PVDomTree.GetEditElementsForPlanElement(planElement))
                {
                    // Every edit element of a device is invalidated, not only a particular handle
                    // type.
                    editElement.Invalidate();
                }

                // This is the only branch that redraws on its own, and only when doUpdate is true.
                // The batched caller redraws once after its loop.
                if (doUpdate)
                {
                    UpdateDrawing();
                }
            }
        }

        /// <summary>
        /// Updates the position of all drag handles for the given plan element.
        /// </summary>
        /// <remarks>This method updates the position of all drag handles for the given plan element.</remarks>
        /// <param name="planElement">The plan element.</param>
        public void UpdateDragHandlesAndLabelForPlanElement(IPlanElement planElement)
        {
            // Only positions are refreshed; visibility and redrawing are left to the caller.
            // Generic plan-element handles are repositioned with true, labels and helper-line
            // handles with their parameterless UpdatePosition.
            foreach (var editElement in pvDomTree.GetEditElementsForPlanElement(planElement))
            {
                if (editElement is PlanElementDragHandleEditElement)
                {
                    var dragHandleEditElement = (PlanElementDragHandleEditElement)editElement;
                    dragHandleEditElement.UpdatePosition(true);
                }
                else if (editElement is LabelEditElement)
                {
                    var labelEditElement = (LabelEditElement)editElement;
                    labelEditElement.UpdatePosition();
                }
                else if (editElement is HelperLineDragHandleEditElement)
                {
                    var dragHandleEditElement = (HelperLineDragHandleEditElement)editElement;
                    dragHandleEditElement.UpdatePosition();
                }
            }
        }

        /// <summary>
        /// Update everything.
        /// </summary>
        public void UpdateAll()
        {
            // The lock covers the whole reconciliation and is released by the using block even if
            // a step throws.
            using (new UpdateLock(this))
            {
                var buildingRep = RepositoryService.GetBuildingRepository();
                var floorRep = RepositoryService.GetFloorRepository();
                var planElementRep = RepositoryService.GetPlanElementRepository();
                var functionRep = RepositoryService.GetFunctionRepository();

                // Check if current building was deleted.
                var building = CurrentBuilding;
                // A building found among the repository's removed entities is treated as gone.
                if (buildingRep.GetRemovedEntities().Contains(CurrentBuilding))
                {
                    building = null;
                }
                // Set a new building if no building set or building was deleted.
                if (building == null)
                {
                    // FirstOrDefault yields null when the repository is empty, so CurrentBuilding
                    // can end up null.
                    building = buildingRep.FirstOrDefault();
                }
                CurrentBuilding = building;

                // Check if current floor is new or was deleted.
                var floor = CurrentFloor;
                // The same fallback applies to the floor: a removed or missing floor is replaced
                // by the first floor in the repository, or by null.
                if (floorRep.GetRemovedEntities().Contains(CurrentFloor))
                {
                    floor = null;
                }
                // Set a new floor if no floor set or floor was deleted.
                if (floor == null)
                {
                    floor = floorRep.FirstOrDefault();
                }
                CurrentFloor = floor;

                // Update combo box
                UpdateFloorsComboBox();

                // Update background image.
                UpdateBackgroundImage(CurrentFloor);

                // Add new entities.
                // Draw room doors and room windows last because rooms must already be drawn.
                var planElementList = new List<IPlanElement>(planElementRep.GetAddedEntities());
                // Doors and windows sort after every other element, and each group is ordered by
                // DisplayId. For example, a door with id 1, a room with id 2 and a room with id 1
                // come out as room 1, room 2, door 1.
                planElementList.Sort((a, b) =>
                {
                    bool isADoorOrWindow = a is IRoomDoor || a is IRoomWindow;
                    bool isBDoorOrWindow = b is IRoomDoor || b is IRoomWindow;
                    if (isADoorOrWindow && !isBDoorOrWindow)
                    {
                        return 1;
                    }
                    else if (!isADoorOrWindow && isBDoorOrWindow)
                    {
                        return -1;
                    }
                    return a.DisplayId.CompareTo(b.DisplayId);
                });
                foreach (var planElement in planElementList)
                {
                    // Only added elements placed on the current floor get edit elements; unplaced
                    // elements, with a null Placement, are skipped. ReferenceEquals tests for null
                    // without going through any overloaded equality operator.
                    if (!object.ReferenceEquals(planElement.Placement, null) && planElement.Placement.Floor == CurrentFloor)
                    {
                        pvDomTree.CreateAndAddEditElementsForPlanElement(planElement, this);
                    }
                }

                // Update changed entities.
                HashSet<ILightFixture> lightFixtures = new HashSet<ILightFixture>();
                // Each dirty element falls into one of three cases. If it moved off this floor, it
                // is removed from the tree. If it moved onto this floor, it is created. In every
                // case except removal, its edit elements are refreshed and its dirty flags are
                // cleared.
                foreach (var planElement in planElementRep.GetDirtyEntities())
                {
                    // The Virtual Device was re-placed to another floor.
                    if (!object.ReferenceEquals(planElement.Placement, null)
                        && planElement.Placement.Floor != currentFloor
                        && pvDomTree.Contains(planElement))
                    {
                        // In this branch the element's IsDirty is left as it is; only the other
                        // branch resets it.
                        pvDomTree.Remove(planElement);
                    }
                    else
                    {
                        // Add new edit elements (if it was changed from another floor to the current one)
                        if (!object.ReferenceEquals(planElement.Placement, null)
                            && planElement.Placement.Floor == currentFloor
                            && !pvDomTree.Contains(planElement))
                        {
                            pvDomTree.CreateAndAddEditElementsForPlanElement(planElement, this);
                        }

                        // Update the positions of all edit elements.
                        foreach (var editElement in pvDomTree.GetEditElementsForPlanElement(planElement))
                        {
                            // Invalidating before and after UpdateInTree marks the area the
                            // element covered before it was repositioned in the tree and the area
                            // it covers afterwards.
                            editElement.Invalidate();
                            pvDomTree.UpdateInTree(editElement);
                            editElement.Invalidate();
                        }

                        // The visibilities of the drag handles depend on the state of the current tool.
                        UpdateDragHandleVisibilitiesForPlanElement(planElement);

                        // Changing a IRoom leads to changed fixture placements
                        if (planElement is ILightFixture)
                        {
                            // The fixture is queued for the light-point and device refresh below.
                            // Its LightPoints dirty flag is cleared here, and the set keeps it
                            // from being queued twice.
                            var lightFix = (ILightFixture)planElement;
                            lightFixtures.Add(lightFix);
                            lightFix.LightPoints.IsDirty = false;
                        }
                        else if (planElement is IVirtualDevice)
                        {
                            // A device placed at a light fixture queues that fixture, so the
                            // fixture's light points and sibling devices are refreshed too.
                            var virtDev = (IVirtualDevice)planElement;
                            if (virtDev.Placement != null && virtDev.Placement.LightFixture != null)
                            {
                                lightFixtures.Add(virtDev.Placement.LightFixture);
                            }
                        }
                        // device edits, etc...
                        planElement.IsDirty = false;
                    }
                }

                // Plan elements with an arbitrary placement means to change the color of the light fixture.
                foreach (var planElement in planElementRep.GetRemovedEntities())
                {
                    // A removed element that was placed at a light fixture queues that fixture, so
                    // the devices still attached to it repaint.
                    if (!object.ReferenceEquals(planElement.Placement, null)
                        && planElement.Placement.LightFixture != null)
                    {
                        lightFixtures.Add(planElement.Placement.LightFixture);
                    }
                }

                // First update colors of light fixtures, only then do the colors of devices have to be updated.
                var lightFixRep = RepositoryService.GetLightFixtureRepository();
                // Fixtures whose light points became dirty without the fixture itself being in the
                // dirty list are caught by scanning the whole light-fixture repository.
                foreach (var lightFix in lightFixRep)
                {
                    if (lightFix.LightPoints.IsDirty)
                    {
                        lightFixtures.Add(lightFix);
                    }
                }

                // Color of lamp has changed.
                foreach (var lightFixture in lightFixtures)
                {
                    // The device loop runs once per edit element of the fixture. A fixture with
                    // several edit elements therefore refreshes its devices several times.
                    foreach (var editElement in pvDomTree.GetEditElementsForPlanElement(lightFixture))
                    {
                        // Update positions of light points.
                        var latePositioningEditElement = editElement as LightFixtureEditElement;
                        if (latePositioningEditElement != null)
                        {
                            // Only a LightFixtureEditElement positions light points; the fixture's
                            // other edit elements skip this step.
                            latePositioningEditElement.UpdateLightPointPositions();
                        }

                        // Update colors of light sensors' and light actors' edit elements for device view.
                        foreach (var device in planElementRep.OfType<IVirtualDevice>().Where(device => !object.ReferenceEquals(device.Placement, null) && device.Placement.LightFixture == lightFixture))
                        {
                            // Only the first DeviceEditElement of each device attached to this
                            // fixture is refreshed.
                            var edit = pvDomTree.GetEditElementsForPlanElement(device).Where(ee => ee is DeviceEditElement).Cast<DeviceEditElement>().FirstOrDefault();
                            if (edit != null)
                            {
                                edit.Invalidate();
                                // The first invalidate uses the old cached bounds. The cache is
                                // then cleared, so the second invalidate uses bounds computed
                                // afresh.
                                edit.ClearCachedBounds();
                                edit.Invalidate();
                            }
                        }
                    }
                }

                // Remove deleted entities.
                foreach (var removed in planElementRep.GetRemovedEntities())
                {
                    // Delete side effects (because of changing the device placement) are handled in PlanningViewPresenter
                    pvDomTree.Remove(removed);
                }

                // Update counter.
                if (functionRep.GetRemovedEntities().Count() > 0)
                {
                    // If any function was removed, the whole drawing is invalidated rather than
                    // individual elements.
                    InvalidateDrawing();
                }

                // Update drawing.
                UpdateDrawing();

                ((IDirtable)planElementRep).ClearDirty();
            }
        }

        /// <summary>
        /// Reset draw dragged elements flag.
        /// </summary>
        /// <remarks>This method must be called by the tools after each drag and drop operation.</remarks>
        public void ResetDrawDraggedElements()
        {
            // Clears the flag that suppresses drawing of the dragged elements, so they are drawn
            // again after a drag and drop ends.
            doNotDrawDraggedElements = false;
        }

        /// <summary>
        /// Resets the drawing style such as the default line color to the factory settings.
        /// </summary>
        public void ResetDefaultColorsAndLineWidthsToFactorySettings()
        {
            // All three styles return to their factory values, but the toolbar editors below show
            // only the room style.
            roomDefaultColorAndLineWidth = factoryRoomDefaultColorAndLineWidth;
            lightFixtureDefaultColorAndLineWidth = factoryLightFixtureDefaultColorAndLineWidth;
            lineDefaultColorAndLineWidth = factoryLineDefaultColorAndLineWidth;

            // The flag is raised while the bar editors are set and then restored to its previous
            // value, not to false. This keeps it correct when the method is called while the flag
            // is already set.
            bool oldUpdatingColorAndLineWidth = updatingColorAndLineWidth;
            updatingColorAndLineWidth = true;
            try
            {
                barEditItemLineColor.EditValue = roomDefaultColorAndLineWidth.Color;
                barEditItemLineWidth.EditValue = roomDefaultColorAndLineWidth.LineWidth;
            }
            finally
            {
                updatingColorAndLineWidth = oldUpdatingColorAndLineWidth;
            }
        }

        #endregion

        #region Internal methods

        /// <summary>
        /// Calculate hit test info for given location. No tolerance.
        /// </summary>
        /// <remarks>Calculate hit test for a certain location.</remarks>
        /// <param name="location">Location.</param>
        internal HitTestInfo CalcHitTestInfo(Point location)
        {
            // A tolerance of 1.0 tests a one-unit square around the point, with no pick filter.
            return CalcHitTestInfo(location, 1.0f, null);
        }

        /// <summary>
        /// Calculate hit test info for given location with a given tolerance.
        /// </summary>
        /// <remarks>Calculate hit test for a certain location, respecting a certain tolerance.</remarks>
        /// <param name="location">Location.</param>
        /// <param name="tolerance">Tolerance.</param>
        internal HitTestInfo CalcHitTestInfo(Point location, float tolerance)
        {
            return CalcHitTestInfo(location, tolerance, null);
        }

        /// <summary>
        /// Calculate hit test info for given location with a given pick filter.
        /// </summary>
        /// <remarks>Calculate hit test for a certain location, respecting a certain tolerance and a pick filter that own edit elements need to satisfy.</remarks>
        /// <param name="location">Location.</param>
        /// <param name="tolerance">Tolerance.</param>
        /// <param name="pickFilter">Pick filter callback to indicate which edit elements are selectable.</param>
        internal HitTestInfo CalcHitTestInfo(Point location, float tolerance, Predicate<IEditElement> pickFilter)
        {
            // filledRooms is false, so a room is hit only under the conditions IsHitByRect applies
            // when that flag is off.
            return CalcHitTestInfo(location, tolerance, pickFilter, false);
        }

        /// <summary>
        /// Calculate hit test info for given location with a given pick filter.
        /// </summary>
        /// <remarks>Calculate hit test for a certain location, respecting a certain tolerance and a pick filter that own edit elements need to satisfy.</remarks>
        /// <param name="location">Point of hit testing</param>
        /// <param name="tolerance">Tolerance</param>
        /// <param name="pickFilter">Pick filter callback to indicate which edit elements are selectable</param>
        /// <param name="filledRooms">true iff. also detect rooms who are hit by not being the closest line</param>
        /// <returns></returns>
        internal HitTestInfo CalcHitTestInfo(Point location, float tolerance, Predicate<IEditElement> pickFilter, bool filledRooms)
        {
            HitTestType hitTestType = HitTestType.None;
            IEditElement editElement = null;
            int hitEditElementLineIndex = -1;
            double hitEditElementLineIndexPercentile = 0.0;

            // Unify y-axis and invert scaling.
            var logicalLocation = PhysicalToLogical(location);
            // Builds a square of side tolerance centred on the point in physical coordinates. For
            // example, location (100, 50) with tolerance 4 gives the rectangle (98, 48, 4, 4).
            var physicalRectangle = new RectangleF(location.X - tolerance / 2.0f, location.Y - tolerance / 2.0f, tolerance, tolerance);
            var logicalRectangle = PhysicalToLogical(physicalRectangle);

            // The tree query returns only candidates whose area intersects the logical rectangle;
            // IsHitByRect then makes the exact test.
            var intersectingEditElements = pvDomTree.Query(logicalRectangle);

            var editElements = new List<IEditElement>();
            var drawElements = new List<IDrawElement>();
            foreach (var ee in intersectingEditElements)
            {
                if (ee.IsHitByRect(logicalRectangle, tolerance, filledRooms))
                {
                    editElements.Add(ee);
                    var drawElement = ee.GetOffsetDrawElement();
                    // An edit element that is hit but has no offset draw element is left out of
                    // drawElements, so it can never be chosen below.
                    if (drawElement != null)
                    {
                        drawElements.Add(drawElement);
                    }
                }
            }
            // The draw elements are ordered with CompareDrawElements, and the loop walks them from
            // the last one backwards, taking the first that qualifies.
            if (editElements.Count > 0)
            {
                // Sort the draw elements by z attribute.
                drawElements.Sort(CompareDrawElements);

                // Find the edit element of the draw element which visual
                // is topmost at the given location.
                for (int drawElementIndex = drawElements.Count - 1; drawElementIndex >= 0; drawElementIndex--)
                {
                    // Invisible elements and those rejected by the pick filter are passed over, so
                    // a lower element can be picked through them.
                    var drawElement = drawElements[drawElementIndex];

                    editElement = drawElement.EditElement;
                    if (editElement != null
                     && editElement.Visible)
                    {
                        if (pickFilter == null
                         || pickFilter(editElement))
                        {
                            hitTestType = editElement.HitTestType;
                            if (editElement is RoomEditElement)
                            {
                                // For a room, the nearest edge index and the fractional position
                                // along that edge are also computed from the same point, converted
                                // to logical coordinates.
                                hitEditElementLineIndex = (editElement as RoomEditElement).GetNearestLineIndex(PhysicalToLogical(new PointF((float)location.X, (float)location.Y)), out hitEditElementLineIndexPercentile);
                            }
                            break;
                        }
                    }
                    editElement = null;
                }
            }

            // When nothing qualifies, the result carries HitTestType.None and line index -1.
            return new HitTestInfo(hitTestType, editElement, hitEditElementLineIndex, hitEditElementLineIndexPercentile);
        }

        /// <summary>
        /// Internal access to editing objects (read-only).
        /// </summary>
        internal IEditElement[] GetSelectedEditElements()
        {
            // Scans every edit element in the tree on each call.
            return (from editElement in pvDomTree.Cast<IEditElement>()
                    where editElement.Selected
                    select editElement).ToArray();
        }

        internal IEditElement[] GetHighlightedEditElements()
        {
            // Scans the whole tree in the same way as GetSelectedEditElements, keeping only
            // highlighted elements.
            return (from editElement in pvDomTree.Cast<IEditElement>()
                    where editElement.Highlighted
                    select editElement).ToArray();
        }

        /// <summary>
        /// Internal access to plan elements.
        /// </summary>
        internal IEnumerable<IPlanElement> GetSelectedPlanElements()
        {
            // Maps each edit element to its plan element and keeps those in the "Default"
            // selection. The HashSet collapses a plan element that owns several edit elements to
            // one entry.
            return new HashSet<IPlanElement>(from a in from editElement in pvDomTree.Cast<IEditElement>() select new { editElement = editElement, planElement = pvDomTree.GetPlanElementForEditElement(editElement) } where a.planElement != null && SelectionManager.Instance.Get("Default").Contains(a.planElement) select a.planElement);
        }

        /// <summary>
        /// Expands the given DragPlanElementsSelection object with 
        /// selected subelements of rooms (e.g. windows, doors).
        /// </summary>
        /// <param name="dragPlanElementsSelection">Drag object to expand.</param>
        /// <returns>Relation: ShallowCopy(dragPlanElements)</returns>
        internal DragPlanElementsSelection CalcEffectiveDragPlanElementsSelection(DragPlanElementsSelection dragPlanElementsSelection)
        {
            // The new object starts with the same selection and drag start location. Only rooms
            // are expanded below, not light fixtures as in CalcEffectiveSelection.
            var effectiveDragSelection = new DragPlanElementsSelection(dragPlanElementsSelection.Selection.Cast<IPlanElement>(), dragPlanElementsSelection.DragStartLocation);
            foreach (var planElement in dragPlanElementsSelection.Selection)
            {
                if (planElement is IRoom)
                {
                    var room = planElement as IRoom;
                    foreach (var element in room.Placement.Building.GetPlanElementsForFloorAndRoom(room.Placement.Floor, room, PlanElementVisibility.All))
                    {
                        // The Contains check keeps an element that is already selected, such as a
                        // door picked alongside its room, from being added twice.
                        if (!effectiveDragSelection.Selection.Contains(element))
                        {
                            effectiveDragSelection.Selection.Add(element);
                        }
                    }
                }
            }
            return effectiveDragSelection;
        }

        /// <summary>
        /// Gets the image of a certain floor.
        /// </summary>
        /// <remarks>Returns null if floor is null or there exists no image for the given floor.</remarks>
        /// <param name="floor">Floor</param>
        /// <returns>System.Drawing.Image corresponding to a given IFloor.</returns>
        internal Image GetFloorImage(IFloor floor)
        {
            // A null floor or a floor without a stored image both give null.
            if (floor == null
                || !floorImages.ContainsKey(floor))
            {
                return null;
            }
            else
            {
                return floorImages[floor].image;
            }
        }

        #region Tool management

        /// <summary>
        /// Push a tool.
        /// </summary>
        /// <param name="newCurrentTool">Tool to push.</param>
        internal void PushTool(ITool newCurrentTool)
        {
            ITool oldCurrentTool;
            // With an empty stack there is no previous tool to deactivate.
            if (toolStack.Count > 0)
            {
                oldCurrentTool = toolStack.Peek();
                oldCurrentTool.Deactivate();
                oldCurrentTool.PlanningView = null;
            }

            // The tool is given this view before Activate, so activation can already use
            // PlanningView.
            toolStack.Push(newCurrentTool);
            newCurrentTool.PlanningView = this;
            newCurrentTool.Activate();

            bool invisible = false;
            if (newCurrentTool != null)
            {

                // The first ToolAttribute found decides; a tool class without the attribute counts
                // as visible.
                foreach (object attribute in newCurrentTool.GetType().GetCustomAttributes(typeof(ToolAttribute), false))
                {
                    ToolAttribute toolAttribute = (ToolAttribute)attribute;
                    invisible = toolAttribute.Invisible;
                    break;
                }
            }

            // AllowAllUp follows the Invisible flag, so an invisible tool can leave every toolbar
            // button up. Only the button mapped to the new tool is shown pressed.
            foreach (var barButtonToToolMappingPair in barButtonToToolMapping)
            {
                barButtonToToolMappingPair.Key.AllowAllUp = invisible;
                barButtonToToolMappingPair.Key.Down = barButtonToToolMappingPair.Value == newCurrentTool;
            }

            // Handle visibility depends on CurrentTool, so it is refreshed after every stack
            // change.
            UpdateDragHandleVisibilities();

            UpdateControlsByCurrentTool();
        }

        /// <summary>
        /// Pops a tool off the current tool stack.
        /// </summary>
        internal void PopTool()
        {
            // After popping, the tool now on top is attached and activated again. If the stack
            // becomes empty, newCurrentTool stays null and every mapped button is released.
            ITool newCurrentTool = null;
            if (toolStack.Count > 0)
            {
                ITool oldCurrentTool = toolStack.Pop();
                oldCurrentTool.Deactivate();
                oldCurrentTool.PlanningView = null;

                if (toolStack.Count > 0)
                {
                    newCurrentTool = toolStack.Peek();
                    newCurrentTool.PlanningView = this;
                    newCurrentTool.Activate();
                }
            }


            // With no current tool, invisible stays false when the buttons are synced below.
            bool invisible = false;
            if (newCurrentTool != null)
            {
                foreach (object attribute in newCurrentTool.GetType().GetCustomAttributes(typeof(ToolAttribute), false))
                {
                    ToolAttribute toolAttribute = (ToolAttribute)attribute;
                    invisible = toolAttribute.Invisible;
                    break;
                }
            }
            foreach (var barButtonToToolMappingPair in barButtonToToolMapping)
            {
                barButtonToToolMappingPair.Key.AllowAllUp = invisible;
                barButtonToToolMappingPair.Key.Down = barButtonToToolMappingPair.Value == newCurrentTool;
            }

            UpdateDragHandleVisibilities();

            UpdateControlsByCurrentTool();
        }

        #endregion

        /// <summary>
        /// Translates a rectangle in client coordinates of drawing control to screen coordinates.
        /// </summary>
        /// <param name="rect">A client rectangle of drawing control.</param>
        /// <returns>A screen rectangle.</returns>
        internal Rectangle DrawingPanelRectangleToScreen(Rectangle rect)
        {
            // Uses the drawing panel's own client coordinates, not those of this control.
            return panelControlDrawing.RectangleToScreen(rect);
        }

        /// <summary>
        /// Access to function highlight.
        /// </summary>
        /// <param name="virtualDevice">Testet virtual device.</param>
        /// <returns>Nonzero if given vd is a member of the function highlight selection.</returns>
        internal bool IsInFunctionHighlightSelection(IVirtualDevice virtualDevice)
        {
            // With no bound function-highlight selection, no device counts as highlighted.
            if (boundFunctionHighlightSelection == null)
            {
                return false;
            }
            // Iterate.
            foreach (ISelectable selectable in boundFunctionHighlightSelection)
            {
                if (selectable is IVirtualDevice)
                {
                    IVirtualDevice roomDevice = (IVirtualDevice)selectable;
                    // Interface operands compare by reference here, so only the same device
                    // instance matches.
                    if (virtualDevice == roomDevice)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Locks the current tool overriding a user selection in the toolbutton bar.
        /// </summary>
        /// <remarks>This method is used when performing intricate tasks on the planning view.
        /// Call UnlockCurrentTool() to undo this.</remarks>
        internal void LockCurrentTool()
        {
            // Clearing the flag and refreshing the buttons keeps the user from switching tools
            // until UnlockCurrentTool is called.
            isCurrentToolUnlocked = false;
            UpdateToolButtons();
            UpdateControlsByCurrentTool();
        }

        /// <summary>
        /// Undoes the effect of a previous LockCurrentTool() call.
        /// </summary>
        internal void UnlockCurrentTool()
        {
            // Sets the flag back and refreshes the same buttons and controls as LockCurrentTool.
            isCurrentToolUnlocked = true;
            UpdateToolButtons();
            UpdateControlsByCurrentTool();
        }

        internal void SetDevicePlacementHint(int placementCounter)
        {
            // The counter is stored before the parameterless overload runs, so the hint it shows
            // uses the new value.
            devicePlacementCounter = placementCounter;
            SetDevicePlacementHint();
        }
        #endregion
    }
}
