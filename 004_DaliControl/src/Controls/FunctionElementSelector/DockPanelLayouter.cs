/*
 * Lays out an element's children in dock-panel style. Each child is tagged Top, Bottom, Left,
 * Right or Fill, and untagged children count as Fill. Each child's outer rectangle is cut from the
 * parent's inner bounds. CalcCombinedDesiredSize adds up the children's desired sizes for each
 * edge and caches the top and bottom band heights and the left and right band widths in fields.
 * SetChildrenOuterBounds reads those cached values to size the side and fill children, so the size
 * pass must run for the same element before the arrange pass.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class DockPanelLayouter : Layouter
    {
        /// <summary>
        /// These band sizes are written by CalcCombinedDesiredSize and read by
        /// SetChildrenOuterBounds; they stay at zero until the first size pass.
        /// </summary>
        private int topHeight;
        private int bottomHeight;
        private int leftWidth;
        private int rightWidth;

        /// <summary>
        /// Inside this class the name DockStyle means this nested enum, not the Windows Forms
        /// DockStyle imported above.
        /// </summary>
        public enum DockStyle
        {
            Left,
            Right,
            Top,
            Bottom,
            Fill
        }

        /// <summary>
        /// Dock styles are stored here in the layouter, not on the elements; a child never
        /// registered here is treated as Fill.
        /// </summary>
        private Dictionary<IElement, DockStyle> dockStyles = new Dictionary<IElement, DockStyle>();

        public DockStyle GetDockStyle(IElement element)
        {
            DockStyle dockStyle;
            if (dockStyles.TryGetValue(element, out dockStyle)) return dockStyle;
            return DockStyle.Fill;
        }

        public void SetDockStyle(IElement element, DockStyle dockStyle)
        {
            // The indexer assignment replaces an earlier style for the same element instead of
            // throwing on a duplicate key.
            dockStyles[element] = dockStyle;
        }

        /// <summary>
        /// Places children in the order Top, Left, Right, Bottom, Fill. Example: inner bounds
        /// (0,0,200,100), one Top child of height 20, one Bottom child of height 10, a Left child
        /// of width 30 and a Right child of width 40, with matching cached sizes. Top gets
        /// (0,0,200,20), Left (0,20,30,70), Right (160,20,40,70), Bottom (0,90,200,10) and Fill
        /// (30,20,130,70).
        /// </summary>
        public override void SetChildrenOuterBounds(IElement element)
        {
            Rectangle bounds = element.InnerBounds;
            IEnumerable<IElement> children;
            children = from IElement child in element.Children
                       where GetDockStyle(child) == DockStyle.Top
                       select child;
            int top = bounds.Y;
            int oldBottom, oldRight, oldLeft;
            // Top children stack downward at full width; after the loop, top is the y just below
            // the last one, which is where the side children start.
            foreach (IElement child in children)
            {
                oldBottom = top + child.DesiredSize.Height;
                child.OuterBounds = new Rectangle(bounds.X, top, bounds.Width, oldBottom - top);
                top = oldBottom;
            }
            {
                children = from IElement child in element.Children
                           where GetDockStyle(child) == DockStyle.Left
                           select child;
                int left = bounds.X;
                foreach (IElement child in children)
                {
                    oldRight = left + child.DesiredSize.Width;
                    // The height comes from the cached band heights, not from the running top
                    // value, so it matches only if the last size pass saw the same children.
                    child.OuterBounds = new Rectangle(left, top, oldRight - left, bounds.Height - topHeight - bottomHeight);
                    left = oldRight;
                }
                children = from IElement child in element.Children
                           where GetDockStyle(child) == DockStyle.Right
                           select child;
                // Right children are placed from the right edge inward, so the first Right child
                // sits outermost.
                left = bounds.X + bounds.Width;
                foreach (IElement child in children)
                {
                    oldLeft = left;
                    left -= child.DesiredSize.Width;
                    child.OuterBounds = new Rectangle(left, top, oldLeft - left, bounds.Height - topHeight - bottomHeight);
                }
                children = from IElement child in element.Children
                           where GetDockStyle(child) == DockStyle.Bottom
                           select child;
                top = bounds.Y + bounds.Height;
                foreach (IElement child in children)
                {
                    oldBottom = top;
                    top -= child.DesiredSize.Height;
                    child.OuterBounds = new Rectangle(bounds.X, top, bounds.Width, oldBottom - top);
                }
                children = from IElement child in element.Children
                           where GetDockStyle(child) == DockStyle.Fill
                           select child;
                foreach (IElement child in children)
                {
                    // Every Fill child gets the same centre rectangle, so several Fill children
                    // overlap instead of sharing the space.
                    child.OuterBounds = new Rectangle(bounds.X + leftWidth, bounds.Y + topHeight, bounds.Width - leftWidth - rightWidth, bounds.Height - topHeight - bottomHeight);
                }
            }
        }

        /// <summary>
        /// Top and Bottom stacks add their heights and take the widest child; Left and Right stacks
        /// add their widths and take the tallest child; Fill takes the largest of each. Example:
        /// Top 100x20, Bottom 80x10, Left 30x50, Right 40x60 and Fill 50x40 give width
        /// max(30+50+40, 100, 80) = 120 and height 20+10+max(40,50,60) = 90.
        /// </summary>
        public override Size CalcCombinedDesiredSize(IElement element)
        {
            IEnumerable<IElement> children;
            children = from IElement child in element.Children
                       where GetDockStyle(child) == DockStyle.Top
                       select child;
            Size topSize = new Size(0, 0);
            foreach (IElement child in children)
            {
                topSize = new Size(Math.Max(topSize.Width, child.DesiredSize.Width),
                                   topSize.Height + child.DesiredSize.Height);
            }
            topHeight = topSize.Height;
            children = from IElement child in element.Children
                       where GetDockStyle(child) == DockStyle.Bottom
                       select child;
            Size bottomSize = new Size(0, 0);
            foreach (IElement child in children)
            {
                bottomSize = new Size(Math.Max(bottomSize.Width, child.DesiredSize.Width),
                                      bottomSize.Height + child.DesiredSize.Height);
            }
            bottomHeight = bottomSize.Height;
            children = from IElement child in element.Children
                       where GetDockStyle(child) == DockStyle.Left
                       select child;
            Size leftSize = new Size(0, 0);
            foreach (IElement child in children)
            {
                leftSize = new Size(leftSize.Width + child.DesiredSize.Width,
                                    Math.Max(leftSize.Height, child.DesiredSize.Height));
            }
            leftWidth = leftSize.Width;
            children = from IElement child in element.Children
                       where GetDockStyle(child) == DockStyle.Right
                       select child;
            Size rightSize = new Size(0, 0);
            foreach (IElement child in children)
            {
                rightSize = new Size(rightSize.Width + child.DesiredSize.Width,
                                     Math.Max(rightSize.Height, child.DesiredSize.Height));
            }
            rightWidth = rightSize.Width;
            children = from IElement child in element.Children
                       where GetDockStyle(child) == DockStyle.Fill
                       select child;
            Size fillSize = new Size(0, 0);
            foreach (IElement child in children)
            {
                fillSize = new Size(Math.Max(fillSize.Width, child.DesiredSize.Width),
                                    Math.Max(fillSize.Height, child.DesiredSize.Height));
            }
            Size combinedSize = new Size(Math.Max(leftSize.Width + fillSize.Width + rightSize.Width, Math.Max(topSize.Width, bottomSize.Width)),
                                         topSize.Height + bottomSize.Height + Math.Max(fillSize.Height, Math.Max(leftSize.Height, rightSize.Height)));
            // The combined size is raised to the element's own DesiredSize and MinSize and then
            // capped by MaxSize; because the cap comes last, MaxSize wins when it is smaller than
            // MinSize.
            combinedSize = new Size(Math.Max(combinedSize.Width, element.DesiredSize.Width), Math.Max(combinedSize.Height, element.DesiredSize.Height));
            combinedSize = new Size(Math.Max(combinedSize.Width, element.MinSize.Width), Math.Max(combinedSize.Height, element.MinSize.Height));
            combinedSize = new Size(Math.Min(combinedSize.Width, element.MaxSize.Width), Math.Min(combinedSize.Height, element.MaxSize.Height));
            return combinedSize;
        }
    }
}
