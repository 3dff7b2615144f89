/*
 * Drives the drag of a corner handle on a polygon room. Every move and the final left release
 * hit-test the pointer and pass the drag handle under it to the tool, which then updates or ends
 * the drag. When no handle is there, null is passed. Escape cancels the drag instead, and both
 * endings return the tool to Default.
 */
#region Using

using System.Drawing;
using System.Windows.Forms;

using DaliControl.Controls.PlanningView.EditElements;

#endregion

namespace DaliControl.Controls.PlanningView.Tools.PolygonRoomTool.States
{
	//=====================================================================================
	internal sealed class MoveDragHandle : BaseToolState<PolygonRoomTool>
	{
		#region Fields (2) 

      /// <summary>
      /// Created by Instance on first access and reused for every later entry into this state.
      /// </summary>
      private static MoveDragHandle instance;
		  #endregion Fields 

		#region Constructors (1) 

		private MoveDragHandle()
		{
      }

		#endregion Constructors 

		#region Properties (1) 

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

         // The hit test uses the shared click tolerance, so a handle within that distance counts
         // as hit. The as-cast yields null for any other kind of element.
         HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(mouseLocation, ClickTolerance.Tolerance);

         Tool.UpdateNodeDrag(e, hitTestInfo.EditElement as PlanElementDragHandleEditElement);
      }

      //-------------------------------------------------------------------------------------
      public override void MouseUp(HandledMouseEventArgs e)
      {
         // Releases of other buttons leave the drag running.
         if (e.Button != MouseButtons.Left)
         {
            return;
         }

         Point mouseLocation = e.Location;

         HitTestInfo hitTestInfo = Tool.PlanningView.CalcHitTestInfo(mouseLocation, ClickTolerance.Tolerance);

         // The handle under the pointer at release is passed along, so the drag can end on a
         // different handle than the one it started from.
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
