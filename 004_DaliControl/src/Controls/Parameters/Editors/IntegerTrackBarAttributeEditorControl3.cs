/*
 * Edits one integer attribute with a trackbar and a single right-aligned label that shows the
 * current value; there are no labels for the bounds. A user-level check on the trackbar's
 * EditValueChanging event can cancel a change, and each accepted change raises EditValueChanged
 * for subscribers once. SetMinMax is the only way to change the range: it orders the bound updates
 * so the trackbar's minimum never exceeds its maximum. Each bound setter first clamps the current
 * value into the new range. While subscribers are notified, inUpdatingEditValue makes any change
 * they cause skip the check and a repeated notification.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DaliControl.Core.Attributes;
using DaliControl.Util;
using DevExpress.Utils.Menu;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Attributes.Commands;

namespace DaliControl.Controls.Parameters.Editors
{
    /// <summary>
    /// Integer attribute editor with trackbar.
    /// </summary>
    public partial class IntegerTrackBarAttributeEditorControl3 : DevExpress.XtraEditors.XtraUserControl, IAttributeEditorControl
    {
        #region Fields

        /// <summary>
        /// Backing delegate for the interface's EditValueChanged event; it is raised only from
        /// trackBarControl_EditValueChanged.
        /// </summary>
        private event EventHandler<EditValueChangedEventArgs> editValueChanged;
        private event EventHandler<EditValueChangedEventArgs> editorLeave;

        /// <summary>
        /// Set only while editValueChanged subscribers run, so that a value they write back
        /// bypasses the user-level check and does not notify them again.
        /// </summary>
        private bool inUpdatingEditValue;
        private IAttribute attribute;
        private bool isForcedDisabled;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public IntegerTrackBarAttributeEditorControl3(IAttribute attribute)
        {
            // The designer code already attaches the label-updating Changing handler, so the
            // user-level check added below is the second handler on that event.
            InitializeComponent();

            // Used by Attribute and by the SetMinMax error message.
            this.attribute = attribute;

            // Event
            trackBarControl.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(OnEditValueChanging);
        }

        #endregion

        #region Editor event functions

        /// <summary>
        /// Cancels a pending trackbar change when the current user's level is below the level
        /// required for SetAttributeValueCommand; the trackbar then keeps its old value.
        /// </summary>
        private void OnEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Changes triggered by subscribers during a notification are let through without the
            // lookup.
            if (inUpdatingEditValue)
            {
                return;
            }

            // Do we have the user level to edit this attribute editor.
            Type commandType = typeof(SetAttributeValueCommand);
            CommandUserLevel requiredUserLevelForCommand = RequiredCommandUserLevelService.GetRequiredCommandUserLevel(commandType);
            e.Cancel = !UserLevelChecks.RequiredUserLevelSatisfied(requiredUserLevelForCommand);
        }

        /// <summary>
        /// Shows the editor's value in the label when the trackbar reports a change, or an empty
        /// label for null.
        /// </summary>
        private void trackBarControl_EditValueChanged(object sender, EventArgs e)
        {
            if (inUpdatingEditValue)
            {
                return;
            }

            // Update label.
            object newValue = ((IAttributeEditorControl)this).EditValue;
            labelControlValue.Text = (newValue != null) ? newValue.ToString() : string.Empty;

            // Notify that the value has been changed.
            inUpdatingEditValue = true;
            // The flag is reset in finally, so an exception from a subscriber cannot leave the
            // editor ignoring every later change.
            try
            {
                if (editValueChanged != null)
                {
                    editValueChanged(this, new EditValueChangedEventArgs(true));
                }
            }
            finally
            {
                inUpdatingEditValue = false;
            }
        }

        /// <summary>
        /// Shows the editor's value as it stands when EditValueChanging is raised, or an empty
        /// label for null.
        /// </summary>
        private void trackBarControl_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Update label.
            object eValue = ((IAttributeEditorControl)this).EditValue;
            labelControlValue.Text = (eValue != null) ? eValue.ToString() : string.Empty;
        }
        #endregion

        #region SetMinMax
        /// <summary>
        /// The function use internal for setting min max value and keep minvalue &lt; maxvalue all the time
        /// </summary>
        public void SetMinMax(int minValue, int maxValue)
        {
            // Only a minimum strictly above the maximum throws; equal bounds give a one-value
            // range.
            if (minValue.CompareTo(maxValue) > 0)
                throw new MinMaxException("minValue=" + minValue + " > maxValue=" + maxValue + " for " + Attribute.ParameterTemplate.Id);
            // When the new range reaches above the current maximum, the maximum moves first;
            // otherwise the minimum moves first. Example: 0..10 to 40..60 sets Maximum 60 (0..60),
            // then Minimum 40. Example: 20..100 to 0..50 sets Minimum 0 (0..100), then Maximum 50.
            if (minValue > this.MaxValue || maxValue > this.MaxValue)
            {
                this.MaxValue = maxValue;
                this.MinValue = minValue;
            }
            else
            {
                this.MinValue = minValue;
                this.MaxValue = maxValue;
            }
        }
        #endregion

        #region Local properties

        /// <summary>
        /// Sets/gets the minvalue 
        /// If editvalue &lt; minvalue editvalue is set to minvalue
        /// </summary>
        public int MinValue
        {
            get
            {
                return trackBarControl.Properties.Minimum;
            }
            // Only SetMinMax sets the bound, in the order it chooses.
            private set
            {
                // Update EditValue if lower value than new minimum value.
                object editValue = ((IAttributeEditorControl)this).EditValue;
                // A null value is not clamped; otherwise the value must be a boxed int for the
                // cast. Example: value 2 with new minimum 6 becomes 6 through the EditValue
                // setter, which raises the trackbar events and updates the label.
                if (editValue != null)
                {
                    int oldEditValue = (int)editValue;
                    if (oldEditValue < value)
                    {
                        ((IAttributeEditorControl)this).EditValue = value;
                    }
                }
                // The trackbar is written only when its minimum actually differs.
                if (trackBarControl.Properties.Minimum != value)
                {
                    trackBarControl.Properties.Minimum = value;
                }
            }
        }

        /// <summary>
        /// Sets/gets the maxvalue
        /// If editvalue &gt; maxvalue editvalue is set to maxvalue
        /// </summary>
        public int MaxValue
        {
            get
            {
                return trackBarControl.Properties.Maximum;
            }
            // Mirror of MinValue: value 90 with new maximum 50 is lowered to 50 before the
            // trackbar's Maximum changes.
            private set
            {
                // Update EditValue if higher value than new maximum value.
                object editValue = ((IAttributeEditorControl)this).EditValue;
                // The same rule applies here: no clamping for null, and the cast requires a boxed
                // int.
                if (editValue != null)
                {
                    int oldEditValue = (int)editValue;
                    if (oldEditValue > value)
                    {
                        ((IAttributeEditorControl)this).EditValue = value;
                    }
                }
                if (trackBarControl.Properties.Maximum != value)
                {
                    trackBarControl.Properties.Maximum = value;
                }
            }
        }
        #endregion

        #region IAttributeEditorControl

        /// <summary>
        /// Gets or sets an object that controls the look and feel of the popup menus.
        /// </summary>
        [
        DefaultValue(""),
        Description("Gets or sets an object that controls the look and feel of the popup menus."),
        Category("BarManager")]
        public IDXMenuManager MenuManager
        {
            get
            {
                return trackBarControl.MenuManager;
            }
            set
            {
                trackBarControl.MenuManager = value;
            }
        }

        /// <summary>
        /// An explicit interface member; this class casts itself to IAttributeEditorControl to use
        /// it.
        /// </summary>
        object IAttributeEditorControl.EditValue
        {
            get
            {
                return trackBarControl.EditValue;
            }
            // The trackbar raises its Changing and Changed events for this assignment; a null
            // value leaves the label text unchanged.
            set
            {
                trackBarControl.EditValue = value;

                // Update label
                if (((IAttributeEditorControl)this).EditValue != null)
                {
                    labelControlValue.Text = ((IAttributeEditorControl)this).EditValue.ToString();
                }
            }
        }

        /// <summary>
        /// Subscriptions go to the private editValueChanged delegate raised by this class.
        /// </summary>
        event EventHandler<EditValueChangedEventArgs> IAttributeEditorControl.EditValueChanged
        {
            add
            {
                editValueChanged += value;
            }
            remove
            {
                editValueChanged -= value;
            }
        }

        event EventHandler<EditValueChangedEventArgs> IAttributeEditorControl.EditorLeave
        {
            add
            {
                editorLeave += value;
            }
            remove
            {
                editorLeave -= value;
            }
        }

        bool IAttributeEditorControl.ReadOnly
        {
            get
            {
                return trackBarControl.Properties.ReadOnly;
            }
            set
            {
                trackBarControl.Properties.ReadOnly = value;
            }
        }

        public IAttribute Attribute
        {
            get
            {
                return attribute;
            }
        }

        /// <summary>
        /// Colours the editor OrangeRed and disables it; isForcedDisabled is never cleared in this
        /// class, so IsForcedDisabled stays true.
        /// </summary>
        public void ForcedDisable()
        {
            this.Appearance.BackColor = System.Drawing.Color.OrangeRed;
            this.Enabled = false;
            isForcedDisabled = true;
        }

        public bool IsForcedDisabled
        {
            get { return isForcedDisabled; }
        }

        #endregion
    }
}
