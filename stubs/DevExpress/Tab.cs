/*
 * Stand-in for the DevExpress component library (not the library itself): the tab control, written
 * from the calls DaliControl (004) makes, on System.Windows.Forms.TabControl. A page change asks
 * SelectedPageChanging first (a cancel keeps the page) and reports SelectedPageChanged after it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    /// <summary>
    /// In this stub the page adds nothing to the WinForms TabPage. The DevExpress page has its own
    /// members, such as PageVisible and Image.
    /// </summary>
    public class XtraTabPage : TabPage
    {
    }

    public class TabPageChangingEventArgs : CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private object images;
        private XtraTabPage current;
        private bool changingInCode;

        public event TabPageChangingEventHandler SelectedPageChanging;
        public event TabPageChangedEventHandler SelectedPageChanged;

        /// <summary>The image collection the pages take ImageIndex from.</summary>
        public object Images
        {
            get { return images; }
            set
            {
                images = value;
                // When an ImageCollection is assigned, its images are copied into a new ImageList.
                // Images added to the collection afterwards therefore don't show here, whereas
                // DevExpress reads the collection itself.
                ImageCollection collection = value as ImageCollection;
                if (collection == null)
                {
                    ImageList = value as ImageList;
                    return;
                }
                ImageList list = new ImageList { ImageSize = collection.ImageSize, ColorDepth = ColorDepth.Depth32Bit };
                foreach (System.Drawing.Image image in collection.Images)
                    list.Images.Add(image);
                ImageList = list;
            }
        }

        public XtraTabPage SelectedTabPage
        {
            get { return SelectedTab as XtraTabPage; }
            set
            {
                XtraTabPage previous = SelectedTabPage;
                if (value == previous)
                    return;
                if (!RaiseChanging(previous, value))
                    return;
                changingInCode = true;
                try
                {
                    SelectedTab = value;
                }
                finally
                {
                    changingInCode = false;
                }
                RaiseChanged(previous, value);
            }
        }

        private bool RaiseChanging(XtraTabPage previous, XtraTabPage page)
        {
            TabPageChangingEventArgs args = new TabPageChangingEventArgs(previous, page);
            if (SelectedPageChanging != null)
                SelectedPageChanging(this, args);
            return !args.Cancel;
        }

        private void RaiseChanged(XtraTabPage previous, XtraTabPage page)
        {
            current = page;
            if (SelectedPageChanged != null)
                SelectedPageChanged(this, new TabPageChangedEventArgs(previous, page));
        }

        protected override void OnSelecting(TabControlCancelEventArgs e)
        {
            base.OnSelecting(e);
            if (!changingInCode && !e.Cancel && e.TabPage != current)
                e.Cancel = !RaiseChanging(current, e.TabPage as XtraTabPage);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!changingInCode && SelectedTabPage != current)
                RaiseChanged(current, SelectedTabPage);
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (current == null)
                current = SelectedTabPage;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { current = SelectedTabPage; }
    }
}
