/*
 * Lets a user drag one corner of a plan element's shape, snapping it to the placement raster, and
 * either commits the result as an undoable shape command or restores the shapes saved when the
 * drag began. BeginNodeDrag must run first: it saves the start shape, and for a light fixture also
 * the shapes of the plan elements placed with it, in fields that UpdateNodeDrag, EndNodeDrag and
 * CancelNodeDrag read. Each drag step and the final commit apply the same three tests: the
 * subclass's geometry check, an area above zero, and LightPointsStillFitWithinShape. The class
 * also holds the light fixture a subclass is creating, with methods to configure, style, validate
 * or discard it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.LightFixtures.Commands;
using DaliControl.Core.Repository;
using DaliControl.Core.Shapes.Commands;

namespace DaliControl.Controls.PlanningView.Tools
{
    internal abstract class BaseLightFixtureTool : BaseStateTool, IPlanElementTool, IGeometryCheckableTool
    {
        /// <summary>
        /// The fixture being created; null when none is pending, and also exposed as PlanElement.
        /// </summary>
        private ILightFixture newLightFixture;

        public abstract System.Windows.Forms.Cursor ValidCursor { get; }
        public abstract System.Windows.Forms.Cursor InvalidCursor { get; }

        /// <summary>
        /// The subclass's geometry check; passing true leaves the new element out, and the result
        /// decides the valid or invalid cursor.
        /// </summary>
        public abstract bool CheckGeometry2(bool ignoreNewElement, out GeometryChecker2 geometryChecker);

        /// <summary>
        /// Removes the pending fixture from the tree and clears the reference before checking
        /// geometry again without it, so markings caused by the fixture are recomputed.
        /// </summary>
        public void CancelNewLightFixture()
        {
            this.PlanningView.PVDomTree.Remove(newLightFixture);
            this.NewLightFixture = null;
            GeometryChecker2 geometryChecker;
            CheckGeometry2(true, out geometryChecker);
            this.PlanningView.UnlockContextMenu();
        }

        public virtual bool IsNewLightFixtureValid()
        {
            GeometryChecker2 geometryChecker;
            return CheckGeometry2(false, out geometryChecker);
        }

        /// <summary>
        /// Drag state, filled by BeginNodeDrag and used by the later drag calls: the start mouse
        /// position in screen pixels, the dragged vertex index, its element, and a clone of the
        /// start shape with that vertex's position.
        /// </summary>
        private System.Drawing.Point dragStartMouseLocation;
        private int dragPointIndex;
        private IPlanElement dragPlanElement;
        private GeometryLib.Vec2 dragStartPointLocation;
        private DaliControl.Core.Shapes.IShape dragStartShape;
        /// <summary>
        /// Set to true only when a drag is committed; apart from the initializer, only the
        /// SuppressReset property can set it back to false.
        /// </summary>
        private bool suppressReset = false;
        /// <summary>
        /// Start shapes of the plan elements whose placement refers to the dragged fixture; null
        /// when nothing needs restoring.
        /// </summary>
        private Dictionary<IPlanElement, DaliControl.Core.Shapes.IShape> origShapesMemento;


        public void BeginNodeDrag(System.Windows.Forms.HandledMouseEventArgs e, PlanElementDragHandleEditElement dragHandleEditElement)
        {
            {
                this.dragStartMouseLocation = e.Location;
                this.dragPointIndex = dragHandleEditElement.Index;
                this.dragPlanElement = dragHandleEditElement.PlanElement;
                // A clone, so that later edits to the live shape leave this copy as it was at the
                // start.
                this.dragStartShape = (DaliControl.Core.Shapes.IShape)dragPlanElement.Shape.Clone();
                this.dragStartPointLocation = this.dragStartShape.GetVertices()[this.dragPointIndex].Position;
                ILightFixture thisLightFixture = this.dragPlanElement as ILightFixture;
                if (thisLightFixture != null)
                {
                    origShapesMemento = new Dictionary<IPlanElement, DaliControl.Core.Shapes.IShape>();
                    // Selects every plan element in the repository whose placement points to this
                    // fixture; elements with no placement are skipped.
                    System.Collections.Generic.IEnumerable<DaliControl.Core.IPlanElement> planElements = (from planElement in RepositoryService.GetPlanElementRepository().Cast<DaliControl.Core.IPlanElement>() where !object.ReferenceEquals(planElement.Placement, null) && planElement.Placement.LightFixture == thisLightFixture select planElement);
                    foreach (IPlanElement planElement in planElements)
                    {
                        origShapesMemento[planElement] = (DaliControl.Core.Shapes.IShape)planElement.Shape.Clone();
                    }
                }
            }
        }

        public void UpdateNodeDrag(System.Windows.Forms.HandledMouseEventArgs e, PlanElementDragHandleEditElement dragHandleEditElement)
        {
            using (new DaliControl.Util.UpdateLock(this.PlanningView))
            {
                // The mouse offset is added to the vertex's start position converted to page
                // coordinates, then converted back, so each step counts from the drag start and
                // does not add up small errors. Example: mouse moves from (100,50) to (112,47),
                // giving offset (12,-3); a vertex drawn at (200,80) goes to (212,77) and is then
                // snapped to the raster.
                PointF offset = new PointF(e.X - this.dragStartMouseLocation.X, e.Y - this.dragStartMouseLocation.Y);
                System.Drawing.PointF locationOnPage = this.PlanningView.LogicalToPhysical(this.dragStartPointLocation);
                var offsetPoint = new PointF(locationOnPage.X + offset.X, locationOnPage.Y + offset.Y);
                GeometryLib.Vec2 logicalPos = this.PlanningView.PhysicalToLogical(offsetPoint);
                logicalPos = PlacementRaster.SnapToRaster(logicalPos);

                DaliControl.Core.Shapes.ShapeVertex[] vertices = this.dragPlanElement.Shape.GetVertices();
                // Invalidated both before and after the vertex moves, so the old and the new area
                // are both repainted.
                foreach (DaliControl.Controls.PlanningView.EditElements.IEditElement ee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(this.dragPlanElement))

                    ee.Invalidate();

                // Horizontal keeps the vertex's Y and takes only the snapped X; Vertical does the
                // reverse; any other constraint leaves the vertex where it is.
                switch (vertices[this.dragPointIndex].MovementConstraint)
                {
                    case DaliControl.Core.Shapes.ShapeVertexMovementConstraint.Free:
                        vertices[this.dragPointIndex].Position = logicalPos;
                        break;
                    case DaliControl.Core.Shapes.ShapeVertexMovementConstraint.Horizontal:
                        vertices[this.dragPointIndex].Position = new GeometryLib.Vec2(logicalPos.X, vertices[this.dragPointIndex].Position.Y);
                        break;
                    case DaliControl.Core.Shapes.ShapeVertexMovementConstraint.Vertical:
                        vertices[this.dragPointIndex].Position = new GeometryLib.Vec2(vertices[this.dragPointIndex].Position.X, logicalPos.Y);
                        break;

                }

                foreach (DaliControl.Controls.PlanningView.EditElements.IEditElement ee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(this.dragPlanElement))

                    ee.Invalidate();

                this.PlanningView.UpdateDragHandlesAndLabelForPlanElement(this.dragPlanElement);

                GeometryChecker2 geometryChecker;
                bool geometryValid = this.CheckGeometry2(false, out geometryChecker);
                bool shapeAreaValid = this.dragPlanElement.Shape.Area > 0.0;
                // Passing false lays out the light points without creating commands, so the
                // preview adds nothing to undo.
                bool lightPointsAddmissible = this.LightPointsStillFitWithinShape(this.dragPlanElement as ILightFixture, false);

                // Only a zero or negative area or a light point misfit marks elements as errors; a
                // failed geometry check changes only the cursor. Flags set here stay until
                // EndNodeDrag clears them.
                if (!shapeAreaValid || !lightPointsAddmissible)
                {
                    foreach (IEditElement editElement in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(this.dragPlanElement))
                    {
                        editElement.Error = true;
                    }
                }

                if (geometryValid && shapeAreaValid != false && lightPointsAddmissible != false)
                {
                    this.PlanningView.Cursor = this.ValidCursor;
                }
                else
                {
                    this.PlanningView.Cursor = this.InvalidCursor;
                }


            }
        }

        public void EndNodeDrag(System.Windows.Forms.HandledMouseEventArgs e, PlanElementDragHandleEditElement dragHandleEditElement)
        {
            using (new DaliControl.Util.UpdateLock(this.PlanningView))
            {
                GeometryChecker2 geometryChecker;
                // Uses the same three tests as UpdateNodeDrag, so a drag can only commit from a
                // state that showed the valid cursor.
                if (this.CheckGeometry2(false, out geometryChecker) && this.dragPlanElement.Shape.Area > 0.0 && this.LightPointsStillFitWithinShape(this.dragPlanElement as ILightFixture, false))
                {
                    SetShapeCommand setShapeCommand = new SetShapeCommand();
                    setShapeCommand.PlanElement = this.dragPlanElement;
                    DaliControl.Core.Shapes.IShape newDragPlanElementShape = this.dragPlanElement.Shape.Clone() as DaliControl.Core.Shapes.IShape;
                    
                    DaliControl.Core.Shapes.ShapeVertex[] vertices = newDragPlanElementShape.GetVertices();
                    // Rebuilds an axis-aligned rectangle from diagonal corners 0 and 2. Example:
                    // corner 0 at (5,2) and corner 2 at (1,8) give (1,2), (5,2), (5,8), (1,8).
                    if (this.dragPlanElement.PlanElementType  == PlanElementType.Rectangle) // Areamarks need to have 90-Angles
                    {
                        DaliControl.Core.Shapes.ShapeVertex[] vertices2 = this.dragPlanElement.Shape.GetVertices();
                        double smallestX = Math.Min(vertices2[0].Position.X, vertices2[2].Position.X);
                        double smallestY = Math.Min(vertices2[0].Position.Y, vertices2[2].Position.Y);
                        double biggestX = Math.Max(vertices2[0].Position.X, vertices2[2].Position.X);
                        double biggestY = Math.Max(vertices2[0].Position.Y, vertices2[2].Position.Y);
                        vertices[0].Position = new GeometryLib.Vec2(smallestX, smallestY);
                        vertices[1].Position = new GeometryLib.Vec2(biggestX, smallestY);
                        vertices[2].Position = new GeometryLib.Vec2(biggestX, biggestY);
                        vertices[3].Position = new GeometryLib.Vec2(smallestX, biggestY);
                    }
                    
                    setShapeCommand.NewShape = newDragPlanElementShape;
                    // The start shape goes back on the element before the command is added, so the
                    // command applies the change from the original shape.
                    this.dragPlanElement.Shape = this.dragStartShape;
                    // Dropped without restoring: on commit the placed elements keep their updated
                    // shapes.
                    this.origShapesMemento = null;
                    foreach (DaliControl.Controls.PlanningView.EditElements.IEditElement ee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(this.dragPlanElement))
                        ee.Invalidate();
                    this.suppressReset = true;
                    // Added while suppressReset is already true.
                    CommandManager.Instance.Add(setShapeCommand);

                    // A fresh full check after the commit. Errors are always highlighted;
                    // placement updates run only when Check reports changes.
                    geometryChecker = new GeometryChecker2(this.PlanningView, null, null, -1);
                    bool hasGeometryChanges = geometryChecker.Check();
                    geometryChecker.HighlightGeometryErrors();
                    if (hasGeometryChanges)
                    {
                        geometryChecker.HighlightPlacementChanges();
                        geometryChecker.PerformPlacementUpdates();
                    }

                    ILightFixture lightFixture = this.dragPlanElement as ILightFixture;
                    if (lightFixture != null)
                    {
                        // Lays out again, this time with commands, so the final light point
                        // positions are part of the history.
                        LightPointLayouter.LayoutLightPoints(new ILightFixture[] { lightFixture });
                    }
                    // Set after all commands of this drag have been added, labelled with the
                    // move-room-point resource text.
                    CommandManager.Instance.SetMarker(Resources.Controls.PlanningView.Tools.NewRectangleRoomTool2.MoveRoomPoint);
                }
                else
                {
                    foreach (DaliControl.Controls.PlanningView.EditElements.IEditElement ee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(this.dragPlanElement))
                        ee.Invalidate();
                    // Rejected drag: the element gets back the clone saved at the start, and each
                    // placed element gets its saved shape.
                    this.dragPlanElement.Shape = this.dragStartShape;

                    if (this.origShapesMemento != null)
                    {
                        foreach (KeyValuePair<IPlanElement, DaliControl.Core.Shapes.IShape> kvp in this.origShapesMemento)
                        {
                            kvp.Key.Shape = kvp.Value;
                        }
                        this.origShapesMemento = null;
                    }

                    foreach (DaliControl.Controls.PlanningView.EditElements.IEditElement ee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(this.dragPlanElement))
                        ee.Invalidate();
                    // Run again on the restored shapes so error markings match them.
                    CheckGeometry2(false, out geometryChecker);
                    this.PlanningView.UpdateDragHandlesAndLabelForPlanElement(this.dragPlanElement);

                    ILightFixture lightFixture = this.dragPlanElement as ILightFixture;
                    if (lightFixture != null)
                    {
                        // Finds the first LightFixtureEditElement among the fixture's edit
                        // elements; if there is none, the light point update is skipped.
                        LightFixtureEditElement lightFixtureEditElement = this.PlanningView.PVDomTree.GetEditElementsForPlanElement(lightFixture).Cast<DaliControl.Controls.PlanningView.EditElements.IEditElement>().Select(editElement => new { editElement = editElement, lightFixtureEditElement2 = editElement as LightFixtureEditElement }).Where(a => a.lightFixtureEditElement2 != null).Select(a => a.lightFixtureEditElement2).FirstOrDefault();
                        if (lightFixtureEditElement != null)
                        {
                            lightFixtureEditElement.UpdateLightPointPositions();
                        }
                    }
                }
            }
            // Runs after both paths and outside the update lock, clearing the error flag on every
            // edit element in the tree, not only those of the dragged element.
            foreach (DaliControl.Controls.PlanningView.EditElements.IEditElement ee in this.PlanningView.PVDomTree)
                ee.Error = false;
        }

        /// <summary>
        /// Does the same restore as a rejected EndNodeDrag, without any command, and ends with a
        /// full view update.
        /// </summary>
        public void CancelNodeDrag()
        {
            using (new DaliControl.Util.UpdateLock(this.PlanningView))
            {
                foreach (DaliControl.Controls.PlanningView.EditElements.IEditElement ee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(this.dragPlanElement))
                    ee.Invalidate();
                // Assumes BeginNodeDrag has run; dragPlanElement and dragStartShape come only from
                // there.
                this.dragPlanElement.Shape = this.dragStartShape;

                if (this.origShapesMemento != null)
                {
                    foreach (KeyValuePair<IPlanElement, DaliControl.Core.Shapes.IShape> kvp in this.origShapesMemento)
                    {
                        kvp.Key.Shape = kvp.Value;
                    }
                    this.origShapesMemento = null;
                }

                foreach (DaliControl.Controls.PlanningView.EditElements.IEditElement ee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(this.dragPlanElement))
                    ee.Invalidate();

                GeometryChecker2 geometryChecker;
                CheckGeometry2(false, out geometryChecker);
                this.PlanningView.UpdateDragHandlesAndLabelForPlanElement(this.dragPlanElement);

                ILightFixture lightFixture = this.dragPlanElement as ILightFixture;
                if (lightFixture != null)
                {
                    LightFixtureEditElement lightFixtureEditElement = this.PlanningView.PVDomTree.GetEditElementsForPlanElement(lightFixture).Cast<DaliControl.Controls.PlanningView.EditElements.IEditElement>().Select(editElement => new { editElement = editElement, lightFixtureEditElement2 = editElement as LightFixtureEditElement }).Where(a => a.lightFixtureEditElement2 != null).Select(a => a.lightFixtureEditElement2).FirstOrDefault();
                    if (lightFixtureEditElement != null)
                    {
                        lightFixtureEditElement.UpdateLightPointPositions();
                    }
                }

                this.PlanningView.UpdateAll();
            }
        }


        public ILightFixture NewLightFixture { get => newLightFixture; protected set => newLightFixture = value; }

        protected bool SuppressReset { get => suppressReset; set => suppressReset = value; }

        /// <summary>
        /// Configures the pending fixture's light points with a minimum of zero. The result is
        /// whatever CommandManager.Add returns for the configure command.
        /// </summary>
        public bool ShowNewLightFixtureDialog()
        {
            ConfigureLightFixtureLightPointsCommand configureLightFixturesCommand = new ConfigureLightFixtureLightPointsCommand();
            configureLightFixturesCommand.LightFixture = this.newLightFixture;
            configureLightFixturesCommand.MinNumLightPoints = 0;
            return CommandManager.Instance.Add(configureLightFixturesCommand);
        }

        /// <summary>
        /// Same as the parameterless overload, with a minimum light point count passed to the
        /// command.
        /// </summary>
        public bool ShowNewLightFixtureDialog(int minNumLightPoints)
        {
            ConfigureLightFixtureLightPointsCommand configureLightFixturesCommand = new ConfigureLightFixtureLightPointsCommand();
            configureLightFixturesCommand.LightFixture = this.newLightFixture;
            configureLightFixturesCommand.MinNumLightPoints = minNumLightPoints;
            return CommandManager.Instance.Add(configureLightFixturesCommand);
        }

        /// <summary>
        /// Returns true when there is no fixture or no LightFixtureEditElement for it. Otherwise
        /// the result of UpdateLightPointPositions decides, and a layout runs only on success: with
        /// commands when createShapeCommands is true, without them when it is false, as during a
        /// drag preview.
        /// </summary>
        protected bool LightPointsStillFitWithinShape(ILightFixture lightFixture, bool createShapeCommands)
        {
            if (lightFixture == null)
            {
                return true;
            }

            LightFixtureEditElement lightFixtureEditElement = this.PlanningView.PVDomTree.GetEditElementsForPlanElement(lightFixture).Cast<DaliControl.Controls.PlanningView.EditElements.IEditElement>().Select(editElement => new { editElement = editElement, lightFixtureEditElement2 = editElement as LightFixtureEditElement }).Where(a => a.lightFixtureEditElement2 != null).Select(a => a.lightFixtureEditElement2).FirstOrDefault();
            if (lightFixtureEditElement != null)
            {

                if (createShapeCommands)
                {
                    bool success = lightFixtureEditElement.UpdateLightPointPositions();
                    if (success)
                    {
                        LightPointLayouter.LayoutLightPoints(new ILightFixture[] { lightFixture });
                    }
                    return success;
                }
                else
                {
                    bool success = lightFixtureEditElement.UpdateLightPointPositions();
                    if (success)
                    {
                        LightPointLayouter.LayoutLightPointsWithoutCommands(new ILightFixture[] { lightFixture });
                    }
                    return success;
                }
            }

            return true;
        }

        /// <summary>
        /// Applies only to the fixture being created; returns false when none is pending.
        /// </summary>
        public bool SetColor(Core.Color color)
        {
            if (this.newLightFixture != null)
            {
                this.newLightFixture.Color = color;
                return true;
            }
            return false;
        }
        /// <summary>
        /// Same rule as SetColor: returns false and changes nothing when no new fixture exists.
        /// </summary>
        public bool SetLineWidth(float lineWidth)
        {
            if (this.newLightFixture != null)
            {
                this.newLightFixture.LineWidth = lineWidth;
                return true;
            }
            return false;
        }

        public IPlanElement PlanElement => this.newLightFixture; 
    }
}
