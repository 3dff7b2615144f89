/*
 * Renders one helper line of the plan, shifted by a drag offset and faded when ghosted. Draw
 * converts the pixel offset to logical units, adds it to both endpoints, snaps each endpoint to
 * the placement raster and maps them back to screen points. A selected line is first drawn with a
 * wider pen in the selection color. The normal or error pen is then drawn on top, so the selection
 * shows as a colored border around the line. Every pen scales its width with the zoom factor and
 * is disposed right after use.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

using DaliControl.Core.Shapes;
using DaliControl.Controls.PlanningView.EditElements;
using GeometryLib;

namespace DaliControl.Controls.PlanningView.DrawElements
{
    internal class HelperLineDrawElement : BaseDrawElement
    {
        /// <summary>
        /// When true the line is drawn at Theme.GhostingAlpha instead of fully opaque; fixed at
        /// construction.
        /// </summary>
        private bool ghosted;

        public HelperLineDrawElement(PlanningViewControl planningView, HelperLineEditElement editElement, Point offset, bool ghosted) : base(planningView, editElement, offset)
        {
            this.ghosted = ghosted;
        }

        public bool Ghosted
        {
            get { return ghosted; } 
        }

        public override void Draw(Graphics g)
        {
            HelperLineEditElement helperLineEditElement = EditElement as HelperLineEditElement;
            var helperLine = helperLineEditElement.HelperLine;
            // A helper line without a shape has nothing to draw; the shape is then taken as an
            // ILineShape.
            if (helperLine.Shape == null) return;
            bool isSelected = helperLineEditElement.Selected;
            bool isHighlighted = helperLineEditElement.Highlighted;
            int alpha = ghosted ? Theme.GhostingAlpha : 255;
            Color helperLineColor = helperLineEditElement.CoreColorToDrawingColor(helperLine.Color);
            ILineShape line = helperLine.Shape as ILineShape;
            // Turns the pixel drag offset into logical coordinates so it can be added to the
            // logical endpoints before they are snapped to the raster.
            Vec2 vi = PlanningView.PhysicalToLogical(new PointF(Offset.X, Offset.Y));
            Vec2[] logPoints =
                new Vec2[]
                {
                    PlacementRaster.SnapToRaster(line.Start + vi),
                    PlacementRaster.SnapToRaster(line.End + vi)
                };
            PointF[] intPoints = new PointF[logPoints.Length];
            for (int i = 0; i < logPoints.Length; i++)
            {
                intPoints[i] = helperLineEditElement.SnapToIntCoords(helperLineEditElement.LogicalToPhysical(logPoints[i]));
            }
            PointF[] views = new PointF[intPoints.Length];
            // The endpoints that are drawn come from mapping the snapped logical points straight
            // to physical coordinates.
            for (int i = 0; i < intPoints.Length; i++) views[i] = PlanningView.LogicalToPhysical(logPoints[i]);            

            // The selection pen is twice as wide and drawn first, so the line painted over it
            // leaves a band of selection color on each side.
            if (isSelected)
            {
                using (Pen pen = CreateSelectedLinePen(alpha))
                {
                    g.DrawLine(pen, views[0], views[1]);
                }
            }
            
            // The error state replaces the line's own color with the dashed error pen.
            using (Pen pen = helperLineEditElement.Error ? CreateErrorneousLinePen(alpha) : CreateNormalPen(alpha, helperLineColor))
            {
                g.DrawLine(pen, views[0], views[1]);
            }
        }

        /// <summary>
        /// Builds a dashed pen in the error color. GDI+ dash pattern entries are multiples of the
        /// pen width, so dividing 2 by the scaled width keeps dashes and gaps about 2 pixels long
        /// at any zoom; e.g. line width 1 at zoom 2 gives a pen width of 2 and pattern entries of
        /// 1.
        /// </summary>
        private Pen CreateErrorneousLinePen(int alpha)
        {
            HelperLineEditElement helperLineEditElement = EditElement as HelperLineEditElement;
            return new Pen(Color.FromArgb(alpha, Theme.RoomLabelErrorneousColor), helperLineEditElement.HelperLine.LineWidth * PlanningView.ZoomFactor.Factor)
                    {
                        StartCap = LineCap.Square,
                        EndCap = LineCap.Square,
                        DashCap = DashCap.Flat,
                        DashStyle = DashStyle.Custom,
                        DashPattern = new[] { 2.0f / (helperLineEditElement.HelperLine.LineWidth * PlanningView.ZoomFactor.Factor), 2.0f / (helperLineEditElement.HelperLine.LineWidth * PlanningView.ZoomFactor.Factor) }
            };
        }

        /// <summary>
        /// Solid pen in the line's own color, as wide as the line width times zoom; the square caps
        /// extend each end by half that width.
        /// </summary>
        private Pen CreateNormalPen(int alpha, Color helperLineColor)
        {
            HelperLineEditElement helperLineEditElement = EditElement as HelperLineEditElement;

            return new Pen(Color.FromArgb(alpha, helperLineColor), helperLineEditElement.HelperLine.LineWidth * PlanningView.ZoomFactor.Factor)
                    {
                        StartCap = LineCap.Square,
                        EndCap = LineCap.Square

                    };
        }

        /// <summary>
        /// Selection pen at twice the scaled line width. Its alpha scales the theme's selection
        /// alpha by the ghosting alpha, e.g. 255 with a theme alpha of 128 gives 255*128/256 = 127.
        /// </summary>
        private Pen CreateSelectedLinePen(int alpha)
        {
            HelperLineEditElement helperLineEditElement = EditElement as HelperLineEditElement;
            
            return new Pen(Color.FromArgb(alpha*Theme.RoomLabelColorSelected.A/256, Theme.RoomLabelColorSelected), helperLineEditElement.HelperLine.LineWidth*2f*PlanningView.ZoomFactor.Factor)
                       {
                           StartCap = LineCap.Square,
                           EndCap = LineCap.Square
                       };
        }        
    }
}
