/*
 * Implements the rectangle-drawing tool as one shared instance whose registered states drive a
 * drag gesture. BeginNewRoom snaps the press point to the raster and builds a room whose two
 * vertices sit on that point. UpdateNewRoom then moves only the second vertex and flags the room
 * as an error while it is smaller than one grid cell or fails the geometry check. EndNewRoom puts
 * the corners in min/max order and commits the room through add and selection commands. NewRoom
 * and SuppressReset carry state between these calls, so Update and End must follow a successful
 * Begin, since both dereference NewRoom.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using DaliControl.Core.PlanElements;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Rooms;
using DaliControl.Core;
using DaliControl.Util;
using GeometryLib;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core.Shapes;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Commands;
using DaliControl.Core.Names;
using DaliControl.Core.GeometryCheck;
using DaliControl.Controls.PlanningView.Tools;

namespace DaliControl.Controls.PlanningView.Tools.RectangleRoomTool
{
  /// <summary>
  /// Tool to create a new rectangular room in the planning view.
  /// </summary>
  [Tool(typeof(Resources.Controls.PlanningView.Tools.NewToolBitmaps), "NewRectangleRoomTool",
    typeof(Resources.Controls.PlanningView.Tools.NewToolStrings), "NewRectangleRoomTool_Caption",
    typeof(Resources.Controls.PlanningView.Tools.NewToolStrings), "NewRectangleRoomTool_Tooltip",
    toolGroupKey: ToolGroupEnum.RoomTools, SortKey = "11 NewRectangleRoomTool2", HelpTopicName="room_tool.htm")]
  class RectangleRoomTool : BaseRoomTool, IGeometryCheckableTool
  {
    /// <summary>
    /// Created on first access of Instance and reused afterwards.
    /// </summary>
    private static RectangleRoomTool instance;

    /// <summary>
    /// Private, so the only instance comes from Instance; registers the five states this tool
    /// switches between.
    /// </summary>
    private RectangleRoomTool()
      : base()
    {
      RegisterState(States.Default.Instance);
      RegisterState(States.Drawing.Instance);
      RegisterState(States.MoveDragHandle.Instance);
      RegisterState(States.PreMove.Instance);
      RegisterState(States.Selecting.Instance);
    }

    #region Overriden methods and properties.

    /// <summary>
    /// Every activation starts in Default, whatever state the previous session ended in.
    /// </summary>
    public override void Activate()
    {
      GotoState(States.Default.Instance);
    }

    /// <summary>
    /// Leaves the state machine first, then discards a room still being drawn so no half-built room
    /// outlives the tool.
    /// </summary>
    public override void Deactivate()
    {
      GotoState(null);
      if (NewRoom != null)
      {
        CancelNewRoom();
      }
    }

    /// <summary>
    /// SuppressReset is set just before this tool adds its own commands; the next Reset only clears
    /// the flag instead of cancelling NewRoom, and later resets cancel as usual.
    /// </summary>
    public override void Reset()
    {
      if (SuppressReset == true)
      {
        SuppressReset = false;
      }
      else
      {
        if (NewRoom != null)
        {
          CancelNewRoom();
        }
      }
    }

    #endregion

    #region Helper methods.

    /// <summary>
    /// Start to create a new room.
    /// </summary>
    /// <param name="e">Event arguments of the associated mouse move event.</param>
    public bool BeginNewRoom(System.Windows.Forms.HandledMouseEventArgs e)
    {
      // Screen point converted to plan coordinates and snapped, so the fixed corner always lies on
      // the raster.
      Vec2 v1 = PlanningView.PhysicalToLogical(new PointF(e.X, e.Y));
      v1 = PlacementRaster.SnapToRaster(v1);

      NewRoom = new Room();
      NewRoom.Name = String.Empty;
      NewRoom.Placement = new Placement(PlanningView.CurrentBuilding, PlanningView.CurrentFloor, null, null);
      NewRoom.PlanElementType = PlanElementType.Rectangle; /// Type of an element is for instance used in the structural tree model.
      IRectangularShape shape = (IRectangularShape)ShapeFactory.CreateNewShape(ShapeType.Rectangle);
      NewRoom.Shape = shape;
      shape.Vertex1 = v1;  /// This first vertex never changes. On any mouse movement the second vertex is changed to the current position.
      // Both vertices start equal, so the room begins with zero area and fails the size rules
      // until the mouse moves.
      shape.Vertex2 = v1;
      NewRoom.Color = PlanningView.NewRoomColor;
      NewRoom.LineWidth = PlanningView.NewRoomLineWidth;

      GeometryChecker2 checker;
      // The check includes NewRoom; only if it passes are edit elements created and the drag
      // handles shown.
      bool geometryValid = CheckGeometry2(false, out checker);
      if (geometryValid)
      {
        /// Now that we have the correct size create the edit elements and perform the first placement update.
        /// Updating the placements needs the real object in the tree.
        PlanningView.PVDomTree.CreateAndAddEditElementsForPlanElement(NewRoom, PlanningView); /// Create all edit elements the room needs.
        /// Display drag handles of the room, so we see what we are doing.
        foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewRoom))
        {
          if (editElement is PlanElementDragHandleEditElement)
          {
            editElement.Visible = true;
          }
        }

        // The context menu stays locked until EndNewRoom unlocks it after a valid end.
        PlanningView.LockContextMenu();
      }
      else
      {
        NewRoom = null;  /// Declares the element as invalid, however it is still present in the colleciton as QuaviVo demands.
        // Checked again with ignoreNewElement true, so the highlighting reflects the plan without
        // the rejected room; false is returned.
        CheckGeometry2(true, out checker);
      }

      return geometryValid;
    }

    /// <summary>
    /// Update the new room, so it has the right second vertex, so shhow it's actual size.
    /// </summary>
    /// <param name="e">Event arguments of the associated mouse move event.</param>
    public bool UpdateNewRoom(System.Windows.Forms.HandledMouseEventArgs e)
    {
      // Only the second corner follows the mouse; Vertex1 is read back from the shape, so the
      // anchor never moves during the drag.
      Vec2 v1 = PlanningView.PhysicalToLogical(new PointF(e.X, e.Y));
      v1 = PlacementRaster.SnapToRaster(v1);
      
      IRectangularShape shape = NewRoom.Shape as IRectangularShape;
      double x1 = shape.Vertex1.X;
      double y1 = shape.Vertex1.Y;
      double x2 = v1.X;
      double y2 = v1.Y;
      bool geometryValid = true;

      using (UpdateLock updateLock = new UpdateLock(PlanningView))
      {
        // Each side must span at least one grid cell, e.g. grid 0.5 by 0.5, anchor (0,0), cursor
        // snapped to (2,0): the height is 0 < 0.5, so the room is invalid even though the width is
        // fine. The shape is still resized below, so the user sees it.
        if (Math.Abs(x1 - x2) < PlacementRaster.RasterGridSize.X || Math.Abs(y1 - y2) < PlacementRaster.RasterGridSize.Y)
        {
          geometryValid = false;
        }

        /// First make sure all associated edit elements are invalidated, so a big part of the drawing gets refreshed right away.
        foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewRoom))
        {
          // Invalidating before and after the vertex change repaints both the old and the new
          // outline.
          editElement.Invalidate();
        }
        /// Now do thechange to see new size.
        shape.Vertex1 = new Vec2(x1, y1);
        shape.Vertex2 = new Vec2(x2, y2);
        /// Now again make sure the changes will propogate to the PlanningView.
        foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewRoom))
        {
          editElement.Invalidate();
        }

        /// Update all drag handles and fix their visibility.
        PlanningView.UpdateDragHandlesAndLabelForPlanElement(NewRoom);
        PlanningView.UpdateDragHandleVisibilitiesForPlanElement(NewRoom);

        // The full geometry check runs only for rectangles of at least one grid cell; placement
        // changes are only highlighted, not applied, while dragging.
        if (geometryValid == true)
        {
          GeometryChecker2 geometryChecker;
          geometryValid = CheckGeometry2(false, out geometryChecker);
          UpdateDevicePlacements2(geometryChecker, true);
        }

        /// If something is wrong make sure it gets reported in the graphical
        /// user interface
        geometryValid &= NewRoom.Shape.Area > 0;
        // A positive area is also required; any failure flags every edit element of the room as an
        // error for display.
        if (geometryValid == false)
        {
          foreach (IEditElement editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(NewRoom))
          {
            editElement.Error = true;
          }
        }
      }

      return geometryValid;
    }

    /// <summary>
    /// Put in all changes so we need a QuaviVo command, to really create the shape.
    /// </summary>
    /// <param name="e">Event arguments of the associated mouse move event.</param>
    public void EndNewRoom(System.Windows.Forms.HandledMouseEventArgs e)
    {
      GeometryChecker2 geometryChecker;
      // On release the room is checked once more with itself included; if that check fails the
      // room is cancelled instead of committed.
      bool geometryValid = CheckGeometry2(false, out geometryChecker);
      if (geometryValid == true)
      {
        Vec2 v1 = PlanningView.PhysicalToLogical(new PointF(e.X, e.Y));
        v1 = PlacementRaster.SnapToRaster(v1);
        // The corners are put in order so Vertex1 is the minimum and Vertex2 the maximum, e.g.
        // anchor (3,1) and release (1,4) give Vertex1 (1,1) and Vertex2 (3,4).
        IRectangularShape shape = NewRoom.Shape as IRectangularShape;

        /// Let's create a new command to perform the adding command.
        double x1 = Math.Min(v1.X, shape.Vertex1.X);
        double y1 = Math.Min(v1.Y, shape.Vertex1.Y);
        double x2 = Math.Max(v1.X, shape.Vertex1.X);
        double y2 = Math.Max(v1.Y, shape.Vertex1.Y);

        // If the release snaps back onto the anchor, nothing is committed and NewRoom is left as
        // it is.
        if (x1 != x2 || y1 != y2)
        {
          using (UpdateLock updateLock = new UpdateLock(PlanningView))
          {
            shape.Vertex1 = new Vec2(x1, y1);
            shape.Vertex2 = new Vec2(x2, y2);

            /// Remove it from the colleciton, so it is not in there twice.
            PlanningView.PVDomTree.Remove(NewRoom);

            /// Set the corrrect name
            NewRoom.Name = NamingService.CreateNewName(Resources.Controls.PlanningView.Tools.NewRectangleRoomTool2.Room, NewRoom.NamespaceID);
            // The room was removed from the tree just above so that adding it through the command
            // does not leave it there twice.
            AddPlanElementCommand command = new AddPlanElementCommand();
            command.NewPlanElement = NewRoom;
            command.ParentBuilding = PlanningView.CurrentBuilding;
            // Set just before Add, so the next Reset does not cancel the room being committed.
            SuppressReset = true;
            CommandManager.Instance.Add(command);

            // A fresh checker without the new-element arguments checks the whole plan; placement
            // updates are applied only when that check passes.
            geometryChecker = new GeometryChecker2(this.PlanningView);
            bool geometryIntegrity = geometryChecker.Check();
            geometryChecker.HighlightGeometryErrors();
            if (geometryIntegrity == true)
            {
              geometryChecker.HighlightPlacementChanges();
              geometryChecker.PerformPlacementUpdates();
            }

            // The Default selection is cleared and then set to the new room, both as commands.
            ClearSelectionCommand clearSelectionCommand = new ClearSelectionCommand();
            clearSelectionCommand.Selection = SelectionManager.Instance.Get("Default");
            CommandManager.Instance.Add(clearSelectionCommand);

            AddToSelectionCommand addToSelectionCommand = new AddToSelectionCommand();
            addToSelectionCommand.Selection = SelectionManager.Instance.Get("Default");
            addToSelectionCommand.Selectables = new ISelectable[] { NewRoom };
            CommandManager.Instance.Add(addToSelectionCommand);

            // The marker with the add-room text is set only after all commands of this gesture
            // have been added.
            CommandManager.Instance.SetMarker(Resources.Controls.PlanningView.Tools.NewRectangleRoomTool2.AddNewRoom);

            // NewRoom is cleared, so a later Deactivate or Reset cannot cancel the committed room.
            NewRoom = null;
          }
        }

        // Reached after a successful check even when nothing was committed, so the lock from
        // BeginNewRoom is always released on this path.
        PlanningView.UnlockContextMenu();
      }
      else
      {
        CancelNewRoom();
      }
    }

    /// <summary>
    /// Check wether the new room is valid.
    /// </summary>
    /// <returns>True if the new room is valid; otherwise, false.</returns>
    public override bool IsNewRoomValid()
    {
      // The same min/max ordering as EndNewRoom makes the size test independent of drag direction.
      IRectangularShape shape = NewRoom.Shape as IRectangularShape;
      double x1 = Math.Min(shape.Vertex1.X, shape.Vertex2.X);
      double y1 = Math.Min(shape.Vertex1.Y, shape.Vertex2.Y);
      double x2 = Math.Max(shape.Vertex1.X, shape.Vertex2.X);
      double y2 = Math.Max(shape.Vertex1.Y, shape.Vertex2.Y);

      bool valid = true;
      if (Math.Abs(x1 - x2) < PlacementRaster.RasterGridSize.X || Math.Abs(y1 - y2) < PlacementRaster.RasterGridSize.Y)
      {
        valid = false;
      }

      /// Any room thats smaller than the raster grid is not valid.
      if (NewRoom.Shape.Area == 0)
      {
        valid = false;
      }

      // The base class rules are consulted only when the local size and area rules pass.
      if (valid) valid = base.IsNewRoomValid();
      return valid;
    }

    /// <summary>
    /// Update the placement of all devices that are affected.
    /// </summary>
    /// <param name="geometryChecker">Associated geometry checker that was recently performed.</param>
    public override void UpdateDevicePlacements2(GeometryChecker2 geometryChecker, bool highlightOnly)
    {
      using (UpdateLock updateLock = new UpdateLock(PlanningView))
      {
        geometryChecker.HighlightPlacementChanges();
        // highlightOnly true only shows the changes, as while dragging; false also applies them,
        // with SuppressReset set first.
        if (highlightOnly == false)
        {
          SuppressReset = true;
          geometryChecker.PerformPlacementUpdates();
        }
      }
    }

    #endregion

    #region IGeometryCheckable interface.

    public override Cursor ValidCursor
    {
      get
      {
        return CustomCursors.NewRectangleRoom_Cross;
      }
    }

    public override Cursor InvalidCursor
    {
      get
      {
        return CustomCursors.NewRectangleRoom_Cross_Invalid;
      }
    }

    /// <summary>
    /// With ignoreNewElement true, or no room yet, no element list is passed, but NewRoom is still
    /// passed as the second argument; errors are highlighted on every call.
    /// </summary>
    public override bool CheckGeometry2(bool ignoreNewElement, out GeometryChecker2 geometryChecker)
    {
      geometryChecker = new GeometryChecker2(this.PlanningView, 
        (NewRoom == null || ignoreNewElement == true) ? null : new IPlanElement[] { NewRoom }, NewRoom);
      bool valid = geometryChecker.Check();
      geometryChecker.HighlightGeometryErrors();

      return valid;
    }

    #endregion

    /// <summary>
    /// Built on first access, which also registers the tool's states once.
    /// </summary>
    public static RectangleRoomTool Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new RectangleRoomTool();
        }
        return instance;
      }
    }
  }
}
