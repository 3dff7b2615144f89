/*
 * Ends on any mouse release, whatever the button, by returning to Default; it handles no other
 * input here.
 */
using System.Windows.Forms;
using DaliControl.Util;

namespace DaliControl.Controls.PlanningView.Tools.RectangleLightFixtureTool
{
   namespace States
   {
      internal sealed class Selecting : BaseToolState<RectangleLightFixtureTool>
      {
         #region Singleton
         private static Selecting instance = null;

         private Selecting() { }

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
         #endregion

         #region Methods (override)
         public override void MouseUp(HandledMouseEventArgs e)
         {
            // Nothing is committed or cancelled on the way back to Default.
            Tool.GotoState(Default.Instance);
         }
         #endregion
      }
   }
}
