/*
 * Draws a 16x16 symbol for a group or virtual device in an entry header, fetched from
 * Manager.Instance.Get by the entry's SymbolId. Devices also pass their current device state;
 * groups pass a null state.
 */
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Core.Selections;
using DaliControl.Core.Groups;
using DaliControl.Symbols;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.Devices;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class ItemHeaderSymbolElement : BaseElement
    {
        ISelectable selectable;
        ISelectable parentSelectable;

        public ItemHeaderSymbolElement(ISelectable selectable, ISelectable parentSelectable) 
        {
            this.selectable = selectable;
            this.parentSelectable = parentSelectable;
        }

        protected override void DrawCore(Graphics g)
        {
            string symbolId = null;
            DeviceState vDeviceState = null;

            if (selectable is IGroup)
            {
                IGroup group = (IGroup)selectable;
                symbolId = group.SymbolId;
            }
            else if (selectable is IVirtualDevice)
            {
                IVirtualDevice device = (IVirtualDevice)selectable;
                symbolId = device.SymbolId;
                vDeviceState = device.GetDeviceState();
            }

            // Requested at 16x16 to match the size MeasureCore reserves.
            Bitmap image = Manager.Instance.Get(symbolId, new ExtendedParameterObject(vDeviceState), PageMode.SinglePage, false, new Size(16, 16));
            // The offset is computed vertically and reused horizontally, so the image sits as far
            // from the left as from the top. Example: an inner height of 24 and a 16-pixel image
            // give 4 on both axes.
            Point centerOffset = new Point(0, (InnerBounds.Height - image.Height) / 2);
            centerOffset.X = centerOffset.Y;
            g.DrawImage(
                image,
                new Rectangle(InnerBounds.X + centerOffset.X, InnerBounds.Y + centerOffset.Y, image.Width, image.Height)
                );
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
    }
}
