/*
 * Idle state of the rectangle light fixture tool, handling pointer input while nothing is being
 * drawn or dragged. MouseDown hit-tests the click with doors and windows filtered out, then
 * branches on what it finds. Empty space or the background image tries to start a new fixture and
 * enters Drawing. A drag handle starts a corner drag in MoveDragHandle. A plan element or label
 * replaces the "Default" selection with that element and enters PreMove. MouseMove repeats the
 * same hit test only to choose a cursor and to track the drag handle under the pointer, whose
 * highlight is held by CurrentDragHandle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Controls.PlanningView.Tools.RectangleLightFixtureTool;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Names;
using DaliControl.Core.Rooms;
using DaliControl.Core.Selections.Commands;
using DaliControl.Core.Selections;
using DaliControl.Forms;
using DaliControl.Resources.Controls.PlanningView.Tools;
using DaliControl.Resources;
using DaliControl.Util;
using GeometryLib;
using Color = System.Drawing.Color;
using Component = System.ComponentModel.Component;

namespace DaliControl.Controls.PlanningView.Tools.RectangleLightFixtureTool
{
   namespace States
   {
      internal sealed class Default : KeyArrowMoverBaseState<RectangleLightFixtureTool>
      {
         #region Singleton
         /// <summary>
         /// One shared instance, created on first access to Instance and registered in the tool's
         /// constructor.
         /// </summary>
         private static Default instance = null;

         private Default() { }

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
         #endregion

         #region Methods (override)
         public override void MouseDown(HandledMouseEventArgs e)
         {
            base.MouseDown(e);

            // Only the left button starts, drags or selects; other buttons stop here after the
            // base class has handled the event.
            if (e.Button != MouseButtons.Left)
            {
               return;
            }

            // The filter leaves doors and windows out, so a click on one falls through to whatever
            // lies beneath it.
            HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows);
            switch (hitTestInfo.Type)
            {
               case HitTestType.None:
               case HitTestType.BackgroundImage:
                  // Do not start a new Light Fixture over an existing Light Fixture
                  HitTestInfo hitTestInfo2 = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows, true);

                  // The second hit test, made with the extra flag set, decides where the fixture
                  // would start: a room found there becomes the fixture's placement room, and
                  // anything else leaves it null.
                  IRoom roomToStartIn = ((hitTestInfo2.Type == HitTestType.PlanElement) && (hitTestInfo2.EditElement is PlanElementEditElement) && ((hitTestInfo2.EditElement as PlanElementEditElement).PlanElement is IRoom)) ? ((hitTestInfo2.EditElement as PlanElementEditElement).PlanElement as IRoom) : null;
                  bool lightFixtureFound = (hitTestInfo2.Type == HitTestType.PlanElement) && (hitTestInfo2.EditElement is PlanElementEditElement) && ((hitTestInfo2.EditElement as PlanElementEditElement).PlanElement is ILightFixture);

                  // A light fixture under the point blocks a new one. A click over anything else,
                  // including no element, tries to begin one, and BeginNewLightFixture can still
                  // refuse it on its geometry check.
                  if (lightFixtureFound)
                  {
                     // do nothing
                  }
                  else if (Tool.BeginNewLightFixture(e, roomToStartIn))
                  {
                     Tool.GotoState(Drawing.Instance);
                     // The invalid cursor is set even when drawing starts; on the next move,
                     // Drawing's MouseMove replaces it according to whether the shape is valid.
                     Tool.PlanningView.Cursor = CustomCursors.RectangleLightFixture_Cross_Invalid;
                  }
                  else
                  {
                     // BeginNewLightFixture has already dropped the rejected fixture and refreshed
                     // the error highlights, so only the cursor is left to set.
                     Tool.PlanningView.Cursor = CustomCursors.RectangleLightFixture_Cross_Invalid;
                  }
                  break;
               case HitTestType.DragHandle:
                  // The state switches before the drag begins, so the following moves, the release
                  // and Escape go to MoveDragHandle.
                  Tool.GotoState(MoveDragHandle.Instance);
                  Tool.BeginNodeDrag(e, hitTestInfo.EditElement as PlanElementDragHandleEditElement);
                  break;
               case HitTestType.PlanElement:
               case HitTestType.Label:
                  using (new UpdateLock(Tool.PlanningView))
                  {
                     IPlanElement planElement = Tool.PlanningView.PVDomTree.GetPlanElementForEditElement(hitTestInfo.EditElement);

                     // Clearing first and then adding leaves exactly this element in the "Default"
                     // selection. Both steps go through CommandManager as commands and run under
                     // one UpdateLock on the view.
                     ClearSelectionCommand clearSelectionCommand = new ClearSelectionCommand();
                     clearSelectionCommand.Selection = SelectionManager.Instance.Get("Default");
                     CommandManager.Instance.Add(clearSelectionCommand);

                     AddToSelectionCommand addToSelectionsCommand = new AddToSelectionCommand();
                     addToSelectionsCommand.Selection = SelectionManager.Instance.Get("Default");
                     addToSelectionsCommand.Selectables = new ISelectable[] { planElement };
                     CommandManager.Instance.Add(addToSelectionsCommand);

                     // PreMove, built on PlanElementTool_PreMove, takes the following input for
                     // the newly selected element.
                     PreMove.Instance.MouseStartLocation = e.Location;
                     Tool.GotoState(PreMove.Instance);
                  }
                  break;
            }
         }

         /// <summary>
         /// Gives cursor feedback only; apart from the drag handle highlight, it changes no plan
         /// data.
         /// </summary>
         public override void MouseMove(HandledMouseEventArgs e)
         {
            base.MouseMove(e);

            HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows);
            // Stays null unless the pointer is over a drag handle, so leaving a handle clears its
            // highlight when the property is set below.
            PlanElementDragHandleEditElement currentDragHandle = null;
            switch (hitTestInfo.Type)
            {
               case HitTestType.None:
               case HitTestType.BackgroundImage:
                  // Only indicate a new Light Fixture may be started over a Room or over no Plan Element
                  HitTestInfo hitTestInfo2 = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, HitTestFilterNoDoorsAndWindows, true);
                  IRoom roomToStartIn = ((hitTestInfo2.Type == HitTestType.PlanElement) && (hitTestInfo2.EditElement is PlanElementEditElement) && ((hitTestInfo2.EditElement as PlanElementEditElement).PlanElement is IRoom)) ? ((hitTestInfo2.EditElement as PlanElementEditElement).PlanElement as IRoom) : null;

                  // Any plan element other than a room makes the point invalid for starting a
                  // fixture; over a room or over no element, the cross cursor is shown.
                  if ((hitTestInfo2.Type == HitTestType.PlanElement) && (roomToStartIn == null))
                  {
                     // This is no valid place to start a new Light Fixture
                     Tool.PlanningView.Cursor = CustomCursors.RectangleLightFixture_Cross_Invalid;
                  }
                  else
                  {
                     // This is a valid place to start a new Light Fixture
                     Tool.PlanningView.Cursor = CustomCursors.RectangleLightFixture_Cross;
                  }
                  break;
               case HitTestType.PlanElement:
               case HitTestType.Label:
                  Tool.PlanningView.Cursor = CustomCursors.RectangleLightFixture_Arrow;
                  break;
               case HitTestType.DragHandle:
                  Tool.PlanningView.Cursor = Cursors.Cross;
                  currentDragHandle = hitTestInfo.EditElement as PlanElementDragHandleEditElement;
                  break;
               // Any other hit type falls back to the system default cursor.
               default:
                  Tool.PlanningView.Cursor = Cursors.Default;
                  break;
            }
            CurrentDragHandle = currentDragHandle;
         }

         /// <summary>
         /// Hit-test filter: returns false for door and window edit elements so that hit tests skip
         /// them.
         /// </summary>
         private bool HitTestFilterNoDoorsAndWindows(IEditElement editElement)
         {
            return
               !(editElement is RoomDoorEditElement) &&
               !(editElement is RoomWindowEditElement);
         }
         #endregion

         #region properties
         PlanElementDragHandleEditElement currentDragHandle = null;
         /// <summary>
         /// The drag handle currently highlighted under the pointer. The setter acts only on a
         /// change: it clears Current on the old handle and sets it on the new one, invalidating
         /// each so both repaint, then asks the main form's planning view to redraw. Setting the
         /// same handle again does nothing.
         /// </summary>
         PlanElementDragHandleEditElement CurrentDragHandle
         {
            get
            {
               return currentDragHandle;
            }

            set
            {
               if (currentDragHandle != value)
               {
                  if (currentDragHandle != null)
                  {
                     currentDragHandle.Current = false;
                     currentDragHandle.Invalidate();
                  }

                  currentDragHandle = value;

                  if (currentDragHandle != null)
                  {
                     currentDragHandle.Current = true;
                     currentDragHandle.Invalidate();
                  }

                  MainForm.Instance.PlanningView.UpdateDrawing();
               }
            }
         }
         #endregion
      }
   }
}
