 /*
  * Lets the user draw a polygonal light fixture corner by corner, with the state classes
  * registered in the constructor forwarding mouse and key input to the public methods.
  * BeginNewLightFixture creates the fixture with two vertices. While drawing, the last vertex is a
  * free point: UpdateNewLightFixture moves it with the mouse, and ExtendNewLightFixture fixes it
  * and appends a new one. IsNewLightFixtureClosed decides whether the free point sits on the first
  * corner. EndNewLightFixture then drops the free point and commits the shape through commands.
  * All steps share NewLightFixture and its edit elements in PlanningView.PVDomTree, and each
  * reruns the geometry check so error markers stay current.
  */
 using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DaliControl.Util;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core.Rooms;
using DaliControl.Core.Shapes;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.Selections;
using DaliControl.Resources.Controls.PlanningView.Tools;
using DaliControl.Forms;
using GeometryLib;
using DaliControl.Core.Names;
using DaliControl.Core.GeometryCheck;

namespace DaliControl.Controls.PlanningView.Tools.PolygonLightFixtureTool
{
    [Tool(typeof(DaliControl.Resources.Controls.PlanningView.Tools.NewToolBitmaps), 
          "NewPolygonLightFixtureTool", 
          typeof(DaliControl.Resources.Controls.PlanningView.Tools.NewToolStrings),
          "NewPolygonLightFixtureTool_Caption", 
          typeof(DaliControl.Resources.Controls.PlanningView.Tools.NewToolStrings),
          "NewPolygonLightFixtureTool_Tooltip", 
          ToolGroupEnum.LightFixtureTools, 
          SortKey = "101",
          HelpTopicName="light_tool.htm")
    ]
    internal class PolygonLightFixtureTool : BaseLightFixtureTool, IPlanElementTool
    {
        #region Constructors

        /// <summary>
        /// Registers the state singletons the tool switches between; the states reach each other
        /// through their Instance properties.
        /// </summary>
        private PolygonLightFixtureTool()
        {
            RegisterState(States.Default.Instance);
            RegisterState(States.Drawing.Instance);
            RegisterState(States.MoveDragHandle.Instance);
            RegisterState(States.PreMove.Instance);
            RegisterState(States.Selecting.Instance);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Created on first access; the private constructor means all callers share one tool and
        /// one NewLightFixture.
        /// </summary>
        public static PolygonLightFixtureTool Instance
        {
            get
            {
                if (instance == null)
                    instance = new PolygonLightFixtureTool();
                return instance;
            }
        }

        public override Cursor ValidCursor
        {
            get
            {
                return CustomCursors.PolygonLightFixture_Cross;
            }
        }

        public override Cursor InvalidCursor
        {
            get
            {
                return CustomCursors.PolygonLightFixture_Cross_Invalid;
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Passed to Vec2.SnapToNearestAngle when Ctrl is held while drawing.
        /// </summary>
        const int NumCircleDivisions = 8;

        public override void Activate()
        {
            GotoState(States.Default.Instance);
        }

        /// <summary>
        /// Leaves the current state first, then discards a fixture that was begun but never ended.
        /// </summary>
        public override void Deactivate()
        {
            GotoState(null);

            if (NewLightFixture != null)
                CancelNewLightFixture();
        }

        /// <summary>
        /// A set SuppressReset absorbs exactly one Reset and clears itself, leaving the fixture and
        /// state untouched; otherwise an unfinished fixture is cancelled and the tool returns to
        /// Default.
        /// </summary>
        public override void Reset()
        {
            if (SuppressReset)
            {
                SuppressReset = false;
                return;
            }
            if (NewLightFixture != null)
                CancelNewLightFixture();

            GotoState(States.Default.Instance);
        }

        /// <summary>
        /// Starts a fixture at the raster-snapped click point in startingInRoom, which may be null.
        /// Index 0 becomes the fixed first corner and index 1 the free point. Edit elements are
        /// created only if the geometry check passes. In that case the drag handles are shown, the
        /// context menu is locked, and true is returned. On failure the fixture is dropped and
        /// false keeps the Default state.
        /// </summary>
        public bool BeginNewLightFixture(HandledMouseEventArgs e, IRoom startingInRoom)
        {
            Vec2 position = PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y));
            position = PlacementRaster.SnapToRaster(position);

            NewLightFixture = new DaliControl.Core.LightFixtures.LightFixture();
            // Stays empty until EndNewLightFixture generates a name on commit.
            NewLightFixture.Name = "";
            NewLightFixture.Placement = new Placement(PlanningView.CurrentFloor.Building, PlanningView.CurrentFloor, startingInRoom, null);
            NewLightFixture.PlanElementType = PlanElementType.Polygon;
            IPolygonalShape shape = ShapeFactory.CreateNewShape(ShapeType.Polygon) as IPolygonalShape;
            
            NewLightFixture.Shape = shape;
            // Both vertices start at the click point; the second is the free point that follows
            // the mouse.
            shape.AddVertex(position);
            shape.AddVertex(position);
            
            NewLightFixture.Shape = shape;
            NewLightFixture.Color = PlanningView.NewLightFixtureColor;
            NewLightFixture.LineWidth = PlanningView.NewLightFixtureLineWidth;
            
            GeometryChecker2 geometryChecker;
            if (CheckGeometry2(false, out geometryChecker))
            {
                PlanningView.PVDomTree.CreateAndAddEditElementsForPlanElement(NewLightFixture, PlanningView);

                foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
                {
                    // Handles are visible from the start, and the outline's ClosingLineIndex
                    // points at the free point, index 1.
                    if (editElement is PlanElementDragHandleEditElement)
                        editElement.Visible = true;
                    else if (editElement is LightFixtureEditElement)
                        (editElement as LightFixtureEditElement).ClosingLineIndex = 1;
                }

                PlanningView.LockContextMenu();

                return true;
            }

            // something is wrong with the new light fixture...throw it away
            NewLightFixture = null;
            // NewLightFixture is already null, so the checker is built without any new element and
            // HighlightGeometryErrors redraws markers for the existing plan only.
            CheckGeometry2(true, out geometryChecker); // clear any error markers
            return false;
        }

        /// <summary>
        /// Moves the free vertex and returns whether the outline is valid at the new point, which
        /// Drawing turns into the cursor. With snapTopNearestAngle, the point is snapped to one of
        /// NumCircleDivisions directions around the previous fixed corner, vertices[Length - 2]. It
        /// is then snapped to the raster again.
        /// </summary>
        public bool UpdateNewLightFixture(HandledMouseEventArgs e, bool snapTopNearestAngle)
        {
            Vec2 position = PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y));
            position = PlacementRaster.SnapToRaster(position);

            ShapeVertex[] vertices = NewLightFixture.Shape.GetVertices();
            if (snapTopNearestAngle)
                position = PlacementRaster.SnapToRaster(Vec2.SnapToNearestAngle(vertices[vertices.Length - 2].Position, position, NumCircleDivisions));

            // Restores the closing line at the free point on every move; IsNewLightFixtureClosed
            // sets it back to -1 if the point lands on the first corner.
            foreach (IEditElement element in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
            {
                if (element is LightFixtureEditElement)
                    (element as LightFixtureEditElement).ClosingLineIndex = vertices.Length - 1;
            }

            using (var updateLock = new UpdateLock(PlanningView))
            {
            Vec2 closestPoint;
            bool pointIsValid;
            // closestPoint is the first corner when the mouse is near it, otherwise the mouse
            // point itself; pointIsValid carries the checks for that point.
            IsNewLightFixtureClosed(position, out closestPoint, out pointIsValid, false);
            // Invalidating before and after the move repaints both the old and the new outline
            // area.
            foreach (IEditElement element in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
                element.Invalidate();

            vertices[vertices.Length - 1].Position = closestPoint;

            foreach (IEditElement element in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
                element.Invalidate();

            PlanningView.UpdateDragHandlesAndLabelForPlanElement(NewLightFixture);
            PlanningView.UpdateDragHandleVisibilitiesForPlanElement(NewLightFixture);

                return pointIsValid;
            }
        }

        /// <summary>
        /// Commits only if the geometry check passes, all light points still fit, and the dialog
        /// returns true. The dialog receives the number of light points that would fall into the
        /// fixture. Any failure cancels the fixture instead. The committed shape keeps every vertex
        /// but the last, because the free point then lies on the first corner, and its winding is
        /// made clockwise. Example: A, B, C plus the free point on A give the shape A, B, C.
        /// </summary>
        public void EndNewLightFixture(HandledMouseEventArgs e)
        {
            GeometryChecker2 geometryChecker;
            if (CheckGeometry2(false, out geometryChecker))
            {
                int numLightPointsThatWouldFallIntoLightFixture = geometryChecker.GetNumLightPointsThatWouldFallIntoLightFixture(NewLightFixture);

                if (LightPointsStillFitWithinShape(NewLightFixture, false) &&
                    ShowNewLightFixtureDialog(numLightPointsThatWouldFallIntoLightFixture))
                {
                    ShapeVertex[] vertices = NewLightFixture.Shape.GetVertices();
                    IPolygonalShape shape = ShapeFactory.CreateNewShape(ShapeType.Polygon) as IPolygonalShape;
                    for (int i = 0; i < vertices.Length - 1; ++i)
                    {
                        shape.AddVertex(vertices[i].Position);
                    }

                    ShapeVertex[] shapeVertices = shape.GetVertices();

                    HitTestUtils.EnsureClockwiseWindingOrder(shapeVertices);

                    NewLightFixture.Shape = shape;
                    using (var updateLock = new UpdateLock(PlanningView))
                    {
                    // From here on, the fixture enters the plan only through
                    // AddPlanElementCommand, so its drawing-time edit elements leave the view tree
                    // first.
                    PlanningView.PVDomTree.Remove(NewLightFixture as IPlanElement);

                    NewLightFixture.Name = NamingService.CreateNewName(Resources.Controls.PlanningView.Tools.PolygonLightFixtureTool.LightFixture, NewLightFixture.NamespaceID);
                    AddPlanElementCommand addCommand = new AddPlanElementCommand();
                    addCommand.NewPlanElement = NewLightFixture as IPlanElement;
                    addCommand.ParentBuilding = PlanningView.CurrentBuilding;
                    // Set just before the add; a Reset reaching the tool afterwards returns once
                    // without cancelling the fixture that NewLightFixture still holds.
                    SuppressReset = true;
                    CommandManager.Instance.Add(addCommand);

                    ClearSelectionCommand clearCommand = new ClearSelectionCommand();
                    clearCommand.Selection = SelectionManager.Instance.Get("Default");
                    CommandManager.Instance.Add(clearCommand);

                    AddToSelectionCommand addToSelection = new AddToSelectionCommand();
                    addToSelection.Selection = SelectionManager.Instance.Get("Default");
                    addToSelection.Selectables = new ISelectable[] { NewLightFixture };
                    CommandManager.Instance.Add(addToSelection);

                        // Runs after the commands, so placement updates, redraw and light point
                        // layout apply to the fixture already in the plan.
                        geometryChecker.PerformPlacementUpdates();
                        PlanningView.UpdateAll();
                        LightPointLayouter.LayoutLightPoints(new DaliControl.Core.LightFixtures.ILightFixture[] { NewLightFixture });

                    // Sets a CommandManager marker named with the AddNewLightFixture resource text
                    // once all commands of this step are added.
                    CommandManager.Instance.SetMarker(Resources.Controls.PlanningView.Tools.PolygonLightFixtureTool.AddNewLightFixture);

                    // Cleared last, so Deactivate and Reset no longer cancel the committed
                    // fixture.
                    NewLightFixture = null;
                    }
                    // Pairs with LockContextMenu in BeginNewLightFixture.
                    PlanningView.UnlockContextMenu();
                }
                else
                {
                    CancelNewLightFixture();
                }
            }
            else
            {
                CancelNewLightFixture();
            }
        }

        /// <summary>
        /// Tests the free point at its current position without creating shape commands; Drawing
        /// calls it on each click.
        /// </summary>
        public bool IsNewLightFixtureClosed()
        {
            Vec2 closestPointOnPolygon;
            bool pointIsValid;
            return IsNewLightFixtureClosed(null, out closestPointOnPolygon, out pointIsValid, false);
        }

        /// <summary>
        /// The outline counts as closed when the last point is near the first corner and there are
        /// at least three fixed corners. The last point is lastPoint if given, else the free
        /// vertex. Nearness is tested against the first corner's drag handle. The return value is
        /// true only if the outline is closed, passes the geometry check, has non-zero area and
        /// keeps all light points inside. lightFixtureIsValid holds only the geometry result when
        /// closed, and geometry plus light points when open.
        /// </summary>
        public bool IsNewLightFixtureClosed(Vec2? lastPoint, out Vec2 outLastPoint, out bool lightFixtureIsValid, bool createShapeCommands)
        {
            PlanElementDragHandleEditElement firstPointEditElement = null;
            PlanElementDragHandleEditElement currentFreePointEditElement = null;
            ShapeVertex[] vertices = NewLightFixture.Shape.GetVertices();
            foreach (IEditElement element in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
            {
                if (element is PlanElementDragHandleEditElement)
                {
                    PlanElementDragHandleEditElement dragHandle = element as PlanElementDragHandleEditElement;
                    if (dragHandle.Index == 0)
                    {
                        firstPointEditElement = dragHandle;
                    }
                    else if (dragHandle.Index == vertices.Length - 1)
                    {
                        currentFreePointEditElement = dragHandle;
                    }
                }
            }

            // Reached when called before BeginNewLightFixture has created the drag handles.
            if (firstPointEditElement == null || currentFreePointEditElement == null)
                throw new InvalidOperationException("Could not find first point and/or current free point drag handle edit element for the new light fixture");

            // A copy of the first handle's screen rectangle is moved by the offset from the first
            // corner to the last point, so the tolerance is the handle's size on screen. Example:
            // an 8 by 8 handle at (96, 96) around a corner at (100, 100) gives (101, 99, 8, 8) for
            // a last point at (105, 103), which intersects. A last point at (110, 100) gives (106,
            // 96, 8, 8), which does not.
            System.Drawing.RectangleF firstPointBounds = PlanningView.LogicalToPhysical(firstPointEditElement.Bounds);
            System.Drawing.PointF firstPointLocation = PlanningView.LogicalToPhysical(vertices[0].Position);
            System.Drawing.PointF lastPointLocation = PlanningView.LogicalToPhysical(lastPoint.HasValue ? (Vec2)lastPoint : vertices[vertices.Length - 1].Position);
            System.Drawing.RectangleF floatingMouseBounds = firstPointBounds;
            floatingMouseBounds.Offset(-firstPointLocation.X + lastPointLocation.X, -firstPointLocation.Y + lastPointLocation.Y);
            // More than three vertices means three fixed corners plus the free point, so closing
            // can never yield a line or a point.
            if (vertices.Length > 3 && firstPointBounds.IntersectsWith(floatingMouseBounds))
            {
                outLastPoint = vertices[0].Position;
                foreach (IEditElement element in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
                {
                    // With -1 no separate closing line is used, and only the free point's handle
                    // is marked Current.
                    if (element is LightFixtureEditElement)
                        (element as LightFixtureEditElement).ClosingLineIndex = -1;
                    else if (element is PlanElementDragHandleEditElement)
                        (element as PlanElementDragHandleEditElement).Current = ((element as PlanElementDragHandleEditElement).Index == vertices.Length - 1);
                }

                // this is a special case: just check the polygon geometry at this point and don't consider the shape closed if it is off
                bool result = lightFixtureIsValid = CheckGeometryEx(false, outLastPoint);

                // also check if the shape is valid
                result &= (Math.Abs(NewLightFixture.Shape.Area) > 0);

                // also check if all light points will fall into the shape
                result &= LightPointsStillFitWithinShape(NewLightFixture, createShapeCommands);

                if (!result)
                {
                    foreach (IEditElement element in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
                        element.Error = true;
                }

                return result;
            }
            else
            {
                // In the open case no handle is Current, and the check includes the closing line
                // at the index UpdateNewLightFixture set.
                foreach (IEditElement element in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
                {
                    if (element is PlanElementDragHandleEditElement)
                        (element as PlanElementDragHandleEditElement).Current = false;
                }

                GeometryChecker2 geometryChecker;
                lightFixtureIsValid = CheckGeometry2(false, false, out geometryChecker);
                bool lightPointsWillFitIntoShape = LightPointsStillFitWithinShape(NewLightFixture, createShapeCommands);
                lightFixtureIsValid &= lightPointsWillFitIntoShape;

                // Only a light-point failure flags elements here; geometry errors show through the
                // checker's own highlighting.
                if (!lightPointsWillFitIntoShape)
                {
                    foreach (IEditElement element in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
                        element.Error = true;
                }

                // Without lastPoint the out value is default(Vec2); an open outline always returns
                // false, whatever the checks gave.
                outLastPoint = (lastPoint == null) ? default(Vec2) : (Vec2)lastPoint;
                return false;
            }
        }

        /// <summary>
        /// Fixes the current free vertex where UpdateNewLightFixture last put it and appends a new
        /// free vertex at the snapped click point. A held Ctrl therefore keeps the angle-snapped
        /// corner. The new vertex gets its own drag handle tied to the fixture's outline element.
        /// The final check's result is not used.
        /// </summary>
        public void ExtendNewLightFixture(HandledMouseEventArgs e)
        {
            Vec2 position = PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y));
            position = PlacementRaster.SnapToRaster(position);

            (NewLightFixture.Shape as IPolygonalShape).AddVertex(position);

            ShapeVertex[] vertices = NewLightFixture.Shape.GetVertices();

            LightFixtureEditElement lightFixtureEditElement = null;
            foreach (IEditElement element in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
            {
                if (element is LightFixtureEditElement)
                    lightFixtureEditElement = element as LightFixtureEditElement;
            }

            // The handle's index is the new last vertex, which IsNewLightFixtureClosed looks up as
            // the free point.
            LightFixtureDragHandleEditElement newNode = new LightFixtureDragHandleEditElement(PlanningView, vertices.Length - 1, lightFixtureEditElement);
            PlanningView.PVDomTree.Add(NewLightFixture, newNode);

            GeometryChecker2 geometryChecker;
            CheckGeometry2(false, out geometryChecker);
        }

        /// <summary>
        /// One flag serves both roles: ignoring the new element also skips its closing line.
        /// </summary>
        public override bool CheckGeometry2(bool ignoreNewElement, out GeometryChecker2 geometryChecker)
        {
            return CheckGeometryEx(ignoreNewElement, ignoreNewElement, null, out geometryChecker);
        }

        public bool CheckGeometry2(bool ignoreNewElement, bool dontCheckClosingLine, out GeometryChecker2 geometryChecker)
        {
            return CheckGeometryEx(ignoreNewElement, dontCheckClosingLine, null, out geometryChecker);
        }

        private bool CheckGeometryEx(bool ignoreNewElement, Vec2? outLastPoint)
        {
            GeometryChecker2 geometryChecker;
            return CheckGeometryEx(ignoreNewElement, ignoreNewElement, outLastPoint, out geometryChecker);
        }

        /// <summary>
        /// Reads ClosingLineIndex from the outline edit element unless no fixture is drawn or the
        /// closing line is skipped; then -1 is passed. The fixture is handed over as element to
        /// check only when it exists and is not ignored. HighlightGeometryErrors runs after every
        /// check, pass or fail.
        /// </summary>
        private bool CheckGeometryEx(bool ignoreNewElement, bool dontCheckClosingLine, Vec2? outLastPoint, out GeometryChecker2 geometryChecker)
        {
            int closingLineIndex = -1;
            if (NewLightFixture != null && !dontCheckClosingLine)
            {
                foreach (IEditElement element in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
                {
                    if (element is LightFixtureEditElement)
                        closingLineIndex = (element as LightFixtureEditElement).ClosingLineIndex;
                }
            }

            geometryChecker = new GeometryChecker2(PlanningView, (NewLightFixture != null && !ignoreNewElement) ? new IPlanElement[] { NewLightFixture } : null, NewLightFixture, closingLineIndex, outLastPoint);
            bool result = geometryChecker.Check();

            geometryChecker.HighlightGeometryErrors();

            return result;
        }

        #endregion

        #region Instance variables

        private static PolygonLightFixtureTool instance = null;

        #endregion

    }
}
