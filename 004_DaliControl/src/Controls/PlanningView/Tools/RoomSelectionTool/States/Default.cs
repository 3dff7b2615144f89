/*
 * Idle state of the room selection tool. Moves hit-test with a rooms-only filter to track the
 * hovered room and show a hand cursor over it. A left press on a room or on empty space records
 * the start point, removes every room highlight on the current floor and enters
 * PreMoveSelectionRectangle, which tells a click from a frame drag. The base handlers run first
 * and may mark the event handled, which stops processing here.
 */
#region Using

using System.Windows.Forms;

using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;

using DaliControl.Controls.PlanningView.EditElements;
using DaliControl.Core;
using DaliControl.Core.VirtualDevices;
#endregion

namespace DaliControl.Controls.PlanningView.Tools.RoomSelectionTool.States
{
   //=====================================================================================
   internal sealed class Default : KeyArrowMoverBaseState<RoomSelectionTool>
   {
      #region Fields (2) 

      private static Default instance;

      #endregion Fields 

      #region Constructors (1) 

      //-------------------------------------------------------------------------------------
      private Default()
      {
         // Turns off the arrow-key moving that the base class offers.
         DisableKeyArrowMover = true;
      }

      #endregion Constructors 

      #region Properties (1) 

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

      #endregion Properties 

      #region Methods (3) 

      #region Public Methods (5) 

      //-------------------------------------------------------------------------------------
      public override void MouseDown(HandledMouseEventArgs e)
      {
         base.MouseDown(e);
         // A press consumed by the base class must not also start a selection.
         if (e.Handled)
         {
            return;
         }


         if (e.Button != MouseButtons.Left)
         {
            return;
         }

         // Stored in physical pixels, because the follow-up states compare it with raw mouse
         // locations.
         Tool.MouseStartLocation = e.Location;

         HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, Tool.HitTestFilterRoomsOnly, true);

         switch (hitTestInfo.Type)
         {
            default:
               break;

            case HitTestType.None:
            case HitTestType.PlanElement:
               // The state is switched before the highlights are cleared.
               Tool.GotoState(PreMoveSelectionRectangle.Instance);

               // Every room edit element of every plan element on the floor is reset, not only
               // those in HighlightedRoomEditElements. The list is emptied afterwards, so both
               // agree.
               foreach (IPlanElement planElement in Tool.PlanningView.CurrentBuilding.GetPlanElementsForFloor(Tool.PlanningView.CurrentFloor, PlanElementVisibility.AllVisibleObjects))
               {
                  foreach (IEditElement editElement in Tool.PlanningView.PVDomTree.GetEditElementsForPlanElement(planElement))
                  {
                     if (editElement is RoomEditElement)
                     {
                        editElement.Highlighted = false;
                     }
                  }
               }

               Tool.HighlightedRoomEditElements.Clear();
               break;
         }
      }

      //-------------------------------------------------------------------------------------
      public override void MouseMove(HandledMouseEventArgs e)
      {
         base.MouseMove(e);
         if (e.Handled)
         {
            return;
         }

         HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, Tool.HitTestFilterRoomsOnly, true);

         switch (hitTestInfo.Type)
         {
            // Hit types other than None and PlanElement leave the cursor and the hover unchanged.
            default:
               break;

            case HitTestType.None:
               Tool.PlanningView.Cursor = Cursors.Arrow;
               Tool.HoveredRoomEditElement = null;
               break;

            case HitTestType.PlanElement:
               Tool.PlanningView.Cursor = Cursors.Hand;
               Tool.HoveredRoomEditElement = hitTestInfo.EditElement as RoomEditElement;
               break;
         }
      }

      //-------------------------------------------------------------------------------------
      public override void MouseLeave()
      {
         base.MouseLeave();
         Tool.PlanningView.Cursor = Cursors.Arrow;
         // Leaving the view clears the hover, so no room stays marked as hovered.
         Tool.HoveredRoomEditElement = null;
      }

      //-------------------------------------------------------------------------------------
      public override void KeyUp(KeyEventArgs e)
      {
         base.KeyUp(e);
         switch (e.KeyCode)
         {
            case Keys.Escape:
               // Escape re-enters this same state through GotoState.
               Tool.GotoState(Instance);
               break;
         }
      }

      #endregion Public Methods 
      #endregion Methods 
   }
}
