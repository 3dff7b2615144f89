/*
 * Lets the user drag one vertex of a plan element's shape on the planning view, and removes a room
 * that is still being created. BeginNodeDrag records the mouse start, the vertex index, the
 * element and a clone of its shape; for a light fixture it also clones the shape of every element
 * whose placement refers to that fixture. UpdateNodeDrag moves the live vertex on each mouse move,
 * snapped to the raster and held to the vertex's movement constraint, then re-checks validity to
 * choose the cursor. EndNodeDrag either issues a SetShapeCommand or restores the saved shapes, and
 * CancelNodeDrag always restores them. Calls must come in the order Begin, any number of Updates,
 * then one End or Cancel, because the last two read the fields that Begin sets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Geometry = GeometryLib.Vec2;
using System.Windows;
using System.Windows.Forms;

using DaliControl.Core.Shapes.Commands;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.Shapes;
using DaliControl.Core.Repository;
using DaliControl.Util;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Properties;
using P = DaliControl.Properties;
using DaliControl.Core.Rooms;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.GeometryCheck;
using System.Drawing;

namespace DaliControl.Controls.PlanningView.Tools
{
    /// <summary>
    /// Subclasses supply the geometry check, the device placement update and the two cursors; the
    /// drag fields below hold one drag at a time, and a second BeginNodeDrag overwrites them.
    /// </summary>
    abstract class BaseRoomTool : BaseStateTool, IPlanElementTool
    {
        /// <summary>
        /// Room under creation, or null when there is none; while it is null, SetColor and
        /// SetLineWidth return false and PlanElement returns null.
        /// </summary>
        private IRoom newRoom;
        private System.Drawing.Point dragStartMouseLocation;
        /// <summary>
        /// Index into the dragged shape's vertex array, taken from the drag handle that was
        /// grabbed.
        /// </summary>
        private int dragPointIndex;
        private IPlanElement dragPlanElement;
        /// <summary>
        /// Logical position of the vertex when the drag began; each update adds the whole mouse
        /// offset to this point rather than a per-move step, so snapping never compounds across
        /// moves.
        /// </summary>
        private Geometry dragStartPointLocation;
        /// <summary>
        /// Clone made at drag start; it is put back on the element when a drag is cancelled or
        /// invalid, and also just before the command runs so the command starts from the original
        /// shape.
        /// </summary>
        private IShape dragStartShape;
        /// <summary>
        /// Set to true just before a valid drag's command is added.
        /// </summary>
        private bool suppressReset;
        /// <summary>
        /// Clones of the shapes of elements that reference the dragged light fixture, keyed by
        /// element; filled only when the dragged element is a light fixture, and set to null once
        /// it has been used or discarded.
        /// </summary>
        private Dictionary<IPlanElement, IShape> origShapesMemento;

        /// <summary>
        /// Every call in this class passes highlightOnly as true.
        /// </summary>
        public abstract void UpdateDevicePlacements2(GeometryChecker2 geometryChecker, bool highlightOnly);
        public abstract Cursor ValidCursor { get; }
        public abstract Cursor InvalidCursor { get; }
        /// <summary>
        /// CancelNewRoom passes ignoreNewElement as true after it has already taken the room out of
        /// the tree; the other callers pass false so the new element takes part in the check.
        /// </summary>
        public abstract bool CheckGeometry2(bool ignoreNewElement, out GeometryChecker2 geometryChecker);

        /// <summary>
        /// Cancels the creation of a new room, removing it from the current PlanningView.
        /// </summary>
        public void CancelNewRoom()
        {
            // The room is removed before the check runs so the check and the placement refresh no
            // longer see it.
            this.PlanningView.PVDomTree.Remove(NewRoom);
            NewRoom = null;
            GeometryChecker2 geometryChecker;
            // The result is ignored; only the checker is needed to refresh the device placements
            // without the removed room.
            CheckGeometry2(true, out geometryChecker);
            this.UpdateDevicePlacements2(geometryChecker, true);

            this.PlanningView.UnlockContextMenu();
        }

        /// <summary>
        /// Indicates whether the new room is valid when it is complete.
        /// </summary>
        /// <returns>true if the new room is valid, false otherwise</returns>
        public virtual bool IsNewRoomValid()
        {
            GeometryChecker2 geometryChecker;
            // Passing false makes the check include the new room itself.
            return CheckGeometry2(false, out geometryChecker);
        }

        /// <summary>
        /// Starts dragging of a shape point.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="planElementDragHandleEditElement"></param>
        public void BeginNodeDrag(HandledMouseEventArgs e, PlanElementDragHandleEditElement planElementDragHandleEditElement)
        {
            dragStartMouseLocation = e.Location;
            dragPointIndex = planElementDragHandleEditElement.Index;
            dragPlanElement = planElementDragHandleEditElement.PlanElement;
            // A clone is needed because UpdateNodeDrag writes new positions straight into the
            // element's own vertices; the cast throws InvalidCastException if the shape does not
            // implement ICloneable.
            dragStartShape = (IShape)((ICloneable)dragPlanElement.Shape).Clone();
            dragStartPointLocation = dragStartShape.GetVertices()[dragPointIndex].Position;

            // 
            // In case of a LightFixture move all planelements to whose Placement.LightFixture
            // reference the dragied LightFixture. 
            // 
            ILightFixture lightFixture = dragPlanElement as ILightFixture;
            // Only a light fixture drag builds the memento, since other elements can move together
            // with the fixture.
            if (lightFixture != null)
            {
                origShapesMemento = new Dictionary<IPlanElement, IShape>();

                IEnumerable<IPlanElement> allPlanElements =
                    RepositoryService.GetPlanElementRepository().Cast<IPlanElement>();

                // Elements with no placement are skipped, so the LightFixture property is never
                // read through a null placement.
                IEnumerable<IPlanElement> planElementsThatReferenceDraggedLightFixture =
                    allPlanElements.Where(planElement => !object.ReferenceEquals(planElement.Placement,
                        null) && planElement.Placement.LightFixture == lightFixture);

                foreach (IPlanElement planElement in planElementsThatReferenceDraggedLightFixture)
                {
                    // The indexer assigns rather than adds, so an element that appears twice is
                    // stored once and never throws.
                    origShapesMemento[planElement] = (IShape)((ICloneable)planElement.Shape).Clone();
                }
            }

        }

        /// <summary>
        /// Updates dragging of a shape point.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="planElementDragHandleEditElement"></param>
        public void UpdateNodeDrag(HandledMouseEventArgs e,
            PlanElementDragHandleEditElement planElementDragHandleEditElement)
        {
            // Suspend updates of the plan view. This is done to avoid PlanningView background repainting after
            // each call of Invalidate() - which otherwise would clear the background. Thus we ensure that the
            // PlanningView.OnPaint() method is called only after performing all edit element changes.
            using (var lockState = new UpdateLock(this.PlanningView))
            {
                // Mouse offset in screen pixels since the drag began; for example a start at (100,
                // 50) and a current point at (112, 47) give (12, -3).
                PointF movementVectorInPhysicalCoordinates =
                    new PointF(e.X - this.dragStartMouseLocation.X,
                        e.Y - this.dragStartMouseLocation.Y);

                // The logical start vertex is converted to pixels so the pixel offset can be added
                // in the same space, and the sum is converted back; the view's mapping handles
                // scale and scroll.
                PointF dragStartPointLocationInPhysicalCoordinates =
                    this.PlanningView.LogicalToPhysical(dragStartPointLocation);

                PointF virtualDragStartPointLocationInPhysicalCoordinates =
                    new PointF(dragStartPointLocationInPhysicalCoordinates.X +
                        movementVectorInPhysicalCoordinates.X, dragStartPointLocationInPhysicalCoordinates.Y +
                        movementVectorInPhysicalCoordinates.Y);

                Geometry virtualDragStartPointLocation =
                    this.PlanningView.PhysicalToLogical(
                        virtualDragStartPointLocationInPhysicalCoordinates);

                // The target is snapped after conversion, so every position written below lies on
                // the placement raster.
                virtualDragStartPointLocation = PlacementRaster.SnapToRaster(virtualDragStartPointLocation);

                ShapeVertex[] vertices = dragPlanElement.Shape.GetVertices();

                // invalidate element's edit element counterparts, so that they can be repositioned
                foreach (IEditElement editElement in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(dragPlanElement))
                    editElement.Invalidate();

                // The constraint decides which axes follow the mouse; with a vertex at (2, 3) and
                // a snapped target at (5, 7), None gives (5, 7), Horizontal gives (5, 3) and
                // Vertical gives (2, 7); any other value leaves the vertex where it is.
                switch (vertices[dragPointIndex].MovementConstraint)
                {
                    case ShapeVertexMovementConstraint.None:
                        vertices[dragPointIndex].Position = virtualDragStartPointLocation;
                        break;

                    case ShapeVertexMovementConstraint.Horizontal:
                        vertices[dragPointIndex].Position =
                            new Geometry(virtualDragStartPointLocation.X,
                                vertices[dragPointIndex].Position.Y);
                        break;

                    case ShapeVertexMovementConstraint.Vertical:
                        vertices[dragPointIndex].Position =
                            new Geometry(vertices[dragPointIndex].Position.X,
                                virtualDragStartPointLocation.Y);
                        break;
                }

                // invalidate element's edit element counterparts, so that they can be repositioned
                foreach (IEditElement editElement in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(dragPlanElement))
                    editElement.Invalidate();

                // update label
                this.PlanningView.UpdateDragHandlesAndLabelForPlanElement(dragPlanElement);

                // check geometry
                GeometryChecker2 geometryChecker;
                // The result chooses the cursor, and the checker is passed on to the placement
                // update at the end.
                bool geometryOk =
                    this.CheckGeometry2(false, out geometryChecker);

                // area check
                bool areaOk = dragPlanElement.Shape.Area > 0;

                // lightpoints check
                bool lightpOk = LightPointsStillFitWithinShape(dragPlanElement as ILightFixture);

                // Only area and light point failures set Error here; nothing in this method clears
                // the flag, so it stays set until EndNodeDrag resets every element.
                if (!areaOk || !lightpOk)
                {
                    foreach (IEditElement editElement in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(dragPlanElement))
                        editElement.Error = true;
                }

                // set cursor according to geometry check result
                if (geometryOk && areaOk && lightpOk)
                {
                    // The valid cursor needs all three checks to pass, the same condition
                    // EndNodeDrag uses to accept the drag.
                    this.PlanningView.Cursor = this.ValidCursor;
                }
                else
                {
                    this.PlanningView.Cursor = this.InvalidCursor;
                }

                // Placements are only highlighted during the drag; the real update happens when
                // the command runs.
                this.UpdateDevicePlacements2(geometryChecker, true);
            }
        }

        /// <summary>
        /// Completes dragging of a shape point.
        /// </summary>
        /// <param name="e"></param>
        /// <param name="planElementDragHandleEditElement"></param>
        public void EndNodeDrag(HandledMouseEventArgs e, PlanElementDragHandleEditElement planElementDragHandleEditElement)
        {
            // Suspend updates of the plan view. This is done to avoid PlanningView background repainting after
            // each call of Invalidate() - which otherwise would clear the background. Thus we ensure that the
            // PlanningView.OnPaint() method is called only after performing all edit element changes.
            using (var lockState = new UpdateLock(this.PlanningView))
            {
                GeometryChecker2 geometryChecker;

                // The checks short-circuit, so LightPointsStillFitWithinShape, which also moves
                // the light points, runs only when geometry and area already pass.
                if (this.CheckGeometry2(false, out geometryChecker) &&
                    this.dragPlanElement.Shape.Area > 0 &&
                    LightPointsStillFitWithinShape(dragPlanElement as ILightFixture))
                {
                    // dragged element's placement is valid: issue a command

                    // construct a command that sets the new size of the element
                    SetShapeCommand setShapeCommand = new SetShapeCommand();
                    // The command gets a clone of the dragged shape as its new shape, while the
                    // element itself is reset to the start shape below.
                    setShapeCommand.PlanElement = this.dragPlanElement;

                    IShape newShape = (IShape)((ICloneable)dragPlanElement.Shape).Clone();

                    // rooms are always rectangular and adjusted to be orthogonal (i.e. parallel/orthogonal lines only)
                    ShapeVertex[] newShapeVertices = newShape.GetVertices();
                    // Rooms are rebuilt from vertices 0 and 2 as opposite corners into an
                    // axis-aligned rectangle, so four vertices are assumed; for example corners
                    // (4, 1) and (1, 3) become (1, 1), (4, 1), (4, 3), (1, 3).
                    if (this.dragPlanElement.PlanElementType == PlanElementType.Rectangle)
                    {
                        ShapeVertex[] vertices = dragPlanElement.Shape.GetVertices();

                        double minX = Math.Min(vertices[0].Position.X, vertices[2].Position.X);
                        double minY = Math.Min(vertices[0].Position.Y, vertices[2].Position.Y);
                        double maxX = Math.Max(vertices[0].Position.X, vertices[2].Position.X);
                        double maxY = Math.Max(vertices[0].Position.Y, vertices[2].Position.Y);

                        newShapeVertices[0].Position = new Geometry(minX, minY);
                        newShapeVertices[1].Position = new Geometry(maxX, minY);
                        newShapeVertices[2].Position = new Geometry(maxX, maxY);
                        newShapeVertices[3].Position = new Geometry(minX, maxY);
                    }

                    // The command holds the normalised clone, so the element's live shape is free
                    // to be reset on the next line.
                    setShapeCommand.NewShape = newShape;

                    // restore original shape
                    this.dragPlanElement.Shape = this.dragStartShape;

                    // IMPORTANT: forget original shape memento, since it is not valid
                    // anymore as soon as the command is executed.
                    origShapesMemento = null;

                    // invalidate element's edit element counterparts, so that they can be repositioned
                    foreach (IEditElement editElement in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(dragPlanElement))
                        editElement.Invalidate();

                    // Set before the command is added, so it is already true while the command
                    // runs.
                    suppressReset = true;

                    // execute command
                    CommandManager.Instance.Add(setShapeCommand);


                    // after geometry restoration highlight geometry errors (if any), placement changes (if any) and perform placement update
                    geometryChecker = new GeometryChecker2(this.PlanningView, null, null, -1, null);
                    // A new checker over the whole plan runs after the command has changed the
                    // shape; its Check result says whether placements must change.
                    bool toBePlaced = geometryChecker.Check();
                    // Geometry errors are highlighted whether or not placements change.
                    geometryChecker.HighlightGeometryErrors();
                    if (toBePlaced)
                    {
                        geometryChecker.HighlightPlacementChanges();
                        geometryChecker.PerformPlacementUpdates();
                    }

                    // after geometry restoration, if the plan element is a light fixture, refresh light point positions
                    {
                        // The light points are laid out again for the fixture's committed shape.
                        ILightFixture lightFixture = this.dragPlanElement as ILightFixture;
                        if (lightFixture != null)
                        {
                            LightPointLayouter.LayoutLightPoints(new[] { lightFixture });
                        }
                    }

                    // set command marker
                    CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningView.Tools.NewRectangleRoomTool2.MoveRoomPoint);
                }
                else
                {
                    // restore original dragPointPlanElement shape
                    foreach (IEditElement editElement in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(dragPlanElement))
                        editElement.Invalidate();

                    // The clone itself is put back on the element, so the element now owns that
                    // object, and the next BeginNodeDrag makes a new clone.
                    dragPlanElement.Shape = this.dragStartShape;

                    // Elements that moved together with a light fixture get their saved shapes
                    // back, and the memento is discarded so it is not applied a second time.
                    if (origShapesMemento != null)
                    {
                        foreach (var kvp in origShapesMemento)
                        {
                            kvp.Key.Shape = kvp.Value;
                        }
                        origShapesMemento = null;
                    }

                    foreach (IEditElement editElement in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(dragPlanElement))
                        editElement.Invalidate();

                    // The check is repeated on the restored shapes so the highlighted placements
                    // match what is now on screen.
                    this.CheckGeometry2(false, out geometryChecker);
                    this.UpdateDevicePlacements2(geometryChecker, true);

                    this.PlanningView.UpdateDragHandlesAndLabelForPlanElement(dragPlanElement);
                    // after geometry restoration, if the plan element is a light fixture, refresh light point positions
                    {
                        ILightFixture lightFixture = this.dragPlanElement as ILightFixture;
                        if (lightFixture != null)
                        {
                            // Takes the first LightFixtureEditElement among the fixture's edit
                            // elements; it is null when there is none.
                            LightFixtureEditElement lightFixtureEditElement =
                                this.PlanningView.PVDomTree.GetEditElementsForPlanElement(lightFixture).Cast<IEditElement>().Select(editElement => new { editElement, lightFixtureEditElement = editElement as LightFixtureEditElement }).Where(a => a.lightFixtureEditElement != null).Select(a => a.lightFixtureEditElement).FirstOrDefault();
                            if (lightFixtureEditElement != null)
                            {
                                // Puts the light points back inside the restored fixture shape.
                                lightFixtureEditElement.UpdateLightPointPositions();
                            }
                        }
                    }
                }
            }

            // Runs after the lock is released and clears Error on every edit element in the tree,
            // not only the dragged one, whatever the outcome.
            foreach (IEditElement editElement in this.PlanningView.PVDomTree)
                editElement.Error = false;
        }

        /// <summary>
        /// Cancels dragging of a shape point.
        /// </summary>
        public void CancelNodeDrag()
        {
            // Suspend updates of the plan view. This is done to avoid PlanningView background repainting after
            // each call of Invalidate() - which otherwise would clear the background. Thus we ensure that the
            // PlanningView.OnPaint() method is called only after performing all edit element changes.
            using (var lockState = new UpdateLock(this.PlanningView))
            {
                // restore original shape
                foreach (IEditElement editElement in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(dragPlanElement))
                    editElement.Invalidate();

                // Same restore as an invalid EndNodeDrag, but with no validity check and no
                // command.
                dragPlanElement.Shape = this.dragStartShape;

                // Elements that moved together with a light fixture get their saved shapes back,
                // and the memento is dropped.
                if (origShapesMemento != null)
                {
                    foreach (var kvp in origShapesMemento)
                    {
                        kvp.Key.Shape = kvp.Value;
                    }
                    origShapesMemento = null;
                }

                foreach (IEditElement editElement in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(dragPlanElement))
                    editElement.Invalidate();

                GeometryChecker2 geometryChecker;
                // The check's result is ignored; its checker is used only to refresh the placement
                // highlights.
                this.CheckGeometry2(false, out geometryChecker);
                this.UpdateDevicePlacements2(geometryChecker, true);

                // The drag handles and label are put back to the restored shape.
                this.PlanningView.UpdateDragHandlesAndLabelForPlanElement(dragPlanElement);

                // after geometry restoration, if the plan element is a light fixture, refresh light point positions
                {
                    ILightFixture lightFixture = this.dragPlanElement as ILightFixture;
                    if (lightFixture != null)
                    {
                        // Takes the first LightFixtureEditElement among the fixture's edit
                        // elements; it is null when there is none.
                        LightFixtureEditElement lightFixtureEditElement =
                            this.PlanningView.PVDomTree.GetEditElementsForPlanElement(lightFixture).Cast<IEditElement>().Select(editElement => new { editElement, lightFixtureEditElement = editElement as LightFixtureEditElement }).Where(a => a.lightFixtureEditElement != null).Select(a => a.lightFixtureEditElement).FirstOrDefault();
                        if (lightFixtureEditElement != null)
                        {
                            // Puts the light points back inside the restored shape.
                            lightFixtureEditElement.UpdateLightPointPositions();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Reposition anny <see cref="LightPointEditElement"/>s within the <see cref="LightFixtureEditElement"/>s 
        /// of the specified <paramref name="lightFixture"/>, according to its current <see cref="ILightFixture.Shape"/>, if possible.
        /// </summary>
        /// <returns>True if the <see cref="LightPointEditElement"/>s where reposisitoned, otherwise false.</returns>
        private bool LightPointsStillFitWithinShape(ILightFixture lightFixture)
        {
            // A null argument means the dragged element is not a light fixture, so there are no
            // light points to fit and it passes.
            if (lightFixture == null)
                return true;

            // Takes the first LightFixtureEditElement among the fixture's edit elements; it is
            // null when there is none.
            var lightFixtureEditElement = this.PlanningView.PVDomTree.GetEditElementsForPlanElement(lightFixture).Cast<IEditElement>().Select(editElement => new { editElement, lightFixtureEditElement = editElement as LightFixtureEditElement }).Where(a => a.lightFixtureEditElement != null).Select(a => a.lightFixtureEditElement).FirstOrDefault();

            if (lightFixtureEditElement != null)
            {
                // UpdateLightPointPositions both repositions the points and reports whether they
                // fit; on success they are laid out without commands, so a drag still in progress
                // adds no undo entries.
                var result = lightFixtureEditElement.UpdateLightPointPositions();
                if (result)
                    LightPointLayouter.LayoutLightPointsWithoutCommands(new[] { lightFixture });

                return result;
            }
            else
            {
                // A fixture with no edit element has nothing to reposition and passes.
                return true;
            }
        }

        #region properties

        /// <summary>
        /// Gets or sets the new room being created.
        /// </summary>
        public IRoom NewRoom
        {
            get { return newRoom; }
            // Only subclasses can start or clear a new room; CancelNewRoom clears it here.
            protected set { newRoom = value; }
        }

        /// <summary>
        /// Gets or sets a flag indicating whether the New*Room command should be reset to nothing upon
        /// completion of the current command.
        /// </summary>
        protected bool SuppressReset
        {
            // Set to true by EndNodeDrag just before a valid drag's command is added.
            get { return suppressReset; }
            set { suppressReset = value; }
        }

        #endregion

        #region PBShapeTool Members

        /// <summary>
        /// Sets the color of this shape.
        /// </summary>
        /// <param name="color"></param>
        /// <returns>True if color was set</returns>
        public bool SetColor(DaliControl.Core.Color color)
        {
            // Styling applies only while a room is being created.
            if (newRoom != null)
            {
                newRoom.Color = color;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Sets the line width of this shape.
        /// </summary>
        /// <param name="lineWidth"></param>
        /// <returns>True if line width was set</returns>
        public bool SetLineWidth(float lineWidth)
        {
            // Styling applies only while a room is being created.
            if (newRoom != null)
            {
                newRoom.LineWidth = lineWidth;
                return true;
            }

            return false;
        }

        #endregion

        #region IPlanElementTool Members

        /// <summary>
        /// Gets the plan element that belongs to this tool.
        /// </summary>
        public IPlanElement PlanElement
        {
            // Returns the room being created, not the element being dragged, so it is null between
            // creations.
            get { return newRoom; }
        }

        #endregion
    }
}
