/*
 * Idle state of the ellipse light fixture tool. It sorts each left click by a hit test that never
 * returns doors or windows, then hands off to another state. A click on empty space or the
 * background image starts a new fixture and moves to Drawing, unless a light fixture is already
 * under the pointer. A click on a drag handle moves to MoveDragHandle. A click on an element or
 * its label replaces the default selection and moves to PreMove. Mouse moves only set the cursor
 * and track which drag handle is under the pointer, marking it through CurrentDragHandle.
 */
using System;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Names;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.Shapes;
using DaliControl.Core.Shapes.Commands;
using DaliControl.Forms;
using DaliControl.Util;

namespace DaliControl.Controls.PlanningView.Tools.EllipseLightFixtureTool.States
{
  internal sealed class Default : KeyArrowMoverBaseState<EllipseLightFixtureTool>
  {
    /// <summary>
    /// One shared instance, created on first access to Instance, so the currentDragHandle field
    /// outlives each visit to this state.
    /// </summary>
    private static Default instance;

    /// <summary>
    /// Handle currently marked as Current. It is changed only through CurrentDragHandle, which
    /// keeps the flags of the old and the new handle in step.
    /// </summary>
    private PlanElementDragHandleEditElement currentDragHandle;

    private Default()
    {
    }

    public override void MouseDown(HandledMouseEventArgs e)
    {
      // The base state runs before the button filter, so it also sees right and middle clicks.
      base.MouseDown(e);

      if (e.Button != MouseButtons.Left)
      {
        return;
      }

      // HitTestFilterNoDoorsAndWindows rejects door and window edit elements, so they can never be
      // the hit here.
      HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows);
      switch (hitTestInfo.Type)
      {
        case HitTestType.None:
        case HitTestType.BackgroundImage:

          // do not decend into groups 
          var hitTestResult = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows, true);

          // do not create light fixtures on groups
          IRoom hitRoom = hitTestResult.Type == HitTestType.PlanElement
                          && (hitTestResult.EditElement is PlanElementEditElement)
                            ? ((hitTestResult.EditElement as PlanElementEditElement).PlanElement as IRoom)
                            : null;

          // check if there is already a light fixture where we try to go below
          bool isLightFixture = hitTestResult.Type == HitTestType.PlanElement
                                && (hitTestResult.EditElement is PlanElementEditElement)
                                && ((PlanElementEditElement)hitTestResult.EditElement).PlanElement is ILightFixture;

          // When an existing fixture is under the pointer, the click does nothing at all. No
          // fixture is started and the state stays Default.
          if (!isLightFixture)
          {
            // hitRoom is null unless the second hit test found a room, for example over empty
            // space or a group. A false result keeps the tool in Default and only changes the
            // cursor.
            if (Tool.BeginNewLightFixture(e, hitRoom))
            {
              Tool.GotoState(Drawing.Instance);
              Tool.PlanningView.Cursor = CustomCursors.EllipseLightFixture_Cross_Invalid;
            }
            else
            {
              Tool.PlanningView.Cursor = CustomCursors.EllipseLightFixture_Cross_Invalid;
            }
          }
          break;

        case HitTestType.DragHandle:
          // The state is switched first, then BeginNodeDrag records the drag start for the handle
          // that was hit.
          Tool.GotoState(MoveDragHandle.Instance);
          Tool.BeginNodeDrag(e, hitTestInfo.EditElement as PlanElementDragHandleEditElement);
          break;

        case HitTestType.PlanElement:
        case HitTestType.Label:
          using (new UpdateLock(Tool.PlanningView))
          {
            // A hit on the element body or on its label is mapped to the same plan element, so
            // both select the element itself.
            IPlanElement planElement = Tool.PlanningView.PVDomTree.GetPlanElementForEditElement(hitTestInfo.EditElement);

            // clear selection
            var commandClearSelection = new ClearSelectionCommand();
            // Clearing first makes the click replace the selection instead of extending it. Both
            // steps go through CommandManager as separate commands.
            commandClearSelection.Selection = SelectionManager.Instance.Get("Default");
            CommandManager.Instance.Add(commandClearSelection);

            // add element to selection
            var commandAddToSelection = new AddToSelectionCommand();
            commandAddToSelection.Selection = SelectionManager.Instance.Get("Default");
            commandAddToSelection.Selectables = new ISelectable[] { planElement };
            CommandManager.Instance.Add(commandAddToSelection);

            // PreMove was built with Default as the state it falls back to.
            PreMove.Instance.MouseStartLocation = e.Location;
            Tool.GotoState(PreMove.Instance);
          }
          break;
        default:
          
          break;
      }
    }

    public override void MouseMove(HandledMouseEventArgs e)
    {
      base.MouseMove(e);

      // Uses the same two hit tests as MouseDown, but here they only pick a cursor and the marked
      // handle.
      var hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows);
      // This local starts as null on every move, so the mark clears as soon as the pointer leaves
      // a handle.
      PlanElementDragHandleEditElement currentDragHandle = null;
      switch (hitTestInfo.Type)
      {
        case HitTestType.None:
        case HitTestType.BackgroundImage:
          // do not decend into groups 
          var hitTestResult = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows, true);
          
          // do not create light fixtures on groups
          IRoom hitRoom = hitTestResult.Type == HitTestType.PlanElement
                          && (hitTestResult.EditElement is PlanElementEditElement)
                            ? ((hitTestResult.EditElement as PlanElementEditElement).PlanElement as IRoom)
                            : null;
          
          // Over a plan element that is not a room, such as a group or an existing fixture, the
          // cursor shows the invalid cross. Over a room or empty space it shows the normal cross.
          if (hitTestResult.Type == HitTestType.PlanElement && hitRoom == null)
          {
            Tool.PlanningView.Cursor = CustomCursors.EllipseLightFixture_Cross_Invalid;
          }
          else
          {
            Tool.PlanningView.Cursor = CustomCursors.EllipseLightFixture_Cross;
          }
          break;

        case HitTestType.PlanElement:
        case HitTestType.Label:
          Tool.PlanningView.Cursor = CustomCursors.EllipseLightFixture_Arrow;
          break;

        case HitTestType.DragHandle:
          Tool.PlanningView.Cursor = Cursors.Cross;
          currentDragHandle = hitTestInfo.EditElement as PlanElementDragHandleEditElement;

          break;

        default:
          Tool.PlanningView.Cursor = Cursors.Default;
          break;

      }

      // Assigning through the property redraws only when the handle under the pointer actually
      // changed.
      CurrentDragHandle = currentDragHandle;
    }

    private bool HitTestFilterNoDoorsAndWindows(IEditElement editElement)
    {
      // Returns false for door and window edit elements, which removes them from both hit tests.
      return !(editElement is RoomDoorEditElement)
             && !(editElement is RoomWindowEditElement);
    }

    public static Default Instance
    {
      get
      {
        if (instance == null)
        {
          instance = new Default();
        }
        return instance;
      }
    }

    private PlanElementDragHandleEditElement CurrentDragHandle
    {
      get
      {
        return currentDragHandle;
      }
      set
      {
        // Skipping equal values avoids a full drawing update on every mouse move over the same
        // handle.
        if (currentDragHandle != value)
        {
          if (currentDragHandle != null)
          {
            // The old handle drops its flag and is invalidated before the new one is set, so both
            // get repainted.
            currentDragHandle.Current = false;
            currentDragHandle.Invalidate();
          }

          currentDragHandle = value;

          if (currentDragHandle != null)
          {
            currentDragHandle.Current = true;
            currentDragHandle.Invalidate();
          }

          // One drawing update covers the invalidation of both the old and the new handle.
          MainForm.Instance.PlanningView.UpdateDrawing();
        }
      }
    }
  }
}
