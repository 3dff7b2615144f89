/*
 * Layout strategies for the element tree. CalcCombinedDesiredSize combines the children's sizes
 * during Measure. SetChildrenOuterBounds gives each child its OuterBounds during Arrange.
 * StackPanelLayouter places children one after another, either horizontally or vertically.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal abstract class Layouter
    {
        public abstract void SetChildrenOuterBounds(IElement element);

        public abstract Size CalcCombinedDesiredSize(IElement element);
    }

    internal class StackPanelLayouter : Layouter
    {
        bool horizontal;

        public StackPanelLayouter(bool horizontal)
        {
            this.horizontal = horizontal;
        }

        /// <summary>
        /// Children are placed in list order, starting at the parent's inner top left corner. Along
        /// the stack each child gets exactly its desired size; across it, the full inner extent.
        /// Children that overrun are not clipped. Example: three children 40 high in a 100-high
        /// inner area end 120 below its top.
        /// </summary>
        public override void SetChildrenOuterBounds(IElement element)
        {
            Rectangle desiredBounds = element.InnerBounds;
            int x;
            int toX;
            if (horizontal)
            {
                x = desiredBounds.X;
                foreach (IElement c in element.Children)
                {
                    toX = x + c.DesiredSize.Width;
                    c.OuterBounds = new Rectangle(x, desiredBounds.Y, toX - x, desiredBounds.Height);
                    x = toX;
                }
            }
            else
            {
                int y = desiredBounds.Y;
                foreach (IElement c in element.Children)
                {
                    int toY = y + c.DesiredSize.Height;
                    c.OuterBounds = new Rectangle(desiredBounds.X, y, desiredBounds.Width, toY - y);
                    y = toY;
                }
            }
        }

        /// <summary>
        /// Sums the children along the stack axis and takes the largest across it. It then raises
        /// the result to the element's own DesiredSize and MinSize and finally lowers it to
        /// MaxSize, so MaxSize wins when the two conflict. Example: vertical children of 100x20 and
        /// 80x30 give 100x50, and a MinSize of 300x0 turns that into 300x50.
        /// </summary>
        public override Size CalcCombinedDesiredSize(IElement element)
        {
            Size size = new Size(0, 0);

            if (horizontal)
            {
                foreach (IElement child in element.Children)
                {
                    size = new Size(size.Width + child.DesiredSize.Width, System.Math.Max(size.Height, child.DesiredSize.Height));
                }
            }
            else
            {
                foreach (IElement child in element.Children)
                {
                    size = new Size(System.Math.Max(size.Width, child.DesiredSize.Width), size.Height + child.DesiredSize.Height);
                }
            }

            // element.DesiredSize still holds the value MeasureCore just stored, so an element's
            // own content can enlarge the result.
            size = new Size(System.Math.Max(size.Width, element.DesiredSize.Width), System.Math.Max(size.Height, element.DesiredSize.Height));
            size = new Size(System.Math.Max(size.Width, element.MinSize.Width), System.Math.Max(size.Height, element.MinSize.Height));
            size = new Size(System.Math.Min(size.Width, element.MaxSize.Width), System.Math.Min(size.Height, element.MaxSize.Height));
            return size;
        }
    }
}
