/*
 * Edits an int attribute that counts seconds since midnight, using a time-of-day editor. The
 * public EditValue converts between whole seconds and the DateTime the TimeEdit holds. SetMinMax
 * sets a permitted range, and the value is moved into that range as the bounds change. User edits
 * are access-checked, and changes and leaving are reported to subscribers. ForcedDisable greys the
 * editor out permanently and marks it.
 */
#region Using Directives

using System;

using DaliControl.Core.Attributes;
using DaliControl.Core.Attributes.Commands;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Util;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

#endregion

namespace DaliControl.Controls.Parameters.Editors {

  class IntegerTimeAttributeEditorControl : TimeEdit, IAttributeEditorControl {

    private EventHandler<EditValueChangedEventArgs> editValueChanged;
    private EventHandler<EditValueChangedEventArgs> editorLeave;

    private bool inUpdatingEditValue = false;
    private int minValue = 0;
    /// <summary>
    /// 86399 is 23:59:59, the last second of a day, so the default range covers a whole day.
    /// </summary>
    private int maxValue = 86399;
    private IAttribute attribute;
    private bool isForcedDisabled;

    public IntegerTimeAttributeEditorControl(IAttribute attribute) : base() {
      this.attribute = attribute;

      Properties.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
    }

    /// <summary>
    /// Throws MinMaxException when minValue exceeds maxValue; equal bounds are allowed. When either
    /// new bound lies above the current maximum, the maximum is raised first, otherwise the minimum
    /// is set first. Either way the minimum never passes the maximum in between: with range 0..100,
    /// new bounds 200..300 give 0..300 and then 200..300.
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

    protected override void OnEditValueChanging(DevExpress.XtraEditors.Controls.ChangingEventArgs e) {
      if (inUpdatingEditValue) {
        e.Cancel = false;
      }
      else {
        // Cancels user edits when the current user lacks the level required for
        // SetAttributeValueCommand. Programmatic changes made under the flag always pass.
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
    #endregion

    #region Methods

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
    /// Counts seconds since midnight and ignores the date part, e.g. 01:02:05 gives 5 + 120 + 3600
    /// = 3725.
    /// </summary>
    int DateTimeToSeconds(DateTime dt) {
      return dt.Second + dt.Minute * 60 + dt.Hour * 60 * 60;
    }

    /// <summary>
    /// Builds the time on 1 January of year 1; 3725 gives hours 1, minutes 2, seconds 5. From 86400
    /// upward hours reaches 24, and the DateTime constructor throws ArgumentOutOfRangeException, as
    /// it also does for negative input.
    /// </summary>
    DateTime SecondsToDateTime(int seconds) {
      int hours = (seconds / (3600)) % 3600;
      int mins = (seconds / 60) % 60;
      int secs = (seconds / 1) % 60;
      return new DateTime(1, 1, 1, hours, mins, secs);
    }
    #endregion
    #region Properties

    public int MinValue {
      get {
        return minValue;
      }
      // Moves the current value up to the new minimum before storing the minimum, e.g. value 300
      // with new minimum 600 moves the value to 600 (00:10:00). Both reads go through the
      // seconds-based EditValue.
      private set {
        object enumValue = ((IAttributeEditorControl)this).EditValue;
        if (enumValue != null) {
          int intValue = (int)enumValue;
          if (intValue < value) {
            ((IAttributeEditorControl)this).EditValue = value;
          }
        }
        this.minValue = value;
        if ((int)this.EditValue < minValue) {
          this.EditValue = minValue;
        }
      }
    }

    public int MaxValue {
      get {
        return this.maxValue;
      }
      // Mirrors the MinValue setter: a value above the new maximum is pulled down to it, e.g. 7200
      // with maximum 3600 becomes 3600 (01:00:00).
      private set {
        object enumValue = ((IAttributeEditorControl)this).EditValue;
        if (enumValue != null) {
          int intValue = (int)enumValue;
          if (intValue > value) {
            ((IAttributeEditorControl)this).EditValue = value;
          }
        }
        this.maxValue = value;
        if ((int)this.EditValue > maxValue) {
          this.EditValue = maxValue;
        }
      }
    }

    #endregion

    #region IAttributeEditorControl Members

    /// <summary>
    /// Shows the editor in orange-red and disables it. The flag is only ever set in this class,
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
    #endregion

    #region Properties

    #region IAttributeEditorControl

    /// <summary>
    /// Hides the TimeEdit value so callers see whole seconds since midnight. The base value must
    /// hold a DateTime for the cast to succeed.
    /// </summary>
    public new object EditValue {
      get {
        return DateTimeToSeconds((DateTime)base.EditValue);
      }
      set {
        base.EditValue = (SecondsToDateTime((int)value));
      }
    }

    /// <summary>
    /// These public members implement IAttributeEditorControl implicitly and store the handlers in
    /// the private fields used by OnEditValueChanged2 and OnEditorLeave2.
    /// </summary>
    public event EventHandler<EditValueChangedEventArgs> EditValueChanged {
      add { editValueChanged += value; }
      remove { editValueChanged -= value; }
    }

    public event EventHandler<EditValueChangedEventArgs> EditorLeave {
      add { editorLeave += value; }
      remove { editorLeave -= value; }
    }

    public bool ReadOnly {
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
