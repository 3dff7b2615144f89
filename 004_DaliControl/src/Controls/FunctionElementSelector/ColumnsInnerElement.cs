/*
 * Lays its children side by side, each as wide as it asks and as tall as this element; it draws
 * nothing itself.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class ColumnsInnerElement : BaseElement
    {
        public ColumnsInnerElement()
        {
            Layouter = new StackPanelLayouter(true);
        }

        protected override void DrawCore(Graphics g)
        {
        }

        protected override Size MeasureCore()
        {
            return new Size(0, 0);
        }
    }
}
