/*
 * Idle state of the rectangle room tool. On a left press it decides from a hit test what to start:
 * a new room on empty space or background, a corner drag on a handle, or selection of the clicked
 * room or label followed by PreMove. Mouse moves use the same hit-test cases to show the matching
 * cursor. They also track which drag handle is under the pointer, so that handle is drawn as
 * current. The base class handler runs first in both cases.
 */
#region Using

using System.Windows.Forms;

using DaliControl.Controls.PlanningView.EditElements;

using DaliControl.Controls;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Forms;
using DaliControl.Resources.Controls.PlanningView.Tools;
using DaliControl.Util;

#endregion

namespace DaliControl.Controls.PlanningView.Tools.RectangleRoomTool.States
{
	//=====================================================================================
	internal sealed class Default : KeyArrowMoverBaseState<RectangleRoomTool>
	{
		#region Fields (2) 
      private static Default instance;

      /// <summary>
      /// The handle currently marked as under the pointer. It is changed only through
      /// CurrentDragHandle, so the Current flag is on for at most one handle.
      /// </summary>
      private PlanElementDragHandleEditElement currentDragHandle; 

		#endregion Fields 

		#region Constructors (1) 
      
		private Default() 
		{ 
      }

		#endregion Constructors 

		#region Properties (2) 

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
            return this.currentDragHandle;
         }

         // Only a real change does work: the old handle loses its flag, the new one gains it, both
         // are invalidated and the view is redrawn once. Assigning the same handle again,
         // including null twice, does nothing.
         set
         {
            var current = this.currentDragHandle;
            if (current != value)
            {
               if (current != null)
               {
                  current.Current = false;
                  current.Invalidate();
               }
               this.currentDragHandle = value;
               if (this.currentDragHandle != null)
               {
                  this.currentDragHandle.Current = true;
                  this.currentDragHandle.Invalidate();
               }

               MainForm.Instance.PlanningView.UpdateDrawing();
            }
         }
      }

		#endregion Properties 

		#region Methods (3) 

      #region Public Methods (6) 

      //-------------------------------------------------------------------------------------
      /// <summary>
      /// Rooms moven or NewRoom beginnen
      /// </summary>
      public override void MouseDown(HandledMouseEventArgs e)
      {
         // The base handler runs before the button check, so it sees every press, not only left
         // ones.
         base.MouseDown(e);
         if (e.Button != MouseButtons.Left)
         {
            return;
         }

         HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance);

         switch (hitTestInfo.Type)
         {
            default:
               break;

            case HitTestType.None:
            case HitTestType.BackgroundImage:

               // Empty space or background is checked again with a second hit test whose last
               // argument is true. If that finds a plan element under the pointer, the press does
               // nothing, which matches the invalid cursor MouseMove shows there.
               var hitTestInfoBg = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, null, true);
               if (hitTestInfoBg.Type != HitTestType.PlanElement)
               {
                  // The invalid cross is shown whether BeginNewRoom succeeds or not. On success,
                  // the first move in Drawing replaces it according to the room's validity.
                  if (Tool.BeginNewRoom(e))
                  {
                     Tool.GotoState(Drawing.Instance);
                     Tool.PlanningView.Cursor = CustomCursors.NewRectangleRoom_Cross_Invalid;
                  }
                  else
                  {
                     Tool.PlanningView.Cursor = CustomCursors.NewRectangleRoom_Cross_Invalid;
                  }
               }
               break;

            case HitTestType.DragHandle:
               // The state is switched before BeginNodeDrag, so MoveDragHandle is already active
               // when the drag begins.
               Tool.GotoState(MoveDragHandle.Instance);
               Tool.BeginNodeDrag(e, hitTestInfo.EditElement as PlanElementDragHandleEditElement);
               break;

            case HitTestType.PlanElement:
            case HitTestType.Label:
               using (new UpdateLock(Tool.PlanningView))
               {
                  using (new UpdateLock(Tool.PlanningView))
                  {
                     // A label hit resolves to its plan element in the same way as a room hit.
                     var planElement = Tool.PlanningView.PVDomTree.GetPlanElementForEditElement(hitTestInfo.EditElement);

                     // Clearing first and then adding makes the clicked element the only member of
                     // the Default selection. The two steps go through CommandManager as separate
                     // commands.
                     ClearSelectionCommand cleatSelectionCommand = new ClearSelectionCommand();

                     cleatSelectionCommand.Selection = SelectionManager.Instance.Get("Default");

                     CommandManager.Instance.Add(cleatSelectionCommand);

                     AddToSelectionCommand command = new AddToSelectionCommand();

                     command.Selection = SelectionManager.Instance.Get("Default");
                     command.Selectables = new ISelectable[] { planElement };

                     CommandManager.Instance.Add(command); 

                  }
                  // PreMove is entered after the inner lock scope has ended and before the outer
                  // one ends.
                  PreMove.Instance.MouseStartLocation = e.Location;
                  Tool.GotoState(PreMove.Instance);
               }
               break;
         }
      }

      //-------------------------------------------------------------------------------------
      public override void MouseMove(HandledMouseEventArgs e)
      {
         base.MouseMove(e);

         HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance);


         // Stays null unless the pointer is over a drag handle, so moving off a handle clears its
         // marking through the setter below.
         PlanElementDragHandleEditElement currentDragHandle = null;

         switch (hitTestInfo.Type)
         {
            case HitTestType.None:
            case HitTestType.BackgroundImage:
               var hitTestInfoBg = Tool.PlanningView.CalcHitTestInfo(e.Location, ClickTolerance.Tolerance, null, true);
               if (hitTestInfoBg.Type == HitTestType.PlanElement)
               {
                  Tool.PlanningView.Cursor = CustomCursors.NewRectangleRoom_Cross_Invalid;
               }
               else
               {
                  Tool.PlanningView.Cursor = CustomCursors.NewRectangleRoom_Cross;
               }
               break;

            case HitTestType.PlanElement:
            case HitTestType.Label:
               Tool.PlanningView.Cursor = CustomCursors.NewRectangleRoom_Arrow;
               break;

            case HitTestType.DragHandle:
               Tool.PlanningView.Cursor = Cursors.Cross;

               currentDragHandle = hitTestInfo.EditElement as PlanElementDragHandleEditElement;
               break;

            default:
               // Any other hit type falls back to the default arrow cursor.
               Tool.PlanningView.Cursor = Cursors.Default;
               break;
         }

         this.CurrentDragHandle = currentDragHandle;
      }

      #endregion Public Methods 
		#endregion Methods 
	}
}
