/*
 * Shows a color attribute as a drop-down edit whose popup hosts a ColorAttributeEditorControl, and
 * paints the edit box in the chosen color. The constructor builds the popup around the inner
 * control and subscribes to the inner control's changes. Each change recolors the box and then
 * notifies EditorLeave subscribers. The value read and written through IAttributeEditorControl,
 * and the ReadOnly flag, live in the inner control rather than in this edit's own EditValue.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;

using DaliControl.Core;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Attributes;
using DaliControl.Core.Attributes.Commands;
using DaliControl.Util;

using DevExpress.XtraEditors;

#endregion

namespace DaliControl.Controls.Parameters.Editors {
  class ColorAttributeEditorControl2 : PopupContainerEdit, IAttributeEditorControl {
    #region Constructors

    public ColorAttributeEditorControl2(IAttribute attribute) {
      // popUpControl
      PopupContainerControl popupContainerControl = new PopupContainerControl();

      // colorAttributeEditor
      colorAttributeEditorControl = new ColorAttributeEditorControl();
      // The anonymous handler ties every inner color change to OnEditValueChanged2, so recoloring
      // and notification follow the popup, not this edit's text.
      colorAttributeEditorControl.EditValueChanged += delegate {
        OnEditValueChanged2();
      };

      // popupContainerControl
      popupContainerControl.Size = colorAttributeEditorControl.Size;
      // The popup takes the inner control's size before the control is added. PopupSizeable is
      // turned off below, so the popup stays at that size.
      popupContainerControl.Controls.Add(colorAttributeEditorControl);

      // this
      Properties.PopupSizeable = false;
      Properties.ShowPopupCloseButton = false;
      Properties.PopupControl = popupContainerControl;

      this.attribute = attribute;
    }

    /// <summary>
    /// The access check guards this edit's own EditValue. The color itself changes inside the popup
    /// control, which this override does not see.
    /// </summary>
    protected override void OnEditValueChanging(DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
      e.Cancel = !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetAttributeValueCommand)));
      base.OnEditValueChanging(e);
    }

    #endregion

    #region Methods

    /// <summary>
    /// Copies the inner Core.Color channels into a System.Drawing.Color, e.g. A=255, R=255, G=0,
    /// B=0 gives an opaque red box. EditorLeave is raised only when both EditValueChanged and
    /// EditorLeave have subscribers; editValueChanged is only tested here and never invoked.
    /// </summary>
    protected virtual new void OnEditValueChanged2() {
      BackColor = System.Drawing.Color.FromArgb(colorAttributeEditorControl.EditValue.A,
                                                colorAttributeEditorControl.EditValue.R,
                                                colorAttributeEditorControl.EditValue.G,
                                                colorAttributeEditorControl.EditValue.B);
      if (editValueChanged != null && editorLeave != null)
        editorLeave(this, new EditValueChangedEventArgs(true));

    }

    #endregion

    #region Properties

    #region IAttributeEditorControl

    object IAttributeEditorControl.EditValue {
      get { return colorAttributeEditorControl.EditValue; }
      // The value must be a Core.Color; any other type makes the cast throw InvalidCastException.
      set { colorAttributeEditorControl.EditValue = (Core.Color)value; }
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
      get { return colorAttributeEditorControl.ReadOnly; }
      set { colorAttributeEditorControl.ReadOnly = value; }
    }

    #endregion

    public IAttribute Attribute {
      get { return attribute; }
    }

    #endregion

    #region IAttributeEditorControl Members


    /// <summary>
    /// Does nothing, so IsForcedDisabled below stays false for this editor.
    /// </summary>
    public void ForcedDisable() {
    }

    #endregion

    #region IAttributeEditorControl Members


    public bool IsForcedDisabled {
      get { return false; }
    }

    #endregion

    #region Fields

    private EventHandler<EditValueChangedEventArgs> editValueChanged;
    private EventHandler<EditValueChangedEventArgs> editorLeave;
    private ColorAttributeEditorControl colorAttributeEditorControl;
    private IAttribute attribute;

    #endregion
  }
}
