/*
 * Handles input while a polygon room is being drawn. Each valid left click adds a corner through
 * the tool, a click that closes the outline finishes the room, and Escape discards it. On every
 * mouse move the tool updates the open segment and reports whether the position is valid, and that
 * result picks the cursor. The Ctrl state comes from key events and is passed along with every
 * move. Every path that ends the drawing returns the tool to its Default state.
 */
#region Using

using System.Windows.Forms;

using DaliControl.Util;

using GeometryLib;

#endregion

namespace DaliControl.Controls.PlanningView.Tools.PolygonRoomTool.States
{
	internal sealed class Drawing : BaseToolState<PolygonRoomTool>
	{
		#region Fields (2) 

      private static Drawing instance;
		/// <summary>
		/// Holds the Ctrl modifier from the last KeyDown or KeyUp. It lives on the shared instance,
		/// so it keeps its value between drawings until the next key event.
		/// </summary>
		private bool ctrlIsDown; 

		#endregion Fields 

		#region Constructors (1) 

		private Drawing()
		{
      }

		#endregion Constructors 

		#region Properties (1) 

		public static Drawing Instance
		{
         get
         {
            if (instance == null)
            {
               instance = new Drawing();
            }
            return instance;
         }
		}

		#endregion Properties 

		#region Methods (5) 

      #region Public Methods (5) 

      //-------------------------------------------------------------------------------------
      /// <summary>
      /// Zeichnet den Raum weiter
      /// </summary>
      public override void MouseDown(HandledMouseEventArgs e)
      {
         if (e.Button != MouseButtons.Left)
         {
            return;
         }

         // Closure is checked before validity, so the click that closes the outline ends the room
         // instead of adding another corner.
         if (Tool.IsNewRoomClosed())
         {
            Tool.EndNewRoom(e);

            Tool.GotoState(Default.Instance);
            return;
         }

         // When the outline is invalid, the click is ignored: no corner is added and the state
         // stays Drawing.
         if (Tool.IsNewRoomValid())
         {
            Tool.ExtendNewRoom(e);
         }


      }

      //-------------------------------------------------------------------------------------
      public override void MouseMove(HandledMouseEventArgs e)
      {
         // The result of UpdateNewRoom only selects the cursor, and a move never changes the
         // state.
         if (Tool.UpdateNewRoom(e, ctrlIsDown))
         {
            Tool.PlanningView.Cursor = CustomCursors.NewPolygonRoom_Cross;
         }
         else
         {
            Tool.PlanningView.Cursor = CustomCursors.NewPolygonRoom_Cross_Invalid;
         }
      }

      //-------------------------------------------------------------------------------------
      public override void KeyDown(KeyEventArgs e)
      {
         switch (e.KeyCode)
         {
            case Keys.Escape:
               Tool.CancelNewRoom();
               Tool.GotoState(Default.Instance);
               break;
         }
         // Read after the switch, so an Escape press also refreshes the flag.
         ctrlIsDown = e.Control;
      }

      //-------------------------------------------------------------------------------------
      public override void KeyUp(KeyEventArgs e)
      {
         ctrlIsDown = e.Control;
      }

      #endregion Public Methods 

		#endregion Methods 
	}
}
