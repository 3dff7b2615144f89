/*
 * Spin editor for int attributes that accepts and displays whole numbers through a numeric mask
 * ending in the attribute's unit.
 */
#region Using Directives

using DaliControl.Core.Attributes;

using DevExpress.XtraEditors.Mask;


#endregion

namespace DaliControl.Controls.Parameters.Editors {
  class IntegerSpinEditAttributeEditorControl : BaseNumericSpinEditAttributeEditorControl<int> {
    public IntegerSpinEditAttributeEditorControl(IAttribute attribute)
      : base(attribute) {
      Properties.IsFloatValue = false;
      Properties.Mask.MaskType = MaskType.Numeric;
      UpdateUnitCore();
      Properties.Mask.UseMaskAsDisplayFormat = true;
    }

    #region Methods -- protected overrides
    protected override void UpdateUnitCore() {
      // The mask allows up to six digits and no fraction, with a non-empty Unit appended, e.g.
      // Unit "s" gives "#####0s".
      Properties.Mask.EditMask = "#####0" + (Unit.Length > 0 ? Unit : string.Empty);
    }
    #endregion
  }
}
