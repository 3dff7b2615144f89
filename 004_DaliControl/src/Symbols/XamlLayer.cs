/*
 * Renders a XAML vector drawing into a System.Drawing bitmap of the requested size. Before
 * rendering, it shows or hides named elements and sets their opacity from expressions evaluated
 * against the render parameters. GetXaml loads the drawing once through XamlProxy, indexes its
 * named elements and caches it as a 1/32-scaled canvas painted by a VisualBrush. Each GetBitmap
 * call lends that canvas to a new Viewbox and detaches it afterwards; registered expressions and
 * Fix are read again on every call.
 */
namespace DaliControl.Symbols
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    using DaliControl.Core;

    using ExprLib;

    using Expression = ExprLib.Expression;

    internal class XamlLayer : BaseLayer
    {
        private FixTransform fixTransform;

        private XamlProxy xamlProxy;

        private FrameworkElement cachedXaml;

        private Dictionary<string, Expression> xamlElementVisibilityConditions = new Dictionary<string, Expression>();

        private Dictionary<string, Expression> xamlElementBlendExpressions = new Dictionary<string, Expression>();

        /// <summary>
        /// Named elements of the loaded drawing, built in GetXaml. These are the live elements the
        /// VisualBrush draws, so changing their visibility or opacity changes the next bitmap.
        /// </summary>
        private Dictionary<string, FrameworkElement> nameToElementMapping = null;

        public XamlLayer(string filename)
        {
            xamlProxy = new XamlProxy(filename);
        }

        public override System.Drawing.Bitmap GetBitmap(RenderParams renderParams)
        {
            FrameworkElement xaml = GetXaml();

            double targetWidth = renderParams.TargetSize.Width;
            double targetHeight = renderParams.TargetSize.Height;

            Viewbox viewbox = new Viewbox();
            viewbox.Child = xaml;
            // Cx and Cy are on a 0..32 grid relative to the target: with Cx = 16 and a 64-pixel
            // width, the scale centre x is 16 / 32 * 64 = 32, the middle of the bitmap.
            viewbox.RenderTransform = new ScaleTransform(fixTransform.Sx, fixTransform.Sy, (fixTransform.Cx / 32.0) * targetWidth, (fixTransform.Cy / 32.0) * targetHeight);

            // Every condition is evaluated again on each call because the cached elements keep
            // whatever state the previous render gave them; names with no matching element are
            // skipped.
            foreach (var visibilityConditionItem in xamlElementVisibilityConditions)
            {
                bool show = ConditionParser.Evaluate(visibilityConditionItem.Value, renderParams);

                FrameworkElement dependentElement;
                if (nameToElementMapping.TryGetValue(visibilityConditionItem.Key, out dependentElement))
                {
                    // Hidden, unlike Collapsed, keeps the element's layout space, so hiding one
                    // part does not shift the others.
                    dependentElement.Visibility = show ? Visibility.Visible : Visibility.Hidden;
                }
            }

            foreach (var blendItem in xamlElementBlendExpressions)
            {
                double blend = ConditionParser.EvaluateDouble(blendItem.Value, renderParams);

                // Keeps the value in the opacity range: 1.7 becomes 1.0 and -0.2 becomes 0.0.
                blend = Math.Max(Math.Min(blend, 1.0), 0.0);

                FrameworkElement dependentElement;
                if (nameToElementMapping.TryGetValue(blendItem.Key, out dependentElement))
                {
                    dependentElement.Opacity = blend;
                }
            }

            // The Viewbox is never shown in a window, so layout has to run here by hand; without
            // it the visual has no size when rendered.
            viewbox.Measure(new System.Windows.Size(targetWidth, targetHeight));
            viewbox.Arrange(new System.Windows.Rect(0, 0, targetWidth, targetHeight));
            viewbox.UpdateLayout();

            // At 96 DPI one layout unit is one pixel; sizes are truncated, so a 63.7-pixel width
            // gives 63 pixels.
            RenderTargetBitmap wpfBitmap = new RenderTargetBitmap((int)targetWidth, (int)targetHeight, 96, 96, PixelFormats.Pbgra32);
            wpfBitmap.Render(viewbox);

            // A WPF element can have only one parent, so the next call could not put the cached
            // canvas into a new Viewbox while this one still holds it.
            viewbox.Child = null; // allows reusal of cached XAML

            return ConvertWpfBitmapToDrawingBitmap((int)targetWidth, (int)targetHeight, wpfBitmap);
        }

        /// <summary>
        /// Copies the rendered WPF pixels (premultiplied BGRA, as rendered above) into a
        /// System.Drawing bitmap of the same size and layout.
        /// </summary>
        private static System.Drawing.Bitmap ConvertWpfBitmapToDrawingBitmap(int width, int height, BitmapSource source)
        {
            System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(width, height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
            System.Drawing.Imaging.BitmapData data = bitmap.LockBits(new System.Drawing.Rectangle(0, 0, width, height), System.Drawing.Imaging.ImageLockMode.WriteOnly, bitmap.PixelFormat);
            try
            {
                source.CopyPixels(Int32Rect.Empty, data.Scan0, data.Stride * height, data.Stride);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
            return bitmap;
        }

        public void AddXamlElementVisibilityCondition(string elementName, string expression)
        {
            Expression expr = ConditionParser.Prepare(expression, ExpressionOptions.Boolable);
            xamlElementVisibilityConditions[elementName] = expr;
        }

        public void AddXamlElementBlendExpression(string elementName, string expression)
        {
            Expression expr = ConditionParser.Prepare(expression, ExpressionOptions.Boolable);
            xamlElementBlendExpressions[elementName] = expr;
        }

        public XamlProxy XamlProxy
        {
            get
            {
                return xamlProxy;
            }
        }

        public FixTransform Fix
        {
            get
            {
                return fixTransform;
            }
            set
            {
                fixTransform = value;
            }
        }

        public struct FixTransform
        {
            public double Cx { get; set; }

            public double Cy { get; set; }

            public double Sx { get; set; }

            public double Sy { get; set; }
        }

        /// <summary>
        /// Returns the cached canvas, or builds it on first use. If the proxy's root is not a
        /// Viewbox, or its child is not a FrameworkElement, null is returned and nothing is cached,
        /// so the next call tries again. The mapping has already been replaced at that point, so it
        /// is never null afterwards.
        /// </summary>
        private FrameworkElement GetXaml()
        {
            if (cachedXaml != null)
            {
                return cachedXaml;
            }

            nameToElementMapping = new Dictionary<string, FrameworkElement>();

            Viewbox innerViewbox = xamlProxy.Xaml as Viewbox;
            if (innerViewbox == null)
            {
                return null;
            }

            FrameworkElement outerElement = innerViewbox.Child as FrameworkElement;
            if (outerElement == null)
            {
                return null;
            }

            BuildNameElementMapping(outerElement, nameToElementMapping);

            // Detach the xaml from the proxy.
            innerViewbox.Child = null; 
             
            Canvas canvas = new Canvas();

            // Create a visual brush displaying the xaml.
            VisualBrush visualBrush = new VisualBrush(outerElement);
            visualBrush.Viewport = new Rect(0, 0, outerElement.Width, outerElement.Height);
            visualBrush.ViewportUnits = BrushMappingMode.Absolute;
            visualBrush.TileMode = TileMode.None;
            visualBrush.Stretch = Stretch.None;

            // Create a 512x512 canvas that is filled by the brush.
            Canvas brushRect = new Canvas();
            brushRect.Background = visualBrush;
            brushRect.Width = 512;
            brushRect.Height = 512;

            canvas.Children.Add(brushRect);
            canvas.Width = outerElement.Width;
            canvas.Height = outerElement.Height;
            // Layout sees the drawing 32 times smaller: a 640 by 640 drawing measures 20 by 20,
            // which the Viewbox in GetBitmap then stretches to the target size.
            canvas.LayoutTransform = new ScaleTransform(1 / 32.0, 1 / 32.0);

            cachedXaml = canvas;
            return cachedXaml;
        }

        /// <summary>
        /// Walks the logical tree depth first and records every named FrameworkElement below the
        /// root, but not the root itself. Children that are not FrameworkElements are skipped
        /// together with their descendants, and a repeated name keeps the element visited last.
        /// </summary>
        private void BuildNameElementMapping(FrameworkElement outerElement, Dictionary<string, FrameworkElement> mapping)
        {
            foreach (object obj in LogicalTreeHelper.GetChildren(outerElement))
            {
                FrameworkElement element = obj as FrameworkElement;
                if (element != null)
                {
                    string name = element.Name ?? string.Empty;
                    if (name.Length > 0)
                    {
                        mapping[name] = element;
                    }

                    BuildNameElementMapping(element, mapping);
                }
            }
        }
    }
}
