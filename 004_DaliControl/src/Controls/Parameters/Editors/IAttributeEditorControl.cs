/*
 * Contract for a control that edits one attribute's value, raising EditValueChanged on changes and
 * EditorLeave when the editor is left. ForcedDisable locks the editor separately from the settable
 * ReadOnly flag, and IsForcedDisabled reports that lock.
 */
using System;
using System.Windows.Forms;

#pragma warning disable 1591

namespace DaliControl.Controls.Parameters.Editors {

  public interface IAttributeEditorControl {
    //Return/set the value currently being edited
    object EditValue { get; set; }
    
    event EventHandler<EditValueChangedEventArgs> EditValueChanged;
    event EventHandler<EditValueChangedEventArgs> EditorLeave;

    DaliControl.Core.Attributes.IAttribute Attribute { get; }

    // Readonly property of the editor itself
    bool ReadOnly { get; set; }
    //Lock this from readonly
    void ForcedDisable();
    bool IsForcedDisabled { get; }
  }

}
