/*
 * One column of the selector: a vertical stack with a margin of 8 on the left, top and bottom and
 * no content of its own. Its minimum content width of 300 makes it at least 308 wide with its
 * margin, even when its children are narrower.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class ColumnElement : BaseElement
    {
        FunctionElementSelectorColumn column;

        public ColumnElement(FunctionElementSelectorColumn column)
        {
            this.column = column;
            Margin = new Padding(8, 8, 0, 8);
            Layouter = new StackPanelLayouter(false);
        }

        protected override Size MeasureCore()
        {
            return new Size(0, 0);
        }

        public FunctionElementSelectorColumn Column
        {
            get
            {
                return column;
            }
        }

        public override Size MinSize
        {
            get
            {
                return new Size(300, 0);
            }
        }
    }
}
