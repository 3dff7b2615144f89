/*
 * Draws the name of a group or virtual device in an entry header, cut with an ellipsis when it is
 * too long. Other selectables pass a null text. A virtual device whose AreStubConnectionsPossible
 * returns false is drawn in the grayed text color. Measure and draw find the name the same way, so
 * the measured size matches the drawn text.
 */
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Core.Selections;
using DaliControl.Core.Groups;
using DaliControl.Core.VirtualDevices;
using DaliControl.Controls.PlanningView;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class ItemHeaderNameElement : BaseElement
    {
        ISelectable selectable;
        ISelectable parentSelectable;

        public ItemHeaderNameElement(ISelectable selectable, ISelectable parentSelectable)
        {
            this.selectable = selectable;
            this.parentSelectable = parentSelectable;
        }

        protected override void DrawCore(Graphics g)
        {
            string text = null;

            // Group is tested first, so a selectable that is both shows its group name.
            if (selectable is IGroup)
            {
                IGroup group = (IGroup)selectable;
                text = group.Name;
            }
            else if (selectable is IVirtualDevice)
            {
                IVirtualDevice device = (IVirtualDevice)selectable;
                text = device.Name;
            }

            bool grayed = false;
            // The Selectable property returns the same field as selectable.
            if (Selectable is IVirtualDevice)
            {
                // This is a terrible hack. The function elements that are disallowed to connect to the signal
                // manager should be shown as grayed, but not disabled so they can be expanded.

                // This can be realized more elegant in the whole signal manager dialog
                // using a preview logical connection. I.e. a connection the could be made and the dali control
                // evaluates to disallowed or allowed we does not have yet.
                
                IVirtualDevice device = (IVirtualDevice)Selectable;
                // Only the text color depends on this check. The border, background and arrow
                // drawn by the other elements stay the same.
                grayed = !device.AreStubConnectionsPossible();
            }

            TextRenderer.DrawText(
                g,
                text,
                Font,
                Bounds,
                grayed ? Theme.FunctionElementSelectorGrayedTextColor : Theme.FunctionElementSelectorTextColor,
                TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter
                );
        }

        protected override Size MeasureCore()
        {
            string text = null;

            if (selectable is IGroup)
            {
                IGroup group = (IGroup)selectable;
                text = group.Name;
            }
            else if (selectable is IVirtualDevice)
            {
                IVirtualDevice device = (IVirtualDevice)selectable;
                text = device.Name;
            }

            // Measures once without limits, then again within that size using the drawing flags.
            Size textSize = TextRenderer.MeasureText(text, Font);
            return TextRenderer.MeasureText(
                    text,
                    Font,
                    textSize,
                    TextFormatFlags.EndEllipsis | TextFormatFlags.VerticalCenter
                    );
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
