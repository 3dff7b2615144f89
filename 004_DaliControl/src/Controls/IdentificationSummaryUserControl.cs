/*
 * Shows an identification run's device counts in two read-only boxes and its activity in a marquee
 * bar. UpdateData refreshes them whenever its sender reports a change.
 */
using System;
using System.Windows.Forms;
using DaliControl.Core.Identify;

namespace DaliControl.Controls
{
    public partial class IdentificationSummaryUserControl : DevExpress.XtraEditors.XtraUserControl
    {
        public IdentificationSummaryUserControl()
        {
            this.InitializeComponent();
            // Passing null takes the clearing branch, so the panel starts empty with the marquee
            // hidden.
            UpdateData(null, null);
        }
        /// <summary>
        /// Has the EventHandler signature so it can be subscribed directly to events. The sender is
        /// read as the identification, and a sender that is not an IIdentificationBase clears the
        /// panel.
        /// </summary>
        public void UpdateData(object sender, EventArgs e)
        {
            //In a differnet thread
            if (this.InvokeRequired)
            {
                // Posts the same call to the control's own thread and returns without waiting, so
                // the updates below run on that thread.
                this.BeginInvoke(new EventHandler(UpdateData), new object[] { sender, e });
                return;
            }
            IIdentificationBase Identification = sender as IIdentificationBase;
            if (Identification != null)
            {
                // Only relevant for multi device identification
                if (Identification is IMultiDeviceIdentification)
                {
                    // When only unidentified devices are handled, the identified count is blanked
                    // and its box is disabled.
                    textBoxIdentifiedDevices.Enabled = !(Identification as IMultiDeviceIdentification).OnlyUnIdentifed;
                    if ((Identification as IMultiDeviceIdentification).OnlyUnIdentifed)
                        this.textBoxIdentifiedDevices.Text = "";
                    else
                        this.textBoxIdentifiedDevices.Text = Identification.IdentifiedDevices.ToString();
                }
                else
                {
                    textBoxIdentifiedDevices.Enabled = true;
                    textBoxIdentifiedDevices.Text = Identification.IdentifiedDevices.ToString();
                }
                this.textBoxUnIdenfiedDevices.Text = Identification.UnIdentifiedDevices.ToString();
                this.marqueeProgressBarControl.Visible = Identification.IsStarted;
                // The marquee animates only while it is visible, which is while the identification
                // reports IsStarted.
                this.marqueeProgressBarControl.Properties.Stopped = !this.marqueeProgressBarControl.Visible;
            }
            else
            {
                this.textBoxIdentifiedDevices.Text = "";
                this.textBoxUnIdenfiedDevices.Text = "";
                this.marqueeProgressBarControl.Visible = false;
            }
        }
    }
}
