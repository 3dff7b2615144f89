/*
 * Pre-move state for a selected element; it reuses PlanElementTool_PreMove for this tool and hands
 * the base the Default state instance.
 */
using System.Windows.Forms;

namespace DaliControl.Controls.PlanningView.Tools.RectangleLightFixtureTool
{
   namespace States
   {
      internal sealed class PreMove : PlanElementTool_PreMove<RectangleLightFixtureTool, Default>
      {
         #region Singleton
         private static PreMove instance = null;

         private PreMove() : base (Default.Instance) { }

         public static PreMove Instance
         {
            get
            {
               if (instance == null)
               {
                  instance = new PreMove();
               }

               return instance;
            }
         }
         #endregion
      }
   }
}
