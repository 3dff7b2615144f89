/*
 * A layer that draws another symbol by id, looked up through Manager.Instance and rendered with
 * the same parameter object, page mode and size. Output of a different size is scaled to the
 * target with nearest-neighbor sampling.
 */
using System.Drawing;

namespace DaliControl.Symbols
{
    class UseLayer : BaseLayer
    {
        string symbolId;

        public UseLayer(string symbolId)
        {
            this.symbolId = symbolId;
        }

        public override Bitmap GetBitmap(RenderParams renderParams)
        {
            // At load time the manager checks that the referenced symbol exists and has no use
            // layer, so this recursion goes one level deep.
            Definition definition = Manager.Instance[symbolId];
            RenderParams rp = new RenderParams(renderParams.ParameterObject, definition, renderParams.PageMode, renderParams.TargetSize);
            // Renders directly through Compositor, so this result does not pass through the
            // manager's cache.
            Bitmap bmp = Compositor.Render(rp);
            if (bmp.Width != renderParams.TargetSize.Width || bmp.Height != renderParams.TargetSize.Height)
            {
                Size targetSize = renderParams.TargetSize;
                Bitmap retBmp = new Bitmap(targetSize.Width, renderParams.TargetSize.Height);
                using (Graphics g = Graphics.FromImage(retBmp))
                {
                    // Nearest-neighbor keeps hard pixel edges; e.g. a 32 by 32 result drawn into
                    // 16 by 16 takes one source pixel per target pixel instead of blending.
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                    g.DrawImage(bmp, new Rectangle(0, 0, renderParams.TargetSize.Width, renderParams.TargetSize.Height));
                }
                bmp.Dispose();
                bmp = retBmp;
            }
            return bmp;
        }

        public string SymbolId
        {
            get { return symbolId; }
            set { this.symbolId = value; }
        }
    }
}
