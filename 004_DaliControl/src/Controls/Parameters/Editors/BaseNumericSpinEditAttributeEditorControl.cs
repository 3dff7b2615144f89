/*
 * Spin editor for a numeric attribute (int or double), the base of the integer and float spin
 * editors. Like the other editors it vetoes edits unless the user level meets the level of
 * SetAttributeValueCommand, and forwards value changes and leaving through IAttributeEditorControl
 * under one guard flag. SetMinMax sets the range (a minimum above the maximum throws
 * MinMaxException, and the parameters panel then disables the editor for good); Unit is shown
 * through the mask that the subclass builds in UpdateUnitCore.
 */
using System;
using DaliControl.Core.Attributes;
using DaliControl.Core.Attributes.Commands;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Util;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DaliControl.Controls.Parameters.Editors
{
    abstract class BaseNumericSpinEditAttributeEditorControl<T> : SpinEdit, IAttributeEditorControl where T : struct, IComparable<T>
    {
        private EventHandler<EditValueChangedEventArgs> editValueChanged;
        private EventHandler<EditValueChangedEventArgs> editorLeave;
        private bool inUpdatingEditValue;
        private bool isForcedDisabled;
        private string unit = string.Empty;
        private readonly IAttribute attribute;

        protected BaseNumericSpinEditAttributeEditorControl(IAttribute attribute)
        {
            this.attribute = attribute;
        }

        public string Unit
        {
            get { return unit; }
            set
            {
                unit = value ?? string.Empty;
                UpdateUnitCore();
            }
        }

        protected abstract void UpdateUnitCore();

        public void SetMinMax(T minValue, T maxValue)
        {
            if (minValue.CompareTo(maxValue) > 0)
                throw new MinMaxException("minValue=" + minValue + " > maxValue=" + maxValue + " for " + attribute.ParameterTemplate.Id);
            Properties.MinValue = Convert.ToDecimal(minValue);
            Properties.MaxValue = Convert.ToDecimal(maxValue);
        }

        protected override void OnEditValueChanging(ChangingEventArgs e)
        {
            e.Cancel = !inUpdatingEditValue &&
                !UserLevelChecks.RequiredUserLevelSatisfied(RequiredCommandUserLevelService.GetRequiredCommandUserLevel(typeof(SetAttributeValueCommand)));
            base.OnEditValueChanging(e);
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            Raise(editValueChanged);
        }

        protected override void OnEditorLeave(EventArgs e)
        {
            base.OnEditorLeave(e);
            Raise(editorLeave);
        }

        private void Raise(EventHandler<EditValueChangedEventArgs> handler)
        {
            if (inUpdatingEditValue || handler == null)
                return;
            inUpdatingEditValue = true;
            try
            {
                handler(this, new EditValueChangedEventArgs(true));
            }
            finally
            {
                inUpdatingEditValue = false;
            }
        }

        #region IAttributeEditorControl Members

        /// <summary>
        /// The value as the attribute's type T, or null when the editor is empty.
        /// </summary>
        object IAttributeEditorControl.EditValue
        {
            get { return base.EditValue == null ? null : (object)(T)Convert.ChangeType(base.EditValue, typeof(T)); }
            set { base.EditValue = value == null ? null : (object)Convert.ToDecimal(value); }
        }

        event EventHandler<EditValueChangedEventArgs> IAttributeEditorControl.EditValueChanged
        {
            add { editValueChanged += value; }
            remove { editValueChanged -= value; }
        }

        event EventHandler<EditValueChangedEventArgs> IAttributeEditorControl.EditorLeave
        {
            add { editorLeave += value; }
            remove { editorLeave -= value; }
        }

        /// <summary>
        /// A forced disable keeps the editor read-only whatever is set here.
        /// </summary>
        public bool ReadOnly
        {
            get { return Properties.ReadOnly; }
            set { Properties.ReadOnly = value || isForcedDisabled; }
        }

        public IAttribute Attribute
        {
            get { return attribute; }
        }

        public void ForcedDisable()
        {
            isForcedDisabled = true;
            Properties.ReadOnly = true;
        }

        public bool IsForcedDisabled
        {
            get { return isForcedDisabled; }
        }

        #endregion
    }

    /// <summary>
    /// Tells the parameters panel that an editor's value changed, and whether an undo marker
    /// should close the change.
    /// </summary>
    public class EditValueChangedEventArgs : EventArgs
    {
        private readonly bool setMarker;

        public EditValueChangedEventArgs(bool setMarker)
        {
            this.setMarker = setMarker;
        }

        public bool SetMarker
        {
            get { return setMarker; }
        }
    }
}
