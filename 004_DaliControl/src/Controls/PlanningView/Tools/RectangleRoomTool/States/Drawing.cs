/*
 * Handles the drag that spans a new rectangular room; Default's MouseDown started it through
 * BeginNewRoom. On each move the tool resizes the room and reports whether it is valid, which
 * picks the cursor. Releasing the left button commits the room, or cancels it when it is invalid.
 * Escape also cancels, and every ending returns the tool to Default.
 */
#region Using

using System.Windows.Forms;

using DaliControl.Core;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;
using DaliControl.Util;
using GeometryLib;

#endregion

namespace DaliControl.Controls.PlanningView.Tools.RectangleRoomTool.States
{
   internal sealed class Drawing : BaseToolState<RectangleRoomTool>
   {
      #region Fields (1)

      private static Drawing instance;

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
      public override void MouseUp(HandledMouseEventArgs e)
      {
         // Releases of other buttons keep the drag going.
         if (e.Button != MouseButtons.Left)
         {
            return;
         }

         // A rectangle that is invalid at release is discarded rather than committed, so the tool
         // never stays in Drawing after a left release.
         if (Tool.IsNewRoomValid())
         {
            Tool.EndNewRoom(e);
            Tool.GotoState(Default.Instance);
         }
         else
         {
            Tool.CancelNewRoom();
            Tool.GotoState(Default.Instance);
         }
      }

      //-------------------------------------------------------------------------------------
      public override void MouseMove(HandledMouseEventArgs e)
      {
         // UpdateNewRoom resizes the room to the pointer, and its result only selects the cursor.
         if (Tool.UpdateNewRoom(e))
         {
            Tool.PlanningView.Cursor = CustomCursors.NewRectangleRoom_Cross;
         }
         else
         {
            Tool.PlanningView.Cursor = CustomCursors.NewRectangleRoom_Cross_Invalid;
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
      }


      #endregion Public Methods

      #endregion Methods
   }
}
