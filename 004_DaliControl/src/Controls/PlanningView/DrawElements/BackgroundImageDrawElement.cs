/*
 * Draws the current floor's background image scaled to the zoom level, using a single shared cache
 * so the costly rescale only runs when the image or the target size changes. Draw hands the floor
 * image and the zoomed size to the cache, then paints the cached bitmap at the zoomed position
 * without further scaling. The cache drops and disposes its scaled copy whenever either input
 * changes, and rebuilds it lazily on the next read of CachedScaledBitmap.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using DaliControl.Controls.PlanningView.DrawElements;
using DaliControl.Controls.PlanningView.EditElements;
using Log;

namespace DaliControl.Controls.PlanningView.DrawElements
{
    class BackgroundImageDrawElement : BaseDrawElement
    {
        #region Konstruktoren

        public BackgroundImageDrawElement(PlanningViewControl planningView, BackgroundImageEditElement editElement, Point offset)
            : base(planningView, editElement, offset)
        {
        }

        #endregion
        #region Methoden

        public override void Draw(Graphics g)
        {
            BackgroundImageEditElement backgroundImageEditElement = EditElement as BackgroundImageEditElement;

            // Nothing is drawn when there is no current floor, the floor hides its background, or
            // no image is returned.
            if (PlanningView.CurrentFloor != null && PlanningView.CurrentFloor.BackgroundImageVisible)
            {
                Image image = PlanningView.GetFloorImage(PlanningView.CurrentFloor);
                if (image != null)
                {
                    BackgroundImageDrawElementScaledBitmapCache.Instance.UnscaledBitmap = image;
                    // Size and position are the edit element's bounds times the zoom factor,
                    // truncated to int; bounds 800x600 at factor 0.5 give a 400x300 bitmap.
                    BackgroundImageDrawElementScaledBitmapCache.Instance.ScaledSize = new Size((int)(backgroundImageEditElement.Bounds.Width * PlanningView.ZoomFactor.Factor), (int)(backgroundImageEditElement.Bounds.Height * PlanningView.ZoomFactor.Factor));
                    // DrawImageUnscaled fits because the cached bitmap already has the zoomed
                    // size.
                    g.DrawImageUnscaled(BackgroundImageDrawElementScaledBitmapCache.Instance.CachedScaledBitmap, (int)(backgroundImageEditElement.Bounds.X * PlanningView.ZoomFactor.Factor), (int)(backgroundImageEditElement.Bounds.Y * PlanningView.ZoomFactor.Factor));
                }
            }
        }

        #endregion
    }

    class BackgroundImageDrawElementScaledBitmapCache
    {
        #region Felder

        /// <summary>
        /// One shared instance serves every background draw element, so it holds just one image and
        /// one size; switching floor or zoom replaces the cached bitmap.
        /// </summary>
        private static BackgroundImageDrawElementScaledBitmapCache instance;

        private Image unscaledBitmap;
        /// <summary>
        /// Owned by the cache and disposed when invalidated; the unscaled image is only referenced
        /// and never disposed here.
        /// </summary>
        private Bitmap cachedScaledBitmap;
        private Size? scaledSize;

        #endregion
        #region Konstruktoren

        private BackgroundImageDrawElementScaledBitmapCache()
        {
        }

        #endregion
        #region Methoden
        #region private

        private static Bitmap CreateCachedScaledBitmap(Image bitmap, Size? scaledSize)
        {
            if (!scaledSize.HasValue)
            {
                // Ohne Zielgröße eine unskalierte Kopie verwenden
                return new Bitmap(bitmap);
            }

            // Clamped to at least 1x1 because a Bitmap cannot be created with a zero side, which
            // very small zoom factors would produce.
            scaledSize = new Size(Math.Max(1, scaledSize.Value.Width), Math.Max(1, scaledSize.Value.Height));

            Bitmap result = new Bitmap(scaledSize.Value.Width, scaledSize.Value.Height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.Clear(Color.Transparent);

                // Filter chosen from the width ratio alone: shrinking 1600 to 400 gives 0.25 and
                // bicubic, 1600 to 1200 gives 0.75 and high-quality bilinear, and enlarging uses
                // plain bilinear.
                float fract = ((float)scaledSize.Value.Width) / bitmap.Width;
                if (fract < 0.5)
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                }
                else if (fract < 1)
                {
                    g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                }
                else
                {
                    g.InterpolationMode = InterpolationMode.Bilinear;
                }

                g.DrawImage(bitmap, new Rectangle(0, 0, scaledSize.Value.Width, scaledSize.Value.Height));

                Logger.SLogByLine(TraceLevel.Info, "DaliControl\\Controls\\PlanningView\\DrawElements\\BackgroundImageDrawElement.cs", 108, "BackgroundImageDrawElementScaledBitmapCache", "Had to rescale background image");
            }

            return result;
        }

        #endregion
        #endregion
        #region Eigenschaften

        public static BackgroundImageDrawElementScaledBitmapCache Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BackgroundImageDrawElementScaledBitmapCache();
                }
                return instance;
            }
        }

        public Image UnscaledBitmap
        {
            get
            {
                return unscaledBitmap;
            }
            set
            {
                // Reference comparison: assigning the same Image again keeps the cached bitmap, so
                // setting it on every draw is cheap.
                if (unscaledBitmap != value)
                {
                    unscaledBitmap = value;

                    if (cachedScaledBitmap != null)
                    {
                        cachedScaledBitmap.Dispose();
                    }
                    cachedScaledBitmap = null;
                }
            }
        }

        public Size? ScaledSize
        {
            get
            {
                return scaledSize;
            }
            set
            {
                // Nullable comparison, so a change between null and a size also invalidates the
                // cached bitmap.
                if (scaledSize != value)
                {
                    scaledSize = value;

                    if (cachedScaledBitmap != null)
                    {
                        cachedScaledBitmap.Dispose();
                    }
                    cachedScaledBitmap = null;
                }
            }
        }

        public Bitmap CachedScaledBitmap
        {
            get
            {
                // Rebuilt only after an invalidation, so the rescale runs once per change of image
                // or size.
                if (cachedScaledBitmap == null)
                {
                    // Falls nicht gesetzt -> Erstellen
                    cachedScaledBitmap = CreateCachedScaledBitmap(unscaledBitmap, scaledSize);
                }
                return cachedScaledBitmap;
            }
        }

        #endregion
    }
}
