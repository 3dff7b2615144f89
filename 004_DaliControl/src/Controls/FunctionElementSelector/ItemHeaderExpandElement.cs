/*
 * Draws an expand arrow at the right end of an entry header when the entry is a virtual device
 * with sub-devices. IsExpanded is set from outside and picks the up or down arrow. The element
 * always reserves 16x16, even when no arrow is drawn.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Core.Selections;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class ItemHeaderExpandElement : BaseElement
    {
        ISelectable selectable;
        ISelectable parentSelectable;

        public ItemHeaderExpandElement(ISelectable selectable, ISelectable parentSelectable)
        {
            this.selectable = selectable;
            this.parentSelectable = parentSelectable;
        }

        protected override void DrawCore(Graphics g)
        {
            List<IVirtualDevice> subDevices = new List<IVirtualDevice>();
            // Groups and other selectables never get an arrow, since only virtual devices add
            // sub-devices here.
            if (selectable is IVirtualDevice)
            {
                IVirtualDevice vd = (IVirtualDevice)selectable;
                subDevices.AddRange(vd.SubDevices);
            }
            
            if (subDevices.Count > 0)
            {
                Bitmap arrow = IsExpanded ? DaliControl.Resources.Controls.FunctionElementSelectorControl.ExpandArrow_Up : DaliControl.Resources.Controls.FunctionElementSelectorControl.ExpandArrow_Down;
                // The arrow sits in a square of side Bounds.Height at the right edge, offset
                // equally down and to the right. Example: a height of 24 and a 16-pixel arrow give
                // an offset of 4 on both axes.
                Point centerOffset = new Point(0, (Bounds.Height - arrow.Height) / 2);
                centerOffset.X = centerOffset.Y;
                g.DrawImage(
                    arrow,
                    new Rectangle(Bounds.X + Bounds.Width - Bounds.Height + centerOffset.X, Bounds.Y + centerOffset.Y, arrow.Width, arrow.Height)
                    );
            }
        }

        protected override Size MeasureCore()
        {
            return new Size(16, 16);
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

        public bool IsExpanded { get; set; }
    }
}
