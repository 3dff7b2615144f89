/*
 * Edits an enumerated attribute as a group of radio buttons, one per enumerant, ordered by
 * localized display name. FillCombobox builds RadioGroupItems whose Value is the boxed int
 * enumerant. The IAttributeEditorControl value is that int: reads return the selected item's
 * value, and writes select the matching button. The inUpdatingEditValue flag lets programmatic
 * selections skip the access-level check and keeps them from raising EditValueChanged.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using DaliControl.Util;
using DaliControl.Core.Attributes;
using DaliControl.Core.Attributes.Commands;
using DaliControl.Core.CommandInfrastructure;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#endregion

namespace DaliControl.Controls.Parameters.Editors {
  class EnumRadioGroupAttributeEditorControl : RadioGroup, IEnumAttributeEditorControl {
    private EventHandler<EditValueChangedEventArgs> editValueChanged;
    private EventHandler<EditValueChangedEventArgs> editorLeave;

    /// <summary>
    /// Guards against re-entry and marks programmatic changes, which are exempt from the access
    /// check.
    /// </summary>
    private bool inUpdatingEditValue = false;
    private readonly EnumAttribute attribute;

    public EnumRadioGroupAttributeEditorControl(EnumAttribute attribute, IAttributed attributed)
      : base() {
      Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;

      this.attribute = attribute;

      FillCombobox(attributed);
      // Selects the first sorted button, or -1 for no selection when the attribute gave no
      // enumerants.
      SelectedIndex = Properties.Items.Count > 0 ? 0 : -1;
    }

    protected override void OnEditValueChanging(ChangingEventArgs e) {
      if (inUpdatingEditValue) {
        e.Cancel = false;
      }
      else {
        // Blocks user clicks when the current user lacks the level required for
        // SetAttributeValueCommand.
        e.Cancel = !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetAttributeValueCommand)));
      }
      base.OnEditValueChanging(e);
    }

    protected override void OnEditValueChanged() {
      base.OnEditValueChanged();
      OnEditValueChanged2();
    }

    protected override void OnEditorLeave(EventArgs e) {
      base.OnEditorLeave(e);
      OnEditorLeave2();
    }

    /// <summary>
    /// Skipped while the flag is set, so selections made by the EditValue setter are not reported
    /// back.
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

    public void FillCombobox(IAttributed attributed) {
      Properties.Items.BeginUpdate();
      Properties.Items.Clear();
      if (attribute != null) {
        List<RadioGroupItem> list = new List<RadioGroupItem>();
        // Each enumerant is unboxed to int, so the attribute must supply boxed ints; any other
        // type throws InvalidCastException.
        foreach (int enumerant in attribute.GetAllEnumerants(attributed)) {
          string displayName = attribute != null ? attribute.GetDisplayNameForEnumerant(attributed, enumerant) : string.Empty;
          list.Add(new RadioGroupItem(enumerant, displayName));
        }

        // Sorts by display name, which is looked up again for each comparison rather than read
        // from the item's description.
        list.Sort(delegate(RadioGroupItem a, RadioGroupItem b) {
          var aName = attribute != null ? attribute.GetDisplayNameForEnumerant(attributed, a.Value) : string.Empty;
          var bName = attribute != null ? attribute.GetDisplayNameForEnumerant(attributed, b.Value) : string.Empty;
          return aName.CompareTo(bName);
        });

        foreach (RadioGroupItem radioGroupItem in list) {
          Properties.Items.Add(radioGroupItem);
        }
      }
      Properties.Items.EndUpdate();
    }

    #region IEnumAttributeEditorControl Members

    object IAttributeEditorControl.EditValue {
      get { return base.EditValue; }
      // Selects the index of the first button whose Value equals the value; no match leaves -1,
      // which clears the selection. For buttons sorted as Fast(2), Off(0), Slow(1), a value of 1
      // gives index 2. The value must be a boxed int for Equals to match; a boxed long 1 does not.
      set {
        if (inUpdatingEditValue)
          return;

        inUpdatingEditValue = true;
        try {
          int selectedIndex = -1;
          for (int i = 0; i < Properties.Items.Count; ++i) {
            RadioGroupItem item = Properties.Items[i];
            if (item.Value.Equals(value)) {
              selectedIndex = i;
              break;
            }
          }
          SelectedIndex = selectedIndex;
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
