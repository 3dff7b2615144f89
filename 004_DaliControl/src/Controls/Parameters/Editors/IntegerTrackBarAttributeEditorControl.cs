/*
 * Edits an int attribute with a horizontal slider whose range is kept in the track bar's Minimum
 * and Maximum. SetMinMax changes the bounds in an order that keeps the minimum no higher than the
 * maximum. The current value is pulled into the new range before each bound changes. User moves
 * are access-checked and reported through EditValueChanged, and ForcedDisable greys the slider out
 * permanently.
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

  class IntegerTrackBarAttributeEditorControl : TrackBarControl, IAttributeEditorControl {

    private EventHandler<EditValueChangedEventArgs> editValueChanged;
    private EventHandler<EditValueChangedEventArgs> editorLeave;
    
    private bool inUpdatingEditValue = false;
    private IAttribute attribute;
    private bool isForcedDisabled;

    /// <summary>
    /// AutoSize is off so the fixed 20-pixel height holds. The width may range from 0 to 500 and
    /// starts at 50.
    /// </summary>
    public IntegerTrackBarAttributeEditorControl(IAttribute attribute) : base() {
      Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
      Properties.AutoSize = false;
      MinimumSize = new System.Drawing.Size(0, 20);
      MaximumSize = new System.Drawing.Size(500, 20);
      Size = new System.Drawing.Size(50, 20);
      this.attribute = attribute;
    }

    /// <summary>
    /// Throws MinMaxException when minValue exceeds maxValue. The maximum is raised first when
    /// either new bound lies above it, so with range 0..100, new bounds 150..200 go through 0..200
    /// before 150..200.
    /// </summary>
    public void SetMinMax(int minValue, int maxValue) {
      if (minValue.CompareTo(maxValue) > 0) {
        throw new MinMaxException("minValue=" + minValue.ToString() + " > maxValue=" + maxValue + " for " + Attribute.ParameterTemplate.Id);
      }
      else {
        if (minValue > this.MaxValue || maxValue > this.MaxValue) {
          this.MaxValue = maxValue;
          this.MinValue = minValue;
        }
        else {
          this.MinValue = minValue;
          this.MaxValue = maxValue;
        }
      }
    }

    #region Methods -- overrides

    protected override void OnEditValueChanged() {
      base.OnEditValueChanged();
      OnEditValueChanged2();
    }

    /// <summary>
    /// Only calls the base, so leaving the slider never raises editorLeave, though handlers can
    /// subscribe to it.
    /// </summary>
    protected override void OnEditorLeave(EventArgs e) {
      base.OnEditorLeave(e);
    }

    /// <summary>
    /// Skipped while the flag is set; otherwise every value change, including the clamping in
    /// MinValue and MaxValue, is reported to subscribers.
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

    #endregion

    #region Properties

    public int MinValue {
      get {
        return this.Properties.Minimum;
      }
      // Moves the current value up to the new minimum before changing Properties.Minimum, e.g.
      // value 10 with minimum 20 sets the value to 20 first. The clamp does not set
      // inUpdatingEditValue, so it is access-checked and, if allowed, raises EditValueChanged.
      // Minimum is assigned only when it differs.
      private set {
        object enumValue = ((IAttributeEditorControl)this).EditValue;
        if (enumValue != null) {
          int intValue = (int)enumValue;
          if (intValue < value) {
            ((IAttributeEditorControl)this).EditValue = value;
          }
        }
        if (this.Properties.Minimum != value) {
          this.Properties.Minimum = value;
        }
      }
    }

    public int MaxValue {
      get {
        return this.Properties.Maximum;
      }
      // Mirrors the MinValue setter: a value above the new maximum is pulled down to it before
      // Properties.Maximum changes, e.g. 80 with maximum 50 becomes 50.
      private set {
        object enumValue = ((IAttributeEditorControl)this).EditValue;
        if (enumValue != null) {
          int intValue = (int)enumValue;
          if (intValue > value) {
            ((IAttributeEditorControl)this).EditValue = value;
          }
        }
        if (this.Properties.Maximum != value) {
          this.Properties.Maximum = value;
        }
      }
    }

    #endregion

    #region IAttributeEditorControl Members

    /// <summary>
    /// Shows the slider in orange-red and disables it. The flag is only ever set in this class,
    /// never cleared.
    /// </summary>
    public void ForcedDisable() {
      Properties.Appearance.BackColor = System.Drawing.Color.OrangeRed;
      this.Enabled = false;
      isForcedDisabled = true;
    }

    public bool IsForcedDisabled {
      get { return isForcedDisabled; }
    }

    protected override void OnEditValueChanging(DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
      if (inUpdatingEditValue) {
        e.Cancel = false;
      }
      else {
        e.Cancel = !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetAttributeValueCommand)));
      }
      base.OnEditValueChanging(e);
    }
    #endregion

    #region Properties

    #region IAttributeEditorControl

    /// <summary>
    /// Passes the value straight through. The MinValue and MaxValue setters cast it to int, so it
    /// must hold an int.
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

    public IAttribute Attribute {
      get { return attribute; }
    }

    #endregion

  }
}
