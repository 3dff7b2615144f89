/*
 * Draws an image at its natural size inside its inner bounds, and reports the image's size as its
 * own size.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DaliControl.Controls.FunctionElementSelector
{
    internal class NoItemsImageElement : BaseElement
    {
        Image image;

        public NoItemsImageElement(Image image)
        {
            this.image = image;
        }

        protected override void DrawCore(Graphics g)
        {
            Point centerOffset = new Point();

            // Centers on one axis only: vertically when the space is taller than the image,
            // otherwise horizontally. Example: an inner height of 100 and an image height of 40
            // give a Y offset of 30 and an X offset of 0.
            if (InnerBounds.Height > image.Height)
            {
                centerOffset.Y = (InnerBounds.Height - image.Height) / 2;
                centerOffset.X = 0;
            }
            else
            {
                centerOffset.X = (InnerBounds.Width - image.Width) / 2;
                centerOffset.Y = 0;
            }

            g.DrawImage(
                image,
                new Rectangle(InnerBounds.X + centerOffset.X, InnerBounds.Y + centerOffset.Y, image.Width, image.Height)
                );
        }

        protected override Size MeasureCore()
        {
            return image.Size;
        }

        public Image Image
        {
            get
            {
                return image;
            }
        }
    }
}
