/*
 * Draws a room label as a filled rounded box with the element's name centered in it, shifted by a
 * drag offset and faded when ghosted. A label with no shape, a zero area or an empty name draws
 * nothing. The box is the element's unshifted bounds moved by the raster-snapped offset. Fill and
 * text colors come from the theme: error first, then selected or highlighted, then normal. The
 * font is the view's font scaled by zoom.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Linq;
using System.Windows.Forms;

using DaliControl.Controls.PlanningView.EditElements;
using GeometryLib;
using Log;

namespace DaliControl.Controls.PlanningView.DrawElements
{
    internal class LabelDrawElement : BaseDrawElement
    {
        private bool ghosted;


        public LabelDrawElement(PlanningViewControl planningView, LabelEditElement editElement, Point offset, bool ghosted)
            : base(planningView, editElement, offset)
        {
            this.ghosted = ghosted;
        }

        public bool Ghosted
        {
            get { return ghosted; }
        }

        public override void Draw(Graphics g)
        {
            LabelEditElement labelEditElement = EditElement as LabelEditElement;
            var planElement = labelEditElement.PlanElement;
            if (planElement.Shape == null) return;
            if (planElement.Shape.Area == 0) return;
            int alpha = ghosted ? Theme.GhostingAlpha : 255;
            Color labelColor = labelEditElement.CoreColorToDrawingColor(planElement.Color);
            if (planElement.Name != null && planElement.Name.Length > 0)
            {
                RectangleD nonOffsetRect = labelEditElement.GetNonOffsetBounds();
                Vec2 v = PlanningView.PhysicalToLogical(new PointF(Offset.X, Offset.Y));
                // Snapping the offset, not the finished box, makes a dragged label move only in
                // raster steps.
                v = PlacementRaster.SnapToRaster(v);
                nonOffsetRect.Offset(v);
                RectangleF iRect = PlanningView.LogicalToPhysical(nonOffsetRect);

                // The rounding argument is 4 times the zoom factor, so the corners grow and shrink
                // with the zoom.
                using (GraphicsPath path = labelEditElement.MakeRoundedRectPath(iRect, 4.0f*PlanningView.ZoomFactor.Factor))
                {
                    // When no path is built, neither the box nor the text is drawn.
                    if (path != null)
                    {
                        // Each alpha is the theme color's own alpha times the ghosting alpha over
                        // 255, e.g. a ghosting alpha of 128 and a theme alpha of 200 give 100.
                        Color backColor = (labelEditElement.Error ? Color.FromArgb(alpha*Theme.RoomLabelErrorneousColor.A/255, Theme.RoomLabelErrorneousColor) : (labelEditElement.Selected || labelEditElement.Highlighted ? Color.FromArgb((alpha*Theme.RoomLabelColorSelected.A/255), Theme.RoomLabelColorSelected) : Color.FromArgb((alpha*Theme.RoomLabelColorNormal.A/255), Theme.RoomLabelColorNormal)));

                        using (SolidBrush brush = new SolidBrush(backColor))
                        {
                            g.FillPath(brush, path);
                        }

                        // The font scale is clamped to the range 0.25 to 4, e.g. zoom 0.1 gives a
                        // quarter-size font and zoom 8 gives four times the size.
                        float scale = Math.Max(0.25f, Math.Min(4, PlanningView.ZoomFactor.Factor));

                        using (Font font = new Font(PlanningView.Font.Name, PlanningView.Font.SizeInPoints*scale, PlanningView.Font.Style)
                                )
                        {
                            Rectangle rect = labelEditElement.RectangleFToRectangle(iRect);
                            // The text hint is changed only for this label and restored
                            // afterwards, so later drawing on the same Graphics keeps its setting.
                            var oldHint = g.TextRenderingHint;
                            g.TextRenderingHint = TextRenderingHint.AntiAliasGridFit;
                            Color textColor = labelEditElement.Error ? Theme.RoomLabelErrorneousTextColor : (labelEditElement.Selected || labelEditElement.Highlighted ?Theme.RoomLabelTextColorHighlighted : Theme.RoomLabelTextColor);
                            // The leading space is both measured and drawn, so the centering
                            // includes it.
                            SizeF textSize = g.MeasureString(" " + planElement.Name, font);
                            using (SolidBrush textBrush = new SolidBrush(textColor))
                            {
                                g.DrawString(" " + planElement.Name, font, textBrush, new PointF(rect.X + (rect.Width - textSize.Width) / 2, rect.Y + (rect.Height - textSize.Height) / 2));
                            }
                            g.TextRenderingHint = oldHint;
                        }
                    }
                }
            }
        }
    }
}
