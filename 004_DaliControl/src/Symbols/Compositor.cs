/*
 * Draws a symbol's layers, in definition order, into one bitmap of the target size. In two-page
 * mode the bitmap is twice as wide and a layer's page picks its half; in single-page mode only
 * page 0 is drawn. With ShowIndividualLayers every layer gets a row of its own below the one
 * before. A layer whose hide condition is true is left out; a Desaturate layer is drawn in grey.
 * A missing definition gives an empty bitmap.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace DaliControl.Symbols
{
    static class Compositor
    {
        public static Bitmap Render(RenderParams renderParams)
        {
            Size size = renderParams.TargetSize;
            Definition definition = renderParams.Definition;
            int pages = renderParams.PageMode == PageMode.TwoPages ? 2 : 1;
            int rows = definition != null && renderParams.ShowIndividualLayers && definition.Count > 1 ? definition.Count : 1;

            Bitmap result = new Bitmap(size.Width * pages, size.Height * rows);
            if (definition == null)
                return result;

            using (Graphics g = Graphics.FromImage(result))
            {
                int row = -1;
                foreach (BaseLayer layer in definition)
                {
                    row++;
                    if (layer.Page >= pages)
                        continue;
                    if (layer.HideCondition.Length > 0 && ConditionParser.Evaluate(layer.HideCondition, renderParams))
                        continue;
                    Bitmap bitmap = layer.GetBitmap(renderParams);
                    if (bitmap == null)
                        continue;

                    Rectangle target = new Rectangle(layer.Page * size.Width, rows > 1 ? row * size.Height : 0, size.Width, size.Height);
                    if (layer.Effect == LayerEffect.Desaturate)
                    {
                        using (ImageAttributes attributes = new ImageAttributes())
                        {
                            attributes.SetColorMatrix(Greyscale);
                            g.DrawImage(bitmap, target, 0, 0, bitmap.Width, bitmap.Height, GraphicsUnit.Pixel, attributes);
                        }
                    }
                    else
                    {
                        g.DrawImage(bitmap, target);
                    }
                    bitmap.Dispose();
                }
            }
            return result;
        }

        /// <summary>
        /// Luminance weights: each colour channel becomes the same grey value, alpha is kept.
        /// </summary>
        static readonly ColorMatrix Greyscale = new ColorMatrix(new float[][] {
            new float[] { 0.299f, 0.299f, 0.299f, 0, 0 },
            new float[] { 0.587f, 0.587f, 0.587f, 0, 0 },
            new float[] { 0.114f, 0.114f, 0.114f, 0, 0 },
            new float[] { 0, 0, 0, 1, 0 },
            new float[] { 0, 0, 0, 0, 1 }
        });
    }
}
