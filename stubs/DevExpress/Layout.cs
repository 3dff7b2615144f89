/*
 * Stand-in for the DevExpress component library (not the library itself): the layout control,
 * written from the calls DaliControl (004) makes, on plain System.Windows.Forms. A group arranges
 * its items in rows and columns built from the insertions (AddItem/AddGroup next to another item,
 * to the right or below); an item shows its caption and its control within the control's size
 * limits, empty space items take the room left over, nested groups are framed boxes and tabbed
 * groups are tab controls whose pages are groups. Visibility and Enabled follow the items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
    /// <summary>
    /// Only Always and Never exist in this stub; DevExpress also defines OnlyInCustomization and
    /// OnlyInRuntime, so items cannot be limited to customization mode or to run time here.
    /// </summary>
    public enum LayoutVisibility { Always, Never }
    public enum InsertType { Left, Right, Top, Bottom }

    /// <summary>Spacing around an item (left, right, top, bottom).</summary>
    public struct Padding
    {
        public Padding(int all) : this(all, all, all, all) { }

        public Padding(int left, int right, int top, int bottom) : this()
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    using Padding = DevExpress.XtraLayout.Utils.Padding;

    /// <summary>
    /// DevExpress also has a SupportHorzAlignment constraint type, which this stub lacks; only
    /// Custom changes how this stub sizes an item.
    /// </summary>
    public enum SizeConstraintsType { Default, Custom }

    public class LayoutAppearanceCollection
    {
        private readonly AppearanceObject disabledLayoutGroupCaption = new AppearanceObject();
        private readonly AppearanceObject disabledLayoutItem = new AppearanceObject();
        public AppearanceObject DisabledLayoutGroupCaption { get { return disabledLayoutGroupCaption; } }
        public AppearanceObject DisabledLayoutItem { get { return disabledLayoutItem; } }
    }

    /// <summary>An element of a layout: an item, an empty space, a group or a tabbed group.</summary>
    public class BaseLayoutItem : Component, ISupportInitialize
    {
        private readonly AppearanceObject appearanceItemCaption = new AppearanceObject();
        private LayoutVisibility visibility = LayoutVisibility.Always;
        private string text;

        public BaseLayoutItem()
        {
            TextVisible = true;
            Padding = new Padding(2);
            appearanceItemCaption.Changed += delegate { Changed(); };
        }

        public string Name { get; set; }
        public object Tag { get; set; }
        public LayoutGroup Parent { get; set; }
        /// <summary>
        /// Location and Size are plain stored values here: laying out neither reads nor updates
        /// them. In DevExpress they report the item's laid-out bounds, and setting them resizes or
        /// moves the item.
        /// </summary>
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Size MinSize { get; set; }
        /// <summary>
        /// The layout code here reads MaxSize only to cap the width of a group placed in a column;
        /// a control item's MaxSize has no effect. In DevExpress, custom size constraints keep any
        /// item within its MaxSize.
        /// </summary>
        public Size MaxSize { get; set; }
        public Padding Padding { get; set; }
        /// <summary>
        /// Spacing is stored but never added to any item's measured or arranged size in this stub.
        /// In DevExpress, Spacing is the outer space around an item, on top of its inner Padding.
        /// </summary>
        public Padding Spacing { get; set; }
        public bool TextVisible { get; set; }
        public AppearanceObject AppearanceItemCaption { get { return appearanceItemCaption; } }

        public string Text
        {
            get { return text; }
            set { text = value; Changed(); }
        }

        public LayoutVisibility Visibility
        {
            get { return visibility; }
            set { visibility = value; Changed(); }
        }

        internal bool IsShown { get { return visibility == LayoutVisibility.Always; } }

        internal virtual LayoutControl Owner { get { return Parent != null ? Parent.Owner : null; } }

        /// <summary>Lays the owning layout control out again (deferred while it updates).</summary>
        internal void Changed()
        {
            LayoutControl owner = Owner;
            if (owner != null)
                owner.LayoutChanged();
        }

        /// <summary>The smallest size the element needs.</summary>
        internal virtual Size Measure() { return Size.Empty; }

        /// <summary>Puts the element's controls into a host control at a place.</summary>
        internal virtual void Arrange(Control host, Rectangle bounds, int captionWidth) { }

        /// <summary>Hides the element's controls (it is not shown, or its tab is not selected).</summary>
        internal virtual void Hide() { }

        /// <summary>Takes the element's controls away for good.</summary>
        internal virtual void Release() { }

        internal virtual int CaptionWidth() { return 0; }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    /// <summary>A caption and a control.</summary>
    public class LayoutControlItem : BaseLayoutItem
    {
        private readonly Label caption = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft };
        private Control control;

        public Control Control
        {
            get { return control; }
            set { control = value; Changed(); }
        }

        public SizeConstraintsType SizeConstraintsType { get; set; }
        public Size ControlMinSize { get; set; }
        public Size ControlMaxSize { get; set; }

        private bool HasCaption { get { return TextVisible && !string.IsNullOrEmpty(Text); } }

        internal override int CaptionWidth()
        {
            return HasCaption ? TextRenderer.MeasureText(Text, CaptionFont).Width + 6 : 0;
        }

        private Font CaptionFont
        {
            get { return AppearanceItemCaption.Options.UseFont ? AppearanceItemCaption.Font : (control != null ? control.Font : Control.DefaultFont); }
        }

        private Size ControlSize
        {
            get
            {
                Size size = control != null ? control.Size : Size.Empty;
                if (SizeConstraintsType == SizeConstraintsType.Custom)
                {
                    if (ControlMinSize.Width > 0) size.Width = Math.Max(size.Width, ControlMinSize.Width);
                    if (ControlMinSize.Height > 0) size.Height = Math.Max(size.Height, ControlMinSize.Height);
                    if (ControlMaxSize.Width > 0) size.Width = Math.Min(size.Width, ControlMaxSize.Width);
                    if (ControlMaxSize.Height > 0) size.Height = Math.Min(size.Height, ControlMaxSize.Height);
                }
                return size;
            }
        }

        internal override Size Measure()
        {
            Size size = ControlSize;
            int width = CaptionWidth() + size.Width + Padding.Left + Padding.Right;
            int height = Math.Max(size.Height, HasCaption ? CaptionFont.Height + 4 : 0) + Padding.Top + Padding.Bottom;
            if (SizeConstraintsType == SizeConstraintsType.Custom)
            {
                if (MinSize.Width > 0) width = Math.Max(width, MinSize.Width);
                if (MinSize.Height > 0) height = Math.Max(height, MinSize.Height);
            }
            return new Size(width, height);
        }

        internal override void Arrange(Control host, Rectangle bounds, int captionWidth)
        {
            Rectangle inner = new Rectangle(bounds.Left + Padding.Left, bounds.Top + Padding.Top, Math.Max(0, bounds.Width - Padding.Left - Padding.Right), Math.Max(0, bounds.Height - Padding.Top - Padding.Bottom));
            if (HasCaption)
            {
                if (caption.Parent != host)
                    host.Controls.Add(caption);
                caption.Text = Text;
                caption.Font = CaptionFont;
                caption.BackColor = AppearanceItemCaption.Options.UseBackColor ? AppearanceItemCaption.BackColor : Color.Transparent;
                caption.ForeColor = AppearanceItemCaption.Options.UseForeColor ? AppearanceItemCaption.ForeColor : host.ForeColor;
                caption.Enabled = control == null || control.Enabled;
                int width = control != null ? Math.Max(captionWidth, CaptionWidth()) : inner.Width;
                caption.SetBounds(inner.Left, inner.Top, Math.Min(width, inner.Width), control != null ? Math.Min(inner.Height, Math.Max(ControlSize.Height, caption.Font.Height + 4)) : inner.Height);
                caption.Visible = true;
                inner = new Rectangle(inner.Left + width, inner.Top, Math.Max(0, inner.Width - width), inner.Height);
            }
            else
                caption.Visible = false;
            if (control == null)
                return;
            if (control.Parent != host)
                host.Controls.Add(control);
            Size size = ControlSize;
            int controlWidth = inner.Width;
            int controlHeight = Math.Max(size.Height, Math.Min(inner.Height, size.Height));
            if (SizeConstraintsType == SizeConstraintsType.Custom)
            {
                if (ControlMaxSize.Width > 0) controlWidth = Math.Min(controlWidth, ControlMaxSize.Width);
                if (ControlMinSize.Width > 0) controlWidth = Math.Max(controlWidth, ControlMinSize.Width);
            }
            control.SetBounds(inner.Left, inner.Top, controlWidth, controlHeight);
            control.Visible = true;
        }

        internal override void Hide()
        {
            caption.Visible = false;
            if (control != null)
                control.Visible = false;
        }

        internal override void Release()
        {
            if (caption.Parent != null)
                caption.Parent.Controls.Remove(caption);
            if (control != null)
            {
                if (control.Parent != null)
                    control.Parent.Controls.Remove(control);
                control.Dispose();
            }
        }
    }

    /// <summary>Space that takes the room the other items leave.</summary>
    public class EmptySpaceItem : BaseLayoutItem
    {
        public EmptySpaceItem()
        {
            TextVisible = false;
        }
    }

    /// <summary>
    /// A group of items. Each insertion next to an item puts both into a row (Left/Right) or a
    /// column (Top/Bottom); items added without a neighbour go below everything.
    /// </summary>
    public class LayoutGroup : BaseLayoutItem
    {
        private readonly List<BaseLayoutItem> items = new List<BaseLayoutItem>();
        private Cell root;
        private GroupBox frame;
        private bool enabled = true;

        public LayoutGroup()
        {
            GroupBordersVisible = true;
        }

        /// <summary>A node of the arrangement: one item, or a row or column of nodes.</summary>
        private class Cell
        {
            public BaseLayoutItem Item;
            public bool Horizontal;
            public List<Cell> Children;
            public Cell Parent;
        }

        public List<BaseLayoutItem> Items { get { return items; } }
        public bool GroupBordersVisible { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            set { enabled = value; Changed(); }
        }

        internal LayoutControl RootOwner { get; set; }

        internal override LayoutControl Owner { get { return RootOwner ?? base.Owner; } }

        public LayoutControlItem AddItem(string text, Control control)
        {
            LayoutControlItem item = new LayoutControlItem { Text = text, Control = control };
            Insert(item, null, InsertType.Bottom);
            return item;
        }

        public LayoutControlItem AddItem(BaseLayoutItem item, BaseLayoutItem relativeTo, InsertType insertType)
        {
            Insert(item, relativeTo, insertType);
            return item as LayoutControlItem;
        }

        public LayoutControlGroup AddGroup(BaseLayoutItem relativeTo, InsertType insertType)
        {
            LayoutControlGroup group = new LayoutControlGroup();
            Insert(group, relativeTo, insertType);
            return group;
        }

        public TabbedControlGroup AddTabbedGroup()
        {
            TabbedControlGroup group = new TabbedControlGroup();
            Insert(group, null, InsertType.Bottom);
            return group;
        }

        /// <summary>Removes all items and disposes their controls.</summary>
        public void Clear()
        {
            foreach (BaseLayoutItem item in items)
                item.Release();
            items.Clear();
            root = null;
            Changed();
        }

        private void Insert(BaseLayoutItem item, BaseLayoutItem relativeTo, InsertType insertType)
        {
            item.Parent = this;
            items.Add(item);
            Cell cell = new Cell { Item = item };
            Cell target = relativeTo != null ? Find(root, relativeTo) : null;
            if (target == null)
            {
                target = root;
                insertType = InsertType.Bottom;
            }
            if (target == null)
                root = cell;
            else
            {
                bool horizontal = insertType == InsertType.Left || insertType == InsertType.Right;
                bool after = insertType == InsertType.Right || insertType == InsertType.Bottom;
                Cell line = target.Parent;
                if (line == null || line.Horizontal != horizontal)
                {
                    Cell split = new Cell { Horizontal = horizontal, Children = new List<Cell>(), Parent = target.Parent };
                    if (target.Parent == null)
                        root = split;
                    else
                        target.Parent.Children[target.Parent.Children.IndexOf(target)] = split;
                    target.Parent = split;
                    split.Children.Add(target);
                    line = split;
                }
                int index = line.Children.IndexOf(target) + (after ? 1 : 0);
                cell.Parent = line;
                line.Children.Insert(index, cell);
            }
            Changed();
        }

        private static Cell Find(Cell cell, BaseLayoutItem item)
        {
            if (cell == null)
                return null;
            if (cell.Item == item)
                return cell;
            return cell.Children == null ? null : cell.Children.Select(c => Find(c, item)).FirstOrDefault(c => c != null);
        }

        private bool IsFramed { get { return GroupBordersVisible && RootOwner == null && !IsTabPage; } }
        internal bool IsTabPage { get; set; }

        /// <summary>Space the frame takes around the content.</summary>
        private System.Windows.Forms.Padding FrameInsets
        {
            get { return IsFramed ? new System.Windows.Forms.Padding(6, 20, 6, 6) : new System.Windows.Forms.Padding(2); }
        }

        internal int ContentCaptionWidth()
        {
            return items.Where(i => i.IsShown && i is LayoutControlItem).Select(i => i.CaptionWidth()).DefaultIfEmpty(0).Max();
        }

        internal Size MeasureContent()
        {
            return MeasureCell(root, ContentCaptionWidth());
        }

        internal override Size Measure()
        {
            Size content = MeasureContent();
            System.Windows.Forms.Padding insets = FrameInsets;
            Size size = new Size(content.Width + insets.Horizontal, content.Height + insets.Vertical);
            return new Size(Math.Max(size.Width, MinSize.Width), Math.Max(size.Height, MinSize.Height));
        }

        private Size MeasureCell(Cell cell, int captionWidth)
        {
            if (cell == null)
                return Size.Empty;
            if (cell.Item != null)
            {
                if (!cell.Item.IsShown)
                    return Size.Empty;
                Size size = cell.Item.Measure();
                if (cell.Item is LayoutControlItem && ((LayoutControlItem)cell.Item).Control != null)
                    size.Width += Math.Max(0, captionWidth - cell.Item.CaptionWidth());
                return size;
            }
            int along = 0, across = 0;
            foreach (Cell child in cell.Children)
            {
                Size size = MeasureCell(child, captionWidth);
                along += cell.Horizontal ? size.Width : size.Height;
                across = Math.Max(across, cell.Horizontal ? size.Height : size.Width);
            }
            return cell.Horizontal ? new Size(along, across) : new Size(across, along);
        }

        internal override void Arrange(Control host, Rectangle bounds, int captionWidth)
        {
            Control content = host;
            Rectangle area = bounds;
            if (IsFramed)
            {
                if (frame == null)
                    frame = new GroupBox();
                if (frame.Parent != host)
                    host.Controls.Add(frame);
                frame.Text = Text;
                frame.SetBounds(bounds.Left, bounds.Top, bounds.Width, bounds.Height);
                frame.Visible = true;
                frame.Enabled = enabled;
                content = frame;
                area = new Rectangle(0, 0, bounds.Width, bounds.Height);
            }
            System.Windows.Forms.Padding insets = FrameInsets;
            area = new Rectangle(area.Left + insets.Left, area.Top + insets.Top, Math.Max(0, area.Width - insets.Horizontal), Math.Max(0, area.Height - insets.Vertical));
            ArrangeCell(content, root, area, ContentCaptionWidth());
        }

        private void ArrangeCell(Control host, Cell cell, Rectangle area, int captionWidth)
        {
            if (cell == null)
                return;
            if (cell.Item != null)
            {
                if (cell.Item.IsShown)
                    cell.Item.Arrange(host, area, captionWidth);
                else
                    cell.Item.Hide();
                return;
            }
            List<Size> sizes = cell.Children.Select(c => MeasureCell(c, captionWidth)).ToList();
            int used = sizes.Sum(s => cell.Horizontal ? s.Width : s.Height);
            int room = (cell.Horizontal ? area.Width : area.Height) - used;
            List<Cell> spaces = cell.Children.Where(c => c.Item is EmptySpaceItem && c.Item.IsShown).ToList();
            int position = cell.Horizontal ? area.Left : area.Top;
            for (int i = 0; i < cell.Children.Count; i++)
            {
                Cell child = cell.Children[i];
                int length = cell.Horizontal ? sizes[i].Width : sizes[i].Height;
                if (room > 0 && spaces.Contains(child))
                    length += room / spaces.Count;
                Rectangle part = cell.Horizontal
                    ? new Rectangle(position, area.Top, length, area.Height)
                    : new Rectangle(area.Left, position, area.Width, length);
                // A group keeps within its maximum width where its content allows.
                if (child.Item is LayoutGroup && !cell.Horizontal && child.Item.MaxSize.Width > 0 && child.Item.MaxSize.Width >= sizes[i].Width)
                    part.Width = Math.Min(part.Width, child.Item.MaxSize.Width);
                ArrangeCell(host, child, part, captionWidth);
                position += length;
            }
        }

        internal override void Hide()
        {
            if (frame != null)
                frame.Visible = false;
            foreach (BaseLayoutItem item in items)
                item.Hide();
        }

        internal override void Release()
        {
            foreach (BaseLayoutItem item in items)
                item.Release();
            if (frame != null)
            {
                if (frame.Parent != null)
                    frame.Parent.Controls.Remove(frame);
                frame.Dispose();
                frame = null;
            }
        }
    }

    public class LayoutControlGroup : LayoutGroup
    {
    }

    /// <summary>Groups shown as the pages of a tab control.</summary>
    public class TabbedGroup : BaseLayoutItem
    {
        private readonly List<LayoutControlGroup> pages = new List<LayoutControlGroup>();
        private readonly Dictionary<LayoutControlGroup, TabPage> tabPages = new Dictionary<LayoutControlGroup, TabPage>();
        private TabControl tabControl;
        private LayoutGroup selectedTabPage;
        private bool arranging;

        public LayoutControlGroup AddTabPage()
        {
            LayoutControlGroup page = new LayoutControlGroup { Parent = Parent, IsTabPage = true, GroupBordersVisible = false };
            pages.Add(page);
            Changed();
            return page;
        }

        public LayoutGroup SelectedTabPage
        {
            get { return selectedTabPage; }
            set
            {
                selectedTabPage = value;
                TabPage tab;
                LayoutControlGroup page = value as LayoutControlGroup;
                if (tabControl != null && page != null && tabPages.TryGetValue(page, out tab) && tabControl.TabPages.Contains(tab))
                    tabControl.SelectedTab = tab;
            }
        }

        private const int TabHeaderHeight = 26;

        internal override Size Measure()
        {
            Size size = Size.Empty;
            foreach (LayoutControlGroup page in pages.Where(p => p.IsShown))
            {
                Size content = page.Measure();
                size = new Size(Math.Max(size.Width, content.Width), Math.Max(size.Height, content.Height));
            }
            return new Size(Math.Max(size.Width + 8, MinSize.Width), Math.Max(size.Height + TabHeaderHeight + 8, MinSize.Height));
        }

        internal override void Arrange(Control host, Rectangle bounds, int captionWidth)
        {
            if (tabControl == null)
            {
                tabControl = new TabControl();
                tabControl.SelectedIndexChanged += delegate
                {
                    LayoutControlGroup page = tabPages.Where(p => p.Value == tabControl.SelectedTab).Select(p => p.Key).FirstOrDefault();
                    if (page != null && !arranging)
                        selectedTabPage = page;
                };
            }
            arranging = true;
            try
            {
                ArrangeTabs(host, bounds);
            }
            finally
            {
                arranging = false;
            }
        }

        private void ArrangeTabs(Control host, Rectangle bounds)
        {
            if (tabControl.Parent != host)
                host.Controls.Add(tabControl);
            tabControl.SetBounds(bounds.Left, bounds.Top, bounds.Width, bounds.Height);
            tabControl.Visible = true;
            List<TabPage> wanted = new List<TabPage>();
            foreach (LayoutControlGroup page in pages)
            {
                TabPage tab;
                if (!tabPages.TryGetValue(page, out tab))
                    tabPages[page] = tab = new TabPage { UseVisualStyleBackColor = true, AutoScroll = true };
                tab.Text = page.Text;
                if (page.IsShown)
                    wanted.Add(tab);
                else
                    page.Hide();
            }
            if (!tabControl.TabPages.Cast<TabPage>().SequenceEqual(wanted))
            {
                tabControl.TabPages.Clear();
                tabControl.TabPages.AddRange(wanted.ToArray());
            }
            TabPage selected;
            LayoutControlGroup selectedPage = selectedTabPage as LayoutControlGroup;
            if (selectedPage != null && tabPages.TryGetValue(selectedPage, out selected) && wanted.Contains(selected))
                tabControl.SelectedTab = selected;
            foreach (LayoutControlGroup page in pages.Where(p => p.IsShown))
            {
                TabPage tab = tabPages[page];
                tab.Enabled = page.Enabled;
                Rectangle area = tab.ClientRectangle;
                if (area.Width <= 0)
                    area = new Rectangle(0, 0, Math.Max(0, bounds.Width - 8), Math.Max(0, bounds.Height - TabHeaderHeight - 4));
                page.Arrange(tab, area, 0);
            }
        }

        internal override void Hide()
        {
            if (tabControl != null)
                tabControl.Visible = false;
        }

        internal override void Release()
        {
            foreach (LayoutControlGroup page in pages)
                page.Release();
            if (tabControl != null)
            {
                if (tabControl.Parent != null)
                    tabControl.Parent.Controls.Remove(tabControl);
                tabControl.Dispose();
                tabControl = null;
            }
        }
    }

    public class TabbedControlGroup : TabbedGroup
    {
    }

    /// <summary>Shows the Root group; lays it out again after every change (once, after EndUpdate, while updating).</summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        private readonly LayoutAppearanceCollection appearance = new LayoutAppearanceCollection();
        private LayoutControlGroup root;
        private int updateCount;
        private bool pending;

        public LayoutControl()
        {
            AutoScroll = true;
            Root = new LayoutControlGroup { GroupBordersVisible = false, TextVisible = false };
        }

        /// <summary>
        /// Stored only: this stub has no customization menu, so the setting changes nothing. In
        /// DevExpress it decides whether the runtime layout customization menu opens on a right
        /// click.
        /// </summary>
        public bool AllowCustomizationMenu { get; set; }
        public LayoutAppearanceCollection Appearance { get { return appearance; } }

        public LayoutControlGroup Root
        {
            get { return root; }
            set
            {
                if (root != null)
                {
                    root.Release();
                    root.RootOwner = null;
                }
                root = value;
                if (root != null)
                    root.RootOwner = this;
                LayoutChanged();
            }
        }

        public void BeginUpdate()
        {
            updateCount++;
            SuspendLayout();
        }

        public void EndUpdate()
        {
            if (updateCount == 0)
                return;
            updateCount--;
            ResumeLayout(false);
            if (updateCount == 0 && pending)
                LayoutChanged();
        }

        /// <summary>Arranges all items now (or after the last EndUpdate).</summary>
        public void LayoutChanged()
        {
            if (updateCount > 0 || root == null)
            {
                pending = true;
                return;
            }
            pending = false;
            Size preferred = root.Measure();
            AutoScrollMinSize = preferred;
            Point scroll = AutoScrollPosition;
            Rectangle area = new Rectangle(scroll.X, scroll.Y, Math.Max(preferred.Width, ClientSize.Width), Math.Max(preferred.Height, ClientSize.Height));
            root.Arrange(this, area, 0);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (root != null && IsHandleCreated)
                LayoutChanged();
        }

        void ISupportInitialize.BeginInit() { BeginUpdate(); }
        void ISupportInitialize.EndInit() { EndUpdate(); LayoutChanged(); }
    }
}
