/*
 * Attribute editor that fills its combo box from an attributed object.
 */
using System.Windows.Forms;

using DaliControl.Core.Attributes;

#pragma warning disable 1591

namespace DaliControl.Controls.Parameters.Editors {
  interface IEnumAttributeEditorControl : IAttributeEditorControl {

    void FillCombobox(IAttributed attributed);
    
  }
}
