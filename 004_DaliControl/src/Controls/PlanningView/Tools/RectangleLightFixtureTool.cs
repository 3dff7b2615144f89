/*
 * Drives the drawing of a rectangular light fixture and commits it as undoable commands.
 * BeginNewLightFixture, called by Default on a left click, places a zero-size rectangle at the
 * raster-snapped point and stores it in NewLightFixture. Drawing calls UpdateNewLightFixture on
 * every move to stretch Vertex2 to the pointer and report validity. On release, Drawing calls
 * IsNewLightFixtureValid and then either EndNewLightFixture or CancelNewLightFixture.
 * NewLightFixture is the state shared by all these calls: it is non-null only while a fixture is
 * in progress, and Deactivate and Reset cancel it when set. CheckGeometry2 runs the geometry check
 * and highlights errors at each step.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Controls.PlanningView.Tools.RectangleLightFixtureTool;
using DaliControl.Resources.Controls.PlanningView.Tools;
using DaliControl.Util;

using DaliControl.Core;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Names;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections;
using DaliControl.Core.Shapes;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.Tools
{
   namespace RectangleLightFixtureTool
   {
      /// <summary>
      /// Registers the tool with its bitmap, caption and tooltip resources, its tool group, its
      /// sort key and its help topic.
      /// </summary>
      [Tool(typeof(NewToolBitmaps), "NewRectangleLightFixtureTool",
          typeof(NewToolStrings), "NewRectangleLightFixtureTool_Caption",
          typeof(NewToolStrings), "NewRectangleLightFixtureTool_Tooltip",
          ToolGroupEnum.LightFixtureTools, SortKey = "100",
          HelpTopicName = "light_tool.htm")]
      internal class RectangleLightFixtureTool : BaseLightFixtureTool
      {
         #region Singleton
         private static RectangleLightFixtureTool instance = null;

         /// <summary>
         /// Every state the tool can switch to must be registered here; each state class is itself
         /// a singleton.
         /// </summary>
         private RectangleLightFixtureTool()
         {
            RegisterState(States.Default.Instance);
            RegisterState(States.Drawing.Instance);
            RegisterState(States.MoveDragHandle.Instance);
            RegisterState(States.PreMove.Instance);
            RegisterState(States.Selecting.Instance);
         }

         public static RectangleLightFixtureTool Instance
         {
            get
            {
               if (instance == null)
               {
                  instance = new RectangleLightFixtureTool();
               }

               return instance;
            }
         }
         #endregion

         #region Methods (override)
         public override void Activate()
         {
            GotoState(States.Default.Instance);
         }

         public override void Deactivate()
         {
            // GotoState(null) leaves no state current before any unfinished fixture is cancelled.
            GotoState(null);

            if (NewLightFixture != null)
            {
               CancelNewLightFixture();
            }
         }

         public override void Reset()
         {
            // SuppressReset is a one-shot flag. EndNewLightFixture sets it just before adding its
            // command, and the next Reset only clears the flag and returns. Without it, a Reset at
            // that point would cancel NewLightFixture, which stays set until the end of
            // EndNewLightFixture.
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

         #region Methods (additional)
         /// <summary>
         /// Starts a fixture at the clicked point and returns whether it was accepted. Both
         /// vertices are set to the same snapped point, so the rectangle starts with zero size and
         /// grows in Drawing. startingInRoom may be null and is passed to the Placement as is.
         /// </summary>
         public bool BeginNewLightFixture(HandledMouseEventArgs e, IRoom startingInRoom)
         {
            // Get mouse position
            Vec2 mouseLogical = PlanningView.PhysicalToLogical(new PointF(e.X, e.Y));
            mouseLogical = PlacementRaster.SnapToRaster(mouseLogical);

            // Create new Light Fixture
            NewLightFixture = new LightFixture();
            NewLightFixture.Name = string.Empty;
            NewLightFixture.Placement = new DaliControl.Core.Placement(PlanningView.CurrentFloor.Building, PlanningView.CurrentFloor, startingInRoom);
            NewLightFixture.PlanElementType = PlanElementType.Rectangle;

            IRectangularShape newShape = (IRectangularShape)ShapeFactory.CreateNewShape(DaliControl.Core.Shapes.ShapeType.Rectangle);
            NewLightFixture.Shape = newShape;
            newShape.Vertex1 = mouseLogical;
            newShape.Vertex2 = mouseLogical;

            NewLightFixture.Color = PlanningView.NewLightFixtureColor;
            NewLightFixture.LineWidth = PlanningView.NewLightFixtureLineWidth;

            // This check includes the new fixture. On success, the fixture's edit elements join
            // the view, its drag handles are shown, and the context menu is locked until
            // EndNewLightFixture unlocks it.
            if (CheckGeometry2(false, out _))
            {
               PlanningView.PVDomTree.CreateAndAddEditElementsForPlanElement(NewLightFixture, PlanningView);

               // Make the drag handles of the Light Fixture visible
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
               // With NewLightFixture cleared, the second check runs without the rejected fixture,
               // so the highlights show only the remaining errors.
               NewLightFixture = null;
               CheckGeometry2(true, out _);
               return false;
            }
         }

         /// <summary>
         /// Updates a Light Fixture while it is being drawn
         /// </summary>
         /// <param name="e"></param>
         /// <returns>true, if new Light Fixture is valid, otherwise false</returns>
         public bool UpdateNewLightFixture(HandledMouseEventArgs e)
         {
            // Get mouse position
            Vec2 mouseLogical = PlanningView.PhysicalToLogical(new PointF(e.X, e.Y));
            mouseLogical = PlacementRaster.SnapToRaster(mouseLogical);

            // Vertex1 stays the anchor where drawing started, and Vertex2 follows the pointer. The
            // values are not sorted here, so minX can exceed maxX until EndNewLightFixture orders
            // them.
            IRectangularShape newShape = NewLightFixture.Shape as IRectangularShape;
            double minX = newShape.Vertex1.X;
            double minY = newShape.Vertex1.Y;
            double maxX = mouseLogical.X;
            double maxY = mouseLogical.Y;

            // Carries the validity result through every check below and is the return value.
            // Example: with a raster of 1 by 1, an anchor at (2,2) and the pointer at (5,2.5) give
            // a height of 0.5, less than one row, so the shape is marked invalid but is still
            // redrawn.
            bool wallFromAndToPositionAreDifferent = true;
            using (new UpdateLock(PlanningView))
            {
               // Do not allow a shape which doesn't have a column and a row on the raster
               if ((Math.Abs(minX - maxX) < PlacementRaster.RasterGridSize.X) ||
                  (Math.Abs(minY - maxY) < PlacementRaster.RasterGridSize.Y))
               {
                  wallFromAndToPositionAreDifferent = false;
               }

               // Invalidating both before and after the vertices change repaints the old outline
               // as well as the new one.
               foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
               {
                  editElement.Invalidate();
               }

               newShape.Vertex1 = new Vec2(minX, minY);
               newShape.Vertex2 = new Vec2(maxX, maxY);

               foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
               {
                  editElement.Invalidate();
               }

               // The handles and label move to the new corners before the geometry check runs.
               PlanningView.UpdateDragHandlesAndLabelForPlanElement(NewLightFixture);
               PlanningView.UpdateDragHandleVisibilitiesForPlanElement(NewLightFixture);

               // Do nothing, if the Light Fixture is already invalid and would stay invalid anyway
               if (wallFromAndToPositionAreDifferent)
               {
                  // Otherwise always call CheckGeometry to Update Plan Errors in PlanningView
                  wallFromAndToPositionAreDifferent = CheckGeometry2(false, out _);
               }

               // The area and light-point tests run even after the size test has failed; each can
               // only turn the result false.
               wallFromAndToPositionAreDifferent &= NewLightFixture.Shape.Area > 0;

               wallFromAndToPositionAreDifferent &= LightPointsStillFitWithinShape(NewLightFixture, false);

               if (!wallFromAndToPositionAreDifferent)
               {
                  // On failure, every edit element of the fixture is flagged as an error for
                  // display.
                  foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewLightFixture))
                  {
                     editElement.Error = true;
                  }
               }
            }

            return wallFromAndToPositionAreDifferent;
         }

         /// <summary>
         /// Ends drawing of a Light Fixture by creating an AddPlanElementCommand plus additional commands.
         /// </summary>
         /// <param name="e"></param>
         public void EndNewLightFixture(HandledMouseEventArgs e)
         {
            // Commits the drawn fixture only if the geometry check, the light-point fit test and
            // ShowNewLightFixtureDialog all succeed; any failure cancels it. The checker from this
            // call is kept because it both counts the light points the fixture would take in and
            // later applies its placement updates.
            GeometryChecker2 geometryChecker;
            if (CheckGeometry2(false, out geometryChecker))
            {
               int numLightPointsWithinLightFixture = geometryChecker.GetNumLightPointsThatWouldFallIntoLightFixture(NewLightFixture);
               if (LightPointsStillFitWithinShape(NewLightFixture, false) && ShowNewLightFixtureDialog(numLightPointsWithinLightFixture))
               {
                  // Get mouse position
                  Vec2 mouseLogical = PlanningView.PhysicalToLogical(new PointF(e.X, e.Y));
                  mouseLogical = PlacementRaster.SnapToRaster(mouseLogical);

                  IRectangularShape newShape = NewLightFixture.Shape as IRectangularShape;
                  // Sorting against the anchor puts the smaller coordinates in Vertex1. For
                  // example, starting at (4,6) and releasing at (2,3) gives Vertex1 (2,3) and
                  // Vertex2 (4,6).
                  double minX = Math.Min(mouseLogical.X, newShape.Vertex1.X);
                  double minY = Math.Min(mouseLogical.Y, newShape.Vertex1.Y);
                  double maxX = Math.Max(mouseLogical.X, newShape.Vertex1.X);
                  double maxY = Math.Max(mouseLogical.Y, newShape.Vertex1.Y);

                  // A release on the start point itself skips the commit block.
                  if ((minX != maxX) || (minY != maxY))
                  {
                     using (new UpdateLock(PlanningView))
                     {
                        // Update NewLightFixture
                        newShape.Vertex1 = new Vec2(minX, minY);
                        newShape.Vertex2 = new Vec2(maxX, maxY);
                        // The temporary edit elements used while drawing are removed before the
                        // fixture is added again through the command.
                        PlanningView.PVDomTree.Remove(NewLightFixture);

                        // Name
                        NewLightFixture.Name = NamingService.CreateNewName(DaliControl.Resources.Controls.PlanningView.Tools.RectangleLightFixtureTool.LightFixture, NewLightFixture.NamespaceID);

                        // Add NewLightFixture
                        DaliControl.Core.PlanElements.Commands.AddPlanElementCommand addPlanElementCommand = new DaliControl.Core.PlanElements.Commands.AddPlanElementCommand();
                        addPlanElementCommand.NewPlanElement = NewLightFixture;
                        addPlanElementCommand.ParentBuilding = PlanningView.CurrentBuilding;
                        // Must come before the add command; Reset explains why.
                        SuppressReset = true;
                        DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Add(addPlanElementCommand);

                        // Deselect all elements!
                        DaliControl.Core.Selections.Commands.ClearSelectionCommand clearSelection = new DaliControl.Core.Selections.Commands.ClearSelectionCommand();
                        clearSelection.Selection = DaliControl.Core.Selections.SelectionManager.Instance.Get("Default");
                        DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Add(clearSelection);

                        // Select NewLightFixture
                        DaliControl.Core.Selections.Commands.AddToSelectionCommand addToSelection = new DaliControl.Core.Selections.Commands.AddToSelectionCommand();
                        addToSelection.Selection = DaliControl.Core.Selections.SelectionManager.Instance.Get("Default");
                        addToSelection.Selectables = new DaliControl.Core.Selections.ISelectable[] { NewLightFixture };
                        DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Add(addToSelection);

                        // Applies the placement changes found by the earlier check, after the
                        // fixture has been added and selected.
                        geometryChecker.PerformPlacementUpdates();

                        PlanningView.UpdateAll();

                        // Layout the Light Points now to avoid, that lights are only created during drawing.
                        LightPointLayouter.LayoutLightPoints(new ILightFixture[] { NewLightFixture });

                        // Set undo marker in CommandManager
                        DaliControl.Core.CommandInfrastructure.CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningView.Tools.RectangleLightFixtureTool.AddNewLightFixture);

                        // Cleared last, so that Deactivate, Reset and CancelNewLightFixture no
                        // longer treat the fixture as unfinished.
                        NewLightFixture = null;
                     }
                  }

                  // Releases the lock taken in BeginNewLightFixture; this runs even when the
                  // commit block was skipped.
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
         /// Judges the shape by its sorted extent, so the direction of drawing does not matter.
         /// Example: with a raster of 1 by 1 and vertices (1,1) and (4,1.5), the height of 0.5 is
         /// less than one row, so the result is false. The base check runs only when the size and
         /// area tests pass.
         /// </summary>
         public override bool IsNewLightFixtureValid()
         {
            IRectangularShape newShape = NewLightFixture.Shape as IRectangularShape;
            double minX = Math.Min(newShape.Vertex1.X, newShape.Vertex2.X);
            double minY = Math.Min(newShape.Vertex1.Y, newShape.Vertex2.Y);
            double maxX = Math.Max(newShape.Vertex1.X, newShape.Vertex2.X);
            double maxY = Math.Max(newShape.Vertex1.Y, newShape.Vertex2.Y);

            // Do not allow a shape which doesn't have a column and a row on the raster
            bool returnValue = true;
            if ((Math.Abs(minX - maxX) < PlacementRaster.RasterGridSize.X) ||
               (Math.Abs(minY - maxY) < PlacementRaster.RasterGridSize.Y))
            {
               returnValue = false;
            }

            if (NewLightFixture.Shape.Area == 0)
            {
               returnValue = false;
            }

            if (returnValue)
            {
               returnValue = base.IsNewLightFixtureValid();
            }
            return returnValue;
         }

         /// <summary>
         /// Builds a GeometryChecker2 over the view. The new fixture is passed among the elements
         /// to check unless it is null or ignoreNewElement is true, and NewLightFixture is always
         /// passed as the last argument. Errors are highlighted even when the check fails, so every
         /// call refreshes the visual feedback; the checker is handed out for use by
         /// EndNewLightFixture.
         /// </summary>
         public override bool CheckGeometry2(bool ignoreNewElement, out GeometryChecker2 geometryChecker)
         {
            // Show geometry errors of the new Light Fixture in the POV
            geometryChecker = new GeometryChecker2(PlanningView, NewLightFixture != null && ignoreNewElement == false ? new IPlanElement[] { NewLightFixture } : null, NewLightFixture);
            bool returnValue = geometryChecker.Check();

            // Highlight the geometry errors
            geometryChecker.HighlightGeometryErrors();
            return returnValue;
         }
         #endregion

         #region Properties
         /// <summary>
         /// Cursors the base class can show for a valid or an invalid position.
         /// </summary>
         public override System.Windows.Forms.Cursor ValidCursor
         {
            get
            {
               return CustomCursors.RectangleLightFixture_Cross;
            }
         }

         public override System.Windows.Forms.Cursor InvalidCursor
         {
            get
            {
               return CustomCursors.RectangleLightFixture_Cross_Invalid;
            }
         }
         #endregion
      }
   }
}
