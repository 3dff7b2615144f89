/*
 * Lets the user drag out an elliptical light fixture on the current floor. A press creates an
 * ellipse with both radii zero at the snapped point. Each mouse move resizes it and re-validates
 * it. Release either commits it through commands or cancels it. Begin, Update and End must run in
 * that order, because they share the in-progress fixture in NewLightFixture and the press point in
 * newEllipseStartPoint. Validity combines the size rules in IsNewLightFixtureValid with a
 * GeometryChecker2 run, which also highlights conflicts in the view.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DaliControl.Core;
using DaliControl.Core.Common;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Names;
using DaliControl.Core.PlanElements;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Shapes;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Rooms;
using DaliControl.Util;
using DaliControl.Controls.PlanningView.EditElements;
using GeometryLib;
using DaliControl.Core.GeometryCheck;
using DaliControl.Resources.Controls.PlanningView.Tools;

namespace DaliControl.Controls.PlanningView.Tools.EllipseLightFixtureTool
{
    [Tool(typeof(NewToolBitmaps), "NewEllipseLightFixtureTool",
       typeof(NewToolStrings), "NewEllipseLightFixtureTool_Caption", typeof(NewToolStrings),
      "NewEllipseLightFixtureTool_Tooltip", ToolGroupEnum.LightFixtureTools,
       SortKey = "103", HelpTopicName = "light_tool.htm")
    ]
    internal class EllipseLightFixtureTool : BaseLightFixtureTool, IPlanElementTool
    {
        #region Properties

        /// <summary>
        /// Created lazily on the first read of Instance; the constructor is private, so this is the
        /// only instance of the tool.
        /// </summary>
        private static EllipseLightFixtureTool instance;

        public static EllipseLightFixtureTool Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EllipseLightFixtureTool();
                }

                return instance;
            }
        }

        /// <summary>
        /// Cursor shown while placement is allowed; InvalidCursor below is shown when it is not.
        /// </summary>
        public override Cursor ValidCursor
        {
            get { return DaliControl.Util.CustomCursors.EllipseLightFixture_Cross; }
        }

        public override Cursor InvalidCursor
        {
            get { return DaliControl.Util.CustomCursors.EllipseLightFixture_Cross_Invalid; }
        }

        #endregion

        #region Fields

        // Store the mouse position when the eLightFixture has been started
        Vec2 newEllipseStartPoint;

        #endregion

        #region Methods

        /// <summary>
        /// Registers the five states the tool can switch between; Activate and Reset both enter
        /// Default.
        /// </summary>
        private EllipseLightFixtureTool()
        {
            RegisterState(States.Default.Instance);
            RegisterState(States.Drawing.Instance);
            RegisterState(States.MoveDragHandle.Instance);
            RegisterState(States.PreMove.Instance);
            RegisterState(States.Selecting.Instance);
        }

        #region PlanningViewTool impl

        public override void Activate()
        {
            GotoState(States.Default.Instance);
        }

        /// <summary>
        /// Switching to the null state leaves no tool state active; any fixture still being drawn
        /// is then cancelled instead of being left in the view.
        /// </summary>
        public override void Deactivate()
        {
            GotoState(null);
            if (NewLightFixture != null)
            {
                CancelNewLightFixture();
            }
        }

        public override void Reset()
        {
            // EndNewLightFixture sets SuppressReset right before it adds the fixture's command.
            // The first Reset after that is skipped once and clears the flag, leaving the finished
            // fixture and the current state alone.
            if (SuppressReset)
            {
                SuppressReset = false;

                return;
            }

            if (NewLightFixture != null)
            {
                CancelNewLightFixture();
            }

            GotoState(States.Default.Instance);
        }

        #endregion

        #region IPlanElementTool impl

        /// <summary>
        /// Starts a fixture at the snapped press point and runs a geometry check with the new
        /// element included. On success it builds the fixture's edit elements, shows only its drag
        /// handles and locks the context menu until EndNewLightFixture unlocks it. On failure the
        /// fixture is dropped and the check reruns without it, so the highlighted errors reflect
        /// only the existing plan. The return value says whether drawing may continue.
        /// </summary>
        public bool BeginNewLightFixture(HandledMouseEventArgs e, IRoom startingInRoom)
        {
            // Get the physical coordinates and align them with our raster
            Vec2 pt = PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y));
            pt = PlacementRaster.SnapToRaster(pt);

            // Create a new planning element and configure it
            NewLightFixture = new LightFixture();

            // Initialize the name
            NewLightFixture.Name = string.Empty;

            // Set the correct palcement 
            NewLightFixture.Placement = new Placement(PlanningView.CurrentFloor.Building,
                PlanningView.CurrentFloor, startingInRoom, null);

            NewLightFixture.PlanElementType = PlanElementType.Ellipse;

            // Create the correct shape for the element
            IEllipticalShape newEllipseShape = (IEllipticalShape)ShapeFactory.CreateNewShape(DaliControl.Core.Shapes.ShapeType.Ellipse);
            NewLightFixture.Shape = newEllipseShape;
            newEllipseShape.Center = pt;
            newEllipseShape.RadiusA = 0;
            newEllipseShape.RadiusB = 0;
            // The press point stays the ellipse's center for the whole drag; UpdateNewLightFixture
            // measures both radii from it, so the shape grows symmetrically in both directions.
            newEllipseStartPoint = pt;

            NewLightFixture.Color = PlanningView.NewLightFixtureColor;
            NewLightFixture.LineWidth = PlanningView.NewLightFixtureLineWidth;

            GeometryChecker2 geometryChecker;
            if (CheckGeometry2(false, out geometryChecker))
            {
                // Create PVDomTree elements for our new eLightFixture
                PlanningView.PVDomTree.CreateAndAddEditElementsForPlanElement(NewLightFixture, PlanningView);

                // Make the dragHandles visible
                foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
                {
                    if (editElement is PlanElementDragHandleEditElement)
                    {
                        editElement.Visible = true;
                    }
                }

                PlanningView.LockContextMenu();

                return true;
            }
            else
            {
                NewLightFixture = null;

                CheckGeometry2(true, out geometryChecker);

                return false;
            }
        }

        /// <summary>
        /// Resizes the ellipse so the snapped cursor sits on a corner of its axis-aligned bounding
        /// box. RadiusA is the horizontal distance from the center and RadiusB the vertical one.
        /// For example, center (2,3) and cursor (5,1) give RadiusA 3 and RadiusB 2. All edits
        /// happen inside one UpdateLock.
        /// </summary>
        public bool UpdateNewLightFixture(HandledMouseEventArgs e)
        {
            // Get the physical coordinates and align them with our raster
            Vec2 pt = PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y));
            pt = PlacementRaster.SnapToRaster(pt);

            // Calculate new radii
            IEllipticalShape newEllipseShape = NewLightFixture.Shape as IEllipticalShape;
            Vec2 start = this.newEllipseStartPoint;
            Vec2 end = pt;
            double newRadiusA = Math.Abs(end.X - start.X);
            double newRadiusB = Math.Abs(end.Y - start.Y);

            bool isValid = true;

            GeometryChecker2 geometryChecker;

            using (UpdateLock updateLock = new UpdateLock(this.PlanningView))
            {

                // Update the eLightFixture
                foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
                {
                    // Invalidating both before and after the radius change covers the old outline
                    // as well as the new one.
                    editElement.Invalidate();
                }

                newEllipseShape.RadiusA = newRadiusA;
                newEllipseShape.RadiusB = newRadiusB;

                foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
                {
                    editElement.Invalidate();
                }

                PlanningView.UpdateDragHandlesAndLabelForPlanElement(NewLightFixture);
                PlanningView.UpdateDragHandleVisibilitiesForPlanElement(NewLightFixture);

                // Check validity
                isValid = IsNewLightFixtureValid();
                if (isValid)
                {
                    isValid = CheckGeometry2(false, out geometryChecker);
                }

                isValid &= NewLightFixture.Shape.Area > 0;

                isValid &= LightPointsStillFitWithinShape(NewLightFixture, false);

                if (!isValid)
                {
                    foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
                    {
                        editElement.Error = true;
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// Commits the fixture on release only if the geometry check passes, its light points still
        /// fit and the user confirms the dialog. The dialog is told how many existing light points
        /// would fall inside the fixture. Every other outcome cancels the fixture.
        /// </summary>
        public void EndNewLightFixture(HandledMouseEventArgs e)
        {
            GeometryChecker2 geometryChecker;
            if (CheckGeometry2(false, out geometryChecker))
            {
                // Geometry ok

                // Check whether Light Points would fall into eLightFixture
                int numLightPointsThatWouldFallIntoLightFixture = geometryChecker.GetNumLightPointsThatWouldFallIntoLightFixture(NewLightFixture);

                if (LightPointsStillFitWithinShape(NewLightFixture, false) && ShowNewLightFixtureDialog(numLightPointsThatWouldFallIntoLightFixture))
                {
                    // User pressed OK in the dialog

                    Vec2 pt = PlanningView.PhysicalToLogical(new System.Drawing.PointF(e.X, e.Y));
                    pt = PlacementRaster.SnapToRaster(pt);

                    IEllipticalShape finalEllipseShape = NewLightFixture.Shape as IEllipticalShape;

                    // Only an ellipse with both radii positive is turned into commands.
                    if (finalEllipseShape.RadiusA > 0 && finalEllipseShape.RadiusB > 0)
                    {
                            using (UpdateLock updateLock = new UpdateLock(this.PlanningView))
                            {
                            // The eLightFixture is final -> Create Command and remove all DomTreeElements and call PlanningView.UpdateAll()
                            PlanningView.PVDomTree.Remove(NewLightFixture);

                            // Rename if necessary
                                NewLightFixture.Name = NamingService.CreateNewName(DaliControl.Resources.Controls.PlanningView.Tools.EllipseLightFixtureTool.LightFixture, NewLightFixture.NamespaceID);

                                // By this point the temporary edit elements are gone and the
                                // fixture has a generated name. AddPlanElementCommand then adds it
                                // to the current building through the command manager.
                                AddPlanElementCommand command = new AddPlanElementCommand();
                                command.NewPlanElement = NewLightFixture;
                                command.ParentBuilding = PlanningView.CurrentBuilding;
                                // Makes the next Reset a no-op once, as handled at the top of
                                // Reset.
                                SuppressReset = true;

                                CommandManager.Instance.Add(command);

                            // Select the added eLightFixture
                            DaliControl.Core.Selections.Commands.ClearSelectionCommand clearSelectionCommand = new DaliControl.Core.Selections.Commands.ClearSelectionCommand();
                            // The selection is cleared and the new fixture selected through
                            // commands as well, so these steps are recorded alongside the add
                            // command.
                            clearSelectionCommand.Selection = DaliControl.Core.Selections.SelectionManager.Instance.Get("Default");
                            CommandManager.Instance.Add(clearSelectionCommand);

                            DaliControl.Core.Selections.Commands.AddToSelectionCommand addSelectionCommand = new DaliControl.Core.Selections.Commands.AddToSelectionCommand();
                            addSelectionCommand.Selection = DaliControl.Core.Selections.SelectionManager.Instance.Get("Default");
                            addSelectionCommand.Selectables = new DaliControl.Core.Selections.ISelectable[] { NewLightFixture };
                            CommandManager.Instance.Add(addSelectionCommand);

                            // Perform placemark and placement updates
                            geometryChecker.PerformPlacementUpdates();
                            // Runs after placement updates from the same checker that was created
                            // at the top with the new fixture included.
                            PlanningView.UpdateAll();

                                // Layout new light points
                                LightPointLayouter.LayoutLightPoints(new ILightFixture[] { NewLightFixture });

                                // Set last, after all commands and the light point layout for this
                                // fixture have been issued.
                                CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningView.Tools.EllipseLightFixtureTool.AddNewLightFixture);

                            // Ends the drawing session, so Deactivate and Reset find nothing to
                            // cancel.
                            NewLightFixture = null;
                        }

                        // Releases the context menu lock taken in BeginNewLightFixture.
                        PlanningView.UnlockContextMenu();
                    }
                    else
                    {
                        this.CancelNewLightFixture();
                    }
                }
                else
                {
                    this.CancelNewLightFixture();
                }
            }
            else
            {
                this.CancelNewLightFixture();
            }
        }

        /// <summary>
        /// Requires each diameter to be at least one raster cell in its direction. With a 10 × 10
        /// grid, radii 5 and 4 fail because 2 × 4 = 8 &lt; 10. A zero area also fails. Only a shape
        /// passing both checks is passed on to the base class rules.
        /// </summary>
        public override bool IsNewLightFixtureValid()
        {
            // Is the eLightFixture valid at the moment?
            IEllipticalShape ellipse = NewLightFixture.Shape as IEllipticalShape;
            bool isValid = true;

            // Check for minimum width and height
            if (2 * ellipse.RadiusA < PlacementRaster.RasterGridSize.X || 2 * ellipse.RadiusB < PlacementRaster.RasterGridSize.Y)
            {
                isValid = false;
            }

            // Check if area is greater than 0
            if (NewLightFixture.Shape.Area == 0)
            {
                isValid = false;
            }

            if (isValid)
            {
                isValid = base.IsNewLightFixtureValid();
            }

            return isValid;
        }

        #endregion

        #region IGeometryCheckable impl

        /// <summary>
        /// Builds a GeometryChecker2 for the view and passes the in-progress fixture as an element
        /// to check. It is left out when ignoreNewElement is true or no fixture exists, but it goes
        /// in the third argument either way. Errors are highlighted after every check, whether it
        /// passed or not.
        /// </summary>
        public override bool CheckGeometry2(bool ignoreNewElement, out GeometryChecker2 geometryChecker)
        {
            geometryChecker = new GeometryChecker2(PlanningView,
                ((NewLightFixture != null) && (!ignoreNewElement)) ? new IPlanElement[] { NewLightFixture } : null, NewLightFixture,
                -1, null);

            bool ret = geometryChecker.Check();

            geometryChecker.HighlightGeometryErrors();

            return ret;
        }

        #endregion

        #endregion
    }
}
