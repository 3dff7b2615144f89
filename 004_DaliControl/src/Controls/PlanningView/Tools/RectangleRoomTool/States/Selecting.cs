/*
 * A transitional state of the rectangle room tool that reacts only to a mouse release. The release
 * returns the tool to Default, whichever button it was.
 */
#region Using

using System.Windows.Forms;

using DaliControl.Core;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;

using DaliControl.Controls.PlanningView.EditElements;

#endregion

namespace DaliControl.Controls.PlanningView.Tools.RectangleRoomTool.States
{
	//=====================================================================================
	internal sealed class Selecting : BaseToolState<RectangleRoomTool>
	{
		#region Fields (2) 

      /// <summary>
      /// Single shared instance, created lazily by Instance.
      /// </summary>
      private static Selecting instance;

		#endregion Fields 

		#region Constructors (1) 

		//-------------------------------------------------------------------------------------
		private Selecting()
		{
      }

		#endregion Constructors 

		#region Properties (1) 

		//-------------------------------------------------------------------------------------
		public static Selecting Instance
		{
         get
         {
            if (instance == null)
            {
               instance = new Selecting();
            }
            return instance;
         }
		}

		#endregion Properties 

		#region Methods (1) 

      #region Public Methods (1) 

      //-------------------------------------------------------------------------------------
      public override void MouseUp(HandledMouseEventArgs e)
      {
         // No selection change happens here; the state only hands control back.
         Tool.GotoState(Default.Instance);
      }

      #endregion Public Methods 

		#endregion Methods 
	}
}
