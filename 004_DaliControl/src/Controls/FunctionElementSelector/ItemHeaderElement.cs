/*
 * Header row of an entry that keeps the entry and its parent entry. It lays out its children with
 * a DockPanelLayouter inside a 4-pixel margin and adds no size of its own.
 */
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Core.Selections;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class ItemHeaderElement : BaseElement
    {
        ISelectable selectable;
        ISelectable parentSelectable;

        public ItemHeaderElement(ISelectable selectable, ISelectable parentSelectable)
        {
            this.selectable = selectable;
            this.parentSelectable = parentSelectable;
            Layouter = new DockPanelLayouter();
            Margin = new Padding(4);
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
