/*
 * Stand-in for the DevExpress component library (not the library itself): bar manager, bars,
 * menus, sub-menus, popup menus and bar items, written from the calls DaliControl (004) and the
 * RalleLio simulator (006) make, on plain System.Windows.Forms. Each bar becomes a ToolStrip
 * (MenuStrip for the main menu, StatusStrip for the status bar) placed in the bar dock control of
 * its side; each link of an item becomes a ToolStripItem that follows the item's caption, image,
 * state and visibility and raises ItemClick. Item shortcuts are handled for the whole form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    public enum BarItemVisibility { Always, Never, OnlyInRuntime }
    public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
    public enum BarDockStyle { None, Left, Top, Right, Bottom }
    [Flags] public enum BarCanDockStyle { Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16 }
    public enum BarStaticItemSize { None, Content }
    public enum BarButtonStyle { Default, Check, DropDown }
    [Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, PaintStyle = 2 }

    /// <summary>Where a ToolStripItem of a link is shown; decides its kind and what it paints.</summary>
    internal enum LinkPlace { Toolbar, MainMenu, StatusBar, Menu }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link)
        {
            Item = item;
            Link = link;
        }

        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class ShortcutItemClickEventArgs : CancelEventArgs
    {
        public ShortcutItemClickEventArgs(BarItem item, BarShortcut shortcut)
        {
            Item = item;
            Shortcut = shortcut;
        }

        public BarItem Item { get; private set; }
        public BarShortcut Shortcut { get; private set; }
    }

    public delegate void ShortcutItemClickEventHandler(object sender, ShortcutItemClickEventArgs e);

    public class BarShortcut
    {
        public BarShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
    }

    /// <summary>A category of items; the designer reads them from the resources.</summary>
    [Serializable]
    public class BarManagerCategory
    {
        public string Name { get; set; }
        public Guid Guid { get; set; }
    }

    public class BarManagerCategoryCollection : NotifyingCollection<BarManagerCategory>
    {
        public BarManagerCategory this[string name]
        {
            get { return this.FirstOrDefault(c => c != null && c.Name == name); }
        }
    }

    /// <summary>The bar and docking appearances shared by a bar manager and a dock manager.</summary>
    public class BarAndDockingController : Component, ISupportInitialize
    {
        /// <summary>
        /// These appearances are only stored, and no code here applies them to dock panel captions,
        /// which DevExpress paints with them.
        /// </summary>
        private readonly DockManagerAppearances appearancesDocking = new DockManagerAppearances();
        private readonly BarManagerProperties propertiesBar = new BarManagerProperties();

        public BarAndDockingController() { }

        public BarAndDockingController(IContainer container)
        {
            if (container != null)
                container.Add(this);
        }

        public DockManagerAppearances AppearancesDocking { get { return appearancesDocking; } }
        public BarManagerProperties PropertiesBar { get { return propertiesBar; } }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }

    public class DockManagerAppearances
    {
        private readonly AppearanceObject panelCaption = new AppearanceObject();
        private readonly AppearanceObject panelCaptionActive = new AppearanceObject();
        public AppearanceObject PanelCaption { get { return panelCaption; } }
        public AppearanceObject PanelCaptionActive { get { return panelCaptionActive; } }
    }

    public class BarManagerProperties
    {
        public bool AllowLinkLighting { get; set; }
    }

    public class OptionsBar
    {
        /// <summary>
        /// Of these options, only UseWholeRow (read by Bar.TakesWholeRow) and DrawSizeGrip (read by
        /// Bar.Build for a status bar) have any effect; the rest are only stored, so MultiLine, for
        /// example, does not wrap a bar's items onto more rows as it does in DevExpress.
        /// </summary>
        public bool AllowQuickCustomization { get; set; }
        public bool DisableClose { get; set; }
        public bool DisableCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool DrawSizeGrip { get; set; }
        public bool Hidden { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
    }

    #region Links

    /// <summary>One appearance of an item in a bar, menu or popup menu.</summary>
    public class BarItemLink
    {
        private bool beginGroup;

        internal BarItemLink(BarItem item, object linkedObject, bool beginGroup)
        {
            Item = item;
            LinkedObject = linkedObject;
            this.beginGroup = beginGroup;
        }

        public BarItem Item { get; private set; }

        /// <summary>The bar, sub-item or popup menu that holds the link.</summary>
        public object LinkedObject { get; private set; }

        internal BarItemLinkCollection Owner { get; set; }
        internal string UserCaption { get; set; }
        internal BarItemPaintStyle? UserPaintStyle { get; set; }

        public bool BeginGroup
        {
            get { return beginGroup; }
            set
            {
                if (beginGroup == value)
                    return;
                beginGroup = value;
                if (Owner != null)
                    Owner.RaiseChanged();
            }
        }

        public bool Enabled
        {
            get { return Item.Enabled; }
            set { Item.Enabled = value; }
        }
    }

    /// <summary>The links of a container; every change rebuilds the container's strip items.</summary>
    public class BarItemLinkCollection : NotifyingCollection<BarItemLink>
    {
        private readonly object owner;

        internal BarItemLinkCollection(object owner)
        {
            this.owner = owner;
        }

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarItemLink link = new BarItemLink(item, owner, beginGroup);
            Add(link);
            return link;
        }

        protected override void InsertItem(int index, BarItemLink item)
        {
            item.Owner = this;
            base.InsertItem(index, item);
        }

        internal void RaiseChanged()
        {
            BeginUpdate();
            EndUpdate();
        }

        /// <summary>Creates the strip items of all links, with separators before group starts.</summary>
        internal void CreateStripItems(ToolStripItemCollection target, LinkPlace place)
        {
            foreach (BarItemLink link in this)
            {
                if (link.Item == null)
                    continue;
                if (link.BeginGroup && target.Count > 0)
                    target.Add(new ToolStripSeparator());
                target.Add(link.Item.CreateView(link, place));
            }
        }
    }

    /// <summary>A link as the designer stores it; adding it to a LinksPersistInfo adds the link.</summary>
    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item) : this(BarLinkUserDefines.None, item, null, false, null) { }
        public LinkPersistInfo(BarItem item, bool beginGroup) : this(BarLinkUserDefines.None, item, null, beginGroup, null) { }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption) : this(userDefine, item, caption, false, null) { }
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, BarItemPaintStyle paintStyle) : this(userDefine, item, null, false, paintStyle) { }
        /// <summary>
        /// visible is not used, so a link stored as hidden is still shown, where DevExpress hides
        /// it.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, bool visible, BarItem item, bool beginGroup) : this(userDefine, item, null, beginGroup, null) { }

        /// <summary>
        /// Only userDefine, item, caption, beginGroup and paintStyle are kept; visible,
        /// userVisible, width and keyTip are dropped, so a stored link width or hidden link has no
        /// effect here.
        /// </summary>
        public LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, bool visible, bool userVisible, int width, object keyTip, BarItemPaintStyle paintStyle)
            : this(userDefine, item, caption, beginGroup, paintStyle) { }

        private LinkPersistInfo(BarLinkUserDefines userDefine, BarItem item, string caption, bool beginGroup, BarItemPaintStyle? paintStyle)
        {
            Item = item;
            BeginGroup = beginGroup;
            if ((userDefine & BarLinkUserDefines.Caption) != 0)
                Caption = caption;
            if ((userDefine & BarLinkUserDefines.PaintStyle) != 0)
                PaintStyle = paintStyle;
        }

        internal BarItem Item { get; private set; }
        internal bool BeginGroup { get; private set; }
        internal string Caption { get; private set; }
        internal BarItemPaintStyle? PaintStyle { get; private set; }
    }

    public class LinksInfo : NotifyingCollection<LinkPersistInfo>
    {
        private readonly BarItemLinkCollection links;

        internal LinksInfo(BarItemLinkCollection links)
        {
            this.links = links;
        }

        protected override void InsertItem(int index, LinkPersistInfo info)
        {
            base.InsertItem(index, info);
            BarItemLink link = links.Add(info.Item, info.BeginGroup);
            link.UserCaption = info.Caption;
            link.UserPaintStyle = info.PaintStyle;
        }
    }

    #endregion

    #region Bar manager

    public class Bars : NotifyingCollection<Bar> { }
    public class BarItems : NotifyingCollection<BarItem> { }
    public class BarDockControls : NotifyingCollection<BarDockControl> { }

    /// <summary>
    /// Owns the bars and items of a form (or user control). After initialization it builds the
    /// strips of all bars into the bar dock controls, and later keeps them in step with changes.
    /// </summary>
    public class BarManager : Component, IDXMenuManager, ISupportInitialize
    {
        private static readonly List<BarManager> managers = new List<BarManager>();
        [ThreadStatic]
        private static ShortcutFilter shortcutFilter;

        private readonly Bars bars = new Bars();
        private readonly BarItems items = new BarItems();
        private readonly BarManagerCategoryCollection categories = new BarManagerCategoryCollection();
        private readonly BarDockControls dockControls = new BarDockControls();
        private readonly RepositoryItemCollection repositoryItems = new RepositoryItemCollection();
        private readonly List<BarItem> allItems = new List<BarItem>();
        private Control form;
        private object images;
        private int initCount;
        private int updateCount;
        private bool rebuildPending;

        public BarManager()
        {
            bars.Changed += delegate
            {
                foreach (Bar bar in bars)
                    bar.Manager = this;
                RebuildAll();
            };
            items.Changed += delegate
            {
                foreach (BarItem item in items)
                    item.Manager = this;
            };
            dockControls.Changed += delegate
            {
                BarDockStyle[] sides = { BarDockStyle.Top, BarDockStyle.Bottom, BarDockStyle.Left, BarDockStyle.Right };
                for (int i = 0; i < dockControls.Count; i++)
                    dockControls[i].Setup(this, i < sides.Length ? sides[i] : BarDockStyle.Top);
            };
            lock (managers)
                managers.Add(this);
            // Message filters belong to the thread that runs the message loop of the form.
            if (shortcutFilter == null)
            {
                shortcutFilter = new ShortcutFilter();
                Application.AddMessageFilter(shortcutFilter);
            }
        }

        public BarManager(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        public event ShortcutItemClickEventHandler ShortcutItemClick;

        public Bars Bars { get { return bars; } }
        public BarItems Items { get { return items; } }
        public BarManagerCategoryCollection Categories { get { return categories; } }
        public BarDockControls DockControls { get { return dockControls; } }
        public RepositoryItemCollection RepositoryItems { get { return repositoryItems; } }
        /// <summary>
        /// Controller is only stored, so its bar and docking appearances do not reach the bars
        /// here, where DevExpress applies a controller's settings to the manager's bars.
        /// </summary>
        public BarAndDockingController Controller { get; set; }
        public DockManager DockManager { get; set; }
        public Bar MainMenu { get; set; }
        public Bar StatusBar { get; set; }
        /// <summary>
        /// These options are stored and read nowhere: this manager opens no customization window or
        /// quick-customize menu and lets no bar be dragged, all of which DevExpress offers when
        /// they are set.
        /// </summary>
        public bool AllowCustomization { get; set; }
        public bool AllowMoveBarOnToolbar { get; set; }
        public bool AllowQuickCustomization { get; set; }
        public bool CloseButtonAffectAllTabs { get; set; }
        public bool ShowFullMenus { get; set; }
        /// <summary>
        /// LayoutVersion and MaxItemId are only stored, and no layout is saved or restored here,
        /// where DevExpress uses them to match a saved layout to the items.
        /// </summary>
        public string LayoutVersion { get; set; }
        public int MaxItemId { get; set; }

        /// <summary>The form or user control the bars are shown on.</summary>
        public Control Form
        {
            get { return form; }
            set { form = value; RebuildAll(); }
        }

        /// <summary>The image collection the items take ImageIndex from.</summary>
        public object Images
        {
            get { return images; }
            set
            {
                ImageCollection old = images as ImageCollection;
                if (old != null)
                    old.Changed -= Images_Changed;
                images = value;
                ImageCollection collection = images as ImageCollection;
                if (collection != null)
                    collection.Changed += Images_Changed;
                UpdateAllViews();
            }
        }

        internal bool IsUpdating { get { return initCount > 0 || updateCount > 0; } }

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (updateCount > 0 && --updateCount == 0 && rebuildPending)
                RebuildAll();
        }

        /// <summary>Builds the strips now.</summary>
        public void ForceLinkCreate()
        {
            rebuildPending = true;
            if (!IsUpdating)
                RebuildAll();
        }

        void ISupportInitialize.BeginInit() { initCount++; }

        void ISupportInitialize.EndInit()
        {
            if (initCount > 0)
                initCount--;
            RebuildAll();
        }

        internal void Register(BarItem item)
        {
            if (!allItems.Contains(item))
                allItems.Add(item);
        }

        internal IEnumerable<BarItem> AllItems { get { return allItems; } }

        /// <summary>Builds the strips of all bars again (deferred while updating).</summary>
        internal void RebuildAll()
        {
            if (IsUpdating || form == null)
            {
                rebuildPending = true;
                return;
            }
            rebuildPending = false;
            foreach (Bar bar in bars)
                bar.Build();
            foreach (BarDockControl dock in DockControlsOf())
                dock.LayoutBars();
        }

        internal IEnumerable<BarDockControl> DockControlsOf()
        {
            return dockControls.Concat(bars.Where(b => b.OwnDock != null).Select(b => b.OwnDock)).Distinct();
        }

        /// <summary>The bar dock control on a side; a new one on the form when the designer made none.</summary>
        internal BarDockControl GetDockControl(BarDockStyle side)
        {
            foreach (BarDockControl dock in dockControls)
                if (dock.Side == side)
                    return dock;
            return null;
        }

        internal void UpdateAllViews()
        {
            foreach (BarItem item in allItems)
                item.UpdateViews();
        }

        private void Images_Changed(object sender, EventArgs e)
        {
            UpdateAllViews();
        }

        /// <summary>Rebuilds every split button that drops down the given popup menu.</summary>
        internal void PopupChanged(PopupMenu popup)
        {
            foreach (BarButtonItem item in allItems.OfType<BarButtonItem>())
                if (item.DropDownControl == popup)
                    item.RebuildDropDowns();
        }

        /// <summary>Runs the item whose shortcut was pressed on this manager's form; true when one ran.</summary>
        internal bool ProcessShortcut(Keys keyData)
        {
            foreach (BarItem item in allItems.ToArray())
            {
                if (item.ItemShortcut == null || item.ItemShortcut.Key != keyData || !item.Enabled || item.Visibility == BarItemVisibility.Never)
                    continue;
                ShortcutItemClickEventArgs args = new ShortcutItemClickEventArgs(item, item.ItemShortcut);
                if (ShortcutItemClick != null)
                    ShortcutItemClick(this, args);
                if (!args.Cancel)
                {
                    item.PerformClick(null);
                    return true;
                }
            }
            return false;
        }

        protected override void Dispose(bool disposing)
        {
            lock (managers)
                managers.Remove(this);
            base.Dispose(disposing);
        }

        /// <summary>Hands key presses to the bar managers of the form that has the focus.</summary>
        private class ShortcutFilter : IMessageFilter
        {
            private const int WM_KEYDOWN = 0x100;
            private const int WM_SYSKEYDOWN = 0x104;

            public bool PreFilterMessage(ref Message m)
            {
                if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
                    return false;
                Control focused = Control.FromChildHandle(m.HWnd);
                if (focused == null)
                    return false;
                Keys keyData = (Keys)(int)m.WParam & Keys.KeyCode | Control.ModifierKeys;
                // Plain keys belong to a text field that has the focus.
                bool textFocused = focused is TextBoxBase || focused is ComboBox || focused is UpDownBase;
                if (textFocused && (keyData & (Keys.Control | Keys.Alt)) == 0)
                    return false;
                Form form = focused.FindForm();
                BarManager[] candidates;
                lock (managers)
                    candidates = managers.ToArray();
                foreach (BarManager manager in candidates)
                {
                    Control owner = manager.form;
                    if (owner == null || owner.IsDisposed || !owner.Visible || (owner as Form ?? owner.FindForm()) != form)
                        continue;
                    if (manager.ProcessShortcut(keyData))
                        return true;
                }
                return false;
            }
        }
    }

    #endregion

    #region Bars and dock controls

    /// <summary>The area at one side of the form that holds the bars docked there, row by row.</summary>
    public class BarDockControl : Control
    {
        private BarManager manager;
        private bool layingOut;

        public BarDockControl()
        {
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
            Size = new Size(0, 0);
        }

        internal BarDockStyle Side { get; private set; }

        internal void Setup(BarManager owner, BarDockStyle side)
        {
            manager = owner;
            Side = side;
            Dock = side == BarDockStyle.Bottom ? DockStyle.Bottom : side == BarDockStyle.Left ? DockStyle.Left : side == BarDockStyle.Right ? DockStyle.Right : DockStyle.Top;
        }

        /// <summary>Places the strips: rows by DockRow, left to right by DockCol; whole-row bars take the width.</summary>
        internal void LayoutBars()
        {
            if (manager == null || layingOut)
                return;
            layingOut = true;
            try
            {
                // A new height makes the parent dock this control again, which may change its width.
                for (int pass = 0; pass < 3; pass++)
                {
                    int width = Width;
                    LayoutBarsCore();
                    if (Width == width)
                        break;
                }
            }
            finally
            {
                layingOut = false;
            }
        }

        private void LayoutBarsCore()
        {
            List<Bar> docked = manager.Bars.Where(b => b.Strip != null && b.Strip.Parent == this && b.Visible).ToList();
            int y = 0;
            foreach (IGrouping<int, Bar> row in docked.GroupBy(b => b.DockRow).OrderBy(g => g.Key))
            {
                int x = 0, height = 0;
                foreach (Bar bar in row.OrderBy(b => b.DockCol))
                {
                    ToolStrip strip = bar.Strip;
                    Size preferred = strip.GetPreferredSize(Size.Empty);
                    int width = bar.TakesWholeRow ? Math.Max(0, Width - x) : Math.Min(preferred.Width, Math.Max(0, Width - x));
                    strip.SetBounds(x, y, width, preferred.Height);
                    x += width;
                    height = Math.Max(height, preferred.Height);
                }
                y += height;
            }
            foreach (Bar bar in manager.Bars.Where(b => b.Strip != null && b.Strip.Parent == this && !b.Visible))
                bar.Strip.Visible = false;
            if (Dock == DockStyle.Left || Dock == DockStyle.Right)
                Width = y;
            else
                Height = y;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (manager != null && Dock != DockStyle.Left && Dock != DockStyle.Right)
                LayoutBars();
        }
    }

    /// <summary>A toolbar, the main menu or the status bar; shown as one strip in its dock control.</summary>
    public class Bar
    {
        private readonly BarItemLinkCollection itemLinks;
        private readonly LinksInfo linksPersistInfo;
        private readonly OptionsBar optionsBar = new OptionsBar();
        private bool visible = true;
        private string text;

        public Bar()
        {
            itemLinks = new BarItemLinkCollection(this);
            itemLinks.Changed += delegate { Rebuild(); };
            linksPersistInfo = new LinksInfo(itemLinks);
            DockStyle = BarDockStyle.Top;
            CanDockStyle = BarCanDockStyle.Floating | BarCanDockStyle.Left | BarCanDockStyle.Top | BarCanDockStyle.Right | BarCanDockStyle.Bottom;
        }

        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }
        public LinksInfo LinksPersistInfo { get { return linksPersistInfo; } }
        public OptionsBar OptionsBar { get { return optionsBar; } }
        public string BarName { get; set; }
        /// <summary>
        /// CanDockStyle is not read, and bars here can never be dragged to another side or floated,
        /// unlike DevExpress, where the user can move a bar to the sides this allows.
        /// </summary>
        public BarCanDockStyle CanDockStyle { get; set; }
        /// <summary>
        /// A bar with DockStyle None floats in its own window in DevExpress; Build instead puts it
        /// in the top dock control, or in an own dock control set up as top.
        /// </summary>
        public BarDockStyle DockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        /// <summary>
        /// Offset is not used: LayoutBarsCore packs the bars of a row left to right by DockCol with
        /// no gap, where DevExpress places a bar at its offset within the row.
        /// </summary>
        public int Offset { get; set; }

        public string Text
        {
            get { return text ?? BarName; }
            set { text = value; if (Strip != null) Strip.Text = Text; }
        }

        public bool Visible
        {
            get { return visible; }
            set
            {
                visible = value;
                if (Strip != null)
                {
                    Strip.Visible = value;
                    LayoutDock();
                }
            }
        }

        internal BarManager Manager { get; set; }
        internal ToolStrip Strip { get; private set; }
        internal BarDockControl OwnDock { get; private set; }

        internal bool IsMainMenu { get { return Manager != null && Manager.MainMenu == this; } }
        internal bool IsStatusBar { get { return Manager != null && Manager.StatusBar == this; } }
        internal bool TakesWholeRow { get { return optionsBar.UseWholeRow || IsMainMenu || IsStatusBar; } }

        private void Rebuild()
        {
            if (Manager == null || Manager.IsUpdating || Manager.Form == null)
            {
                if (Manager != null)
                    Manager.ForceLinkCreate();
                return;
            }
            Build();
            LayoutDock();
        }

        private void LayoutDock()
        {
            BarDockControl dock = Strip != null ? Strip.Parent as BarDockControl : null;
            if (dock != null)
                dock.LayoutBars();
        }

        /// <summary>(Re)creates the strip and its items and puts it into the dock control of its side.</summary>
        internal void Build()
        {
            if (Strip == null)
            {
                Strip = IsMainMenu ? new MenuStrip() : IsStatusBar ? new StatusStrip() : new ToolStrip();
                Strip.Dock = System.Windows.Forms.DockStyle.None;
                Strip.AutoSize = false;
                // The drag grip is always hidden, whatever DrawDragBorder says, where DevExpress
                // draws a bar's drag handle unless that option turns it off.
                Strip.GripStyle = ToolStripGripStyle.Hidden;
                Strip.Text = Text;
                StatusStrip status = Strip as StatusStrip;
                if (status != null)
                    status.SizingGrip = optionsBar.DrawSizeGrip;
                Form form = Manager.Form as Form;
                MenuStrip menu = Strip as MenuStrip;
                if (form != null && menu != null && form.MainMenuStrip == null)
                    form.MainMenuStrip = menu;
            }
            BarDockControl dock = Manager.GetDockControl(DockStyle == BarDockStyle.None ? BarDockStyle.Top : DockStyle);
            if (dock == null)
            {
                if (OwnDock == null)
                {
                    OwnDock = new BarDockControl();
                    OwnDock.Setup(Manager, DockStyle);
                    Manager.Form.Controls.Add(OwnDock);
                }
                dock = OwnDock;
            }
            if (Strip.Parent != dock)
                dock.Controls.Add(Strip);
            foreach (ToolStripItem old in Strip.Items.Cast<ToolStripItem>().ToArray())
                old.Dispose();
            Strip.Items.Clear();
            LinkPlace place = IsMainMenu ? LinkPlace.MainMenu : IsStatusBar ? LinkPlace.StatusBar : LinkPlace.Toolbar;
            itemLinks.CreateStripItems(Strip.Items, place);
            Strip.Visible = visible;
        }
    }

    #endregion

    #region Items

    /// <summary>
    /// A command shown by its links. Each link has its own ToolStripItem; they all follow the item's
    /// caption, image, enabled state and visibility, and a click on any of them raises ItemClick.
    /// </summary>
    public class BarItem : Component
    {
        private readonly List<ToolStripItem> views = new List<ToolStripItem>();
        private BarManager manager;
        private string caption = string.Empty;
        private bool enabled = true;
        private Image glyph;
        private int imageIndex = -1;
        private BarItemVisibility visibility = BarItemVisibility.Always;
        private BarItemPaintStyle paintStyle = BarItemPaintStyle.Standard;
        private SuperToolTip superTip;
        private BarShortcut itemShortcut;

        public event ItemClickEventHandler ItemClick;

        public BarManager Manager
        {
            get { return manager; }
            set
            {
                manager = value;
                if (manager != null)
                    manager.Register(this);
            }
        }

        public string Name { get; set; }
        public int Id { get; set; }
        public Guid CategoryGuid { get; set; }
        public BarManagerCategory Category { get; set; }
        public object Tag { get; set; }

        public string Caption { get { return caption; } set { caption = value ?? string.Empty; UpdateViews(); } }
        public bool Enabled { get { return enabled; } set { enabled = value; UpdateViews(); } }
        public Image Glyph { get { return glyph; } set { glyph = value; UpdateViews(); } }
        public int ImageIndex { get { return imageIndex; } set { imageIndex = value; UpdateViews(); } }
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; UpdateViews(); } }
        public BarItemPaintStyle PaintStyle { get { return paintStyle; } set { paintStyle = value; UpdateViews(); } }
        public SuperToolTip SuperTip { get { return superTip; } set { superTip = value; UpdateViews(); } }
        public BarShortcut ItemShortcut { get { return itemShortcut; } set { itemShortcut = value; UpdateViews(); } }

        internal Image Image
        {
            get { return glyph ?? (manager != null ? ImageCollection.GetImage(manager.Images, imageIndex) : null); }
        }

        internal IEnumerable<ToolStripItem> Views { get { return views; } }

        /// <summary>A new strip item for a link at a place.</summary>
        internal ToolStripItem CreateView(BarItemLink link, LinkPlace place)
        {
            ToolStripItem view = CreateViewCore(link, place);
            view.Tag = link;
            views.Add(view);
            view.Disposed += delegate { views.Remove(view); };
            UpdateView(view);
            return view;
        }

        internal virtual ToolStripItem CreateViewCore(BarItemLink link, LinkPlace place)
        {
            ToolStripItem view;
            BarBaseButtonItem button = this as BarBaseButtonItem;
            bool toggles = button != null && button.Toggles;
            // In a menu bar a button that stays down is shown as a pressed button.
            if (place == LinkPlace.Menu || place == LinkPlace.MainMenu && !toggles)
                view = new ToolStripMenuItem();
            else
                view = new ToolStripButton();
            view.Click += delegate { PerformClick(link); };
            return view;
        }

        internal void UpdateViews()
        {
            foreach (ToolStripItem view in views.ToArray())
                UpdateView(view);
        }

        /// <summary>Shows the item's state on one of its strip items.</summary>
        internal virtual void UpdateView(ToolStripItem view)
        {
            BarItemLink link = view.Tag as BarItemLink;
            bool inMenu = view is ToolStripMenuItem && !(view.Owner is MenuStrip);
            BarItemPaintStyle style = link != null && link.UserPaintStyle.HasValue ? link.UserPaintStyle.Value : paintStyle;
            Image image = Image;
            view.Text = link != null && link.UserCaption != null ? link.UserCaption : caption;
            view.Image = image;
            if (inMenu || view is ToolStripMenuItem || view is ToolStripLabel)
                view.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
            else if (style == BarItemPaintStyle.CaptionGlyph || image == null)
                view.DisplayStyle = image == null ? ToolStripItemDisplayStyle.Text : ToolStripItemDisplayStyle.ImageAndText;
            else
                view.DisplayStyle = ToolStripItemDisplayStyle.Image;
            view.Enabled = enabled;
            view.Available = visibility != BarItemVisibility.Never;
            string tip = null;
            // A super tip is flattened into a plain tooltip (title, line break, text), where
            // DevExpress shows it as a formatted super tooltip window.
            if (superTip != null && superTip.Items.Count > 0)
            {
                string title;
                superTip.GetText(out title, out tip);
                tip = string.IsNullOrEmpty(title) ? tip : title + Environment.NewLine + tip;
            }
            view.ToolTipText = tip ?? (view.DisplayStyle == ToolStripItemDisplayStyle.Image ? caption : null);
            ToolStripMenuItem menuItem = view as ToolStripMenuItem;
            if (menuItem != null && itemShortcut != null)
                menuItem.ShortcutKeyDisplayString = new KeysConverter().ConvertToString(itemShortcut.Key);
        }

        /// <summary>Runs the item as a click on a link would (link null for a shortcut).</summary>
        internal void PerformClick(BarItemLink link)
        {
            if (!enabled)
                return;
            OnClick(link);
        }

        protected virtual void OnClick(BarItemLink link)
        {
            RaiseItemClick(link);
        }

        protected void RaiseItemClick(BarItemLink link)
        {
            if (ItemClick != null)
                ItemClick(this, new ItemClickEventArgs(this, link));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                foreach (ToolStripItem view in views.ToArray())
                    view.Dispose();
            base.Dispose(disposing);
        }
    }

    /// <summary>A button that can stay down: Check buttons toggle, buttons of a GroupIndex are exclusive.</summary>
    public class BarBaseButtonItem : BarItem
    {
        private bool down;

        public bool AllowAllUp { get; set; }
        public int GroupIndex { get; set; }

        public bool Down
        {
            get { return down; }
            set
            {
                if (down == value)
                    return;
                down = value;
                if (down && GroupIndex != 0 && Manager != null)
                    foreach (BarBaseButtonItem other in Manager.AllItems.OfType<BarBaseButtonItem>())
                        if (other != this && other.GroupIndex == GroupIndex)
                            other.Down = false;
                UpdateViews();
                OnDownChanged();
            }
        }

        internal virtual bool Toggles { get { return GroupIndex != 0; } }

        internal virtual void OnDownChanged() { }

        protected override void OnClick(BarItemLink link)
        {
            if (Toggles)
            {
                if (!Down)
                    Down = true;
                else if (AllowAllUp || GroupIndex == 0)
                    Down = false;
            }
            base.OnClick(link);
        }

        internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            ToolStripButton button = view as ToolStripButton;
            if (button != null)
                button.Checked = down;
            ToolStripMenuItem menuItem = view as ToolStripMenuItem;
            if (menuItem != null)
                menuItem.Checked = down;
        }
    }

    /// <summary>A button; with ButtonStyle DropDown and a DropDownControl it shows a split button.</summary>
    public class BarButtonItem : BarBaseButtonItem
    {
        private BarButtonStyle buttonStyle = BarButtonStyle.Default;
        private PopupControl dropDownControl;

        public BarButtonItem() { }

        public BarButtonItem(BarManager manager, string caption)
        {
            Manager = manager;
            Caption = caption;
        }

        public BarButtonStyle ButtonStyle
        {
            get { return buttonStyle; }
            set
            {
                if (buttonStyle == value)
                    return;
                buttonStyle = value;
                if (Manager != null)
                    Manager.ForceLinkCreate();
            }
        }

        public PopupControl DropDownControl
        {
            get { return dropDownControl; }
            set { dropDownControl = value; RebuildDropDowns(); }
        }

        internal override bool Toggles { get { return buttonStyle == BarButtonStyle.Check || GroupIndex != 0; } }

        internal override ToolStripItem CreateViewCore(BarItemLink link, LinkPlace place)
        {
            if (buttonStyle != BarButtonStyle.DropDown || place == LinkPlace.Menu)
                return base.CreateViewCore(link, place);
            ToolStripSplitButton split = new ToolStripSplitButton();
            split.ButtonClick += delegate { PerformClick(link); };
            split.DropDownOpening += delegate { FillDropDown(split); };
            return split;
        }

        internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            ToolStripSplitButton split = view as ToolStripSplitButton;
            if (split != null)
            {
                if (split.DropDownItems.Count == 0)
                    FillDropDown(split);
                split.BackColor = Down ? SystemColors.ControlDark : Color.Empty;
            }
        }

        internal void RebuildDropDowns()
        {
            foreach (ToolStripSplitButton split in Views.OfType<ToolStripSplitButton>().ToArray())
                FillDropDown(split);
        }

        private void FillDropDown(ToolStripSplitButton split)
        {
            foreach (ToolStripItem old in split.DropDownItems.Cast<ToolStripItem>().ToArray())
                old.Dispose();
            split.DropDownItems.Clear();
            PopupMenu popup = dropDownControl as PopupMenu;
            if (popup != null)
                popup.ItemLinks.CreateStripItems(split.DropDownItems, LinkPlace.Menu);
        }
    }

    /// <summary>A check item; every change of Checked raises CheckedChanged.</summary>
    public class BarCheckItem : BarBaseButtonItem
    {
        public event ItemClickEventHandler CheckedChanged;

        public bool Checked
        {
            get { return Down; }
            set { Down = value; }
        }

        internal override bool Toggles { get { return true; } }

        internal override void OnDownChanged()
        {
            if (CheckedChanged != null)
                CheckedChanged(this, new ItemClickEventArgs(this, null));
        }

        protected override void OnClick(BarItemLink link)
        {
            Down = !Down;
            RaiseItemClick(link);
        }
    }

    /// <summary>An item that holds links of its own (sub-menus).</summary>
    public class BarLinkContainerItem : BarItem
    {
        private readonly BarItemLinkCollection itemLinks;
        private readonly LinksInfo linksPersistInfo;

        public BarLinkContainerItem()
        {
            itemLinks = new BarItemLinkCollection(this);
            itemLinks.Changed += delegate { RebuildDropDowns(); };
            linksPersistInfo = new LinksInfo(itemLinks);
        }

        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }
        public LinksInfo LinksPersistInfo { get { return linksPersistInfo; } }

        internal override ToolStripItem CreateViewCore(BarItemLink link, LinkPlace place)
        {
            ToolStripDropDownItem view = place == LinkPlace.Toolbar || place == LinkPlace.StatusBar ? (ToolStripDropDownItem)new ToolStripDropDownButton() : new ToolStripMenuItem();
            view.DropDownOpening += delegate { OnPopup(); };
            FillDropDown(view);
            return view;
        }

        internal virtual void OnPopup() { }

        internal void RebuildDropDowns()
        {
            foreach (ToolStripDropDownItem view in Views.OfType<ToolStripDropDownItem>().ToArray())
                FillDropDown(view);
        }

        private void FillDropDown(ToolStripDropDownItem view)
        {
            foreach (ToolStripItem old in view.DropDownItems.Cast<ToolStripItem>().ToArray())
                old.Dispose();
            view.DropDownItems.Clear();
            itemLinks.CreateStripItems(view.DropDownItems, LinkPlace.Menu);
        }
    }

    /// <summary>A sub-menu; Popup is raised each time it opens.</summary>
    public class BarSubItem : BarLinkContainerItem
    {
        public event EventHandler Popup;

        public void BeginUpdate() { ItemLinks.BeginUpdate(); }
        public void EndUpdate() { ItemLinks.EndUpdate(); }

        internal override void OnPopup()
        {
            if (Popup != null)
                Popup(this, EventArgs.Empty);
        }
    }

    /// <summary>A text (and image) field, mostly of the status bar.</summary>
    public class BarStaticItem : BarItem
    {
        private StringAlignment textAlignment = StringAlignment.Center;

        /// <summary>
        /// AutoSize is only stored, and the label keeps the width of its text, where DevExpress
        /// sizes a static item by this setting.
        /// </summary>
        public BarStaticItemSize AutoSize { get; set; }

        public StringAlignment TextAlignment
        {
            get { return textAlignment; }
            set { textAlignment = value; UpdateViews(); }
        }

        internal override ToolStripItem CreateViewCore(BarItemLink link, LinkPlace place)
        {
            ToolStripLabel label = place == LinkPlace.StatusBar ? new ToolStripStatusLabel() : new ToolStripLabel();
            label.Click += delegate { PerformClick(link); };
            return label;
        }

        internal override void UpdateView(ToolStripItem view)
        {
            base.UpdateView(view);
            view.TextAlign = textAlignment == StringAlignment.Near ? ContentAlignment.MiddleLeft : textAlignment == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter;
        }
    }

    /// <summary>An editor in a bar, made from the repository item in Edit; EditValue is shared by all its links.</summary>
    public class BarEditItem : BarItem
    {
        private RepositoryItem edit;
        private object editValue;
        private bool settingValue;

        public BarEditItem()
        {
            Width = 100;
        }

        public event EventHandler EditValueChanged;

        public int Width { get; set; }

        public RepositoryItem Edit
        {
            get { return edit; }
            set
            {
                edit = value;
                if (Manager != null)
                    Manager.ForceLinkCreate();
            }
        }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                if (Equals(editValue, value))
                    return;
                editValue = value;
                settingValue = true;
                try
                {
                    foreach (ToolStripControlHost host in Views.OfType<ToolStripControlHost>())
                        ((BaseEdit)host.Control).EditValue = value;
                }
                finally
                {
                    settingValue = false;
                }
                if (EditValueChanged != null)
                    EditValueChanged(this, EventArgs.Empty);
            }
        }

        internal override ToolStripItem CreateViewCore(BarItemLink link, LinkPlace place)
        {
            if (edit == null)
                return new ToolStripLabel();
            BaseEdit editor = edit.CreateEditor();
            editor.EditValue = editValue;
            editor.Width = Width;
            // A choice from a list is taken at once; typed text when the editor is left or Enter is pressed.
            editor.EditValueChanged += delegate
            {
                ComboBoxEdit combo = editor as ComboBoxEdit;
                bool typing = combo != null ? combo.SelectedIndex < 0 : editor.InnerControl is TextBoxBase;
                if (!settingValue && !typing)
                    EditValue = editor.EditValue;
            };
            editor.EditorLeft += delegate { EditValue = editor.EditValue; };
            editor.KeyDown += delegate(object sender, KeyEventArgs e)
            {
                if (e.KeyCode == Keys.Enter)
                    EditValue = editor.EditValue;
            };
            ToolStripControlHost host = new ToolStripControlHost(editor);
            host.AutoSize = false;
            host.Size = new Size(Width, editor.Height);
            return host;
        }

        internal override void UpdateView(ToolStripItem view)
        {
            // The caption appears only as a tooltip and the glyph not at all, where DevExpress can
            // paint the caption beside the editor.
            view.Enabled = Enabled;
            view.Available = Visibility != BarItemVisibility.Never;
            view.ToolTipText = Caption;
        }
    }

    #endregion

    #region Popup menus

    public class PopupControl : Component
    {
    }

    public class PopupMenuBase : PopupControl
    {
    }

    /// <summary>A context menu of links, shown at a screen point.</summary>
    public class PopupMenu : PopupMenuBase, ISupportInitialize
    {
        private readonly BarItemLinkCollection itemLinks;
        private readonly LinksInfo linksPersistInfo;
        private ContextMenuStrip menu;

        public PopupMenu()
        {
            itemLinks = new BarItemLinkCollection(this);
            itemLinks.Changed += delegate
            {
                if (Manager != null)
                    Manager.PopupChanged(this);
            };
            linksPersistInfo = new LinksInfo(itemLinks);
        }

        public PopupMenu(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        public PopupMenu(BarManager manager) : this()
        {
            Manager = manager;
        }

        public event EventHandler CloseUp;

        public BarItemLinkCollection ItemLinks { get { return itemLinks; } }
        public LinksInfo LinksPersistInfo { get { return linksPersistInfo; } }
        public BarManager Manager { get; set; }
        public string Name { get; set; }

        public void ShowPopup(Point screenPoint)
        {
            if (menu == null)
            {
                menu = new ContextMenuStrip();
                menu.Closed += delegate
                {
                    if (CloseUp != null)
                        CloseUp(this, EventArgs.Empty);
                };
            }
            foreach (ToolStripItem old in menu.Items.Cast<ToolStripItem>().ToArray())
                old.Dispose();
            menu.Items.Clear();
            itemLinks.CreateStripItems(menu.Items, LinkPlace.Menu);
            if (menu.Items.Count > 0)
                menu.Show(screenPoint);
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        protected override void Dispose(bool disposing)
        {
            if (disposing && menu != null)
                menu.Dispose();
            base.Dispose(disposing);
        }
    }

    #endregion
}

namespace DevExpress.XtraBars.Localization
{
    using DevExpress.XtraBars.Customization;

    public enum BarString
    {
        Bar_AddOrRemove, Bar_AllItems, Bar_CustomizeButton, Bar_CustomizeWindowCaption, Bar_MenuAnimationFade,
        Bar_MenuAnimationNone, Bar_MenuAnimationRandom, Bar_MenuAnimationSlide, Bar_MenuAnimationSystem,
        Bar_MenuAnimationUnfold, Bar_NewMenuName, Bar_NewStatusBarName, Bar_NewToolbarCaption,
        Bar_NewToolbarCustomNameFormat, Bar_NewToolbarName, Bar_None, Bar_PopupMenuEditor, Bar_RenameToolbarCaption,
        Bar_ResetBar, Bar_ResetBarCaption, Bar_ResetButton, Bar_ToolBarMenu, Bar_ToolbarNameCaption, Bar_UnassignedItems
    }

    /// <summary>Texts of the bars' own user interface; the default text of an id is its name without the prefix.</summary>
    public class BarLocalizer
    {
        /// <summary>
        /// Active starts as null and is never filled here, where DevExpress hands out its default
        /// localizer when none was set.
        /// </summary>
        public static BarLocalizer Active { get; set; }

        /// <summary>
        /// Gives the id's name without its first four characters, e.g. Bar_ResetBar gives ResetBar,
        /// instead of the English user text DevExpress returns.
        /// </summary>
        public virtual string GetLocalizedString(BarString id)
        {
            return id.ToString().Substring("Bar_".Length);
        }

        protected virtual CustomizationControl CreateCustomizationControl()
        {
            return new CustomizationControl();
        }
    }
}

namespace DevExpress.XtraBars.Customization
{
    /// <summary>The page set of the bar customization window (toolbars, commands, options).</summary>
    public class CustomizationControl : UserControl
    {
        protected Control tpToolbars, tpCommands, tpOptions;
        protected Control lbToolbarCaption, btNewBar, btRenameBar, btDeleteBar, btResetBar, btNBDlgOk, btNBDlgCancel;
        protected Control lbCategoriesCaption, lbCategories, lbCommandsCaption, lbCommands, lbDescCaption, lbDescription;
        protected Control lbOptions_PCaption, cbOptionsShowFullMenus, cbOptions_showFullMenusAfterDelay, btOptions_Reset;
        protected Control lbOptions_Other, cbOptions_largeIcons, cbOptions_showTips, cbOptions_ShowShortcutInTips;
        protected Control lbOptions_MenuAnimation, cbOptions_MenuAnimation, btClose;

        /// <summary>
        /// Builds three tab pages of bare controls with no text beyond the tab names and Close, no
        /// handlers and no layout but a top-down flow, so the window does nothing; the DevExpress
        /// customization control lets the user manage toolbars, commands and options.
        /// </summary>
        public CustomizationControl()
        {
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            tpToolbars = Page(tabs, "Toolbars",
                lbToolbarCaption = new Label(), btNewBar = new Button(), btRenameBar = new Button(), btDeleteBar = new Button(),
                btResetBar = new Button(), btNBDlgOk = new Button(), btNBDlgCancel = new Button());
            tpCommands = Page(tabs, "Commands",
                lbCategoriesCaption = new Label(), lbCategories = new ListBox(), lbCommandsCaption = new Label(),
                lbCommands = new ListBox(), lbDescCaption = new Label(), lbDescription = new Label());
            tpOptions = Page(tabs, "Options",
                lbOptions_PCaption = new Label(), cbOptionsShowFullMenus = new CheckBox(), cbOptions_showFullMenusAfterDelay = new CheckBox(),
                btOptions_Reset = new Button(), lbOptions_Other = new Label(), cbOptions_largeIcons = new CheckBox(),
                cbOptions_showTips = new CheckBox(), cbOptions_ShowShortcutInTips = new CheckBox(),
                lbOptions_MenuAnimation = new Label(), cbOptions_MenuAnimation = new ComboBox());
            btClose = new Button { Dock = DockStyle.Bottom, Text = "Close" };
            Controls.Add(tabs);
            Controls.Add(btClose);
        }

        private static TabPage Page(TabControl tabs, string text, params Control[] controls)
        {
            TabPage page = new TabPage(text);
            FlowLayoutPanel flow = new FlowLayoutPanel { Dock = DockStyle.Fill, FlowDirection = FlowDirection.TopDown, AutoScroll = true };
            foreach (Control control in controls)
            {
                control.AutoSize = !(control is ListBox);
                flow.Controls.Add(control);
            }
            page.Controls.Add(flow);
            tabs.TabPages.Add(page);
            return page;
        }
    }
}
