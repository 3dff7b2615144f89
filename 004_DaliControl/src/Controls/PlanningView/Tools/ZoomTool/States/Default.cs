/*
 * Idle state of the zoom tool. A left press enters PreDragging, records the press point both in
 * logical plan coordinates and in physical pixels, and starts a zero-sized zoom rectangle at the
 * logical point. PreDragging uses the physical point for its drag threshold, and Dragging uses the
 * logical one for the rectangle.
 */
#region Using

using System.Windows.Forms;

using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Selections;
using DaliControl.Core.Selections.Commands;

#endregion

namespace DaliControl.Controls.PlanningView.Tools.ZoomTool.States
{
   //=====================================================================================
   internal sealed class Default : BaseToolState<ZoomTool>
   {
      #region Fields (2) 

      private static Default instance;

      #endregion Fields 

      #region Constructors (1) 

      //-------------------------------------------------------------------------------------
      private Default()
      {
      }

      #endregion Constructors 

      #region Properties (1) 

      //-------------------------------------------------------------------------------------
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

      #region Methods (1) 

      #region Public Methods (1) 

      //-------------------------------------------------------------------------------------
      public override void MouseDown(HandledMouseEventArgs e)
      {
         if (e.Button == MouseButtons.Left)
         {
            Tool.GotoState(PreDragging.Instance);
            Tool.MouseStartLocation = Tool.PlanningView.PhysicalToLogical(e.Location);
            Tool.PhysicalMouseStartLocation = e.Location;

            // Width and height stay 0 until Dragging stretches the rectangle.
            Tool.CurrentZoomRect = new GeometryLib.RectangleD (Tool.MouseStartLocation.X, Tool.MouseStartLocation.Y, 0,0);
         }
      }

      #endregion Public Methods 

      #endregion Methods 
   }
}
