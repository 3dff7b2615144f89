/*
 * Stand-in for the DevExpress component library (not the library itself): the editor settings
 * (repository items), their collections, event arguments and enums, written from the calls
 * DaliControl (004) and the RalleLio simulator (006) make. An editor reads its settings from its
 * repository item and follows every change of them.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// DevExpress also defines further border styles, such as Simple, Flat, HotFlat, UltraFlat,
    /// Style3D and Office2003; only these two exist here.
    /// </summary>
    public enum BorderStyles { Default, NoBorder }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    /// <summary>
    /// DevExpress has many more predefined button kinds (for example Close, OK, Plus, Minus, Up,
    /// Down, Delete and Search); only Combo, Ellipsis and Glyph exist in this stub.
    /// </summary>
    public enum ButtonPredefines { Combo, Ellipsis, Glyph }
    public enum EditValueChangedFiringMode { Default, Buffered }
    /// <summary>
    /// DevExpress also offers UserDefined and a set of numbered check styles; only Standard and
    /// Radio exist here.
    /// </summary>
    public enum CheckStyles { Standard, Radio }
    /// <summary>
    /// DevExpress also has Grayed, Inactive and InactiveChecked, so a null check value can only
    /// appear unchecked in this stub.
    /// </summary>
    public enum StyleIndeterminate { Unchecked }
    public enum ProgressViewStyle { Broken, Solid }

    public class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Combo) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; }
        /// <summary>
        /// Internal and read-only here, so only the constructor sets it; DevExpress's
        /// EditorButton.Kind is public and can be changed after creation.
        /// </summary>
        internal ButtonPredefines Kind { get; private set; }
    }

    /// <summary>A collection that tells its owner about every change.</summary>
    public class NotifyingCollection<T> : Collection<T>
    {
        private int updateCount;
        internal event EventHandler Changed;

        public void AddRange(IEnumerable<T> items)
        {
            BeginUpdate();
            try
            {
                foreach (T item in items)
                    Add(item);
            }
            finally
            {
                EndUpdate();
            }
        }

        public void BeginUpdate() { updateCount++; }

        public void EndUpdate()
        {
            if (--updateCount == 0)
                Raise();
        }

        protected override void InsertItem(int index, T item) { base.InsertItem(index, item); Raise(); }
        protected override void RemoveItem(int index) { base.RemoveItem(index); Raise(); }
        protected override void SetItem(int index, T item) { base.SetItem(index, item); Raise(); }
        protected override void ClearItems() { base.ClearItems(); Raise(); }

        private void Raise()
        {
            if (updateCount == 0 && Changed != null)
                Changed(this, EventArgs.Empty);
        }
    }

    public class EditorButtonCollection : NotifyingCollection<EditorButton> { }
    public class ComboBoxItemCollection : NotifyingCollection<object>
    {
        /// <summary>Adds the item and returns its index, which the identification panels select.</summary>
        public new int Add(object item)
        {
            base.Add(item);
            return Count - 1;
        }
    }

    public class ImageComboBoxItem
    {
        public ImageComboBoxItem() { ImageIndex = -1; }
        public object Value { get; set; }
        public int ImageIndex { get; set; }
        public override string ToString() { return Value != null ? Value.ToString() : string.Empty; }
    }

    public class ImageComboBoxItemCollection : NotifyingCollection<ImageComboBoxItem> { }

    public class RadioGroupItem
    {
        public RadioGroupItem() { }
        public RadioGroupItem(object value, string description) { Value = value; Description = description; }
        public object Value { get; set; }
        public string Description { get; set; }
    }

    public class RadioGroupItemCollection : NotifyingCollection<RadioGroupItem> { }

    public class ChangingEventArgs : CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>An edited cell value on its way back; Valid false keeps the editor open.</summary>
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        public BaseContainerValidateEditorEventArgs(object value)
        {
            Value = value;
            Valid = true;
        }

        public object Value { get; set; }
        public bool Valid { get; set; }
        public string ErrorText { get; set; }
    }

    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);

    /// <summary>The active localizer of the editors; texts are the program's own, so it is only kept.</summary>
    public class Localizer
    {
        public static Localizer Active { get; set; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    /// <summary>
    /// DevExpress also has DateTime, RegEx, Regular, Simple and other mask kinds; this stub has
    /// only None and Numeric, and DecimalPlaces reads only numeric-style masks.
    /// </summary>
    public enum MaskType { None, Numeric }

    public class MaskProperties : OptionsBase
    {
        public string EditMask { get { return Get(string.Empty); } set { Set(value); } }
        public MaskType MaskType { get { return Get(MaskType.None); } set { Set(value); } }
        public bool UseMaskAsDisplayFormat { get { return Get(false); } set { Set(value); } }

        /// <summary>
        /// Decimal places of a numeric mask: "N00" none, "n2" two, "#####0.##0" three (the digit
        /// places after the point); -1 when the mask does not say.
        /// </summary>
        internal int DecimalPlaces
        {
            get
            {
                string mask = EditMask ?? string.Empty;
                int places;
                if (mask.Length >= 2 && char.ToUpperInvariant(mask[0]) == 'N' && int.TryParse(mask.Substring(1), out places))
                    return places;
                int point = mask.IndexOf('.');
                if (point < 0)
                    return mask.Length > 0 && (mask[0] == '#' || mask[0] == '0') ? 0 : -1;
                places = 0;
                while (point + 1 + places < mask.Length && (mask[point + 1 + places] == '#' || mask[point + 1 + places] == '0'))
                    places++;
                return places;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    using DevExpress.XtraEditors.Mask;

    /// <summary>
    /// The settings of an editor. An editor created on it (or a bar edit item showing it) reads them
    /// and is told about every change.
    /// </summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private readonly Settings settings = new Settings();
        private readonly AppearanceObject appearance = new AppearanceObject();
        private readonly FormatInfo displayFormat = new FormatInfo();
        private readonly FormatInfo editFormat = new FormatInfo();

        /// <summary>The value bag behind the properties of the repository items.</summary>
        protected class Settings : OptionsBase
        {
            internal T GetValue<T>(string name, T defaultValue) { return Get(defaultValue, name); }
            internal void SetValue<T>(string name, T value) { Set(value, name); }
        }

        public RepositoryItem()
        {
            settings.Changed += delegate { OnPropertiesChanged(); };
            appearance.Changed += delegate { OnPropertiesChanged(); };
        }

        internal event EventHandler PropertiesChanged;

        protected T Get<T>(T defaultValue, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            return settings.GetValue(name, defaultValue);
        }

        protected void Set<T>(T value, [System.Runtime.CompilerServices.CallerMemberName] string name = null)
        {
            settings.SetValue(name, value);
        }

        protected void Watch(OptionsBase options) { options.Changed += delegate { OnPropertiesChanged(); }; }

        protected void Watch<T>(NotifyingCollection<T> collection) { collection.Changed += delegate { OnPropertiesChanged(); }; }

        protected void OnPropertiesChanged()
        {
            if (PropertiesChanged != null)
                PropertiesChanged(this, EventArgs.Empty);
        }

        public string Name { get; set; }
        public bool ReadOnly { get { return Get(false); } set { Set(value); } }
        public bool AutoHeight { get { return Get(true); } set { Set(value); } }
        public bool AutoSize { get { return Get(true); } set { Set(value); } }
        public BorderStyles BorderStyle { get { return Get(BorderStyles.Default); } set { Set(value); } }
        public EditValueChangedFiringMode EditValueChangedFiringMode { get { return Get(EditValueChangedFiringMode.Default); } set { Set(value); } }
        public AppearanceObject Appearance { get { return appearance; } }
        public FormatInfo DisplayFormat { get { return displayFormat; } }
        public FormatInfo EditFormat { get { return editFormat; } }

        /// <summary>The text an editor on these settings shows for a value.</summary>
        internal virtual string GetDisplayText(object value)
        {
            return displayFormat.Format(value);
        }

        /// <summary>A new editor on these settings (for bar edit items and in-place editing).</summary>
        internal virtual BaseEdit CreateEditor()
        {
            TextEdit edit = new TextEdit();
            edit.UseProperties(this);
            return edit;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { OnPropertiesChanged(); }
    }

    public class RepositoryItemCollection : NotifyingCollection<RepositoryItem> { }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly MaskProperties mask = new MaskProperties();

        public RepositoryItemTextEdit() { Watch(mask); }

        public MaskProperties Mask { get { return mask; } }
        public char PasswordChar { get { return Get('\0'); } set { Set(value); } }
        public bool ValidateOnEnterKey { get { return Get(false); } set { Set(value); } }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();

        public RepositoryItemButtonEdit() { Watch(buttons); }

        public EditorButtonCollection Buttons { get { return buttons; } }
        public TextEditStyles TextEditStyle { get { return Get(TextEditStyles.Standard); } set { Set(value); } }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public ScrollBars ScrollBars { get { return Get(ScrollBars.Vertical); } set { Set(value); } }
        public bool WordWrap { get { return Get(true); } set { Set(value); } }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public decimal MinValue { get { return Get(0m); } set { Set(value); } }
        public decimal MaxValue { get { return Get(0m); } set { Set(value); } }
        public decimal Increment { get { return Get(1m); } set { Set(value); } }
        public bool IsFloatValue { get { return Get(true); } set { Set(value); } }
        public int MaxLength { get { return Get(0); } set { Set(value); } }

        /// <summary>Both limits zero means no limit.</summary>
        internal decimal Clamp(decimal value)
        {
            if (MinValue == 0 && MaxValue == 0)
                return value;
            return Math.Max(MinValue, Math.Min(MaxValue, value));
        }

        internal int DecimalPlaces
        {
            get
            {
                int places = Mask.DecimalPlaces;
                return places >= 0 ? places : (IsFloatValue ? 2 : 0);
            }
        }

        internal override BaseEdit CreateEditor()
        {
            SpinEdit edit = new SpinEdit();
            edit.UseProperties(this);
            return edit;
        }
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private readonly ComboBoxItemCollection items = new ComboBoxItemCollection();

        public RepositoryItemComboBox() { Watch(items); }

        public event EventHandler SelectedIndexChanged;

        public ComboBoxItemCollection Items { get { return items; } }
        public int DropDownRows { get { return Get(7); } set { Set(value); } }

        internal void RaiseSelectedIndexChanged(object sender)
        {
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(sender, EventArgs.Empty);
        }

        internal override BaseEdit CreateEditor()
        {
            ComboBoxEdit edit = new ComboBoxEdit();
            edit.UseProperties(this);
            return edit;
        }
    }

    public class RepositoryItemImageComboBox : RepositoryItemComboBox
    {
        private readonly ImageComboBoxItemCollection imageItems = new ImageComboBoxItemCollection();

        public RepositoryItemImageComboBox() { Watch(imageItems); }

        public new ImageComboBoxItemCollection Items { get { return imageItems; } }
        public object SmallImages { get { return Get<object>(null); } set { Set(value); } }

        /// <summary>
        /// The value's own text is shown, or an empty string for null, with no display format
        /// applied. A DevExpress image combo box shows the description of the item whose Value
        /// matches instead.
        /// </summary>
        internal override string GetDisplayText(object value)
        {
            return value != null ? value.ToString() : string.Empty;
        }

        internal override BaseEdit CreateEditor()
        {
            ImageComboBoxEdit edit = new ImageComboBoxEdit();
            edit.UseProperties(this);
            return edit;
        }
    }

    public class RepositoryItemColorEdit : RepositoryItemPopupBase
    {
        private readonly Color[] customColors = new Color[16];

        public Color[] CustomColors { get { return customColors; } }
        public bool ShowSystemColors { get { return Get(true); } set { Set(value); } }
        public bool ShowWebColors { get { return Get(true); } set { Set(value); } }

        internal override BaseEdit CreateEditor()
        {
            ColorEdit edit = new ColorEdit();
            edit.UseProperties(this);
            return edit;
        }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public PopupContainerControl PopupControl { get { return Get<PopupContainerControl>(null); } set { Set(value); } }
        public bool PopupSizeable { get { return Get(true); } set { Set(value); } }
        public bool ShowPopupCloseButton { get { return Get(true); } set { Set(value); } }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public string Caption { get { return Get("Check"); } set { Set(value); } }
        public CheckStyles CheckStyle { get { return Get(CheckStyles.Standard); } set { Set(value); } }
        public int RadioGroupIndex { get { return Get(-1); } set { Set(value); } }
        public StyleIndeterminate NullStyle { get { return Get(StyleIndeterminate.Unchecked); } set { Set(value); } }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        private readonly RadioGroupItemCollection items = new RadioGroupItemCollection();

        public RepositoryItemRadioGroup() { Watch(items); }

        public RadioGroupItemCollection Items { get { return items; } }
    }

    public enum ScrollThumbStyle { Rectangle, ArrowDownRight }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        public int Minimum { get { return Get(0); } set { Set(value); } }
        public int Maximum { get { return Get(10); } set { Set(value); } }
        public int TickFrequency { get { return Get(1); } set { Set(value); } }
    }

    public class RepositoryItemZoomTrackBar : RepositoryItemTrackBar
    {
        public ScrollThumbStyle ScrollThumbStyle { get { return Get(ScrollThumbStyle.Rectangle); } set { Set(value); } }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public int Minimum { get { return Get(0); } set { Set(value); } }
        public int Maximum { get { return Get(100); } set { Set(value); } }
        public ProgressViewStyle ProgressViewStyle { get { return Get(ProgressViewStyle.Broken); } set { Set(value); } }
        public bool ShowTitle { get { return Get(false); } set { Set(value); } }
    }

    public class RepositoryItemMarqueeProgressBar : RepositoryItem
    {
        public bool Stopped { get { return Get(false); } set { Set(value); } }
    }
}
