/*
 * After a zoom-tool press, waits until the pointer leaves the drag threshold, then enters Dragging
 * and turns on the drawing of the zoom rectangle. Releasing before that returns to Default without
 * zooming.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DaliControl.Controls.PlanningView.Tools.ZoomTool.States
{
   internal sealed class PreDragging : BaseToolState<ZoomTool>
   {
      #region Fields (2) 

      private static PreDragging instance;

      #endregion Fields 

      #region Constructors (1) 

      private PreDragging()
      {
      }

      #endregion Constructors 

      #region Properties (1) 

      //-------------------------------------------------------------------------------------
      public static PreDragging Instance
      {
         get
         {
            if (instance == null)
            {
               instance = new PreDragging();
            }
            return instance;
         }
      }

      #endregion Properties 

      #region Methods (3) 

      #region Public Methods (3) 

      //-------------------------------------------------------------------------------------
      public override void MouseMove(HandledMouseEventArgs e)
      {
         Point loc = e.Location;

         Point point = new Point(loc.X - Tool.PhysicalMouseStartLocation.X, loc.Y - Tool.PhysicalMouseStartLocation.Y);

         // Same threshold as the room selection tool: half the system drag size per axis in
         // physical pixels, using integer division.
         bool dragStarted = (Math.Abs(point.X) >= SystemInformation.DragSize.Width / 2) || !(Math.Abs(point.Y) < SystemInformation.DragSize.Height / 2);
         if (dragStarted)
         {
            Tool.GotoState(Dragging.Instance);
            Tool.DrawCurrentZoomRect = true;
         }
      }

      //-------------------------------------------------------------------------------------
      public override void MouseUp(HandledMouseEventArgs e)
      {
         // A plain click therefore changes neither the zoom nor the scroll position.
         Tool.GotoState(Default.Instance);
      }

      #endregion Public Methods 

      #endregion Methods 
   }
}
