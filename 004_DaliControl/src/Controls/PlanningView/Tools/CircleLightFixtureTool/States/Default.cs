/*
 * Idle state of the circle light fixture tool, which sorts each left press and each mouse move by
 * what is under the pointer, skipping room doors and windows. A press on an empty spot or on the
 * background image starts a new fixture and switches to Drawing. A press on a drag handle switches
 * to MoveDragHandle, and a press on a plan element or label makes that element the only entry in
 * the Default selection and moves to PreMove. Mouse moves only choose the cursor for the same
 * cases and flag the drag handle under the pointer as current.
 */
using System;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.LightFixtures.Commands;
using DaliControl.Util;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
namespace DaliControl.Controls.PlanningView.Tools.CircleLightFixtureTool.States
{
  #region Default

  /// <summary>
  /// Default state.
  /// Starts new light fixtures, drag handle moves and selections.
  /// </summary>
  internal sealed class Default : KeyArrowMoverBaseState<CircleLightFixtureTool>
  {
    #region Fields

    private static Default instance;

    /// <summary>
    /// Handle flagged in the last MouseMove; kept so its flag can be cleared when the pointer
    /// leaves it.
    /// </summary>
    private PlanElementDragHandleEditElement currentDragHandle = null;

    #endregion

    #region Constructors

    private Default()
    {
    }

    #endregion

    #region Methods

    public override void MouseDown(HandledMouseEventArgs e)
    {
      base.MouseDown(e);
      // Only the left button acts here; other buttons still get the base class handling above.
      if(e.Button != MouseButtons.Left)
      {
        return;
      }

      // Hit test for an edit element
      HitTestInfo hi = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows);
      switch(hi.Type)
      {
        case HitTestType.None:
        // The first hit test found nothing here, so a second one, with an extra true argument,
        // checks for a room or fixture under the pointer.
        case HitTestType.BackgroundImage:
          // Hit test for a room
          HitTestInfo tmpHit = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows, true);
          // Stays null when the second hit is not a plan element or the element is not a room;
          // BeginNewLightFixture then gets null.
          IRoom hitRoom = tmpHit.Type == HitTestType.PlanElement &&
            tmpHit.EditElement as PlanElementEditElement != null
            ? (tmpHit.EditElement as PlanElementEditElement).PlanElement as IRoom
            : null;

          bool hitLightFixture = tmpHit.Type == HitTestType.PlanElement &&
            tmpHit.EditElement as PlanElementEditElement != null &&
            (tmpHit.EditElement as PlanElementEditElement).PlanElement as ILightFixture != null;

          // A press on an existing fixture starts nothing and leaves the tool in Default.
          if(!hitLightFixture)
          {
            // Drawing is entered only when BeginNewLightFixture reports success; otherwise the
            // tool stays in Default.
            if(Tool.BeginNewLightFixture(e, hitRoom))
            {
              Tool.GotoState(Drawing.Instance);
              Tool.PlanningView.Cursor = CustomCursors.CircleLightFixture_Cross_Invalid;
            }
            else
            {
              Tool.PlanningView.Cursor = CustomCursors.CircleLightFixture_Cross_Invalid;
            }
          }
          break;

        case HitTestType.DragHandle:
          // The state changes before BeginNodeDrag is called; the handle passed is null if the hit
          // element is not a plan element drag handle.
          Tool.GotoState(MoveDragHandle.Instance);
          Tool.BeginNodeDrag(e, hi.EditElement as PlanElementDragHandleEditElement);
          break;

        case HitTestType.PlanElement:
        case HitTestType.Label:
          // Both selection commands and the state change run inside the update lock, which is
          // released when the using block ends.
          using(var updateLock = new UpdateLock(Tool.PlanningView))
          {
            IPlanElement planElement = Tool.PlanningView.PVDomTree.GetPlanElementForEditElement(hi.EditElement);

            // clear selection
            ClearSelectionCommand cmd = new ClearSelectionCommand();
            cmd.Selection = SelectionManager.Instance.Get("Default");
            // Clearing before adding leaves only the hit element selected in the Default
            // selection.
            CommandManager.Instance.Add(cmd);

            // select the hit plan element
            AddToSelectionCommand addCmd = new AddToSelectionCommand();
            addCmd.Selection = SelectionManager.Instance.Get("Default");
            addCmd.Selectables = new ISelectable[] { planElement };
            CommandManager.Instance.Add(addCmd);

            // go into premove state
            PreMove.Instance.MouseStartLocation = e.Location;
            Tool.GotoState(PreMove.Instance);
          }

          break;
      }
    }

    public override void MouseMove(HandledMouseEventArgs e)
    {
      base.MouseMove(e);
      // Uses the same tolerance and door and window filter as MouseDown.
      HitTestInfo hi = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows);

      // Stays null unless the pointer is over a drag handle, so moving off a handle clears its
      // flag at the end.
      PlanElementDragHandleEditElement newCurrentDragHandle = null;

      switch(hi.Type)
      {
        case HitTestType.None:
        case HitTestType.BackgroundImage:
          // Hit test for a room
          HitTestInfo tmpHit = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows, true);
          IRoom hitRoom = tmpHit.Type == HitTestType.PlanElement &&
            tmpHit.EditElement as PlanElementEditElement != null
            ? (tmpHit.EditElement as PlanElementEditElement).PlanElement as IRoom
            : null;

          // The invalid cross shows when the second hit finds a plan element that is not a room,
          // such as an existing fixture; an empty spot or a room shows the normal cross.
          if(tmpHit.Type == HitTestType.PlanElement && hitRoom == null)
          {
            Tool.PlanningView.Cursor = CustomCursors.CircleLightFixture_Cross_Invalid;
          }
          else
          {
            Tool.PlanningView.Cursor = CustomCursors.CircleLightFixture_Cross;
          }
          break;

        case HitTestType.PlanElement:
        case HitTestType.Label:
          Tool.PlanningView.Cursor = CustomCursors.CircleLightFixture_Arrow;
          break;

        case HitTestType.DragHandle:
          Tool.PlanningView.Cursor = Cursors.Cross;
          newCurrentDragHandle = hi.EditElement as PlanElementDragHandleEditElement;
          break;

        default:
          Tool.PlanningView.Cursor = Cursors.Default;
          break;
      }

      CurrentDragHandle = newCurrentDragHandle;
    }

    /// <summary>
    /// Returns false for room door and window edit elements so hit tests pass over them; every
    /// other element is kept.
    /// </summary>
    private bool HitTestFilterNoDoorsAndWindows(IEditElement editElement)
    {
      if(editElement as RoomDoorEditElement != null)
      {
        return false;
      }
      if(editElement as RoomWindowEditElement != null)
      {
        return false;
      }
      return true;
    }

    #endregion

    #region Properties

    public static Default Instance
    {
      get
      {
        if(instance == null)
        {
          instance = new Default();
        }

        return instance;
      }
    }

    /// <summary>
    /// A change clears Current on the old handle and redraws it, flags and redraws the new one,
    /// then updates the main form's planning view; setting the same handle again skips all of this,
    /// including the update.
    /// </summary>
    private PlanElementDragHandleEditElement CurrentDragHandle
    {
      set
      {
        if(currentDragHandle != value)
        {
          if(currentDragHandle != null)
          {
            currentDragHandle.Current = false;
            currentDragHandle.Invalidate();
          }
          currentDragHandle = value;
          if(currentDragHandle != null)
          {
            currentDragHandle.Current = true;
            currentDragHandle.Invalidate();
          }

          DaliControl.Forms.MainForm.Instance.PlanningView.UpdateDrawing();
        }
      }
      get { return currentDragHandle; }
    }

    #endregion
  }

  #endregion
}
