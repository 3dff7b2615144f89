/*
 * Edits a string attribute in a plain text box. User edits are access-checked, each change raises
 * EditValueChanged to notify the parameter, and leaving the box raises EditorLeave. The
 * IAttributeEditorControl value is the TextEdit's own EditValue, passed through unchanged. The
 * editor cannot be forcibly disabled.
 */
#region Using Directives

using System;

using DaliControl.Core.Attributes;
using DaliControl.Core.Attributes.Commands;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Util;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#endregion

namespace DaliControl.Controls.Parameters.Editors {

  class StringTextEditAttributeEditorControl : TextEdit, IAttributeEditorControl {
    private EventHandler<EditValueChangedEventArgs> editValueChanged;
    private EventHandler<EditValueChangedEventArgs> editorLeave;

    private bool inUpdatingEditValue = false;
    private readonly IAttribute attribute;

    public StringTextEditAttributeEditorControl(IAttribute attribute) : base() {
      this.attribute = attribute;
    }

    /// <summary>
    /// Cancels edits when the current user lacks the level required for SetAttributeValueCommand.
    /// Changes made while inUpdatingEditValue is set always pass.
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

    protected override void OnEditValueChanged() {
      base.OnEditValueChanged();
      OnEditValueChanged2();
    }

    protected override void OnEditorLeave(EventArgs e) {
      base.OnEditorLeave(e);
      OnEditorLeave2();
    }

    /// <summary>
    /// Unlike the other editors here, this raises EditorLeave whenever it has subscribers, whether
    /// or not EditValueChanged does.
    /// </summary>
    protected virtual new void OnEditorLeave2() {
      if (inUpdatingEditValue)
        return;
      inUpdatingEditValue = true;
      try {
        if (editorLeave != null)
          editorLeave(this, new EditValueChangedEventArgs(true));
      }
      finally {
        inUpdatingEditValue = false;
      }
    }

    /// <summary>
    /// The flag stops a handler that changes the text from re-entering and raising the event again.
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

    #region IAttributeEditorControl Members

    /// <summary>
    /// Sets the TextEdit value directly without setting inUpdatingEditValue, so a programmatic set
    /// is access-checked and raises EditValueChanged just as typing does.
    /// </summary>
    object IAttributeEditorControl.EditValue {
      get { return base.EditValue; }
      set { base.EditValue = value; }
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


    /// <summary>
    /// Does nothing, so IsForcedDisabled stays false for this editor.
    /// </summary>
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
