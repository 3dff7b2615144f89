/*
 * Creates helper lines inside a room and drags their end points, checking the plan's geometry at
 * every step. StartNewLine puts a new line into the view tree as a live preview and UpdateNewLine
 * stretches it. EndNewLine either turns it into undoable add, placement and selection commands or
 * drops it, and CancelNewLine discards it. End point drags follow the same pattern: BeginNodeDrag,
 * then UpdateNodeDrag, then EndNodeDrag or CancelNodeDrag. The newHelperLine and drag fields hold
 * the work in progress between these calls, and suppressReset skips the one Reset that follows a
 * command the tool adds itself.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.HelperLines;
using DaliControl.Core.Names;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.Shapes;
using DaliControl.Core.Shapes.Commands;
using DaliControl.Forms;
using GeometryLib;
using DaliControl.Util;

namespace DaliControl.Controls.PlanningView.Tools.HelperLineTool
{
  [Tool(typeof(Resources.Controls.PlanningView.Tools.NewToolBitmaps), "HelperLineTool", typeof (Resources.Controls.PlanningView.Tools.NewToolStrings), "NewHelperLineTool_Caption", typeof (Resources.Controls.PlanningView.Tools.NewToolStrings), "NewHelperLineTool_Tooltip", ToolGroupEnum.DoorTools, SortKey = "36 NewHelperLineTool2", BeginGroup = false, HelpTopicName = "door_window_tool.htm")]
  internal class HelperLineTool : BaseStateTool, IPlanElementTool
  {
    private static HelperLineTool instance;

    /// <summary>
    /// Set by StartNewLine even when that returns false. Cleared only by EndNewLine and
    /// CancelNewLine.
    /// </summary>
    private IHelperLine newHelperLine;

    /// <summary>
    /// One-shot flag. It is set just before the tool adds a command, and the next Reset clears it
    /// and returns without touching the tool.
    /// </summary>
    private bool suppressReset;

    private HelperLineDragHandleEditElement currentDragHandle;

    /// <summary>
    /// The fields from here to dragStartShape are captured by BeginNodeDrag. They hold the pressed
    /// mouse position in view pixels, the vertex index (0 start, 1 end), the line, that vertex's
    /// logical start position and a clone of the whole shape.
    /// </summary>
    private Point dragStartMouseLocation;

    private int dragPointIndex;
    private IHelperLine dragHelperLine;
    private Vec2 dragStartPointLocation;
    private IShape dragStartShape;

    /// <summary>
    /// Only stored here for the states; the tool itself never reads these two fields.
    /// </summary>
    private bool mouseIsDown;
    private Point mouseStartLocation;

    private HelperLineTool()
    {
      RegisterState(States.Default.Instance);
      RegisterState(States.Drawing.Instance);
      RegisterState(States.MoveDragHandle.Instance);
      RegisterState(States.PreMove.Instance);
    }

    public override void Activate()
    {
      GotoState(States.Default.Instance);
    }

    public override void Deactivate()
    {
      // The state machine is left first, then any unfinished line is discarded so no preview stays
      // in the view tree.
      GotoState(null);

      if (newHelperLine != null)
      {
        CancelNewLine();
      }
    }

    public override void Reset()
    {
      // This skips exactly one Reset after the tool added a command, so that Reset cannot cancel
      // the tool's own work.
      if (suppressReset)
      {
        suppressReset = false;
        return;
      }

      if (newHelperLine != null)
      {
        CancelNewLine();
      }
      GotoState(States.Default.Instance);
    }

    public static HelperLineTool Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new HelperLineTool();
        }
        return instance;
      }
    }

    public bool StartNewLine(IRoom room, Vec2 point)
    {
      // get snapped to raster position
      point = PlacementRaster.SnapToRaster(point);

      // create new helper line element
      newHelperLine = new HelperLine();
      newHelperLine.Name = NamingService.CreateNewName(DaliControl.Resources.Controls.PlanningView.Tools.HelperLineTool.HelperLine, newHelperLine.NamespaceID);
      // The line takes its building and floor from the room and is placed under that room, so room
      // is dereferenced and cannot be null.
      newHelperLine.Placement = new Placement(room.Placement.Building,
                                                       room.Placement.Floor,
                                                       room,
                                                       null);

      // Both ends start at the snapped click point, a zero-length line that UpdateNewLine
      // stretches by moving vertex 1.
      ILineShape shape = (ILineShape)ShapeFactory.CreateNewShape(ShapeType.Line);
      shape.Start = point;
      shape.End = point;
      newHelperLine.Shape = shape;

      newHelperLine.Color = PlanningView.NewHelperLineColor;
      newHelperLine.LineWidth = PlanningView.NewHelperLineLineWidth;

      // special case, this tool needs access to placement 
      // to check the valid geometry
      if (CheckGeometry(newHelperLine))
      {
      // Only a line that passes the check gets edit elements. Its drag handles are made visible
      // while drawing, and the context menu stays locked until EndNewLine or CancelNewLine.
      PlanningView.PVDomTree.CreateAndAddEditElementsForPlanElement(newHelperLine, PlanningView);
      foreach (var editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(newHelperLine))
      {
        if (editElement is HelperLineDragHandleEditElement)
        {
          editElement.Visible = true;
        }
      }
      PlanningView.LockContextMenu();

      return true;
      }
      // On failure the line is never added to the view tree, yet newHelperLine still refers to it.
      return false;
    }

    public bool UpdateNewLine(Vec2 point)
    {
      // get snapped to raster position
      point = PlacementRaster.SnapToRaster(point);

      // Invalidate existing edit elements
      foreach (var editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(newHelperLine))
      {
        // Invalidating before the change and again after it repaints both the old and the new area
        // of the line.
        editElement.Invalidate();
      }

      // resize element
      ShapeVertex[] vertices = newHelperLine.Shape.GetVertices();
      // Only vertex 1, the end point, follows the pointer. Vertex 0 stays where StartNewLine put
      // it.
      vertices[1].Position = point;

      // Invalidate edit elements
      foreach (var editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(newHelperLine))
      {
        editElement.Invalidate();
      }

      PlanningView.UpdateDragHandlesAndLabelForPlanElement(newHelperLine);

      // The result only tells the caller whether the current line is valid. The line is kept
      // either way until EndNewLine checks again.
      return CheckGeometry(newHelperLine);
    }

    public void EndNewLine()
    {
      // Invalidate edit elements
      foreach (var editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(newHelperLine))
      {
        editElement.Invalidate();
      }

      // remove from tree, follow up commands will add to tree
      this.PlanningView.PVDomTree.Remove(newHelperLine);

      // execute add and init commands if valid, else abort the creation
      ShapeVertex[] vertices = newHelperLine.Shape.GetVertices();
      // A zero-length line, such as a click without a drag, is dropped, and so is one that fails
      // the check.
      if (vertices[0].Position != vertices[1].Position
         && CheckGeometry(newHelperLine))
      {
        using (new UpdateLock(PlanningView))
        {
          var addHelperLine = new AddPlanElementCommand();
          addHelperLine.NewPlanElement = newHelperLine;
          addHelperLine.ParentBuilding = newHelperLine.Placement.Building;
          // Set before the first command is added, so the next Reset call is skipped instead of
          // cancelling this tool.
          suppressReset = true;
          CommandManager.Instance.Add(addHelperLine);

          var setPlanElementPlacement = new SetPlanElementPlacementCommand();
          // The command gets its own clone of the placement, not the line's instance.
          setPlanElementPlacement.NewPlacement = newHelperLine.Placement.Clone() as Placement;
          setPlanElementPlacement.PlanElement = newHelperLine;
          CommandManager.Instance.Add(setPlanElementPlacement);

          // clear selection
          var commandClearSelection = new ClearSelectionCommand();
          commandClearSelection.Selection = SelectionManager.Instance.Get("Default");
          CommandManager.Instance.Add(commandClearSelection);

          // add element to selection
          var commandAddToSelection = new AddToSelectionCommand();
          commandAddToSelection.Selection = SelectionManager.Instance.Get("Default");
          commandAddToSelection.Selectables = new ISelectable[] { newHelperLine };
          CommandManager.Instance.Add(commandAddToSelection);

          CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningView.Tools.HelperLineTool.AddHelperLine);

          
          PlanningView.UpdateDrawing();
        }
      }
      else
      {
        // removal from tree leaves an empty room on this level
        // the edit elements for the parent room must be invalidated
        foreach (var editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(newHelperLine.Placement.Room))
        {
          editElement.Invalidate();
        }

        // Passing null reruns the check without the discarded line and highlights the result
        // again.
        CheckGeometry(null);
        PlanningView.UpdateDrawing();
      }

      // Cleared on both paths, which also makes SetColor and SetLineWidth return false and NewLine
      // and PlanElement return null.
      newHelperLine = null;
      PlanningView.UnlockContextMenu();
    }

    public void CancelNewLine()
    {
      // Invalidate edit elements
      foreach (var editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(newHelperLine))
      {
        editElement.Invalidate();
      }

      // remove element from tree
      PlanningView.PVDomTree.Remove(newHelperLine);

      // update drawing
      CheckGeometry(null);
      PlanningView.UpdateDrawing();

      newHelperLine = null;
      // Unlocks the menu that StartNewLine locked, matching the unlock in EndNewLine.
      PlanningView.UnlockContextMenu();
    }

    public void BeginNodeDrag(HandledMouseEventArgs e, HelperLineDragHandleEditElement helperLineDragHandleEditElement)
    {
      dragStartMouseLocation = e.Location;

      // Any handle id other than Start maps to vertex 1, the end point.
      dragPointIndex = helperLineDragHandleEditElement.Id == HelperLineDragHandleEditElement.HelperLineDragHandleId.Start ? 0 : 1;
      dragHelperLine = helperLineDragHandleEditElement.HelperLine;

      ShapeVertex[] vertices = dragHelperLine.Shape.GetVertices();
      dragStartPointLocation = vertices[dragPointIndex].Position;
      // The clone is taken before any movement. It is what the line returns to on cancel, on an
      // invalid drop, and just before the command is added.
      dragStartShape = (IShape)((ICloneable)dragHelperLine.Shape).Clone();
    }

    public void UpdateNodeDrag(HandledMouseEventArgs e)
    {
      // The mouse delta in view pixels is added to the vertex's start position converted to
      // pixels. For example, a vertex at pixel (100, 50), pressed at (103, 52) and now at (113,
      // 47), gives delta (10, -5) and new pixel (110, 45), which is then converted to logical
      // units and snapped.
      PointF movementDelta = new PointF(e.X - dragStartMouseLocation.X,
        e.Y - dragStartMouseLocation.Y);
      PointF helperLinePointLocation = PlanningView.LogicalToPhysical(dragStartPointLocation);
      PointF newLocation = new PointF(helperLinePointLocation.X + movementDelta.X,
        helperLinePointLocation.Y + movementDelta.Y);
      Vec2 pointLogicalLocation = PlanningView.PhysicalToLogical(newLocation);
      pointLogicalLocation = PlacementRaster.SnapToRaster(pointLogicalLocation);

      ShapeVertex[] vertices = dragHelperLine.Shape.GetVertices();

      // Invalidate edit elements
      foreach (var editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(dragHelperLine))
      {
        editElement.Invalidate();
      }

      vertices[dragPointIndex].Position = pointLogicalLocation;

      // Invalidate edit elements
      foreach (var editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(dragHelperLine))
      {
        editElement.Invalidate();
      }

      this.PlanningView.UpdateDragHandlesAndLabelForPlanElement(dragHelperLine);

      // With null, the check covers the plan with the line as it is already moved. The cursor
      // shows whether a drop now would be accepted.
      if (CheckGeometry(null))
      {
        PlanningView.Cursor = CustomCursors.NewHelperLine_Cross;
      }
      else
      {
        PlanningView.Cursor = CustomCursors.NewHelperLine_Cross_Invalid;
      }
    }

    public void EndNodeDrag(HandledMouseEventArgs e)
    {
      if (CheckGeometry(null))
      {
        SetShapeCommand command = new SetShapeCommand();
        command.PlanElement = dragHelperLine;
        // The new shape is cloned into the command. The line is then set back to dragStartShape
        // before the command is added.
        command.NewShape = (IShape)((ICloneable)dragHelperLine.Shape).Clone();

        // BeginUpdate and EndUpdate enclose the invalidation, the shape reset and the command.
        PlanningView.BeginUpdate();

        // Invalidate edit elements
        foreach (var editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(dragHelperLine))
        {
          editElement.Invalidate();
        }

        dragHelperLine.Shape = dragStartShape;

        // Invalidate edit elements
        foreach (var editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(dragHelperLine))
        {
          editElement.Invalidate();
        }

        suppressReset = true;

        CommandManager.Instance.Add(command);
        CommandManager.Instance.SetMarker(DaliControl.Resources.Controls.PlanningView.Tools.HelperLineTool.MoveLinePoint);

        PlanningView.EndUpdate();
      }
      else
      {
        // Invalidate edit elements
        foreach (var editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(dragHelperLine))
        {
          editElement.Invalidate();
        }

        // An invalid drop puts back the start shape and adds no command.
        dragHelperLine.Shape = dragStartShape;

        // Invalidate edit elements
        foreach (var editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(dragHelperLine))
        {
          editElement.Invalidate();
        }

        PlanningView.UpdateDrawing();
        CheckGeometry(null);
      }
    }

    public void CancelNodeDrag()
    {
      // Invalidate edit elements
      foreach (var editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(dragHelperLine))
      {
        editElement.Invalidate();
      }

      // Cancelling restores the start shape exactly like an invalid drop, with no command.
      dragHelperLine.Shape = dragStartShape;

      // Invalidate edit elements
      foreach (var editElement in PlanningView.PVDomTree.GetEditElementsForPlanElement(dragHelperLine))
      {
        editElement.Invalidate();
      }

      PlanningView.UpdateDrawing();
      CheckGeometry(null);
    }

    public bool CheckGeometry(IHelperLine newHelperLine)
    {
      // The new line, if any, is the only extra element given to the checker; with null, the plan
      // is checked as it stands. Errors are highlighted on every call, whether or not the check
      // passes.
      var checker = new GeometryChecker2(PlanningView,
                                 (newHelperLine == null ? null : new[] { newHelperLine }), newHelperLine, -1, null);
      bool success = checker.Check();
      checker.HighlightGeometryErrors();

      return success;
    }

    public HelperLineDragHandleEditElement CurrentDragHandle
    {
      get
      {
        return currentDragHandle;
      }
      set
      {
        // Only the Current flags change here; nothing is invalidated or redrawn.
        if (currentDragHandle != value)
        {
          if (currentDragHandle != null)
          {
            currentDragHandle.Current = false;
          }

          currentDragHandle = value;

          if (currentDragHandle != null)
          {
            currentDragHandle.Current = true;
          }
        }
      }
    }

    public IHelperLine NewLine
    {
      get
      {
        return newHelperLine;
      }
    }

    public bool SetColor(DaliControl.Core.Color color)
    {
      // Works only on a line still being drawn; when there is none, it returns false and changes
      // nothing.
      if (this.newHelperLine != null)
      {
        this.newHelperLine.Color = color;
        return true;
      }
      return false;
    }

    public bool SetLineWidth(float lineWidth)
    {
      // Like SetColor, this returns false when no line is in progress.
      if (this.newHelperLine != null)
      {
        this.newHelperLine.LineWidth = lineWidth;
        return true;
      }
      return false;
    }

    public IPlanElement PlanElement
    {
      get
      {
        // The line being drawn, or null when none is in progress.
        return newHelperLine;
      }
    }

    public bool MouseIsDown
    {
      get
      {
        return this.mouseIsDown;
      }
      set
      {
        this.mouseIsDown = value;
      }
    }

    public Point MouseStartLocation
    {
      get
      {
        return this.mouseStartLocation;
      }
      set
      {
        this.mouseStartLocation = value;
      }
    }

    public ResourceManager Resources
    {
      get
      {
        // The tool's strings come from the HelperLineTool resource class, the same one used for
        // the line name and the command markers.
        return DaliControl.Resources.Controls.PlanningView.Tools.HelperLineTool.ResourceManager;
      }
    }
  }
}
