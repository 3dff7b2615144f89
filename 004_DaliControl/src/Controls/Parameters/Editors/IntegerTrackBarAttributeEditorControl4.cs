/*
 * Edits one integer attribute with a trackbar and a spin editor that show the same value. Every
 * change event of either control feeds that control's value into the EditValue setter. The setter
 * caches the value as an int and writes it into both controls under inUpdatingEditValue, so their
 * own handlers and the user-level check ignore those writes; it then raises EditValueChanged once.
 * A user-level check attached to both controls' EditValueChanging events can cancel a user's
 * change. SetMinMax orders the bound updates, and each bound is kept in three places: a field, the
 * trackbar and the spin editor.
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
    public partial class IntegerTrackBarAttributeEditorControl4 : DevExpress.XtraEditors.XtraUserControl, IAttributeEditorControl
    {
        #region Fields

        private event EventHandler<EditValueChangedEventArgs> editValueChanged;
        private event EventHandler<EditValueChangedEventArgs> editorLeave;

        /// <summary>
        /// Set only while the EditValue setter writes into one of the controls; every handler in
        /// this class returns early while it is true.
        /// </summary>
        private bool inUpdatingEditValue;
        /// <summary>
        /// Starts at 10 to match the spin editor's designer maximum; SetMinMax compares against
        /// this field, not the trackbar, when it chooses its order.
        /// </summary>
        private int maxValue = 10;
        private IAttribute attribute;
        private int minValue;
        /// <summary>
        /// The last value written to both controls; the EditValue setter compares against it to
        /// drop repeats. It starts at 0, so a repeat is dropped only once the trackbar holds a value.
        /// </summary>
        private int editValue;
        private bool isForcedDisabled;
        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public IntegerTrackBarAttributeEditorControl4(IAttribute attribute)
        {
            // InitializeComponent attaches the Changed and Changing handlers of both controls, so
            // the user-level check added below runs after each control's own Changing handler.
            InitializeComponent();

            this.attribute = attribute;

            // Event
            trackBarControl.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(OnEditValueChanging);
            spinEdit.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(OnEditValueChanging);          
        }

        #endregion

        #region Editor event functions

        /// <summary>
        /// Cancels a pending change in either control when the current user's level is below the
        /// level required for SetAttributeValueCommand; it is skipped while the setter is syncing
        /// the controls.
        /// </summary>
        private void OnEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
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
        /// Routes the trackbar's new value through the setter, which copies it to the spin editor
        /// and notifies subscribers; the early return stops the echo when the setter writes into
        /// the trackbar.
        /// </summary>
        private void trackBarControl_EditValueChanged(object sender, EventArgs e)
        {
            if (inUpdatingEditValue)
            {
                return;
            }

            ((IAttributeEditorControl)this).EditValue = trackBarControl.Value;
        }

        /// <summary>
        /// The cast from the spin editor's decimal to int drops any fraction toward zero, so 7.9
        /// becomes 7.
        /// </summary>
        private void spinEdit_EditValueChanged(object sender, EventArgs e)
        {
            if (inUpdatingEditValue)
            {
                return;
            }

            ((IAttributeEditorControl)this).EditValue = (int)spinEdit.Value;
        }
    
        /// <summary>
        /// Uses the trackbar's Value as it is when the event is raised and sends it through the
        /// same setter as the Changed handler.
        /// </summary>
        private void trackBarControl_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (inUpdatingEditValue)
            {
                return;
            }

            ((IAttributeEditorControl)this).EditValue = trackBarControl.Value;
        }

        /// <summary>
        /// Same as the trackbar's Changing handler, for the spin editor's Value.
        /// </summary>
        private void spinEdit_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (inUpdatingEditValue)
            {
                return;
            }

            ((IAttributeEditorControl)this).EditValue = (int)spinEdit.Value;
        }
        #endregion

        #region SetMinMax
        /// <summary>
        /// The function use internal for setting min max value and keep minvalue &lt; maxvalue all the time
        /// </summary>
        public void SetMinMax(int minValue, int maxValue)
        {
            // Only a minimum strictly above the maximum throws; the message names the parameter
            // template Id.
            if (minValue.CompareTo(maxValue) > 0)
                throw new MinMaxException("minValue=" + minValue + " > maxValue=" + maxValue + " for " + Attribute.ParameterTemplate.Id);
            // The maximum moves first when the new range reaches above the cached maximum.
            // Example: starting from 0..10, asking for 20..50 sets Maximum 50 (0..50), then
            // Minimum 20. Asking for 2..8 instead sets Minimum 2 (2..10), then Maximum 8.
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
                return this.minValue;
            }
            // The value is clamped first, which notifies subscribers if it moves; then the field,
            // the trackbar Minimum and the spin MinValue are updated, and each control is written
            // only when its bound differs.
            private set
            {
                // Update EditValue if lower value than new minimum value.
                object editValue = ((IAttributeEditorControl)this).EditValue;
                // This reads the trackbar's EditValue, which is null until a value first reaches
                // the trackbar, so no clamping happens before that.
                if (editValue != null)
                {
                    int oldEditValue = (int)editValue;
                    if (oldEditValue < value)
                    {
                        ((IAttributeEditorControl)this).EditValue = value;
                    }
                }

                this.minValue = value;
                if (trackBarControl.Properties.Minimum != value)
                {
                    trackBarControl.Properties.Minimum = value;
                }
                decimal spinMinimumValue = (decimal)value;
                if (spinEdit.Properties.MinValue != spinMinimumValue)
                {
                    spinEdit.Properties.MinValue = spinMinimumValue;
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
                return this.maxValue;
            }
            // Mirror of MinValue: value 9 with new maximum 5 is set to 5 and notified, then the
            // field, the trackbar Maximum and the spin MaxValue become 5.
            private set
            {
                // Update EditValue if higher value than new maximum value.
                object editValue = ((IAttributeEditorControl)this).EditValue;
                if (editValue != null)
                {
                    int oldEditValue = (int)editValue;
                    if (oldEditValue > value)
                    {
                        ((IAttributeEditorControl)this).EditValue = value;
                    }
                }

                this.maxValue = value;
                if (trackBarControl.Properties.Maximum != value)
                {
                    trackBarControl.Properties.Maximum = value;
                }
                decimal spinMaximumValue = (decimal)value;
                if (spinEdit.Properties.MaxValue != spinMaximumValue)
                {
                    spinEdit.Properties.MaxValue = spinMaximumValue;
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
            // The menu manager is set on both editors, while the getter reads it from the trackbar
            // only.
            set
            {
                trackBarControl.MenuManager = value;
                spinEdit.MenuManager = value;
            }
        }

        object IAttributeEditorControl.EditValue
        {
            // Returns the trackbar's EditValue rather than the cached editValue field, so it is
            // null until a value has reached the trackbar.
            get
            {
                return trackBarControl.EditValue;
            }
            set
            {
                // Convert.ToInt32 turns null into 0 and throws for a value it cannot convert,
                // before any state changes.
                int newValue = Convert.ToInt32(value);
                // An unchanged value stops here with no writes and no notification; this also ends
                // the round trip when a control's handler feeds back the value just written.
                // Example: moving the trackbar to 7 caches 7, writes 7 to both controls with the
                // flag set, and notifies once.
                if (this.editValue == newValue && trackBarControl.EditValue != null)
                {
                    return;
                }
                this.editValue = newValue;

                // Each control write has its own flag and finally, so the target control's
                // handlers skip the write and the flag is cleared even if a handler throws.
                inUpdatingEditValue = true;
                try
                {
                    trackBarControl.EditValue = newValue;
                }
                finally
                {
                    inUpdatingEditValue = false;
                }

                inUpdatingEditValue = true;
                try
                {
                    spinEdit.EditValue = newValue;
                }
                finally
                {
                    inUpdatingEditValue = false;
                }
                // Notify that the value has been changed.
                if (editValueChanged != null)
                {
                    // Subscribers run after both writes, with the flag already clear, so a
                    // subscriber that sets EditValue again starts a fresh pass through this
                    // setter.
                    editValueChanged(this, new EditValueChangedEventArgs(true));
                }
            }
        }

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
            // ReadOnly is applied to both editors, while the getter reports the trackbar's setting
            // only.
            set
            {
                trackBarControl.Properties.ReadOnly = value;
                spinEdit.Properties.ReadOnly = value;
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
        /// Colours the editor OrangeRed and disables both inner controls by disabling the
        /// container; nothing in this class clears isForcedDisabled.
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
