/*
 * Edits an enumerated attribute through a drop-down list of its enumerants, sorted by localized
 * display name. FillCombobox wraps each enumerant in a ComboBoxEditItem, which shows the display
 * name and keeps the raw value. Reads and writes through IAttributeEditorControl translate between
 * raw enumerants and list items. A shared inUpdatingEditValue flag lets programmatic selections
 * skip the access-level check and keeps them from being reported as user edits. User changes raise
 * EditValueChanged at once, and leaving the control raises EditorLeave.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using DaliControl.Core.Attributes;
using DaliControl.Core.Attributes.Commands;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Util;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#endregion

namespace DaliControl.Controls.Parameters.Editors {

  class EnumComboBoxAttributeEditorControl : ComboBoxEdit, IEnumAttributeEditorControl {

    #region Nested Types

    /// <summary>
    /// Represents an item to be put into a ComboBoxEdit.
    /// </summary>
    private class ComboBoxEditItem : IComparable<ComboBoxEditItem>, IEquatable<ComboBoxEditItem> {

      #region Fields

      /// <summary>
      /// Static, so ids are distinct across every combo box, not only within one list.
      /// </summary>
      private static int nextUniqueId;
      private int uniqueId;

      private object value;
      private EnumAttribute attribute;
      private IAttributed _attributed;

      #endregion

      #region Constructors

      public ComboBoxEditItem(object value, EnumAttribute attribute, IAttributed attributed) {
        uniqueId = nextUniqueId++;

        this.value = value;
        this.attribute = attribute;
        this._attributed = attributed;
      }

      #endregion

      #region Methods

      /// <summary>
      /// Returns the display name of the corresponding enumerant.
      /// </summary>
      /// <returns>A localized string containing the display name.</returns>
      public override string ToString() {
        // With no attribute the item shows an empty string, which also sorts it before named
        // items.
        return attribute != null ? attribute.GetDisplayNameForEnumerant(_attributed, value) : string.Empty;
      }

      /// <summary>
      /// Equality is by the per-instance id, not by enumerant. Two items built for the same
      /// enumerant are unequal, which is why the EditValue setter matches on Value instead.
      /// </summary>
      public override bool Equals(object obj) {
        if (!(obj is ComboBoxEditItem))
          return false;
        return uniqueId == ((ComboBoxEditItem)obj).uniqueId;
      }

      public override int GetHashCode() {
        return uniqueId;
      }

      #endregion

      #region Properties

      public object Value {
        get { return value; }
      }

      #endregion

      #region IEquatable<ComboBoxEditItem> Members

      public bool Equals(ComboBoxEditItem other) {
        return uniqueId == other.uniqueId;
      }

      #endregion

      #region IComparable<ComboBoxEditItem> Members

      /// <summary>
      /// Orders items by display name using the culture-sensitive string comparison, e.g. "Off"
      /// before "On".
      /// </summary>
      public int CompareTo(ComboBoxEditItem other) {
        return this.ToString().CompareTo(other.ToString());
      }

      #endregion
    }

    #endregion

    #region Fields

    private EventHandler<EditValueChangedEventArgs> editValueChanged;
    private EventHandler<EditValueChangedEventArgs> editorLeave;

    private EnumAttribute attribute;
    /// <summary>
    /// Set while this control changes its own value or raises its events. It lets programmatic
    /// changes bypass the access check and stops nested handlers from re-entering.
    /// </summary>
    private bool inUpdatingEditValue = false;

    #endregion

    #region Constructors

    public EnumComboBoxAttributeEditorControl(EnumAttribute attribute, IAttributed attributed)
      : base() {

      // The text box is hidden, so the user can only pick one of the listed enumerants and can
      // never type a value.
      Properties.TextEditStyle = TextEditStyles.HideTextEditor;
      Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;

      this.attribute = attribute;
      FillCombobox(attributed);

      // Selects the first item after sorting, which is the alphabetically first display name, or
      // nothing if the attribute gave no enumerants.
      SelectedItem = Properties.Items.Count > 0 ? Properties.Items[0] : null;
    }

    #endregion

    #region Methods

    protected override void OnEditValueChanged() {
      base.OnEditValueChanged();
      OnEditValueChanged2();
    }

    /// <summary>
    /// A user change is cancelled when the current user's level is below the level required for
    /// SetAttributeValueCommand. Changes made while inUpdatingEditValue is set always pass.
    /// </summary>
    protected override void OnEditValueChanging(ChangingEventArgs e) {
      if (inUpdatingEditValue) {
        e.Cancel = false;
      }
      else {
        e.Cancel = !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetAttributeValueCommand)));
      }
      base.OnEditValueChanging(e);
    }

    protected override void OnEditorLeave(EventArgs e) {
      base.OnEditorLeave(e);
      OnEditorLeave2();
    }

    /// <summary>
    /// EditorLeave is raised only when EditValueChanged also has subscribers.
    /// </summary>
    protected virtual new void OnEditorLeave2() {
      if (inUpdatingEditValue)
        return;
      inUpdatingEditValue = true;

      try {
        if (editValueChanged != null && editorLeave != null)
          editorLeave(this, new EditValueChangedEventArgs(true));
      }
      finally {
        inUpdatingEditValue = false;
      }
    }

    /// <summary>
    /// Reached after the base class has handled the change. While the flag is set, as during the
    /// EditValue setter, nothing is raised, so programmatic selections are not echoed back to the
    /// parameter.
    /// </summary>
    protected virtual new void OnEditValueChanged2() {
      if (inUpdatingEditValue)
        return;
      inUpdatingEditValue = true;
      try {
        // fire value changed event so we can notify the parameter
        if (editValueChanged != null)
          editValueChanged(this, new EditValueChangedEventArgs(true));
      }
      finally {
        inUpdatingEditValue = false;
      }
    }

    /// <summary>
    /// Rebuilds the list from the attribute's enumerants for the given attributed object;
    /// BeginUpdate and EndUpdate batch the changes. GetAllEnumerants must return an object array or
    /// the cast throws. With a null attribute the list is left empty.
    /// </summary>
    public void FillCombobox(IAttributed attributed) {
      Properties.Items.BeginUpdate();
      Properties.Items.Clear();
      if (attribute != null) {
        List<ComboBoxEditItem> list = new List<ComboBoxEditItem>();
        foreach (object enumerant in attribute.GetAllEnumerants(attributed))
          list.Add(new ComboBoxEditItem(enumerant, attribute, attributed));
        list.Sort();
        foreach (ComboBoxEditItem comboBoxEditItem in list)
          Properties.Items.Add(comboBoxEditItem);
      }
      Properties.Items.EndUpdate();
    }

    #endregion

    #region IAttributeEditorControl Members

    object IAttributeEditorControl.EditValue {
      get {
        ComboBoxEditItem selectedItem = EditValue as ComboBoxEditItem;
        return selectedItem != null ? selectedItem.Value : null;
      }
      // Selects the first item whose enumerant equals the value. When none matches, SelectedItem
      // becomes null and the selection is cleared. The flag lets the change pass the access check
      // without raising EditValueChanged.
      set {
        if (inUpdatingEditValue)
          return;

        inUpdatingEditValue = true;
        try {
          ComboBoxEditItem comboBoxEditItem = null;
          for (int i = 0; i < Properties.Items.Count; ++i) {
            ComboBoxEditItem item = (ComboBoxEditItem)Properties.Items[i];
            if (item.Value.Equals(value)) {
              comboBoxEditItem = item;
              break;
            }
          }
          SelectedItem = comboBoxEditItem;
        }
        finally {
          inUpdatingEditValue = false;
        }
      }
    }

    event EventHandler<EditValueChangedEventArgs> IAttributeEditorControl.EditValueChanged {
      add { editValueChanged += value; }
      remove { editValueChanged -= value; }
    }

    event EventHandler<EditValueChangedEventArgs> IAttributeEditorControl.EditorLeave {
      add { editorLeave += value; }
      remove { editorLeave -= value; }
    }

    bool IAttributeEditorControl.ReadOnly {
      get { return Properties.ReadOnly; }
      set { Properties.ReadOnly = value; }
    }

    #endregion

    #region IAttributeEditorControl Members


    public IAttribute Attribute {
      get { return attribute; }
    }

    #endregion

    #region IAttributeEditorControl Members


    public void ForcedDisable() {
    }

    #endregion

    #region IAttributeEditorControl Members


    public bool IsForcedDisabled {
      get { return false; }
    }

    #endregion
  }
}
