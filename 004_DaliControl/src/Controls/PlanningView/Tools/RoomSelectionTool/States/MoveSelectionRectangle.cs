/*
 * Active while the user drags a selection frame. Each move rebuilds the frame from the press point
 * and the pointer, converts it to plan coordinates and snaps it to the placement raster. The
 * release hands the highlighted rooms over to the selection, while Escape leaves without that
 * hand-over. Both paths repaint the frame's area.
 */
#region Using

using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

using DaliControl.Controls.PlanningView.EditElements;

#endregion

namespace DaliControl.Controls.PlanningView.Tools.RoomSelectionTool.States
{
   //=====================================================================================
   internal sealed class MoveSelectionRectangle : BaseToolState<RoomSelectionTool>
   {
      #region Fields (2) 

      private static MoveSelectionRectangle instance;

      #endregion Fields 

      #region Constructors (1) 

      //-------------------------------------------------------------------------------------
      private MoveSelectionRectangle()
      {
      }

      #endregion Constructors 

      #region Properties (1) 

      //-------------------------------------------------------------------------------------
      public static MoveSelectionRectangle Instance
      {
         get
         {
            if (instance == null)
            {
               instance = new MoveSelectionRectangle();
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
         Point loc = e.Location;

         // Min and Max give a rectangle of positive size for any drag direction. For example,
         // start (50,80) and pointer (20,100) yield x 20, y 80, width 30 and height 20.
         float x = Math.Min(Tool.MouseStartLocation.X, loc.X);
         float y = Math.Min(Tool.MouseStartLocation.Y, loc.Y);
         float width = Math.Max(Tool.MouseStartLocation.X, loc.X) - x;
         float height = Math.Max(Tool.MouseStartLocation.Y, loc.Y) - y;

         RectangleF rect = new RectangleF(x, y, width, height);

         // The rectangle is converted to logical coordinates before snapping, so the raster
         // applies in plan units.
         Tool.SelectionRectangle = PlacementRaster.SnapToRaster(Tool.PlanningView.PhysicalToLogical(rect));
      }

      //-------------------------------------------------------------------------------------
      public override void MouseUp(HandledMouseEventArgs e)
      {
         // An empty frame has no area to repaint.
         if (!Tool.SelectionRectangle.IsEmpty)
         {
            Tool.PlanningView.InvalidateDrawing(Tool.PlanningView.RectangleFToRectangle(Tool.PlanningView.LogicalToPhysical(Tool.SelectionRectangle)));
         }

         // Called with null, after the repaint request and before leaving the state.
         Tool.TransferHighlightedToSelection(null);

         Tool.PlanningView.Cursor = Cursors.Default;

         Tool.GotoState(Default.Instance);
      }

      //-------------------------------------------------------------------------------------
      public override void KeyUp(KeyEventArgs e)
      {
         switch (e.KeyCode)
         {
            case Keys.Escape:
               Tool.GotoState(Default.Instance);

               // The state switch comes first, and the frame area is repainted afterwards.
               if (!Tool.SelectionRectangle.IsEmpty)
               {
                  Tool.PlanningView.InvalidateDrawing(Tool.PlanningView.RectangleFToRectangle(Tool.PlanningView.LogicalToPhysical(Tool.SelectionRectangle)));
               }
               break;
         }
      }

      #endregion Public Methods 
      #endregion Methods 
   }
}
