/*
 * Singleton tool for placing and sizing the current floor's background image with four corner drag
 * handles. Activate builds one handle per corner and adds them to the view's element tree. It then
 * subscribes to undo and redo so the handles follow restored image bounds, places them and enters
 * the Default state; Deactivate undoes each of these steps. UpdateDragHandlePositions takes every
 * corner from the floor's background image bounds and shows the handles only while the image is
 * visible. MouseStartLocation and StartImageBounds hold where a drag began, for the tool's states,
 * and CurrentDragHandleEditElement keeps at most one handle flagged as current.
 */
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Controls.PlanningView.Tools.BackgroundTool.States;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections.Commands;
using DaliControl.Resources.Controls.PlanningView.Tools;
using DaliControl.Util;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Forms;
using GeometryLib;
using DaliControl.Core.LightFixtures;
using ExprLib;
using System;

namespace DaliControl.Controls.PlanningView.Tools.BackgroundTool
{
  #region Tool

  /// <summary>
  /// Tool that allows the user to work with background images
  /// </summary>
  [Tool(typeof(NewToolBitmaps), "BackgroundImageTool", typeof(NewToolStrings), "BackgroundTool_Caption", typeof(NewToolStrings), "BackgroundTool_Tooltip", ToolGroupEnum.BackgroundTools, SortKey = "60 BackgroundTool", BeginGroup = false, HelpTopicName = "background_image_tool.htm")]
  class BackgroundTool : BaseStateTool
  {
    #region Fields

    /// <summary>
    /// Created on first use by Instance; the constructor is private, so every caller shares this
    /// one object.
    /// </summary>
    private static BackgroundTool instance;

    /// <summary>
    /// Mouse position and image bounds recorded for a drag; nothing in this class reads them, they
    /// are only passed through the public properties below.
    /// </summary>
    private System.Drawing.Point mouseStartLocation;
    private GeometryLib.RectangleD startImageBounds;
    /// <summary>
    /// One handle per corner, keyed by corner; filled in Activate and emptied in Deactivate, so
    /// UpdateDragHandlePositions, which indexes all four keys, must only run between those two
    /// calls.
    /// </summary>
    private Dictionary<BackgroundImageDragHandleEditElement.DragHandleID, BackgroundImageDragHandleEditElement> dragHandles
      = new Dictionary<BackgroundImageDragHandleEditElement.DragHandleID, BackgroundImageDragHandleEditElement>();
    private BackgroundImageDragHandleEditElement currentDragHandleEditElement;

    #endregion

    #region Constructors

    /// <summary>
    /// Registers the three states the tool can switch between; Activate always starts in Default.
    /// </summary>
    private BackgroundTool()
    {
      RegisterState(Default.Instance);
      RegisterState(MoveDragHandle.Instance);
      RegisterState(MoveImage.Instance);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Undo or redo can change the floor's background image bounds without going through the
    /// handles, so the handles are placed again after either one.
    /// </summary>
    private void CommandManager_UndoRedoPerformed(object sender, EventArgs e)
    {
      UpdateDragHandlePositions();
    }

    public override void Activate()
    {
      PlanningView.Cursor = CustomCursors.BackgroundImage_Default;

      // New handle objects are built on every activation, because Deactivate disposes and clears
      // the previous ones.
      dragHandles[BackgroundImageDragHandleEditElement.DragHandleID.NorthWest] = new BackgroundImageDragHandleEditElement(
        PlanningView, BackgroundImageDragHandleEditElement.DragHandleID.NorthWest
        );

      dragHandles[BackgroundImageDragHandleEditElement.DragHandleID.NorthEast] = new BackgroundImageDragHandleEditElement(
        PlanningView, BackgroundImageDragHandleEditElement.DragHandleID.NorthEast
        );

      dragHandles[BackgroundImageDragHandleEditElement.DragHandleID.SouthEast] = new BackgroundImageDragHandleEditElement(
        PlanningView, BackgroundImageDragHandleEditElement.DragHandleID.SouthEast
        );

      dragHandles[BackgroundImageDragHandleEditElement.DragHandleID.SouthWest] = new BackgroundImageDragHandleEditElement(
        PlanningView, BackgroundImageDragHandleEditElement.DragHandleID.SouthWest
        );

      foreach (var pair in dragHandles)
      {
        PlanningView.PVDomTree.Add(null, pair.Value);
      }

      // The matching unsubscribe in Deactivate matters because the tool is a singleton: without
      // it, each later activation would add another handler and the handles would be updated
      // several times per undo.
      CommandManager.Instance.AfterUndo += CommandManager_UndoRedoPerformed;
      CommandManager.Instance.AfterRedo += CommandManager_UndoRedoPerformed;

      // Places the handles before the first state runs, so they start at the image corners.
      UpdateDragHandlePositions();

      GotoState(Default.Instance);
    }

    public override void Deactivate()
    {
      // The current state is left first, while the handles still exist.
      GotoState(null);

      CommandManager.Instance.AfterUndo -= CommandManager_UndoRedoPerformed;
      CommandManager.Instance.AfterRedo -= CommandManager_UndoRedoPerformed;

      // Each handle is taken out of the tree and then disposed; clearing the dictionary afterwards
      // lets the next Activate start from an empty map.
      foreach (var pair in dragHandles)
      {
        PlanningView.PVDomTree.Remove(pair.Value);
        pair.Value.Dispose();
      }

      dragHandles.Clear();
      PlanningView.Cursor = Cursors.Default;
    }


    public override void Reset()
    {
      PlanningView.Cursor = CustomCursors.BackgroundImage_Default;
    }

    /// <summary>
    /// Returns without change when the tool has no view. Example: bounds X=10, Y=20, Width=100,
    /// Height=50 give NorthWest (10,20), NorthEast (110,20), SouthEast (110,70) and SouthWest
    /// (10,70).
    /// </summary>
    public void UpdateDragHandlePositions()
    {
      if(PlanningView == null)
      {
        return;
      }

      Vec2 topLeft = new Vec2(PlanningView.CurrentFloor.BackgroundImageBounds.X, PlanningView.CurrentFloor.BackgroundImageBounds.Y);
      Vec2 bottomRight = new Vec2(
        PlanningView.CurrentFloor.BackgroundImageBounds.X + PlanningView.CurrentFloor.BackgroundImageBounds.Width,
        PlanningView.CurrentFloor.BackgroundImageBounds.Y + PlanningView.CurrentFloor.BackgroundImageBounds.Height
        );
      dragHandles[BackgroundImageDragHandleEditElement.DragHandleID.NorthWest].Position = new Vec2(topLeft.X, topLeft.Y);
      dragHandles[BackgroundImageDragHandleEditElement.DragHandleID.NorthEast].Position = new Vec2(bottomRight.X, topLeft.Y);
      dragHandles[BackgroundImageDragHandleEditElement.DragHandleID.SouthEast].Position = new Vec2(bottomRight.X, bottomRight.Y);
      dragHandles[BackgroundImageDragHandleEditElement.DragHandleID.SouthWest].Position = new Vec2(topLeft.X, bottomRight.Y);

      // All four handles share the floor's image visibility flag, so hiding the image hides every
      // handle too.
      dragHandles[BackgroundImageDragHandleEditElement.DragHandleID.NorthWest].Visible = PlanningView.CurrentFloor.BackgroundImageVisible;
      dragHandles[BackgroundImageDragHandleEditElement.DragHandleID.NorthEast].Visible = PlanningView.CurrentFloor.BackgroundImageVisible;
      dragHandles[BackgroundImageDragHandleEditElement.DragHandleID.SouthEast].Visible = PlanningView.CurrentFloor.BackgroundImageVisible;
      dragHandles[BackgroundImageDragHandleEditElement.DragHandleID.SouthWest].Visible = PlanningView.CurrentFloor.BackgroundImageVisible;

      foreach (var pair in dragHandles)
      {
        // Tells the tree about each handle so it picks up the new position and visibility.
        PlanningView.PVDomTree.UpdateInTree(pair.Value);
      }
    }

    #endregion

    #region Properties

    public static BackgroundTool Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new BackgroundTool();
        }

        return instance;
      }
    }

    /// <summary>
    /// Setting a different handle clears Current on the old one before flagging the new one;
    /// setting the same handle again does nothing, and setting null only clears the old flag.
    /// </summary>
    public BackgroundImageDragHandleEditElement CurrentDragHandleEditElement
    {
      set
      {
        if(currentDragHandleEditElement != value)
        {
          if(currentDragHandleEditElement != null)
          {
            currentDragHandleEditElement.Current = false;
          }
          
          currentDragHandleEditElement = value;
          
          if(currentDragHandleEditElement != null)
          {
            currentDragHandleEditElement.Current = true;
          }
        }
      }
      get
      {
        return currentDragHandleEditElement;
      }
    }

    public System.Drawing.Point MouseStartLocation
    {
      get
      {
        return mouseStartLocation;
      }
      set
      {
        mouseStartLocation = value;
      }
    }

    public GeometryLib.RectangleD StartImageBounds
    {
      get
      {
        return startImageBounds;
      }
      set
      {
        startImageBounds = value;
      }
    }

    #endregion
  }

  #endregion
}
