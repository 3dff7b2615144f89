/*
 * Draws the selector's total header as a filled box with the shared header text centred in it. The
 * text is cut with an ellipsis when the bounds are too narrow. The header has an 8-pixel margin on
 * the left and top and 4-pixel padding on all sides.
 */
using System.Drawing;
using DaliControl.Resources.Controls;
using System.Windows.Forms;
using DaliControl.Controls.PlanningView;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class TotalHeaderElement : BaseElement
    {
        public TotalHeaderElement()
        {
            Margin = new Padding(8,8,0,0);
            Padding = new Padding(4);
        }

        protected override void DrawCore(Graphics g)
        {
            g.FillRectangle(Theme.FunctionElementSelectorHeaderBackgroundBrush, Bounds);
            TextRenderer.DrawText(g, FunctionElementSelectorControl.TotalHeaderText, Font, Bounds,
                                  Theme.FunctionElementSelectorTextColor, TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        protected override Size MeasureCore()
        {
            // The text is measured twice: first without a size limit, then with that size as the
            // proposed size and the same flags used for drawing, so that the measured size agrees
            // with DrawCore.
            Size textSize = TextRenderer.MeasureText(FunctionElementSelectorControl.TotalHeaderText, Font);
            return TextRenderer.MeasureText(FunctionElementSelectorControl.TotalHeaderText, Font, textSize, TextFormatFlags.EndEllipsis | TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
