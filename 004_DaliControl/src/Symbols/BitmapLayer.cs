/*
 * A layer drawn from a bitmap file, scaled to the target size: smoothly when the definition asks
 * for high quality, else pixel by pixel. A layer without a file draws nothing.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DaliControl.Symbols
{
    class BitmapLayer : BaseLayer
    {
        BitmapProxy bitmapProxy;
        bool highQuality;

        public BitmapLayer(BitmapProxy bitmapProxy, bool highQuality)
        {
            this.bitmapProxy = bitmapProxy;
            this.highQuality = highQuality;
        }

        public override Bitmap GetBitmap(RenderParams renderParams)
        {
            Bitmap source = bitmapProxy != null ? bitmapProxy.Bitmap : null;
            if (source == null)
                return null;
            Size size = renderParams.TargetSize;
            Bitmap bitmap = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.InterpolationMode = highQuality ? InterpolationMode.HighQualityBicubic : InterpolationMode.NearestNeighbor;
                g.DrawImage(source, new Rectangle(0, 0, size.Width, size.Height));
            }
            return bitmap;
        }

        public BitmapProxy BitmapProxy
        {
            get { return bitmapProxy; }
        }
    }
}
