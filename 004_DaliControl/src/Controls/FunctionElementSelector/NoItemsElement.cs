/*
 * An element with no content size of its own: it measures as zero, keeps a 4-pixel margin on every
 * side and lays out its children by docking.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DaliControl.Resources.Controls;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class NoItemsElement : BaseElement
    {
        public NoItemsElement()
        {
            Layouter = new DockPanelLayouter();
            Margin = new Padding(4);
        }

        protected override Size MeasureCore()
        {
            return new Size(0, 0);
        }
    }
}
