/*
 * Stand-in for the DevExpress component library (not the library itself): the shared utility types
 * (image collections, appearances, super tooltips, the tooltip controller) written from the calls
 * DaliControl (004) and the RalleLio simulator (006) make, on plain System.Windows.Forms.
 * Skins and look-and-feel settings are only stored.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Base of the option and appearance holders: the values live in a bag, and every change
    /// raises Changed so that the owning control can lay out or paint again.
    /// </summary>
    public class OptionsBase
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public event EventHandler Changed;

        protected T Get<T>(T defaultValue, [CallerMemberName] string name = null)
        {
            object value;
            return values.TryGetValue(name, out value) ? (T)value : defaultValue;
        }

        protected void Set<T>(T value, [CallerMemberName] string name = null)
        {
            object old;
            if (values.TryGetValue(name, out old) && Equals(old, value))
                return;
            values[name] = value;
            OnChanged();
        }

        protected void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public enum HorzAlignment { Default, Near, Center, Far }
    /// <summary>
    /// Only Default, Top and Center are defined here, while DevExpress also has Bottom. ToFlags
    /// centres text vertically for every value but Top.
    /// </summary>
    public enum VertAlignment { Default, Top, Center }
    /// <summary>
    /// Only Default and Wrap are defined here, while DevExpress also has NoWrap. ToFlags treats
    /// Default as a single line.
    /// </summary>
    public enum WordWrap { Default, Wrap }
    public enum FormatType { None, Numeric }
    public enum ToolTipType { Default, SuperTip }
    /// <summary>
    /// DevExpress defines many more icon kinds than these two. Here the value is only stored, and
    /// the controller never reads it, so no icon is drawn.
    /// </summary>
    public enum ToolTipIconType { None, WindLogo }

    public class AppearanceOptions : OptionsBase
    {
        public bool UseBackColor { get { return Get(false); } set { Set(value); } }
        public bool UseFont { get { return Get(false); } set { Set(value); } }
        public bool UseForeColor { get { return Get(false); } set { Set(value); } }
        public bool UseTextOptions { get { return Get(false); } set { Set(value); } }
    }

    public class TextOptions : OptionsBase
    {
        public HorzAlignment HAlignment { get { return Get(HorzAlignment.Default); } set { Set(value); } }
        public VertAlignment VAlignment { get { return Get(VertAlignment.Default); } set { Set(value); } }
        public WordWrap WordWrap { get { return Get(WordWrap.Default); } set { Set(value); } }

        /// <summary>Text format flags for TextRenderer from the alignments and the wrap mode.</summary>
        internal TextFormatFlags ToFlags(HorzAlignment defaultH)
        {
            TextFormatFlags flags = TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis;
            HorzAlignment h = HAlignment == HorzAlignment.Default ? defaultH : HAlignment;
            if (h == HorzAlignment.Center) flags |= TextFormatFlags.HorizontalCenter;
            else if (h == HorzAlignment.Far) flags |= TextFormatFlags.Right;
            flags |= VAlignment == VertAlignment.Top ? TextFormatFlags.Top : TextFormatFlags.VerticalCenter;
            flags |= WordWrap == WordWrap.Wrap ? TextFormatFlags.WordBreak : TextFormatFlags.SingleLine;
            return flags;
        }
    }

    /// <summary>
    /// Colours, font and text options of a painted element. Setting a colour or font marks it as
    /// used, so a control takes it over its own default.
    /// </summary>
    public class AppearanceObject : OptionsBase
    {
        private readonly AppearanceOptions options = new AppearanceOptions();
        private readonly TextOptions textOptions = new TextOptions();

        public AppearanceObject()
        {
            options.Changed += delegate { OnChanged(); };
            textOptions.Changed += delegate { OnChanged(); };
        }

        public Color BackColor { get { return Get(Color.Empty); } set { Set(value); options.UseBackColor = !value.IsEmpty; } }
        public Color BackColor2 { get { return Get(Color.Empty); } set { Set(value); } }
        public Color ForeColor { get { return Get(Color.Empty); } set { Set(value); options.UseForeColor = !value.IsEmpty; } }
        public Font Font { get { return Get(Control.DefaultFont); } set { Set(value); options.UseFont = value != null; } }
        public AppearanceOptions Options { get { return options; } }
        public TextOptions TextOptions { get { return textOptions; } }

        /// <summary>A copy used for painting one element, so handlers may change it freely.</summary>
        internal AppearanceObject Clone()
        {
            AppearanceObject copy = new AppearanceObject();
            copy.Assign(this);
            return copy;
        }

        internal void Assign(AppearanceObject source)
        {
            if (source.Options.UseBackColor) BackColor = source.BackColor;
            if (source.Options.UseForeColor) ForeColor = source.ForeColor;
            if (source.Options.UseFont) Font = source.Font;
            if (!source.BackColor2.IsEmpty) BackColor2 = source.BackColor2;
            if (source.TextOptions.HAlignment != HorzAlignment.Default) TextOptions.HAlignment = source.TextOptions.HAlignment;
            if (source.TextOptions.VAlignment != VertAlignment.Default) TextOptions.VAlignment = source.TextOptions.VAlignment;
            if (source.TextOptions.WordWrap != WordWrap.Default) TextOptions.WordWrap = source.TextOptions.WordWrap;
        }

        /// <summary>Copies the used colours and font onto a WinForms control.</summary>
        internal void ApplyTo(Control control)
        {
            if (options.UseBackColor && !BackColor.IsEmpty) control.BackColor = BackColor;
            if (options.UseForeColor && !ForeColor.IsEmpty) control.ForeColor = ForeColor;
            if (options.UseFont && Font != null) control.Font = Font;
        }
    }

    public class FormatInfo : OptionsBase
    {
        public string FormatString { get { return Get(string.Empty); } set { Set(value); } }
        public FormatType FormatType { get { return Get(FormatType.None); } set { Set(value); } }

        internal string Format(object value)
        {
            if (value == null) return string.Empty;
            IFormattable formattable = value as IFormattable;
            if (FormatType != FormatType.None && formattable != null && !string.IsNullOrEmpty(FormatString))
                return formattable.ToString(FormatString, null);
            return value.ToString();
        }
    }

    /// <summary>The images of an ImageCollection; Add with a transparent colour makes it see-through.</summary>
    public class Images : Collection<Image>
    {
        internal event EventHandler Changed;

        public void Add(Image image, Color transparentColor)
        {
            Bitmap bitmap = new Bitmap(image);
            bitmap.MakeTransparent(transparentColor);
            Add(bitmap);
        }

        protected override void InsertItem(int index, Image item) { base.InsertItem(index, item); Raise(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Raise(); }
        protected override void SetItem(int index, Image item) { base.SetItem(index, item); Raise(); }
        protected override void ClearItems() { base.ClearItems(); Raise(); }

        private void Raise()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    /// <summary>Serialized image data of the designer; the resources hold none, so it stays empty.</summary>
    [Serializable]
    public class ImageCollectionStreamer
    {
    }

    /// <summary>A list of images that bar items, tree lists and editors pick by index.</summary>
    public class ImageCollection : Component, ISupportInitialize
    {
        private readonly Images images = new Images();
        private Size imageSize = new Size(16, 16);

        public ImageCollection()
        {
            images.Changed += delegate { OnChanged(); };
        }

        public ImageCollection(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        internal event EventHandler Changed;

        public Images Images { get { return images; } }
        public Size ImageSize { get { return imageSize; } set { imageSize = value; OnChanged(); } }
        /// <summary>
        /// Only stored. Assigning a streamer adds no images here, whereas DevExpress fills Images
        /// from the data it holds.
        /// </summary>
        public ImageCollectionStreamer ImageStream { get; set; }

        public void AddImage(Image image) { images.Add(image); }
        public void Clear() { images.Clear(); }

        /// <summary>The image at index, or null for an index outside the collection.</summary>
        internal Image GetImage(int index)
        {
            return index >= 0 && index < images.Count ? images[index] : null;
        }

        /// <summary>Image lists and image collections are both accepted where an image source is set.</summary>
        internal static Image GetImage(object source, int index)
        {
            ImageCollection collection = source as ImageCollection;
            if (collection != null)
                return collection.GetImage(index);
            ImageList list = source as ImageList;
            if (list != null && index >= 0 && index < list.Images.Count)
                return list.Images[index];
            return null;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }

        private void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    #region Super tooltips

    public class BaseToolTipItem
    {
    }

    public class ToolTipItem : BaseToolTipItem
    {
        private readonly AppearanceObject appearance = new AppearanceObject();
        public string Text { get; set; }
        public int LeftIndent { get; set; }
        /// <summary>
        /// The controller here ignores an item's Image and Appearance, because GetText takes only
        /// Text and LeftIndent. DevExpress draws the image and applies the appearance in the
        /// tooltip.
        /// </summary>
        public Image Image { get; set; }
        public AppearanceObject Appearance { get { return appearance; } }
    }

    public class ToolTipTitleItem : ToolTipItem
    {
    }

    public class ToolTipSeparatorItem : BaseToolTipItem
    {
    }

    public class ToolTipItemCollection : Collection<BaseToolTipItem>
    {
    }

    public class ToolTipSetupItem
    {
        public string Text { get; set; }
        public Image Image { get; set; }
    }

    public class SuperToolTipSetupArgs
    {
        public SuperToolTipSetupArgs()
        {
            Title = new ToolTipSetupItem();
            Contents = new ToolTipSetupItem();
            Footer = new ToolTipSetupItem();
        }

        public ToolTipSetupItem Title { get; set; }
        public ToolTipSetupItem Contents { get; set; }
        public ToolTipSetupItem Footer { get; set; }
    }

    /// <summary>A tooltip of several items; shown as text, title first, separators as blank lines.</summary>
    public class SuperToolTip
    {
        private readonly ToolTipItemCollection items = new ToolTipItemCollection();

        public SuperToolTip()
        {
            MaxWidth = 300;
            FixedTooltipWidth = true;
        }

        public ToolTipItemCollection Items { get { return items; } }
        public bool FixedTooltipWidth { get; set; }
        /// <summary>
        /// MaxWidth and FixedTooltipWidth are only stored. The WinForms tooltip used here sizes
        /// itself to its text, rather than being held to this width as in DevExpress.
        /// </summary>
        public int MaxWidth { get; set; }

        /// <summary>Replaces the items by the title, contents and (when given) the footer.</summary>
        public void Setup(SuperToolTipSetupArgs args)
        {
            items.Clear();
            if (args.Title != null && !string.IsNullOrEmpty(args.Title.Text))
                items.Add(new ToolTipTitleItem { Text = args.Title.Text, Image = args.Title.Image });
            if (args.Contents != null && (!string.IsNullOrEmpty(args.Contents.Text) || args.Contents.Image != null))
                items.Add(new ToolTipItem { Text = args.Contents.Text, Image = args.Contents.Image, LeftIndent = 6 });
            if (args.Footer != null && !string.IsNullOrEmpty(args.Footer.Text))
            {
                items.Add(new ToolTipSeparatorItem());
                items.Add(new ToolTipTitleItem { Text = args.Footer.Text, Image = args.Footer.Image });
            }
        }

        /// <summary>The title (the first title item) and the remaining text.</summary>
        internal void GetText(out string title, out string text)
        {
            title = null;
            StringBuilder sb = new StringBuilder();
            foreach (BaseToolTipItem item in items)
            {
                ToolTipItem textItem = item as ToolTipItem;
                if (textItem is ToolTipTitleItem && title == null)
                    title = textItem.Text;
                else if (textItem != null)
                    sb.AppendLine(new string(' ', Math.Max(0, textItem.LeftIndent / 3)) + textItem.Text);
                else
                    sb.AppendLine();
            }
            text = sb.ToString().TrimEnd();
        }
    }

    #endregion

    #region Tooltip controller

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo()
        {
            ToolTipType = ToolTipType.Default;
        }

        public ToolTipControlInfo(object obj, string text, string title) : this()
        {
            Object = obj;
            Text = text;
            Title = title;
        }

        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public SuperToolTip SuperTip { get; set; }
        public ToolTipType ToolTipType { get; set; }
        /// <summary>
        /// The controller here never reads IconType, ImmediateToolTip or Interval. So no icon is
        /// drawn, and a tip is shown as soon as the pointer reaches a new object, whereas in
        /// DevExpress these set the icon and the show timing.
        /// </summary>
        public ToolTipIconType IconType { get; set; }
        public bool ImmediateToolTip { get; set; }
        public int Interval { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point controlMousePosition)
        {
            SelectedControl = control;
            ControlMousePosition = controlMousePosition;
        }

        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>A control that supplies its own tooltip for a point.</summary>
    public interface IToolTipControlClient
    {
        ToolTipControlInfo GetObjectInfo(Point point);
        bool ShowToolTips { get; }
    }

    /// <summary>
    /// Shows tooltips over its client controls: on each mouse move it asks the control (when it is an
    /// IToolTipControlClient) and then GetActiveObjectInfo what to show, and shows it while the
    /// pointer stays on the same object.
    /// </summary>
    public class ToolTipController : Component
    {
        private static ToolTipController defaultController;
        private readonly ToolTip toolTip = new ToolTip();
        private readonly List<Control> clients = new List<Control>();
        private readonly Dictionary<Control, string> staticTips = new Dictionary<Control, string>();
        private object shownObject;
        private Control shownControl;

        public ToolTipController()
        {
            AutoPopDelay = 5000;
            toolTip.ShowAlways = true;
        }

        public ToolTipController(IContainer container) : this()
        {
            if (container != null)
                container.Add(this);
        }

        internal static ToolTipController DefaultController
        {
            get { return defaultController ?? (defaultController = new ToolTipController()); }
        }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;

        public int AutoPopDelay { get { return toolTip.AutoPopDelay; } set { toolTip.AutoPopDelay = value; } }
        /// <summary>
        /// Only stored. Plain tooltips and super tooltips alike are shown here as the text of a
        /// WinForms ToolTip, while in DevExpress this chooses between the standard look and the
        /// super tooltip look.
        /// </summary>
        public ToolTipType ToolTipType { get; set; }

        public void AddClientControl(Control control)
        {
            if (control == null || clients.Contains(control))
                return;
            clients.Add(control);
            control.MouseMove += Client_MouseMove;
            control.MouseLeave += Client_MouseLeave;
            control.Disposed += delegate { RemoveClientControl(control); };
        }

        internal void RemoveClientControl(Control control)
        {
            if (!clients.Remove(control))
                return;
            control.MouseMove -= Client_MouseMove;
            control.MouseLeave -= Client_MouseLeave;
            toolTip.SetToolTip(control, null);
        }

        /// <summary>A fixed tooltip text for a control (the ToolTip property of editors and labels).</summary>
        internal void SetToolTip(Control control, string text)
        {
            if (string.IsNullOrEmpty(text)) staticTips.Remove(control);
            else staticTips[control] = text;
            AddClientControl(control);
        }

        /// <summary>Shows text at a screen point until the pointer moves on.</summary>
        public void ShowHint(string text, Point screenPoint)
        {
            // Without an active form nothing is shown here, and the point is placed relative to
            // that form. DevExpress shows the hint at the screen point without needing one.
            Form form = Form.ActiveForm;
            if (form == null || string.IsNullOrEmpty(text))
                return;
            toolTip.Show(text, form, form.PointToClient(screenPoint), AutoPopDelay);
        }

        internal void HideHint()
        {
            if (shownControl != null)
                toolTip.Hide(shownControl);
            shownControl = null;
            shownObject = null;
        }

        private void Client_MouseLeave(object sender, EventArgs e)
        {
            HideHint();
        }

        private void Client_MouseMove(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            ToolTipControlInfo info = null;
            IToolTipControlClient client = control as IToolTipControlClient;
            if (client != null && client.ShowToolTips)
                info = client.GetObjectInfo(e.Location);
            if (GetActiveObjectInfo != null)
            {
                ToolTipControllerGetActiveObjectInfoEventArgs args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
                args.Info = info;
                GetActiveObjectInfo(this, args);
                info = args.Info;
            }
            string fixedText;
            if (info == null && staticTips.TryGetValue(control, out fixedText))
                info = new ToolTipControlInfo(control, fixedText, null);
            if (info == null)
            {
                HideHint();
                return;
            }
            object key = info.Object ?? info.Text;
            if (control == shownControl && Equals(key, shownObject))
                return;
            string title = info.Title, text = info.Text;
            if (info.SuperTip != null && info.SuperTip.Items.Count > 0)
            {
                string superTitle, superText;
                info.SuperTip.GetText(out superTitle, out superText);
                title = superTitle ?? title;
                text = superText;
            }
            HideHint();
            toolTip.ToolTipTitle = title ?? string.Empty;
            toolTip.Show(string.IsNullOrEmpty(text) ? " " : text, control, e.X + 12, e.Y + 18, AutoPopDelay);
            shownControl = control;
            shownObject = key;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

    #endregion
}

namespace DevExpress.Utils.Menu
{
    /// <summary>Marks the component that provides context menus to editors (the bar manager).</summary>
    public interface IDXMenuManager
    {
    }
}

namespace DevExpress.Utils.Drawing
{
    using System.Drawing;

    /// <summary>Graphics of one paint pass, handed to the panel painting hook.</summary>
    public class GraphicsCache
    {
        public GraphicsCache(Graphics graphics) { Graphics = graphics; }
        public Graphics Graphics { get; private set; }
    }

    /// <summary>Bounds of the panel being painted.</summary>
    public class GroupObjectInfoArgs
    {
        public GroupObjectInfoArgs(Rectangle bounds) { Bounds = bounds; }
        public Rectangle Bounds { get; private set; }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>Only stores the chosen skin; painting stays the plain WinForms one.</summary>
    public class UserLookAndFeel
    {
        private static readonly UserLookAndFeel defaultLookAndFeel = new UserLookAndFeel();

        public static UserLookAndFeel Default { get { return defaultLookAndFeel; } }
        public string SkinName { get; set; }
    }
}

namespace DevExpress.Skins
{
    /// <summary>Only stores that form skins were asked for.</summary>
    public static class SkinManager
    {
        private static bool formSkinsEnabled;

        public static void EnableFormSkins()
        {
            formSkinsEnabled = true;
        }
    }
}

namespace DevExpress.Data
{
    /// <summary>
    /// DevExpress also has Descending, but only None and Ascending exist in this stub.
    /// </summary>
    public enum ColumnSortOrder { None, Ascending }
}
