/*
 * The box for one selectable entry in a column, tied to its column, the entry and the entry's
 * parent entry. It draws only a border and a background. Its content comes from child elements,
 * stacked vertically by the inherited layouter. A top margin of 4 separates it from the item
 * above.
 */
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Core.Selections;
using DaliControl.Controls.PlanningView;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class ItemElement : BaseElement
    {
        ISelectable selectable;
        ISelectable parentSelectable;
        FunctionElementSelectorColumn column;
        bool drawBorder = true;

        public ItemElement(FunctionElementSelectorColumn column, ISelectable selectable, ISelectable parentSelectable)
        {
            this.selectable = selectable;
            this.parentSelectable = parentSelectable;
            this.column = column;
            Margin = new Padding(0, 4, 0, 0);
        }

        protected override void DrawCore(Graphics g)
        {
            if (DrawBorder)
            {
                Rectangle borderRect = Bounds;
                // DrawRectangle covers one pixel more than the rectangle's width and height, so
                // shrinking by one keeps the border inside Bounds.
                borderRect.Width -= 1;
                borderRect.Height -= 1;
                g.DrawRectangle(IsFocused ? Theme.FunctionElementSelectorFocusedItemBorderPen : Theme.FunctionElementSelectorNormalItemBorderPen, borderRect);
            }
            Rectangle fillRect = Bounds;
            // With a border, the fill is inset by one pixel on every side so it does not cover the
            // border; without one, only the sides are inset. Example: Bounds of 100x30 give a fill
            // of 98x28 or 98x30.
            if (DrawBorder)
            {
                fillRect.Inflate(-1, -1);
            }
            else
            {
                fillRect.Inflate(-1, 0);
            }
            // Hover and focus share the highlighted background; focus also switches the border
            // pen.
            g.FillRectangle(
                (IsHovered || IsFocused) ? Theme.FunctionElementSelectorHoveredItemBackgroundBrush : Theme.FunctionElementSelectorNormalItemBackgroundBrush, 
                fillRect
                );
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

        public bool DrawBorder
        {
            get
            {
                return drawBorder;
            }
            set
            {
                drawBorder = value;
            }
        }
    }
}
