/*
 * Stacks its children vertically and draws nothing itself, adding no size beyond its children.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class ColumnsElement : BaseElement
    {
        public ColumnsElement()
        {
            Layouter = new StackPanelLayouter(false);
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
