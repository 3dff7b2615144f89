/*
 * Spin editor for double attributes that accepts and displays decimals through a numeric mask
 * ending in the attribute's unit.
 */
#region Using Directives

using DaliControl.Core.Attributes;

using DevExpress.XtraEditors.Mask;


#endregion

namespace DaliControl.Controls.Parameters.Editors {
  class FloatSpinEditAttributeEditorControl : BaseNumericSpinEditAttributeEditorControl<double> {
    public FloatSpinEditAttributeEditorControl(IAttribute attribute)
      : base(attribute) {
      Properties.IsFloatValue = true;
      Properties.Mask.MaskType = MaskType.Numeric;
      this.UpdateUnitCore();
      Properties.Mask.UseMaskAsDisplayFormat = true;
    }

    #region Methods -- protected overrides

    /// <summary>
    /// The mask has six digit positions before the point and three after, with a non-empty Unit
    /// appended, e.g. Unit "V" gives "#####0.##0V".
    /// </summary>
    protected override void UpdateUnitCore() {
      Properties.Mask.EditMask = "#####0.##0" + (Unit.Length > 0 ? Unit : string.Empty);
    }

    #endregion
  }
}
