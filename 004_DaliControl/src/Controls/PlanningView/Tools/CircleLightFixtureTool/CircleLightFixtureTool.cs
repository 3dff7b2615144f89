/*
 * Lets the user drag out a round light fixture on the current floor as a ghost element that is
 * checked live and then committed as one undoable step. The five registered states drive the mouse
 * handling. BeginNewLightFixture runs on mouse down and creates the ghost with a zero-radius
 * circle at the snapped point. UpdateNewLightFixture runs on each move, grows the radius and flags
 * errors. EndNewLightFixture runs on mouse up and commits or cancels. The three calls share the
 * inherited NewLightFixture and newCircleStartPoint, so Update and End are only meaningful after
 * Begin has returned true.
 */
namespace DaliControl.Controls.PlanningView.Tools.CircleLightFixtureTool
{
    #region Namespaces

    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using DaliControl.Controls.PlanningView.EditElements;
    using DaliControl.Controls.PlanningView.Tools;
    using DaliControl.Core;
    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.GeometryCheck;
    using DaliControl.Core.LightFixtures;
    using DaliControl.Core.PlanElements;
    using DaliControl.Core.PlanElements.Commands;
    using DaliControl.Core.Rooms;
    using DaliControl.Core.Selections;
    using DaliControl.Core.Selections.Commands;
    using DaliControl.Core.Shapes;
    using DaliControl.Forms;
    using DaliControl.Resources.Controls.PlanningView.Tools;
    using DaliControl.Util;
    using DevExpress.XtraEditors.Repository;
    using GeometryLib;
    using NamingService = DaliControl.Core.Names.NamingService;
    using CircleLightFixtureToolStrings = DaliControl.Resources.Controls.PlanningView.Tools.CircleLightFixtureTool;

    #endregion Namespaces

    /// <summary>
    ///  Defines a tool to create light fixtures with circular shape.
    /// </summary>
    [Tool(typeof(NewToolBitmaps), "NewCircleLightFixtureTool",
        typeof(NewToolStrings), "NewCircleLightFixtureTool_Caption",
        typeof(NewToolStrings), "NewCircleLightFixtureTool_Tooltip",
        ToolGroupEnum.LightFixtureTools, SortKey = "102", HelpTopicName = "light_tool.htm")]
    internal class CircleLightFixtureTool : BaseLightFixtureTool, IPlanElementTool
    {
        #region Private variables

        /// <summary>
        /// Created on the first read of Instance; the private constructor keeps every caller on
        /// this one object.
        /// </summary>
        private static CircleLightFixtureTool instance;
        /// <summary>
        /// Snapped centre of the circle, set in BeginNewLightFixture; UpdateNewLightFixture
        /// measures the radius from it rather than from the shape, so later edits to the shape do
        /// not move the reference.
        /// </summary>
        private Vec2 newCircleStartPoint;

        #endregion Private variables

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        private CircleLightFixtureTool()
        {
            // setup state machine
            this.RegisterState(States.Default.Instance);
            // Each state is registered once here; Activate and Reset always re-enter Default.
            this.RegisterState(States.Drawing.Instance);
            this.RegisterState(States.MoveDragHandle.Instance);
            this.RegisterState(States.PreMove.Instance);
            this.RegisterState(States.Selecting.Instance);
        }

        #endregion Constructor

        #region IPlanElementTool implementation

        /// <summary>
        ///   Activate the tool.
        /// </summary>
        public override void Activate()
        {
            // Every activation starts from Default, whatever state the tool was left in.
            this.GotoState(States.Default.Instance);
        }

        /// <summary>
        ///   Deactivate the tool.
        /// </summary>
        public override void Deactivate()
        {
            // The state machine is emptied first, then any ghost fixture still being dragged is
            // cancelled so it does not stay in the view after the tool is switched away.
            this.GotoState(null);
            if (this.NewLightFixture != null)
            {
                this.CancelNewLightFixture();
            }
        }

        /// <summary>
        ///   Reset the tool.
        /// </summary>
        public override void Reset()
        {
            // SuppressReset is one-shot: the first Reset after it is set returns at once and
            // clears it. EndNewLightFixture sets it just before adding the command, while
            // NewLightFixture is still assigned, so a Reset arriving then does not cancel the
            // fixture being committed.
            if (this.SuppressReset)
            {
                this.SuppressReset = false;
                return;
            }

            if (this.NewLightFixture != null)
            {
                this.CancelNewLightFixture();
            }

            this.GotoState(States.Default.Instance);
        }

        /// <summary>
        /// Called at left mouse button down.
        /// </summary>
        /// <param name="e">
        /// The event data.
        /// </param>
        /// <param name="startingInRoom">
        /// The room where the new element will start or null if it starts outside a room.
        /// </param>
        /// <returns>
        /// False if creation is not possible, true if creation is accepted.
        /// </returns>
        public bool BeginNewLightFixture(HandledMouseEventArgs e, IRoom startingInRoom)
        {
            // first corner point
            var id = this.PlanningView.PhysicalToLogical(new PointF(e.X, e.Y));

            // The centre is snapped to the placement raster, so the circle always starts on a grid
            // point.
            id = PlacementRaster.SnapToRaster(id);

            // The ghost fixture is stored in NewLightFixture, which UpdateNewLightFixture and
            // EndNewLightFixture then read.
            this.NewLightFixture = new LightFixture();
            // The name stays empty while drawing; EndNewLightFixture assigns a generated name only
            // when the fixture is committed.
            this.NewLightFixture.Name = string.Empty;
            // Placement is the current floor's building and floor plus the room under the cursor,
            // which may be null outside a room.
            this.NewLightFixture.Placement = new Placement(
                this.PlanningView.CurrentFloor.Building, this.PlanningView.CurrentFloor, startingInRoom, null);
            // The element type is set before the geometry check so the checker sees a light
            // fixture.
            this.NewLightFixture.PlanElementType = PlanElementType.Circle;

            // a light fixture is drawn as a circle, change shape and create first corner point
            var circularShape = (ICircularShape)ShapeFactory.CreateNewShape(ShapeType.Circle);
            // The shape is attached before the centre and radius are set; radius 0 means the
            // circle has no area until the first mouse move.
            this.NewLightFixture.Shape = circularShape;
            circularShape.Center = id;
            circularShape.Radius = 0;

            // Kept apart from the shape's centre so that later moves always measure from the point
            // where the drag began.
            this.newCircleStartPoint = id;

            // planelement attributes
            this.NewLightFixture.Color = this.PlanningView.NewLightFixtureColor;
            this.NewLightFixture.LineWidth = this.PlanningView.NewLightFixtureLineWidth;

            GeometryChecker2 gc2;
            // The check includes the ghost itself. Only on success are edit elements created for
            // it and its drag handles shown.
            if (this.CheckGeometry2(false, out gc2))
            {
                // add new lightfixture for drawing input support:
                this.PlanningView.PVDomTree.CreateAndAddEditElementsForPlanElement(this.NewLightFixture, this.PlanningView);
                // Only drag-handle edit elements are made visible here; the fixture's other edit
                // elements keep their default visibility.
                foreach (var ee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(this.NewLightFixture))
                {
                    if (ee is PlanElementDragHandleEditElement)
                    {
                        ee.Visible = true;
                    }
                }

                // The context menu stays locked during the drag; the success path of
                // EndNewLightFixture unlocks it.
                this.PlanningView.LockContextMenu();
                return true;
            }

            // On failure the ghost is dropped before rechecking, so the second check and its
            // highlighting cover the plan without the rejected element.
            this.NewLightFixture = null;
            this.CheckGeometry2(true, out gc2);
            return false;
        }

        /// <summary>
        /// Called at mouse move when a new element is being created.
        /// </summary>
        /// <param name="e">
        /// The event data.
        /// </param>
        /// <returns>
        /// True if new element is placed at a valid position, false otherwise.
        /// </returns>
        public bool UpdateNewLightFixture(HandledMouseEventArgs e)
        {
            // The cursor is converted and snapped the same way as in BeginNewLightFixture, so
            // start and end points share the raster.
            var pos = this.PlanningView.PhysicalToLogical(new PointF(e.X, e.Y));
            pos = PlacementRaster.SnapToRaster(pos);

            // update shape of new lightfixture:
            var circlarShape = this.NewLightFixture.Shape as ICircularShape;

            var startPos = this.newCircleStartPoint;
            var endPos = pos;

            // Only horizontal distance sets the radius and vertical movement is ignored: start X
            // 100 and cursor X 140 give radius 40 at any Y.
            var xDiff = Math.Abs(endPos.X - startPos.X);

            var valid = true;

            // The lock groups all invalidations below into a single redraw.
            using (var updateLock = new UpdateLock(this.PlanningView))
            {
                // invalidate current edit elements
                foreach (var ee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(this.NewLightFixture))
                {
                    // The old extent is invalidated before the radius changes so the area the
                    // circle shrinks out of is repainted; the second loop repaints the new extent.
                    ee.Invalidate();
                }

                // update shape
                circlarShape.Radius = xDiff;

                // create & update edit elements if necessary, then invalidate them again
                foreach (var ee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(this.NewLightFixture))
                {
                    ee.Invalidate();
                }

                // update drag handle & label
                this.PlanningView.UpdateDragHandlesAndLabelForPlanElement(this.NewLightFixture);
                // Handle visibility is refreshed after the handle positions have moved to the new
                // radius.
                this.PlanningView.UpdateDragHandleVisibilitiesForPlanElement(this.NewLightFixture);

                // check validity:
                valid = this.IsNewLightFixtureValid();

                // check if element could be inserted here (all on one level, all points within building):
                if (valid)
                {
                    GeometryChecker2 gc2;
                    // The geometry check runs only if the size and base checks passed.
                    valid = this.CheckGeometry2(false, out gc2);
                }

                // in addition to the original geometry check the following criteria is evaluated
                valid &= this.NewLightFixture.Shape.Area > 0;
                // The area and light-point criteria are always applied, so even a geometry-valid
                // circle is rejected when the existing light points no longer fit.
                valid &= this.LightPointsStillFitWithinShape(this.NewLightFixture, false);

                // ///////////////////////////////////////////////////
                // final update (also for error flag)
                // ///////////////////////////////////////////////////
                if (!valid)
                {
                    // Error is only set on the invalid path; this method does not set it back to
                    // false.
                    foreach (var ee in this.PlanningView.PVDomTree.GetEditElementsForPlanElement(this.NewLightFixture))
                    {
                        ee.Error = true;
                    }
                }
            }

            // The calling state uses this result to decide whether the current position is valid.
            return valid;
        }

        /// <summary>
        /// Called at left mouse button up when a new element is being created.
        /// </summary>
        /// <param name="e">
        /// The event data.
        /// </param>
        public void EndNewLightFixture(HandledMouseEventArgs e)
        {
            GeometryChecker2 gc2;
            // A last geometry check at mouse up. Its checker is kept because its light-point count
            // and placement updates are used during the commit.
            if (this.CheckGeometry2(false, out gc2))
            {
                // Counts existing light points that would end up inside the new fixture; the
                // dialog is given this number.
                var getNumLightPointsThatWouldFall = gc2.GetNumLightPointsThatWouldFallIntoLightFixture(this.NewLightFixture);

                // check if enough space for light points
                if (this.LightPointsStillFitWithinShape(this.NewLightFixture, false) && this.ShowNewLightFixtureDialog(getNumLightPointsThatWouldFall))
                {
                    var pos = this.PlanningView.PhysicalToLogical(new PointF(e.X, e.Y));
                    pos = PlacementRaster.SnapToRaster(pos);

                    // update shape with actual values:
                    var circularShape = this.NewLightFixture.Shape as ICircularShape;

                    // A zero radius adds nothing, yet still reaches the context-menu unlock and
                    // return below.
                    if (circularShape.Radius > 0)
                    {
                        // Removing the ghost edit elements, adding the element and updating the
                        // selection all happen under one redraw lock.
                        using (var updateLock = new UpdateLock(this.PlanningView))
                        {
                            // delete existing ghost editelements
                            this.PlanningView.PVDomTree.Remove(this.NewLightFixture);

                            // set name
                            this.NewLightFixture.Name = NamingService.CreateNewName(CircleLightFixtureToolStrings.LightFixture, this.NewLightFixture.NamespaceID);

                            // create new altype command:
                            AddPlanElementCommand cmd = new AddPlanElementCommand();
                            // The command takes the same object that was drawn as the ghost, so
                            // its shape and attributes carry over unchanged.
                            cmd.NewPlanElement = this.NewLightFixture;
                            cmd.ParentBuilding = this.PlanningView.CurrentBuilding;

                            // execute the command
                            this.SuppressReset = true;
                            // SuppressReset is raised just before the command is added; see Reset.
                            CommandManager.Instance.Add(cmd);

                            // Use new elements as selection
                            ClearSelectionCommand selectionCmd = new ClearSelectionCommand();
                            // The "Default" selection is cleared first and the new fixture added
                            // next, so it ends up as the only selected element.
                            selectionCmd.Selection = SelectionManager.Instance.Get("Default");
                            CommandManager.Instance.Add(selectionCmd);

                            AddToSelectionCommand addToSelectionCmd = new AddToSelectionCommand();
                            addToSelectionCmd.Selection = SelectionManager.Instance.Get("Default");
                            addToSelectionCmd.Selectables = new ISelectable[] { this.NewLightFixture };
                            CommandManager.Instance.Add(addToSelectionCmd);

                            // perform the updates (needed, because no build commands are used)
                            gc2.PerformPlacementUpdates();

                            // update also the other elements!
                            this.PlanningView.UpdateAll();

                            // lt layouter
                            LightPointLayouter.LayoutLightPoints(new ILightFixture[] { this.NewLightFixture });

                            // use one command for undo, remove all AddPlanElementCommands before executing the Marker command
                            CommandManager.Instance.SetMarker(CircleLightFixtureToolStrings.AddNewLightFixture);

                            // no more ghost element needed
                            this.NewLightFixture = null;
                        }
                    }

                    // Matches the LockContextMenu call in BeginNewLightFixture.
                    this.PlanningView.UnlockContextMenu();
                    return;
                }

                // cancel creation
                this.CancelNewLightFixture();
                // Reached when the light points do not fit or the dialog returns false; the ghost
                // is cancelled.
                return;
            }

            // The final geometry check failed, so nothing is added.
            this.CancelNewLightFixture();
        }

        /// <summary>
        /// Checks whether the new Lightfixture is valid.
        /// </summary>
        /// <returns>True if valid.</returns>
        public override bool IsNewLightFixtureValid()
        {
            // Assumes NewLightFixture holds the circular shape created in BeginNewLightFixture.
            var circularShape = this.NewLightFixture.Shape as ICircularShape;

            var valid = true;

            // check if new lightfixture is big enough
            if ((2.0 * circularShape.Radius < PlacementRaster.RasterGridSize.X) || (2.0 * circularShape.Radius < PlacementRaster.RasterGridSize.Y))
            {
                // The diameter must be at least one raster step on both axes: with a 10 by 10
                // grid, radius 4 gives diameter 8 and fails, while radius 5 gives 10 and passes.
                valid = false;
            }

            // area invalid?
            if (this.NewLightFixture.Shape.Area == 0)
            {
                // A zero area is rejected separately from the size test.
                valid = false;
            }

            // else do base test:
            if (valid)
            {
                // The base checks run only if the circle-specific tests pass.
                valid = base.IsNewLightFixtureValid();
            }

            return valid;
        }

        /// <summary>
        /// Checks the geometry.
        /// </summary>
        /// <param name="ignoreNewElement">if set to <c>true</c> [ignore new element].</param>
        /// <param name="geometryChecker">The geometry checker.</param>
        /// <returns>Returns true if geometry is valid.</returns>
        public override bool CheckGeometry2(bool ignoreNewElement, out GeometryChecker2 geometryChecker)
        {
            // With ignoreNewElement set, or no ghost, no elements are passed as affected, but the
            // ghost is still passed as the third argument.
            var affectedPlanElements = new[] { this.NewLightFixture };
            if (ignoreNewElement || (null == this.NewLightFixture))
            {
                affectedPlanElements = null;
            }

            geometryChecker = new GeometryChecker2(this.PlanningView, affectedPlanElements, this.NewLightFixture);
            var valid = geometryChecker.Check();

            // highlight the result of the check
            geometryChecker.HighlightGeometryErrors();

            // Errors are highlighted whatever the result, so the view always shows the latest
            // check.
            return valid;
        }

        /// <summary>
        /// Specialised hit test filter for the multi lightfixture tool.
        /// </summary>
        /// <param name="editElement">Given hit test edit element.</param>
        /// <returns>Returns true when the element is valid.</returns>
        public bool HitTestFilterNoDoors(IEditElement editElement)
        {
            // Door edit elements are filtered out of hit tests.
            if (editElement is RoomDoorEditElement)
            {
                return false;
            }

            // Window edit elements are filtered out as well; every other edit element passes.
            if (editElement is RoomWindowEditElement)
            {
                return false;
            }

            return true;
        }
        #endregion IPlanElementTool implementation

        #region Properties

        /// <summary>
        ///   Gets the singleton instance of CircleLightFixtureTool.
        /// </summary>
        public static CircleLightFixtureTool Instance
        {
            get
            {
                if (CircleLightFixtureTool.instance == null)
                {
                    // Lazy creation on first access; later reads return the same tool and its
                    // registered states.
                    CircleLightFixtureTool.instance = new CircleLightFixtureTool();
                }

                return CircleLightFixtureTool.instance;
            }
        }

        /// <summary>
        ///   Gets the Cursor that is shown when over the PlanningView.
        /// </summary>
        public override Cursor ValidCursor
        {
            get
            {
                // The valid and invalid cursors differ only in the invalid marker and are shown
                // over the planning view.
                return CustomCursors.CircleLightFixture_Cross;
            }
        }

        /// <summary>
        ///   Gets the Cursor that is shown when over the PlanningView.
        /// </summary>
        public override Cursor InvalidCursor
        {
            get
            {
                return CustomCursors.CircleLightFixture_Cross_Invalid;
            }
        }

        #endregion Properties
    }
}
