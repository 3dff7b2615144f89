/*
 * Draws the zoom rectangle while dragging and applies the zoom on release. Each move replaces
 * CurrentZoomRect and repaints the areas of both the old and the new rectangle. On release the
 * drawing flag is turned off, and the rectangle is widened or heightened about its center to match
 * the visible area's aspect ratio. The zoom factor is then multiplied by the ratio of view size to
 * rectangle size, and the view scrolls to the rectangle's top-left corner.
 */
#region Using

using System;
using System.Windows.Forms;

using DaliControl.Controls.PlanningView.EditElements;

using GeometryLib;

#endregion

namespace DaliControl.Controls.PlanningView.Tools.ZoomTool.States
{
   //=====================================================================================
   internal sealed class Dragging : BaseToolState<ZoomTool>
   {
      #region Fields (2) 

      private static Dragging instance;

      #endregion Fields 

      #region Constructors (1) 

      //-------------------------------------------------------------------------------------
      private Dragging()
      {
      }

      #endregion Constructors 

      #region Properties (1) 

      //-------------------------------------------------------------------------------------
      public static Dragging Instance
      {
         get
         {
            if (instance == null)
            {
               instance = new Dragging();
            }
            return instance;
         }
      }

      #endregion Properties 

      #region Methods (2) 

      #region Public Methods (2) 

      //-------------------------------------------------------------------------------------
      public override void MouseMove(HandledMouseEventArgs e)
      {
         Vec2 loc = Tool.PlanningView.PhysicalToLogical(e.Location);

         RectangleD r = Tool.CurrentZoomRect;

         // Anchored at the press point. Width or height is negative when dragging left or up, so
         // repaint areas are taken from the Normalize result.
         RectangleD nr = new RectangleD(Tool.MouseStartLocation.X, Tool.MouseStartLocation.Y, loc.X - Tool.MouseStartLocation.X, loc.Y - Tool.MouseStartLocation.Y);

         RectangleD norm = r.Normalize();

         // The old area is invalidated before the rectangle is replaced and the new one after, so
         // both the erased frame and the new frame are repainted by UpdateDrawing.
         Tool.PlanningView.InvalidateDrawing(Tool.PlanningView.RectangleFToRectangle(Tool.PlanningView.LogicalToPhysical(norm)));
         Tool.CurrentZoomRect = nr;

         norm = Tool.CurrentZoomRect.Normalize();
         Tool.PlanningView.InvalidateDrawing(Tool.PlanningView.RectangleFToRectangle(Tool.PlanningView.LogicalToPhysical(norm)));
         Tool.PlanningView.UpdateDrawing();
      }

      //-------------------------------------------------------------------------------------
      public override void MouseUp(HandledMouseEventArgs e)
      {
         Tool.GotoState(Default.Instance);
         Tool.DrawCurrentZoomRect = false;
         RectangleD r = Tool.CurrentZoomRect.Normalize();


         Tool.PlanningView.InvalidateDrawing(Tool.PlanningView.RectangleFToRectangle(Tool.PlanningView.LogicalToPhysical(r)));
         Tool.PlanningView.UpdateDrawing();

         RectangleD zoomRect = r;
         if (zoomRect.Width == 0 && zoomRect.Height == 0)
         {
            return;
         }
         RectangleD viewRect = Tool.PlanningView.GetVisiblePlanBounds();

         double sz1 = zoomRect.Width / zoomRect.Height;
         double sz2 = viewRect.Width / viewRect.Height;
         double oldWidth, diff, oldHeight;

         // Example: a 100 by 50 rectangle (ratio 2) in a 400 by 100 view (ratio 4) is widened to
         // 200. X moves by (100-200)/2 = -50, which keeps the center.
         if (sz1 < sz2)
         {
            oldWidth = zoomRect.Width;
            zoomRect.Width = zoomRect.Height * sz2;
            diff = (oldWidth - zoomRect.Width) / 2;
            zoomRect.X = zoomRect.X + diff;
         }
         else
         {
            oldHeight = zoomRect.Height;
            // Example: a 300 by 100 rectangle (ratio 3) in a ratio-2 view becomes 300 by 150, and
            // Y moves by -25.
            zoomRect.Height = zoomRect.Width / sz2;

            diff = (oldHeight - zoomRect.Height) / 2;
            zoomRect.Y = zoomRect.Y + diff;

         }

         double fx, fy;
         fx = viewRect.Width / zoomRect.Width;
         fy = viewRect.Height / zoomRect.Height;

         // After the adjustment both ratios match up to rounding. In the first example fx and fy
         // are both 2, so the zoom doubles.
         float fzoom = (float)Math.Min(fx, fy);

         Tool.PlanningView.ZoomFactor = new ZoomFactor(fzoom * Tool.PlanningView.ZoomFactor.Factor);

         // The scroll target is the adjusted corner, in logical coordinates.
         Tool.PlanningView.ScrollTo(new Vec2(zoomRect.X, zoomRect.Y));
      }

      #endregion Public Methods 

      #endregion Methods 
   }
}
