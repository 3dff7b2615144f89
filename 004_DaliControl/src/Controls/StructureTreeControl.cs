/*
 * Handles drag-and-drop and Delete-key events from the structure trees and turns each accepted
 * action into commands. A device node dropped on a room, floor or fixture node gets a new point
 * shape and a new placement. Where a search or a fixture light point supplies candidate positions,
 * the device moves to the candidate that sorts first. A Delete key press on a floor, room, fixture
 * or device node becomes a delete proxy command. Group-tree drag events only choose the drop
 * effect, and ChangeGroupMembership issues the remove and add commands for a group move. Each
 * handler checks MainForm.Instance.IsIdentifyLocked and the user level required by every command
 * type it issues before it builds anything, and ends its change with a SetMarker call on
 * CommandManager.Instance carrying a label resource.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraEditors;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Commands;
using DaliControl.Core.Groups;

using DaliControl.Core.Selections;
using DaliControl.Util;
using DaliControl.Forms;
using GeometryLib;
using DaliControl.Controls.PlanningView;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid;
using DaliControl.Core.Buildings;
using DaliControl.Core.PlanElements;
using DaliControl.Core.Floors;
using DaliControl.Core.Shapes;
using DaliControl.Core.PlanElements.Commands;
using DevExpress.XtraTreeList;
using DaliControl.Core.StructureTrees.Nodes;
using DevExpress.XtraTreeList.StyleFormatConditions;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraVerticalGrid.Rows;
using XmlLibraryMappingFunctions;
using DaliControl.Core.StructureTrees;
using System.Data;
using DaliControl.Core.Rooms;
using DaliControl.Core.LightFixtures;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core.Shapes.Commands;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.Floors.Commands;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.GeometryCheck;
namespace DaliControl.Controls
{
	/// <summary>
	/// Structure Tree
	/// </summary>
    public partial class StructureTreeControl : XtraUserControl, ISelectionBindable
    {

        #region Drag & Drop for Grid

        /// <summary>
        /// Drop handler for the room tree. Only a device node is accepted as the source, and a
        /// device or building node as the target ends the drop. It builds a new point shape,
        /// chooses a placement by target kind, and then adds the shape, placement and selection
        /// commands in that order. The shape copy starts at the device's current first vertex, so
        /// when no position is computed the device keeps its position and only its placement
        /// changes.
        /// </summary>
        private void roomTree_StructureTreeDragDrop(object sender, StructureTreeDragEventArgs e)
        {
            // Other drag payloads, such as plan element selections, are ignored here.
            if (!e.Data.GetDataPresent(typeof(BaseStructureTreeNode)))
                return;
            // All three command types added at the end must be allowed, and this is checked before
            // anything is built, so a refused drop adds no partial commands.
            if (MainForm.Instance.IsIdentifyLocked ||
              !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetPlanElementPlacementCommand))) ||
              !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetShapeCommand))) ||
              !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetSelectionCommand))))
            {
                return;
            }
            BaseStructureTreeNode srcNode = e.Data.GetData(typeof(BaseStructureTreeNode)) as BaseStructureTreeNode;
            VirtualDeviceStructureTreeNode srcVirtualDeviceNode = srcNode as VirtualDeviceStructureTreeNode;
            if (srcVirtualDeviceNode == null)
                return;
            BaseStructureTreeNode dstNode = e.TargetNode;
            IVirtualDevice srcVirtualDevice = srcVirtualDeviceNode.VirtualDevice;
            // A device node or a building node as the target has no placement computed here, so
            // the drop does nothing.
            if (dstNode is VirtualDeviceStructureTreeNode)
                return;
            if (dstNode is BuildingStructureTreeNode)
                return;
            // A new shape of the same shape type is created instead of editing the device's shape,
            // so SetShapeCommand receives a separate new value; the cast assumes the device's
            // shape type yields an IPointShape.
            IPointShape virtualDeviceShape = (IPointShape)ShapeFactory.CreateNewShape(srcVirtualDevice.Shape.ShapeType);
            virtualDeviceShape.Position = srcVirtualDevice.Shape.GetVertices()[0].Position;
            SetPlanElementPlacementCommand setPlacementCommand = new SetPlanElementPlacementCommand();
            List<Vec2> placements = null;
            RectangleD bounds = PlanningView.EditElements.DeviceEditElement.CalcLogicalDeviceBounds();
            // Shifts the device bounds by half their size so they are centered on the origin, e.g.
            // a 20 by 10 rectangle starting at (0,0) then spans (-10,-5) to (10,5).
            bounds.Offset(new Vec2(-bounds.Width / 2, -bounds.Height / 2));
            RectangleD centerFreeBounds = bounds;
            centerFreeBounds.Inflate(bounds.Width * 0.5, bounds.Height * 0.5); //das Freigebiet muss größer sein als das Device
            // At most one of these three casts succeeds; for any other target kind all stay null
            // and placements remains null.
            RoomStructureTreeNode targetRoomNode = dstNode as RoomStructureTreeNode;
            FloorStructureTreeNode targetFloorNode = dstNode as FloorStructureTreeNode;
            LightFixtureStructureTreeNode targetLightFixtureNode = dstNode as LightFixtureStructureTreeNode;
            if (srcVirtualDevice.Placement != null) //nur Verschieben wenn es bereits eine Plazierung gibt, sonst reicht es wenn man das Device im DragOver noch nicht zu lässt
            {
                if (targetRoomNode != null)
                {
                    IRoom parentRoom = targetRoomNode.Room;
                    // The device keeps its offset from the room's first vertex across the move,
                    // e.g. device (120,60) in a room whose first vertex is (100,50), dropped on a
                    // room whose first vertex is (300,0), becomes (320,10); a device with no room
                    // keeps its absolute position.
                    if (srcVirtualDevice.Placement.Room != null)
                    {
                        virtualDeviceShape.Position -= srcVirtualDevice.Placement.Room.Shape.GetVertices()[0].Position;
                        virtualDeviceShape.Position += parentRoom.Shape.GetVertices()[0].Position;
                    }
                    // Positions of the other devices already in the target room, excluding the
                    // dragged one, so the search does not count the device's own spot as taken;
                    // the cast assumes those devices have point shapes.
                    var virtualDevices = from planElement in parentRoom.GetPlanElements().Cast<IPlanElement>()
                                         select new { planElement, device2 = planElement as IVirtualDevice };
                    List<Vec2> objectPositions = (from a in virtualDevices
                                                  where (a.device2 != null) && a.planElement != srcVirtualDevice
                                                  select (a.device2.Shape as IPointShape).Position).ToList();
                    // The room's own shape goes in the first shape list and the shapes of the
                    // room's light fixtures in the second; the search covers the room's bounds
                    // stepped by PlacementRaster.RasterGridSize.
                    List<IShape> shapesOfObjectsToAvoidIntersecting = new List<IShape>();
                    shapesOfObjectsToAvoidIntersecting.Add(parentRoom.Shape);
                    List<IShape> freeShapes = (from planElement in parentRoom.GetPlanElements().Cast<IPlanElement>()
                                               where planElement is ILightFixture
                                               select planElement.Shape).ToList();
                    placements = new List<Vec2>(ShapeUtils.FindFreeRasterPositions(shapesOfObjectsToAvoidIntersecting, freeShapes, parentRoom.GetBounds(), DaliControl.Controls.PlanningView.PlacementRaster.RasterGridSize, objectPositions, centerFreeBounds, null, 10000));
                    // The new placement takes building and floor from the room's placement and has
                    // no fixture.
                    setPlacementCommand.NewPlacement = new Placement(parentRoom.Placement.Building, parentRoom.Placement.Floor, parentRoom, null);
                }
                else if (targetFloorNode != null)
                {
                    IFloor parentFloor = targetFloorNode.Floor;
                    List<IShape> shapesOfObjectsToAvoidIntersecting = new List<IShape>();
                    List<Vec2> objectPositions = new List<Vec2>();
                    // The scan area starts at the device's own bounds and grows to the union of
                    // every displayed room on the floor, so it covers all rooms as well as the
                    // device's current spot.
                    RectangleD scanBounds = new RectangleD(srcVirtualDevice.GetBounds());
                    foreach (IPlanElement planElement in parentFloor.GetPlanElements(PlanElementVisibility.AllVisibleObjects))
                    {
                        if (planElement is IRoom)
                        {
                            scanBounds = RectangleD.Union(scanBounds, planElement.GetBounds());
                            shapesOfObjectsToAvoidIntersecting.Add(planElement.Shape);
                        }
                        else if ((planElement is IVirtualDevice) && (planElement != srcVirtualDevice) && ((planElement as IVirtualDevice).Placement.Room == null))
                        {
                            // Only devices lying directly on the floor, with no room, count as
                            // taken positions; devices inside rooms and the dragged device are
                            // skipped.
                            objectPositions.Add((planElement.Shape as IPointShape).Position);
                        }
                    }
                    // Adds a margin of twice the device's width and height, then clips the area to
                    // GeometryChecker2.CoordinatesRange so candidates stay inside that range.
                    scanBounds.Inflate(bounds.Width * 2, bounds.Height * 2);
                    scanBounds = RectangleD.Intersection(scanBounds, GeometryChecker2.CoordinatesRange);
                    placements = new List<Vec2>(ShapeUtils.FindFreeRasterPositions(null, shapesOfObjectsToAvoidIntersecting, scanBounds, DaliControl.Controls.PlanningView.PlacementRaster.RasterGridSize, objectPositions, centerFreeBounds, null, 10000));
                    // A floor-level placement carries no room and no fixture.
                    setPlacementCommand.NewPlacement = new Placement(parentFloor.Building, parentFloor, null, null);
                }
                else if (targetLightFixtureNode != null)
                {
                    ILightFixture parentLightFixture = targetLightFixtureNode.LightFixture;
                    IRoom parentRoom = parentLightFixture.Placement.Room;
                    IFloor parentFloor = parentLightFixture.Placement.Floor;
                    // The device takes the fixture's own floor and room, and the fixture itself as
                    // the parent.
                    setPlacementCommand.NewPlacement = new Placement(parentFloor.Building, parentFloor, parentRoom, parentLightFixture);
                    // Only light and movement sensors get a position on the fixture; other device
                    // types change placement only, since placements stays null and the shape keeps
                    // its position.
                    if (srcVirtualDevice.VirtualDeviceTemplate.LightFixtureType == LightFixtureType.LightSensor ||
                      srcVirtualDevice.VirtualDeviceTemplate.LightFixtureType == LightFixtureType.MovementSensor)
                    {
                        var freeLightPoint = parentLightFixture.LightPoints.GetUnusedLightPoints().FirstOrDefault();
                        var sensor = LightFixtureSensor(parentLightFixture);
                        // Continues when the fixture has an unused light point or when
                        // LightFixtureSensor returns null for it.
                        if (freeLightPoint != null || sensor == null)
                        {
                            // Takes the first LightFixtureEditElement among the fixture's edit
                            // elements in the planning view's tree; if there is none, no position
                            // is computed.
                            LightFixtureEditElement lightFixtureEditElement = DaliControl.Forms.MainForm.Instance.PlanningView.PVDomTree.GetEditElementsForPlanElement(parentLightFixture).Cast<IEditElement>().
                              Select(editElement => new { editElement, lightFixtureEditElement2 = editElement as LightFixtureEditElement }).
                              Where(a => a.lightFixtureEditElement2 != null).
                              Select(a => a.lightFixtureEditElement2).FirstOrDefault();
                            if (lightFixtureEditElement != null)
                            {
                                int lightPointIndex;
                                // A light sensor uses the index of the free light point, while a
                                // movement sensor uses Count, one past the last index, e.g. a
                                // fixture with 4 light points gives index 4.
                                if (srcVirtualDevice.VirtualDeviceTemplate.LightFixtureType == LightFixtureType.LightSensor)
                                    lightPointIndex = parentLightFixture.LightPoints.IndexOf(freeLightPoint);
                                else
                                    lightPointIndex = parentLightFixture.LightPoints.Count;
                                Vec2 newPosition;
                                // When GetLightPointPosition returns false, placements stays null
                                // and the device keeps its current position.
                                if (lightFixtureEditElement.GetLightPointPosition(parentLightFixture, lightPointIndex, out newPosition))
                                {
                                    placements = new List<Vec2>();
                                    placements.Add(newPosition);
                                }
                            }
                        }
                    }
                }
            }
            // Null means no position was computed and the shape keeps its position; a non-null
            // list with no entries means the search found no free spot.
            if (placements != null)
            {
                //von den freien Positionen aus placements die dem aktuellen Device am nächsten gelegene Position nehmen
                placements.Sort(delegate (Vec2 left, Vec2 right) { return CompareFreePoints(virtualDeviceShape.Position, left, right); });
                if (placements.Count == 0) //Platzmangel
                {
                    // Returning here happens before any command is added, so the device, view and
                    // selection stay unchanged.
                    XtraMessageBox.Show(this, Resources.Controls.StructureTreeControl.CouldNotMoveTreElementText, Resources.Controls.StructureTreeControl.CouldNotMoveTreElementCaption);
                    return;
                }
                virtualDeviceShape.Position = placements[0];
            }
            // The planning view is switched to the floor of the new placement before the commands
            // are added.
            MainForm.Instance.PlanningView.CurrentFloor = setPlacementCommand.NewPlacement.Floor;
            // Both the shape and the placement command target the same device; the shape command
            // is added first.
            SetShapeCommand setVirtualDeviceShape = new SetShapeCommand();
            setVirtualDeviceShape.PlanElement = srcVirtualDevice;
            setVirtualDeviceShape.NewShape = virtualDeviceShape;
            CommandManager.Instance.Add(setVirtualDeviceShape);

            setPlacementCommand.PlanElement = srcVirtualDevice;
            CommandManager.Instance.Add(setPlacementCommand);
            // ClearFirst empties the "Default" selection before the dropped device is put into it,
            // so it ends up as the only selected element.
            SetSelectionCommand setElementsSelectionCommand = new SetSelectionCommand();
            setElementsSelectionCommand.ClearFirst = true;
            setElementsSelectionCommand.Selection = SelectionManager.Instance.Get("Default");
            setElementsSelectionCommand.Selectables = new Dictionary<ISelectable, bool>();
            setElementsSelectionCommand.Selectables.Add(srcVirtualDevice, false);
            CommandManager.Instance.Add(setElementsSelectionCommand);
            // One marker labelled as a device move follows the shape, placement and selection
            // commands.
            CommandManager.Instance.SetMarker(Resources.Controls.StructureTreeControl.MoveDevice);
            // UpdateAll runs before Refresh so the repaint shows the device at its new position.
            MainForm.Instance.PlanningView.UpdateAll();
            MainForm.Instance.PlanningView.Refresh();
        }

        /// <summary>
        /// Only device nodes can start a drag, matching the drop handlers, which accept no other
        /// source.
        /// </summary>
        private void roomsTree_StructureTreeCanDrag(object sender, StructureTreeCanDragEventArgs e)
        {
            e.CanDrag = (e.TreeNode is VirtualDeviceStructureTreeNode);
        }

        /// <summary>
        /// Delete key handler: a floor node gets its own floor proxy command and marker, while
        /// room, fixture and device nodes share the plan element path below; any other node kind,
        /// such as a building, does nothing.
        /// </summary>
        private void roomsTree_StructureTreeKeyUp(object sender, StructureTreeKeyEventArgs e)
        {
            if (e.KeyCode != Keys.Delete)
                return;
            if (e.Node == null)
                return;
            if (MainForm.Instance.IsIdentifyLocked)
                return;
            // Stays null for floors and unhandled node kinds, so the plan element delete runs only
            // for rooms, fixtures and devices.
            IPlanElement planElementToRemove = null;
            if (e.Node is FloorStructureTreeNode)
            {
                if (!UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(DeleteFloorProxyCommand))))
                    return;
                FloorStructureTreeNode floorNode = (FloorStructureTreeNode)e.Node;
                DeleteFloorProxyCommand deleteFloorCommand = new DeleteFloorProxyCommand();
                deleteFloorCommand.Floor = floorNode.Floor;
                deleteFloorCommand.PlanningView = DaliControl.Forms.MainForm.Instance.PlanningView;
                CommandManager.Instance.Add(deleteFloorCommand);
                CommandManager.Instance.SetMarker(Resources.Controls.StructureTreeControl.DeleteFloor);
            }
            else if (e.Node is RoomStructureTreeNode)
            {
                RoomStructureTreeNode roomNode = (RoomStructureTreeNode)e.Node;
                planElementToRemove = roomNode.Room;
            }
            else if (e.Node is LightFixtureStructureTreeNode)
            {
                LightFixtureStructureTreeNode lightFixtureNode = (LightFixtureStructureTreeNode)e.Node;
                planElementToRemove = lightFixtureNode.LightFixture;
            }
            else if (e.Node is VirtualDeviceStructureTreeNode)
            {
                VirtualDeviceStructureTreeNode virtualDeviceNode = (VirtualDeviceStructureTreeNode)e.Node;
                planElementToRemove = virtualDeviceNode.VirtualDevice;
            }
            if (planElementToRemove != null)
            {
                if (!UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(DeletePlanElementProxyCommand))))
                    return;
                DeletePlanElementProxyCommand deletePlanElementCommand = new DeletePlanElementProxyCommand();
                // The proxy command receives a list with the single element of the pressed node.
                deletePlanElementCommand.PlanElements = new List<IPlanElement> { planElementToRemove };
                deletePlanElementCommand.PlanningView = DaliControl.Forms.MainForm.Instance.PlanningView;
                CommandManager.Instance.Add(deletePlanElementCommand);
                CommandManager.Instance.SetMarker(Resources.Controls.StructureTreeControl.DeletePlanElement);
            }
        }

        private void roomsTree_StructureTreeCutomDrawGetData(object sender, StructureTreeCustomDrawDataEventArgs e)
        {
            // Passes the same sender and arguments on to BuildingCustomDrawGetData unchanged.
            BuildingCustomDrawGetData(sender, e);
        }

        #endregion

        #region Drag & Drop for Tree

        /// <summary>
        /// The effect is reset to None first, so every early return refuses the drop. A dragged
        /// device node gets Move when CheckGroupTreeDropTargetForMoveDevice accepts the target; a
        /// dragged plan element selection gets Copy when CheckGroupTreeDropTargetForNewDevice
        /// accepts it.
        /// </summary>
        private void groupsTree_StructureTreeDragEnter(object sender, StructureTreeDragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (MainForm.Instance.IsIdentifyLocked ||
              !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddElementsToGroupCommand))) ||
              !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveElementFromGroupCommand))) ||
              !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddToSelectionCommand))) ||
              !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveElementFromGroupCommand))))
            {
                return;
            }
            if (e.Data.GetDataPresent(typeof(BaseStructureTreeNode)))
            {
                BaseStructureTreeNode srcNode = e.Data.GetData(typeof(BaseStructureTreeNode)) as BaseStructureTreeNode;
                VirtualDeviceStructureTreeNode srcVirtualDeviceNode = srcNode as VirtualDeviceStructureTreeNode;
                IVirtualDevice virtualDevice = null;
                if (srcVirtualDeviceNode != null)
                    virtualDevice = srcVirtualDeviceNode.VirtualDevice;
                else
                    return;
                // The target node and device are checked together, so the same device can be
                // accepted on one group node and refused on another.
                if (CheckGroupTreeDropTargetForMoveDevice(e.TargetNode, virtualDevice))
                    e.Effect = DragDropEffects.Move;
            }
            else if (e.Data.GetDataPresent(typeof(DragPlanElementsSelection)))
            {
                DragPlanElementsSelection drag = (DragPlanElementsSelection)e.Data.GetData(typeof(DragPlanElementsSelection));
                IGroupCommon group;
                // Copy is masked with AllowedEffect, so if the drag source does not allow Copy the
                // effect stays None.
                if (CheckGroupTreeDropTargetForNewDevice(e.TargetNode, out group))
                    e.Effect = e.AllowedEffect & DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Runs the same checks as drag enter on every move, because the target node under the
        /// pointer changes while dragging and the effect must follow it.
        /// </summary>
        private void groupsTree_StructureTreeDragOver(object sender, StructureTreeDragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            if (MainForm.Instance.IsIdentifyLocked ||
              !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddElementsToGroupCommand))) ||
              !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveElementFromGroupCommand))) ||
              !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(AddToSelectionCommand))) ||
              !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(RemoveElementFromGroupCommand))))
            {
                return;
            }
            if (e.Data.GetDataPresent(typeof(BaseStructureTreeNode)))
            {
                BaseStructureTreeNode sourceNode = e.Data.GetData(typeof(BaseStructureTreeNode)) as BaseStructureTreeNode;
                VirtualDeviceStructureTreeNode sourceVirtualDeviceNode = sourceNode as VirtualDeviceStructureTreeNode;
                IVirtualDevice virtualDevice = null;
                if (sourceVirtualDeviceNode != null)
                    virtualDevice = sourceVirtualDeviceNode.VirtualDevice;
                else
                    return;
                // A non-device source node has already returned with effect None, so only device
                // drags reach this check.
                if (CheckGroupTreeDropTargetForMoveDevice(e.TargetNode, virtualDevice))
                    e.Effect = DragDropEffects.Move;
            }
            else if (e.Data.GetDataPresent(typeof(DragPlanElementsSelection)))
            {
                IGroupCommon group;
                bool canDrop = CheckGroupTreeDropTargetForNewDevice(e.TargetNode, out group);
                if (canDrop)
                    e.Effect = e.AllowedEffect & DragDropEffects.Copy;
            }
        }

        /// <summary>
        /// Moves a device between groups: the removal runs only when srcGroup is not null, the
        /// addition to newGroup always runs, and one marker follows both commands.
        /// </summary>
        private void ChangeGroupMembership(IVirtualDevice virtualDevice, IGroupCommon newGroup, IGroupCommon srcGroup)
        {
            // ReferenceEquals compares against null without calling any overloaded equality
            // operator of the group type.
            if (!ReferenceEquals(srcGroup, null))
            {
                // Device aus Gruppe entfernen
                RemoveElementFromGroupCommand removeElementFromGroupCommand;
                removeElementFromGroupCommand = new RemoveElementFromGroupCommand();
                removeElementFromGroupCommand.VirtualDevice = virtualDevice;
                removeElementFromGroupCommand.Group = srcGroup;
                removeElementFromGroupCommand.Silent = true;
                CommandManager.Instance.Add(removeElementFromGroupCommand);
            }
            // Device der Gruppe hinzufuegen
            AddElementsToGroupCommand addElementsToGroupCommand;
            addElementsToGroupCommand = new AddElementsToGroupCommand();
            addElementsToGroupCommand.GroupCommon = newGroup;
            // AddGroupElement puts this single device into the command's element list before the
            // command is added.
            addElementsToGroupCommand.AddGroupElement(virtualDevice);
            CommandManager.Instance.Add(addElementsToGroupCommand);
            
            // The marker comes after both the removal and the addition, under one label for the
            // group change.
            CommandManager.Instance.SetMarker(Resources.Controls.StructureTreeControl.GroupDevice);
        }
        #endregion
    }
}
