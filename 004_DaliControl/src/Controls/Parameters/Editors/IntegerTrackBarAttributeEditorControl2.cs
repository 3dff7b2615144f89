/*
 * Edits one integer attribute with a trackbar and keeps three labels in step with it: the current
 * value, the minimum and the maximum. A user-level check on the trackbar's EditValueChanging event
 * can cancel a change. Each accepted change raises EditValueChanged for subscribers once. The
 * range changes only through SetMinMax, which orders the two bound updates so the trackbar never
 * holds a minimum above its maximum, and each bound setter first clamps the current value into the
 * new range. While subscribers are notified, inUpdatingEditValue makes any change they cause skip
 * both the check and a second notification.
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
    public partial class IntegerTrackBarAttributeEditorControl2 : DevExpress.XtraEditors.XtraUserControl, IAttributeEditorControl
    {
        #region Fields

        /// <summary>
        /// Backing delegate for the interface's EditValueChanged event; it is raised only from
        /// trackBarControl_EditValueChanged.
        /// </summary>
        private event EventHandler<EditValueChangedEventArgs> editValueChanged;
        private event EventHandler<EditValueChangedEventArgs> editorLeave;

        /// <summary>
        /// True only while editValueChanged subscribers run; during that time the user-level check
        /// and the change handler return early, so a value a subscriber writes back is neither
        /// vetoed nor notified a second time.
        /// </summary>
        private bool inUpdatingEditValue;
        private IAttribute attribute;
        private bool isForcedDisabled;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public IntegerTrackBarAttributeEditorControl2(IAttribute attribute)
        {
            // InitializeComponent already attaches trackBarControl_EditValueChanged and
            // trackBarControl_EditValueChanging, so the Changing event ends up with two handlers:
            // the label update runs first and the user-level check added below runs after it.
            InitializeComponent();

            // Kept to be returned by Attribute and to name the parameter in the SetMinMax error
            // message.
            this.attribute = attribute;

            // Event
            trackBarControl.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(OnEditValueChanging);
        }

        #endregion

        #region Editor event functions

        /// <summary>
        /// Vetoes a pending trackbar change when the current user's level is below the level
        /// required for SetAttributeValueCommand; a cancelled change leaves the trackbar on its old
        /// value.
        /// </summary>
        private void OnEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Changes made by editValueChanged subscribers while they are being notified pass
            // without a user-level lookup.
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
        /// Runs once the trackbar has accepted a new value: it refreshes the value label, then
        /// notifies subscribers once.
        /// </summary>
        private void trackBarControl_EditValueChanged(object sender, EventArgs e)
        {
            if (inUpdatingEditValue)
            {
                return;
            }

            // Update label.
            if (((IAttributeEditorControl)this).EditValue != null)
            {
                labelControlValue.Text = ((IAttributeEditorControl)this).EditValue.ToString();
            }

            // Notify that the value has been changed.
            inUpdatingEditValue = true;
            // The flag is cleared in finally so that an exception from a subscriber cannot leave
            // the editor ignoring every later change.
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
        /// Fills the label from the editor's value as it stands when EditValueChanging is raised,
        /// and shows an empty label for a null value.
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
            // Equal bounds are allowed; only a minimum strictly above the maximum throws, and the
            // message names the parameter template Id.
            if (minValue.CompareTo(maxValue) > 0)
                throw new MinMaxException("minValue=" + minValue + " > maxValue=" + maxValue + " for " + Attribute.ParameterTemplate.Id);
            // When the new range reaches above the current maximum, the maximum moves first;
            // otherwise the minimum moves first. Example: current 0..10, new 20..30: 20 > 10, so
            // Maximum becomes 30 (range 0..30) before Minimum becomes 20, and the range is never
            // 20..10. Example: current 50..100, new 0..40: neither value exceeds 100, so Minimum 0
            // gives 0..100, then Maximum 40 gives 0..40.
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
            // The setter is private, so within this class only SetMinMax sets the bound, in the
            // order it chooses.
            private set
            {
                // Update EditValue if lower value than new minimum value.
                object editValue = ((IAttributeEditorControl)this).EditValue;
                // A null value is left as it is; a non-null value must be a boxed int, because the
                // unboxing cast throws for any other type. Example: value 3 with new minimum 5
                // sets the value to 5 through the EditValue setter, which also refreshes the value
                // label.
                if (editValue != null)
                {
                    int oldEditValue = (int)editValue;
                    if (oldEditValue < value)
                    {
                        ((IAttributeEditorControl)this).EditValue = value;
                    }
                }
                if (trackBarControl.Properties.Minimum != value)
                {
                    trackBarControl.Properties.Minimum = value;
                }

                // The label reads the minimum back from the trackbar after it has been set.
                labelControlMin.Text = trackBarControl.Properties.Minimum.ToString();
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
            // Same as MinValue in the other direction: value 80 with new maximum 40 first becomes
            // 40, then the trackbar's Maximum and the max label are updated.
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
                if (trackBarControl.Properties.Maximum != value)
                {
                    trackBarControl.Properties.Maximum = value;
                }

                labelControlMax.Text = trackBarControl.Properties.Maximum.ToString();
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
        /// An explicit interface member, so this class casts itself to IAttributeEditorControl
        /// whenever it reads or writes the value.
        /// </summary>
        object IAttributeEditorControl.EditValue
        {
            get
            {
                return trackBarControl.EditValue;
            }
            // Assigning the trackbar raises its Changing and Changed events, which run the
            // user-level check and the notification above; a null value leaves the label showing
            // its previous text.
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
        /// Subscriptions go to the private editValueChanged delegate, which only this class raises.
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

        /// <summary>
        /// Stops edits in the trackbar without changing Enabled or the background, unlike
        /// ForcedDisable.
        /// </summary>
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
        /// Colours the editor OrangeRed and disables it; nothing in this class clears
        /// isForcedDisabled or enables the control again, so IsForcedDisabled stays true from here
        /// on.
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

    #region MinMax Exception
    /// <summary>
    /// Exception for a minimum value above the maximum value
    /// </summary>
    [global::System.Serializable]
    public class MinMaxException : Exception
    {
        /// <summary>
        /// MinMaxException
        /// </summary>
        public MinMaxException() { }
        /// <summary>
        /// MinMaxException
        /// </summary>
        public MinMaxException(string message) : base(message) { }
        /// <summary>
        /// MinMaxException
        /// </summary>
        public MinMaxException(string message, Exception inner) : base(message, inner) { }
        /// <summary>
        /// MinMaxException
        /// </summary>
        protected MinMaxException(
        System.Runtime.Serialization.SerializationInfo info,
        System.Runtime.Serialization.StreamingContext context)
            : base(info, context) { }
    }

    #endregion
}
