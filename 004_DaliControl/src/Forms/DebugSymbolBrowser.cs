/*
 * Previews the symbol definitions held by the shared symbol manager in a developer dialog. The
 * list box holds the definitions sorted by Id. Each selection change, option toggle, zoom move or
 * property-grid edit resizes and repaints a double-buffered panel. Its Paint handler asks the
 * manager for a freshly rendered bitmap built from the page mode, the layer flag, the target size
 * times the zoom, and the parameter object shown in the grid. The flag and zoom fields are the
 * state shared between the event handlers and the painter. Reload copies the definition file over
 * the working copy, replaces the manager instance and refills the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using DaliControl.Symbols;
using System.IO;
using DaliControl.Core.Util;

namespace DaliControl.Forms
{
    public partial class DebugSymbolBrowser : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The same object is edited in the property grid, passed to every render and used for the
        /// text-style lookup, so a grid edit affects both the icon and the font preview.
        /// </summary>
        ExtendedParameterObject extendedParameterObject = new ExtendedParameterObject();
        DoubleBufferedPanelControl panelControlShowSymbols;

        /// <summary>
        /// DoubleBuffered is protected on Control, so a subclass is needed to switch it on; this
        /// keeps the frequent Refresh calls from flickering.
        /// </summary>
        internal class DoubleBufferedPanelControl : DevExpress.XtraEditors.PanelControl
        {
            public DoubleBufferedPanelControl()
            {
                this.DoubleBuffered = true;
            }
        }

        bool showIndividualLayers = false;
        bool showAtSmallTargetSize = false;
        double zoomFactor = 1.0;

        Bitmap backgroundPatternImage;
        bool showBackgroundPattern = false;

        Font fontStylePreviewFont;

        public DebugSymbolBrowser()
        {
            InitializeComponent();

            // The panel is docked to the top of the scrollable container, so its Height sets the
            // scroll extent. The starting 52 equals one 32-pixel row at zoom 1 plus the 10-pixel
            // top and bottom margins.
            panelControlShowSymbols = new DoubleBufferedPanelControl();
            xtraScrollableControlShowSymbolsContainer.Controls.Add(panelControlShowSymbols);
            panelControlShowSymbols.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControlShowSymbols.Paint += panelControlShowSymbols_Paint;
            panelControlShowSymbols.Height = 52;
            panelControlShowSymbols.Dock = DockStyle.Top;

            propertyGridControl.SelectedObject = extendedParameterObject;


            // create background pattern image
            backgroundPatternImage = new Bitmap(16, 16);
            // Builds a 16x16 tile: light gray, with gray 8x8 squares at the top-left and
            // bottom-right, which repeats as a checkerboard.
            using (Graphics g = Graphics.FromImage(backgroundPatternImage))
            {
                using (Brush b = new SolidBrush(Color.LightGray))
                using (Brush t = new SolidBrush(Color.Gray))
                {
                    g.FillRectangle(b, new Rectangle(0, 0,16, 16));
                    g.FillRectangle(t, new Rectangle(0, 0, 8, 8));
                    g.FillRectangle(t, new Rectangle(8, 8, 8, 8));
                }
            }


            // Nothing is selected yet at this point, so the font preview falls back to Regular and
            // black.
            FillListBox();
            UpdateFontStylePreview();
        }

        private void listBoxControlSymbols_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdatePanelShowSymbolsHeight();
            panelControlShowSymbols.Refresh();

            UpdateFontStylePreview();
            UpdateUnderylingXamlFilesDisplay();
        }

        private void panelControlShowSymbols_Paint(object sender, PaintEventArgs e)
        {
            Definition def = listBoxControlSymbols.SelectedItem as Definition;
            if (def == null) return;

            Graphics g = e.Graphics;

            // The bitmap is rendered again on every paint; it is not cached between repaints.
            Bitmap b = GetBitmap(def);

            PageMode pageMode = checkEditTwoPageMode.Checked ? PageMode.TwoPages : PageMode.SinglePage;


            // draw border
            using (Pen p = new Pen(Color.DarkGray))
            {
                // The image is drawn at (10,10), and this border lies one pixel outside it on
                // every side, hence the 9 origin and the +1 size.
                g.DrawRectangle(p, new Rectangle(9, 9, b.Width + 1, b.Height + 1));

                if (pageMode == PageMode.TwoPages)
                {
                    // In two-page mode, short ticks above and below the horizontal middle of the
                    // image mark where the two pages meet.
                    g.DrawLine(p, new Point(10 + b.Width / 2, 9), new Point(10 + b.Width / 2, 5));
                    g.DrawLine(p, new Point(10 + b.Width / 2, 10 + b.Height + 1), new Point(10 + b.Width / 2, 10 + b.Height + 5));
                }

                int count = 1;
                // Separator ticks assume one row per layer, 32 or 16 pixels high, scaled by zoom.
                // For example, small size at zoom 2 with three layers gives h = 32 and ticks at y
                // = 42 and 74.
                count = showIndividualLayers ? def.Count : 1;

                // draw separator lines
                if (count > 1)
                {
                    int h = 32;
                    if (showAtSmallTargetSize) h = 16;

                    h = (int)(h * zoomFactor);

                    for (int i = 0; i < count - 1; i++)
                    {
                        g.DrawLine(p, new Point(5, 10 + (i + 1) * h), new Point(10, 10 + (i + 1) * h));
                        g.DrawLine(p, new Point(10 + b.Width, 10 + (i + 1) * h), new Point(10 + b.Width + 5, 10 + (i + 1) * h));
                    }
                }
            }


            // draw background pattern
            if (showBackgroundPattern)
            {
                using (TextureBrush tb = new TextureBrush(backgroundPatternImage))
                {
                    // Shifts the texture so the checkerboard tiles start at the image origin
                    // rather than at the panel origin.
                    tb.TranslateTransform(10, 10);
                    g.FillRectangle(tb, new Rectangle(10, 10, b.Width, b.Height));
                }
            }


            // draw preview 
            g.DrawImage(b, new Point(10, 10));
            // Single-page renderings without layers belong to the symbol manager's cache.
            if (pageMode == PageMode.TwoPages || showIndividualLayers)
                b.Dispose();
        }

        private void simpleButtonReload_Click(object sender, EventArgs e)
        {
            try
            {
                // The source file is copied over the working copy, and a new manager is then built
                // from the copy. Only a DefinitionError is handled here: it shows its message and
                // exits the application.
                string origPath = SearchPath.Resolve(@"..\..\..\Data\Symbols\Symbols.xml");

                string targetPath = SearchPath.Resolve(@"Symbols\Symbols.xml");

                File.Copy(origPath, targetPath, true);

                Symbols.Manager.Instance = new Symbols.Manager(targetPath);
            }
            catch(Symbols.DefinitionError error)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show(error.Message, "SymbolDefinitionError", MessageBoxButtons.OK, MessageBoxIcon.Error);
                Application.Exit();
            }

            // The new manager may hold different definitions, so the list is rebuilt. Clearing the
            // items also drops the selection.
            FillListBox();
            UpdatePanelShowSymbolsHeight();
            panelControlShowSymbols.Refresh();
        }

        private void checkEditTwoPageMode_CheckedChanged(object sender, EventArgs e)
        {
            panelControlShowSymbols.Refresh();
        }

        private void checkEditShowLayers_CheckedChanged(object sender, EventArgs e)
        {
            // The panel height, the rendering and the separator ticks depend on this flag; the
            // layer count comes from the selected definition.
            showIndividualLayers = checkEditShowLayers.Checked;
            UpdatePanelShowSymbolsHeight();
            panelControlShowSymbols.Refresh();
        }


        private void checkEditShowAtSmallTargetSize_CheckedChanged(object sender, EventArgs e)
        {
            showAtSmallTargetSize = checkEditShowAtSmallTargetSize.Checked;
            UpdatePanelShowSymbolsHeight();
            panelControlShowSymbols.Refresh();
        }

        private void zoomTrackBarControl1_ValueChanged(object sender, EventArgs e)
        {
            // Maps the slider position to 0..1, then to -1..1. The left half runs linearly from
            // 0.25 to 1 and the right half from 1 to 4, so the middle is 100%. With the designer
            // range 0..100, a value of 25 gives f = -0.5 and a zoom of 0.625, and a value of 75
            // gives f = 0.5 and a zoom of 2.5.
            int value = zoomTrackBarControl1.Value - zoomTrackBarControl1.Properties.Minimum;
            int range = zoomTrackBarControl1.Properties.Maximum - zoomTrackBarControl1.Properties.Minimum;

            double minZoom = 0.25;
            double maxZoom = 4.0;

            double f = (double)value / (double)range;

            f = 2.0 * f - 1.0;

            if (f < 0)
            zoomFactor = (f + 1.0) * (1.0 - minZoom) + minZoom;
            else 
            zoomFactor = f * (maxZoom - 1.0) + 1.0;

            // The P format shows the factor as a percentage, for example 62.50 %.
            labelControlZoomFactor.Text = String.Format("{0:P}", zoomFactor);

            UpdatePanelShowSymbolsHeight();
            panelControlShowSymbols.Refresh();
        }

        private void propertyGridControl_CellValueChanged(object sender, DevExpress.XtraVerticalGrid.Events.CellValueChangedEventArgs e)
        {
            panelControlShowSymbols.Refresh();
            UpdateFontStylePreview();
        }

        private void checkEditShowBackgroundPattern_CheckedChanged(object sender, EventArgs e)
        {
            showBackgroundPattern = checkEditShowBackgroundPattern.Checked;
            panelControlShowSymbols.Refresh();
        }

        /// <summary>
        /// Copies the manager's definitions into a list sorted by Id. BeginUpdate and EndUpdate
        /// suspend list redraws while the items are replaced.
        /// </summary>
        private void FillListBox()
        {
            listBoxControlSymbols.BeginUpdate();
            listBoxControlSymbols.Items.Clear();

            List<Symbols.Definition> orderedSymbols = new List<Symbols.Definition>();
            foreach (DaliControl.Symbols.Definition symbol in DaliControl.Symbols.Manager.Instance)
            {
                orderedSymbols.Add(symbol);
            }
            orderedSymbols.Sort(new Comparison<Definition>((Definition a, Definition b) => {
                return a.Id.CompareTo(b.Id);   
            }));

            listBoxControlSymbols.Items.AddRange(orderedSymbols.ToArray());
            listBoxControlSymbols.EndUpdate();
        }

        private void UpdatePanelShowSymbolsHeight()
        {
            Definition def = listBoxControlSymbols.SelectedItem as Definition;
            int count = 1;
            if (def != null)
            {
                count = showIndividualLayers ? def.Count : 1;
            }

            // Height is one 32-pixel row per shown layer, scaled by zoom, plus 10-pixel margins
            // above and below. For example, three layers at zoom 2 give 192 + 20 = 212.
            panelControlShowSymbols.Height = (int)(count * 32 * zoomFactor) + 10 + 10;
        }

        private void UpdateFontStylePreview()
        {
            FontStyle fs = FontStyle.Regular;
            Color color = Color.Black;

            Definition def = listBoxControlSymbols.SelectedItem as Definition;
            if (def != null)
            {
                try
                {
                    // The ref arguments start with the defaults. A false return or any exception
                    // resets them to Regular and black, so the preview never keeps partial values.
                    if (!def.TextParams.GetFontStyleAndColor(extendedParameterObject, ref fs, ref color))
                    {
                        fs = FontStyle.Regular;
                        color = Color.Black;
                    }
                }
                catch{
                    fs = FontStyle.Regular;
                    color = Color.Black;
                }
            }

            // Builds a new font from the current one, keeping its family and size and changing
            // only the style.
            Font previousFont = fontStylePreviewFont;
            fontStylePreviewFont = new Font(labelControlTextRenderingStylePreview.Appearance.Font, fs);
            labelControlTextRenderingStylePreview.Appearance.Font = fontStylePreviewFont;
            if (previousFont != null) previousFont.Dispose();
            labelControlTextRenderingStylePreview.Appearance.ForeColor = color;
        }

        private void UpdateUnderylingXamlFilesDisplay()
        {
            List<string> filenames = new List<string>();

            Definition def = listBoxControlSymbols.SelectedItem as Definition;
            
            if (def != null)
            {
                try
                {
                    AddXamlFilenames(def, filenames);
                }
                catch (TypeLoadException)
                {
                    // No WPF here (Mono): no definition can hold a XAML layer then.
                }
            }

            // Joins the names with CRLF, one per line. The result is empty when nothing is
            // selected or no layer is a XamlLayer.
            memoEditUnderlyingXamlFiles.Text = filenames.Aggregate(String.Empty, (accu, s) => (String.IsNullOrEmpty(accu) ? s : accu + "\r\n" + s));
        }

        /// <summary>
        /// Kept apart because XamlLayer holds WPF types: where WPF is missing, calling this method
        /// fails as a whole with a TypeLoadException.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static void AddXamlFilenames(Definition def, List<string> filenames)
        {
            // Only layers that are XamlLayer contribute, and each one is shown by its file
            // name without the directory.
            for (int n = 0; n < def.Count; n++)
            {
                XamlLayer xamlLayer = def[n] as XamlLayer;
                if (xamlLayer != null)
                {
                    FileInfo fi = new FileInfo(xamlLayer.XamlProxy.Filename);
                    filenames.Add(fi.Name);
                }
            }
        }

        private Bitmap GetBitmap(Definition definition)
        {
            string id = definition.Id;
            PageMode pageMode = checkEditTwoPageMode.Checked ? PageMode.TwoPages : PageMode.SinglePage;
            // The base size is scaled by zoom and truncated to an integer; for example, 32 at a
            // zoom of 0.625 gives 20 pixels.
            Size targetSize = showAtSmallTargetSize ? new Size(16, 16) : new Size(32, 32);

            return Manager.Instance.Get(id, extendedParameterObject, pageMode, showIndividualLayers, new Size((int)(targetSize.Width * zoomFactor), (int)(targetSize.Height * zoomFactor)));
        }

        private void simpleButtonExportCurrent_Click(object sender, EventArgs e)
        {
            Definition def = listBoxControlSymbols.SelectedItem as Definition;
            if (def == null)
            {
                return;
            }

            // Exports exactly what the preview shows, with the current zoom, page mode, layer flag
            // and parameters.
            Bitmap bitmap = GetBitmap(def);

            using (SaveFileDialog saveFileDialog = new SaveFileDialog())
            {
                // DefaultExt appends .png when the user types a name without an extension.
                saveFileDialog.DefaultExt = "png";
                saveFileDialog.Filter = "*.png|*.png";
                saveFileDialog.FilterIndex = 0;

                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    bitmap.Save(saveFileDialog.FileName);
                }
            }
            if (checkEditTwoPageMode.Checked || showIndividualLayers)
                bitmap.Dispose();
        }

    }
}
