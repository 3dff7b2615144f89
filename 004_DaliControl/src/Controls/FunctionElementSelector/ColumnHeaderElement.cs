/*
 * Draws a column's name centered on the header background, cut with an ellipsis when it does not
 * fit.
 */
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class ColumnHeaderElement : BaseElement
    {
        FunctionElementSelectorColumn column;

        public ColumnHeaderElement(FunctionElementSelectorColumn column)
        {
            this.column = column;
            // With no margin, the background fills the whole outer bounds. The padding of 4 only
            // adds 8 to each measured dimension, because the text is drawn into Bounds, not
            // InnerBounds.
            Margin = new Padding(0);
            Padding = new Padding(4);
        }

        protected override void DrawCore(Graphics g)
        {
            g.FillRectangle(Theme.FunctionElementSelectorHeaderBackgroundBrush, Bounds);
            TextRenderer.DrawText(
                g,
                column.Name,
                Font,
                Bounds,
                Theme.FunctionElementSelectorTextColor,
                TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
                );
        }

        protected override Size MeasureCore()
        {
            // Measures once without limits, then again within that size using the drawing flags,
            // so the desired size matches the text as drawn.
            Size textSize = TextRenderer.MeasureText(column.Name, Font);
            return TextRenderer.MeasureText(
                    column.Name,
                    Font,
                    textSize,
                    TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter
                    );
        }

        public FunctionElementSelectorColumn Column
        {
            get
            {
                return column;
            }
        }
    }
}
