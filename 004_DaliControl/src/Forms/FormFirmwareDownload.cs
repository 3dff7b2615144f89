/*
 * Runs a firmware dialog in one of two modes chosen at construction. In download mode, the Load
 * handler asks for confirmation and a file, reads that file through the firmware update interface
 * and fills the read-only info boxes; the start button then hands DownloadFirmware to a worker
 * thread. In display mode, Load reads the device's current firmware info into the same boxes and
 * the button just closes with OK. Progress events arrive on the worker thread and are marshalled
 * to the UI thread, where they drive the progress bars and return the cancel state. The cancel
 * button only sets _CurrentProgressAction, which the progress handler reports back and
 * DownloadFinalized reads to choose between OK, Cancel and Abort.
 */
#region using directives

using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Resources;
using System.Threading;
using System.Windows.Forms;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.HelpMessageBox;
using DaliControl.Resources.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Log;
using RenteLor;

#endregion

namespace DaliControl.Forms
{
    /// <summary>
    /// Form for firmware download.
    /// </summary>
    public partial class FormFirmwareDownload : XtraForm
    {
        /// <summary>
        /// Selects the behaviour of the constructor, the Load handler and the start button; any
        /// other value makes each of them throw ArgumentOutOfRangeException.
        /// </summary>
        public enum FormUsage
        {
            Download,
            DispayVersion
        }
        #region Delegates

        /// <summary>
        /// Lets a worker thread re-enter DownloadFinalized on the UI thread through Invoke.
        /// </summary>
        private delegate void DownloadFinalizedDelegate(Exception ex);

        /// <summary>
        /// Matches the progress handler's signature so Invoke can re-enter it on the UI thread and
        /// pass its ProgressInfoResult back to the calling thread.
        /// </summary>
        private delegate ProgressInfoResult ProgressDelegate(SyrovioProgressBarStyle style, int currentValue,
                                                             int maxSteps, string currentMessage, bool bCancelPossible);

        #endregion

        #region Private Fields

        private readonly ISyrovioFirmwareUpdate _ISyrovioFirmwareUpdate;
        /// <summary>
        /// Written by the cancel button on the UI thread and read by the progress handler and
        /// DownloadFinalized, which also run on the UI thread after marshalling. Nothing in this
        /// class resets it once set.
        /// </summary>
        private ProgressInfoResult _CurrentProgressAction;
        private string _Filename;
        private Logger _log = new Logger("FormFirmwareDownload");
        /// <summary>
        /// Static and shared by all instances; used for keys built at run time, which the generated
        /// resource properties cannot cover.
        /// </summary>
        private static System.Resources.ResourceManager _rm = new ResourceManager(typeof (Resources.Forms.FormFirmwareDownload));
        private FormUsage _usage;

        #endregion
        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="FormFirmwareDownload"/> class.
        /// </summary>
        /// <param name="ISyrovioFirmwareUpdate">The firmware update interface of the device.</param>
        /// <param name="usage">The usage of the form.</param>
        public FormFirmwareDownload(ISyrovioFirmwareUpdate ISyrovioFirmwareUpdate, FormUsage usage)
        {
            // Stored before InitializeComponent, but the switch below must come after it because
            // the controls it changes exist only once InitializeComponent has run.
            _usage = usage;
            InitializeComponent();
            _ISyrovioFirmwareUpdate = ISyrovioFirmwareUpdate;

            
            switch (usage)
            {
                case FormUsage.Download:
                    // Cancel stays disabled until a download starts; from then on each progress
                    // event decides its state.
                    bttCancelDownload.Enabled = false;
                    break;
                case FormUsage.DispayVersion:
                    bttCancelDownload.Visible = false;
                    marqueeProgressBarControl1.Visible = false;
                    progressBarControl1.Visible = false;
                    // In display mode the start button becomes an enabled OK button, and both
                    // progress bars and cancel are hidden.
                    bttStartDownload.Text = Resources.Forms.FormFirmwareDownload.OkButton;
                    bttStartDownload.Enabled = true;
                    this.Text = Resources.Forms.FormFirmwareDownload.FormCaption;
                    break;
                default:
                    throw new ArgumentOutOfRangeException("usage");
            }
        }

        #endregion
        #region EventHandling

        /// <summary>
        /// Handles the Click event of the bttCancel control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void bttCancel_Click(object sender, EventArgs e)
        {
            // Only records the request; the running download learns of it when a progress event
            // allows cancelling and the handler returns this value.
            _CurrentProgressAction = ProgressInfoResult.Cancel;
        }

        /// <summary>
        /// Handles the Click event of the bttStart control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void bttStart_Click(object sender, EventArgs e)
        {
            switch (_usage)
            {
                case FormUsage.Download:
                    // The button can only be clicked here after PrepareFirmwareDownload has read
                    // the file successfully, because that method leaves it disabled on failure.
                    DoFirmwareDownload();
                    break;
                case FormUsage.DispayVersion:
                    DialogResult = DialogResult.OK;
                    Close();
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Handles the Load event of the FormFirmwareDownload control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void FormFirmwareDownload_Load(object sender, EventArgs e)
        {
            switch (_usage)
            {
                case FormUsage.Download:
                    if (_ISyrovioFirmwareUpdate != null)
                    {
                        // Any answer other than OK cancels before a file is requested. When the
                        // form is shown with ShowDialog, setting DialogResult closes it.
                        if (DialogResult.OK != HelpMessageBoxWrapper.ShowInfoWithCancel(
                                                   Resources.Forms.FormFirmwareDownload.InfoCaption,
                                                   Resources.Forms.FormFirmwareDownload.InfoMessage,
                                                   "FirmwareDownloadHelp"))
                        {
                            DialogResult = DialogResult.Cancel;
                            return;
                        }

                        ICommandEnvironment commandEnvironment = CommandManager.Instance.Environment;

                        string filter = commandEnvironment.FirmwareFilesFilter;

                        // A false return or an empty name both cancel. The picker opens in
                        // Data\Firmware under the application's startup folder.
                        if (
                            !commandEnvironment.RequestFilename(true, string.Empty, out _Filename, filter,
                                                                "FirmwareFiles",
                                                                Path.Combine(Application.StartupPath, @"Data\Firmware")) ||
                            string.IsNullOrEmpty(_Filename))
                        {
                            DialogResult = DialogResult.Cancel;
                            return;
                        }

                        PrepareFirmwareDownload();
                    }
                    else
                    {
                        // Download mode needs the interface, so without one the dialog cancels at
                        // once. Display mode without one just leaves the boxes empty.
                        DialogResult = DialogResult.Cancel;
                    }
                    break;
                case FormUsage.DispayVersion:
                    if (_ISyrovioFirmwareUpdate != null)
                    {
                        ISyrovioFirmwareInfo currentFirmwareInfo;
                        // Reads the device's installed firmware, not a file, so no file is
                        // requested in this mode.
                        _ISyrovioFirmwareUpdate.ReadDeviceFirmwareInfo(out currentFirmwareInfo);
                        LogFirmwareInfo(currentFirmwareInfo);
                        SetFirmwareInfoText(currentFirmwareInfo);
                    }
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

        }

        /// <summary>
        /// Version and name are replaced by "null" when missing; the other values are formatted as
        /// they are.
        /// </summary>
        private void LogFirmwareInfo(ISyrovioFirmwareInfo fwInfo)
        {
            _log.LogByLine(TraceLevel.Info,
                           "FirmwareInfo FirmwareUpdateVersion({0}) FirmwareUpdateName({1}) FirmwareUpdateDate({2}) Hardware({3}) Product({4}) FirmwareUpdateSize({5})",
                           fwInfo.FirmwareUpdateVersion ?? "null", fwInfo.FirmwareUpdateName ?? "null",
                           fwInfo.FirmwareUpdateDate, fwInfo.Hardware, fwInfo.Product, fwInfo.FirmwareUpdateSize);
        }

        #endregion
        #region Private methods

        /// <summary>
        /// Do the firmware download.
        /// </summary>
        private void DoFirmwareDownload()
        {
            // Hiding the control box removes the title-bar close button while the worker runs;
            // DownloadFinalized turns it back on.
            ControlBox = false;

            bttStartDownload.Enabled = false;
            bttCancelDownload.Enabled = true;
            bttCancelDownload.Focus();

            _log.LogByLine(TraceLevel.Info, "init firmware download...");
            // Subscribed before the thread starts so early progress events are not missed;
            // DownloadFinalized unsubscribes.
            _ISyrovioFirmwareUpdate.FirmwareProgressInfo += _ISyrovioFirmwareUpdate_FirmwareProgressInfo;

            // Created with the default IsBackground false, so the process stays alive until
            // DownloadFirmware returns. Every outcome, normal or thrown, ends in
            // DownloadFinalized, which is the only place that restores the UI.
            var getParamThread = new Thread(() =>
                {
                    try
                    {
                        Thread.CurrentThread.Name = "DoFirmwareDownload";
                        _log.LogByLine(TraceLevel.Info, "start DownloadFirmware");
                        _ISyrovioFirmwareUpdate.DownloadFirmware();
                        _log.LogByLine(TraceLevel.Info, "finish DownloadFirmware");

                        DownloadFinalized(null);
                    }
                    catch (AlnoRa osromEx)
                    {
                        _log.LogByLine(TraceLevel.Error, osromEx, "Exception caught in DoFirmwareDownload");
                        DownloadFinalized(osromEx);
                    }
                    catch (Exception ex)
                    {
                        _log.LogByLine(TraceLevel.Error, ex, "Exception caught in DoFirmwareDownload");
                        DownloadFinalized(ex);
                    }
                });
            getParamThread.Start();
            _log.LogByLine(TraceLevel.Info, "firmware download thread started...");
        }

        void DownloadFinalized(Exception ex)
        {
            // Invoke is synchronous, so the worker thread waits here until the UI-thread call,
            // including its message boxes, has returned.
            if (InvokeRequired)
            {
                Invoke(new DownloadFinalizedDelegate(DownloadFinalized), new object[] {ex});
                return;
            }
            // Unsubscribed on the UI thread before the result is applied, so later events from the
            // interface no longer reach this form.
            _ISyrovioFirmwareUpdate.FirmwareProgressInfo -= _ISyrovioFirmwareUpdate_FirmwareProgressInfo;
            if (marqueeProgressBarControl1.Visible)
            {
                marqueeProgressBarControl1.Properties.Stopped = true;
            }
            ControlBox = true;
            if (ex == null)
            {
                _log.LogByLine(TraceLevel.Info, "firmware download successful...");
                // A normal return after the cancel button was pressed counts as Cancel, not OK.
                DialogResult = _CurrentProgressAction == ProgressInfoResult.Cancel
                                   ? DialogResult.Cancel
                                   : DialogResult.OK;
            }
            else
            {
                _log.LogByLine(TraceLevel.Error, ex.Message);
                // AlnoRa supply a user message and a help id for the help message box;
                // any other exception shows only its Message. Both cases end with Abort.
                if (ex is AlnoRa)
                {
                    var osromEx = ex as AlnoRa;
                    CommandManager.Instance.Environment.HelpMessage(osromEx.UserMessage, null, osromEx.HelpId);
                }
                else

                {
                    CommandManager.Instance.Environment.Message(ex.Message);
                }
                DialogResult = DialogResult.Abort;
            }
            // Runs on every outcome, so the restart notice appears after success, cancel and
            // failure alike.
            lblProgressMessage.Text = Resources.Forms.FormFirmwareDownload.MsgFinished;
            HelpMessageBoxWrapper.ShowInfo(Resources.Forms.FormFirmwareDownload.RestartCaption, Resources.Forms.FormFirmwareDownload.RestartMessage, "");
        }

        void PrepareFirmwareDownload()
        {
            try
            {
                // Kept disabled while the file is read and enabled again only if reading and
                // parsing succeed; on any exception the dialog ends with Abort.
                bttStartDownload.Enabled = false;
                _log.LogByLine(TraceLevel.Info, "read firmware file...");
                _ISyrovioFirmwareUpdate.ReadFirmwareFile(_Filename);
                _log.LogByLine(TraceLevel.Info, "read firmware file finished");
                ISyrovioFirmwareInfo firmwareInfo;
                _ISyrovioFirmwareUpdate.FirmwareFileInfo(out firmwareInfo);
                _log.LogByLine(TraceLevel.Info, "get firmware file informations ...");
                LogFirmwareInfo(firmwareInfo);
                SetFirmwareInfoText(firmwareInfo);
                bttStartDownload.Enabled = true;
            }
            catch (AlnoRa osromEx)
            {
                _log.LogByLine(TraceLevel.Error, "Syrovio exception ..." + osromEx.Message);
                MessageBox.Show(osromEx.Message);
                DialogResult = DialogResult.Abort;
            }
            catch (Exception ex)
            {
                _log.LogByLine(TraceLevel.Error, "general exception ..." + ex.Message);
                MessageBox.Show(ex.Message);
                DialogResult = DialogResult.Abort;
            }
        }

        private void SetFirmwareInfoText(ISyrovioFirmwareInfo firmwareInfo)
        {
            // Clearing every box first means that if a later assignment throws, the remaining
            // boxes stay empty instead of showing values from an earlier read.
            txtFirmwareName.Text =
                txtFirmwareVersion.Text =
                    txtFirmwareDate.Text = txtFirmwareSize.Text = txtHardware.Text = txtProduct.Text = string.Empty;

            txtFirmwareName.Text = firmwareInfo.FirmwareUpdateName;
            txtFirmwareVersion.Text = firmwareInfo.FirmwareUpdateVersion;
            txtFirmwareDate.Text = firmwareInfo.FirmwareUpdateDate.ToLongDateString();
            // For example, a size of 1024 shows as "1024 byte".
            txtFirmwareSize.Text = string.Format("{0} byte", firmwareInfo.FirmwareUpdateSize);
            // The key is built from the value's string form: if Hardware renders as 3, the key is
            // "Hardware_3", and a missing entry shows "Hardware_3_error".
            txtHardware.Text = GetResourceString("Hardware_" + firmwareInfo.Hardware);
            txtProduct.Text = GetResourceString("Product_" + firmwareInfo.Product);
         }

        /// <summary>
        /// Returns id + "_error" when the lookup yields null or empty, or when it throws, so
        /// callers always get a non-empty string.
        /// </summary>
        private string GetResourceString(string id)
        {
            try
            {
                var resourceString = _rm.GetString(id);
                if (string.IsNullOrEmpty(resourceString))
                {
                    resourceString = id + "_error";
                }
                return resourceString;
            }
            catch (Exception ex)
            {
                _log.LogByLine(TraceLevel.Error, ex, "unception caught in GetResourcesString");
            }
            return id + "_error";
        }

        /// <summary>
        /// Handles progress infos on firmware download.
        /// </summary>
        /// <param name="style">The style.</param>
        /// <param name="currentValue">The current value.</param>
        /// <param name="maxSteps">The maximum steps.</param>
        /// <param name="currentMessage">The current message.</param>
        /// <param name="bCancelPossible">if set to <c>true</c> [b cancel possible].</param>
        private ProgressInfoResult _ISyrovioFirmwareUpdate_FirmwareProgressInfo(SyrovioProgressBarStyle style,
                                                                              int currentValue, int maxSteps,
                                                                              string currentMessage,
                                                                              bool bCancelPossible)
        {
            // Logging runs before the thread check, so an event raised on the worker thread is
            // logged twice: once here and once in the re-entered UI-thread call.
            _log.LogByLine(TraceLevel.Verbose,
                           "FirmwareProgressInfo style({0}) currentValue({1}) maxSteps({2}) currentMassage({3}) cancelPossible({4})",
                           style, currentValue, maxSteps, currentMessage, bCancelPossible);
            if (InvokeRequired)
            {
                return
                    (ProgressInfoResult)
                    Invoke(new ProgressDelegate(_ISyrovioFirmwareUpdate_FirmwareProgressInfo),
                           new object[] {style, currentValue, maxSteps, currentMessage, bCancelPossible});
            }
            // Marquee style shows only the marquee bar; every other style shows the stepped bar.
            marqueeProgressBarControl1.Visible = (style == SyrovioProgressBarStyle.Marquee);
            progressBarControl1.Visible = !marqueeProgressBarControl1.Visible;
            // Cancel availability follows each event, so the button can turn on and off during one
            // download.
            bttCancelDownload.Enabled = bCancelPossible;
            if (progressBarControl1.Visible)
            {
                progressBarControl1.Properties.Minimum = 0;
                progressBarControl1.Properties.Maximum = maxSteps;
                // For example, Continuous with currentValue 40 and maxSteps 200 gives a solid bar at
                // 40 of 200. Any non-Continuous, non-Marquee style gives the broken view with the same
                // range.
                progressBarControl1.Properties.ProgressViewStyle = style == SyrovioProgressBarStyle.Continuous
                                                                        ? ProgressViewStyle.Solid
                                                                        : ProgressViewStyle.Broken;
                progressBarControl1.Position = currentValue;
            }
            else
            {
                marqueeProgressBarControl1.Properties.Stopped = false;
            }
            lblProgressMessage.Text = currentMessage;

            // When cancelling is not possible, Continue is returned, so a pending cancel press is
            // held in the field and reported at the next event that allows cancelling.
            return (bCancelPossible ? _CurrentProgressAction : ProgressInfoResult.Continue);
        }
        #endregion
     }
}
