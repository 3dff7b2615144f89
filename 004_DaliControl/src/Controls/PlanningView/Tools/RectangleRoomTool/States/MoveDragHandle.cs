/*
 * Drives the drag of a corner handle on a rectangular room, entered from Default just before
 * BeginNodeDrag. Each move hit-tests the pointer and passes the drag handle under it, or null, to
 * UpdateNodeDrag. The release does the same through EndNodeDrag. Escape calls CancelNodeDrag, and
 * both endings return to Default.
 */
#region Using

using System.Drawing;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView.EditElements;

#endregion

namespace DaliControl.Controls.PlanningView.Tools.RectangleRoomTool.States
{
	//=====================================================================================
	internal sealed class MoveDragHandle : BaseToolState<RectangleRoomTool>
	{
		#region Fields (2) 

      /// <summary>
      /// Single shared instance, created lazily by Instance.
      /// </summary>
      private static MoveDragHandle instance;

		#endregion Fields 

		#region Constructors (1) 

		private MoveDragHandle()
		{
      }

		#endregion Constructors 

		#region Properties (1) 

		//-------------------------------------------------------------------------------------
		public static MoveDragHandle Instance
		{
         get
         {
            if (instance == null)
            {
               instance = new MoveDragHandle();
            }
            return instance;
         }
		}

		#endregion Properties 

		#region Methods (4) 

      #region Public Methods (4) 

      //-------------------------------------------------------------------------------------
      public override void MouseMove(HandledMouseEventArgs e)
      {
         Point mouseLocation = e.Location;

         // The as-cast gives null when the hit element is not a drag handle, for example over
         // empty space.
         HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(mouseLocation, ClickTolerance.Tolerance);

         Tool.UpdateNodeDrag(e, hitTestInfo.EditElement as PlanElementDragHandleEditElement);


      }

      //-------------------------------------------------------------------------------------
      public override void MouseUp(HandledMouseEventArgs e)
      {
         // There is no button check here, so releasing any mouse button ends the drag.
         Point mouseLocation = e.Location;

         HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(mouseLocation, ClickTolerance.Tolerance);

         Tool.EndNodeDrag(e, hitTestInfo.EditElement as PlanElementDragHandleEditElement);

         Tool.GotoState(Default.Instance);
      }

      //-------------------------------------------------------------------------------------
      public override void KeyDown(KeyEventArgs e)
      {
         switch (e.KeyCode)
         {
            case Keys.Escape:
               Tool.CancelNodeDrag();
               Tool.GotoState(Default.Instance);
               break;
         }
      }

      #endregion Public Methods 
		#endregion Methods 
	}
}
