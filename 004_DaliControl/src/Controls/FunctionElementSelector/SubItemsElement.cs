/*
 * Carries a selectable and its parent selectable for the element selector and has no content size
 * of its own, since it measures as zero. When its bounds have a positive height, it draws a
 * separator line at the top edge and fills an inset background below it. A one-pixel bottom margin
 * separates it from the next element.
 */
using System.Drawing;
using DaliControl.Controls.PlanningView;
using DaliControl.Core;
using DaliControl.Core.Selections;
using System.Windows.Forms;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class SubItemsElement : BaseElement
    {
        private ISelectable selectable;
        private ISelectable parentSelectable;

        public SubItemsElement(ISelectable selectable, ISelectable parentSelectable)
        {
            this.selectable = selectable;
            this.parentSelectable = parentSelectable;
            Margin = new Padding(0, 0, 0, 1);
        }

        protected override void DrawCore(Graphics g)
        {
            Rectangle rect;
            if (Bounds.Height > 0)
            {
                // The line spans the horizontal extent of the outer bounds, not the inner bounds,
                // at the top row of the inner bounds.
                g.DrawLine(Theme.FunctionElementSelectorNormalItemBorderPen, new Point(OuterBounds.X, Bounds.Y), new Point((OuterBounds.X + OuterBounds.Width) - 1, Bounds.Y));

                // Example: Bounds (10,20,100,30) give a fill of (11,22,98,27), which leaves row 21
                // blank under the separator and leaves the last row, 49, unfilled.
                rect = new Rectangle(Bounds.X + 1, Bounds.Y + 2, Bounds.Width - 2, Bounds.Height - 3);
                g.FillRectangle(Theme.FunctionElementSelectorNormalItemBackgroundBrush, rect);
            }
        }

        protected override Size MeasureCore()
        {
            return new Size(0, 0);
        }

        public ISelectable Selectable
        {
            get
            {
                return selectable;
            }
        }

        public ISelectable ParentSelectable
        {
            get
            {
                return parentSelectable;
            }
        }
    }
}
