/*
 * Reads the bus configuration in two stages while the dialog stays modal and can't be closed. When
 * the form is shown, a worker thread exports the devices to a file, validates that file against
 * the SolrodorConfig01 schema and builds an XmlDocument from the generated configuration. Back on the
 * UI thread, FinalizeCollectElements either ends the dialog with Abort or subscribes to the
 * controller's progress event. It then starts a second worker that passes the document to the
 * controller's device search, saves the result and validates it. FinalizeUpload unsubscribes and
 * sets the final DialogResult, while the cancel button only records a request that reaches the
 * controller through the progress callback's return value.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.SyrovioDownload;
using DaliControl.Core.Util;
using DaliControl.Core.Util.Xml;
using DaliControl.Properties;
using DaliControl.Resources.Forms;
using Log;


namespace DaliControl.Forms
{
    /// <summary>
    /// Provides the form for displaying the configuration upload.
    /// </summary>
    public partial class FormConfigUpload : DevExpress.XtraEditors.XtraForm
    {
        #region private members

        /// <summary>
        /// Starts at the enum's zero value and is set to Cancel only by the cancel button; nothing
        /// here resets it, so one click makes every later check see Cancel.
        /// </summary>
        private RenteLor.ProgressInfoResult _CurrentProgressAction = 0;
        private readonly RenteLor.ISyrovioControllerDevice _ISyrovioControllerDevice;
        /// <summary>
        /// The second constructor sets this, but a successful element collection replaces it with a
        /// freshly built document; Project returns whatever it holds last.
        /// </summary>
        private XmlDocument _Doc;
        /// <summary>
        /// While false, FormClosing refuses every close attempt, including the cancel button's own
        /// DialogResult and Escape; it is false from Shown until each finalize step ends.
        /// </summary>
        private bool AllowClose = true;
        /// <summary>
        /// Each worker clears this before its own checks, so the finalize method that follows sees
        /// only the latest validation.
        /// </summary>
        private bool _verifyFailed;
        #endregion


        /// <summary>
        /// Initializes a new instance of the <see cref="FormConfigUpload"/> class.
        /// </summary>
        /// <param name="device">The bus controller device.</param>
        public FormConfigUpload(RenteLor.ISyrovioControllerDevice device)
        {
            InitializeComponent();

            _ISyrovioControllerDevice = device;
            AllowClose = true;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FormConfigUpload"/> class.
        /// </summary>
        /// <param name="device">The bus controller device.</param>
        /// <param name="doc">The XML document.</param>
        public FormConfigUpload(RenteLor.ISyrovioControllerDevice device, XmlDocument doc)
        {
            InitializeComponent();
            _ISyrovioControllerDevice = device;
            AllowClose = true;
            _Doc = doc;
        }

        private void FormConfigUpload_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing caused by setting DialogResult from code also passes through here, which is
            // why the finalize methods set AllowClose to true before assigning a result.
            if (!AllowClose)
            {
                e.Cancel = true;
            }
        }

        private void FormConfigUpload_Shown(object sender, EventArgs e)
        {
            this.Text = DaliControl.Resources.Forms.FormConfigUpload.FormConfigUploadTitle;
            // Paints the new title before the checks and thread start below.
            Refresh();

            // Without a controller nothing can be read, so the dialog ends with Cancel at once;
            // AllowClose is still true here, so that close goes through.
            if (_ISyrovioControllerDevice == null)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigUpload.cs", 76U, "FormConfigUpload", "ISyrovioControllerDevice not available!");

                DaliControl.HelpMessageBox.HelpMessageBoxWrapper.Show(DaliControl.Resources.Forms.FormConfigUpload.ValidSyrovioControllerMissingTitle, DaliControl.Resources.Forms.FormConfigUpload.ValidSyrovioControllerMissing);

                DialogResult = DialogResult.Cancel;
                return;
            }

            Cursor.Current = Cursors.WaitCursor;
            AllowClose = false;
            ControlBox = false;
            marqueeProgressBarControl1.Visible = true;
            progressBarControl1.Visible = false;
            marqueeProgressBarControl1.Properties.Stopped = false;
            lblProgressMessage.Text = DaliControl.Resources.Forms.FormConfigUpload.CollectingElementsForUpload;

            // Collection runs off the UI thread so the marquee keeps moving; this thread reports
            // back only through FinalizeCollectElements.
            Thread t = new Thread(ThreadCollectElements);

            AllowClose = false;
            t.Start();
        }

        private void ThreadCollectElements()
        {
            try
            {
                Download privateDownload = new Download(Info.LogFileDir, Settings.Default.UseDateTimeTempFileForDownload);
                privateDownload.StartDeviceExport();
                XMLSolrodorConfig.SolrodorConfig cfg = privateDownload.SolrodorConfigGenerated;

                _verifyFailed = false;

                // A missing output file, a null result from the schema reader or a nonzero error
                // count each mark the export invalid; the checks only set _verifyFailed, and the
                // document is still built below.
                if (!File.Exists(privateDownload.OutFileNameDevicesOnly))
                {
                    _verifyFailed = true;
                }

                int errorCount;

                if (XmlDocumentReaderAndValidator.ReadAndValidate(privateDownload.OutFileNameDevicesOnly, out errorCount, Application.StartupPath + @"\Data\Schemas\SolrodorConfig01.xsd") == null)
                {
                    _verifyFailed = true;
                }

                if (errorCount > 0)
                {
                    _verifyFailed = true;
                }

                // Deletion happens only after validation has read the export file.
                if (Settings.Default.DeleteTempFileAfterDownload)
                {
                    privateDownload.DeleteLogFiles();
                }

                // The collected configuration replaces any document given to the constructor.
                _Doc = new XmlDocument();
                cfg.Save(_Doc, _Doc.DocumentElement);
                // Both the success path and the catch end in FinalizeCollectElements, so the UI is
                // restored however the export ends.
                FinalizeCollectElements(null);
            }
            catch (Exception ex1)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigUpload.cs", 138U, "FormConfigUpload", ex1, "Exception caught");
                FinalizeCollectElements(ex1);
            }
        }

        private void FinalizeCollectElements(Exception ex1)
        {
            // Called from the worker, so it re-enters itself on the UI thread through Invoke,
            // which blocks the worker until the call returns.
            if (InvokeRequired)
            {
                Invoke(new FinalizeDelegate(FinalizeCollectElements), new object[] { ex1 });
            }
            else
            {
                // Restores the idle UI and allows closing before any DialogResult is set, since
                // FormClosing would otherwise cancel that close.
                marqueeProgressBarControl1.Properties.Stopped = true;
                marqueeProgressBarControl1.Visible = false;
                lblProgressMessage.Text = "";
                ControlBox = true;
                AllowClose = true;
                Cursor.Current = Cursors.Default;

                // An exception is checked before a failed validation, and either one ends with
                // Abort without starting the device search.
                if (ex1 != null)
                {
                    Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigUpload.cs", 162U, "FormConfigUpload", ex1.Message);
                    DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Environment.Message(ex1.Message);
                    DialogResult = DialogResult.Abort;
                }
                else if (_verifyFailed)
                {
                    DaliControl.HelpMessageBox.HelpMessageBoxWrapper.Show(DaliControl.Resources.Forms.FormConfigUpload.XmlForUploadNotValidTitle, DaliControl.Resources.Forms.FormConfigUpload.XmlForUploadNotValid);
                    Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigUpload.cs", 173U, "FormConfigUpload", "Collecting elements - XML not valid!");
                    DialogResult = DialogResult.Abort;
                }
                else
                {
                    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl\\Forms\\FormConfigUpload.cs", 179U, "FormConfigUpload", "collecting elements and xml validation successful!");

                    // A cancel clicked during collection is honoured here, before the device
                    // search starts.
                    if (_CurrentProgressAction == RenteLor.ProgressInfoResult.Cancel)
                    {
                        Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl\\Forms\\FormConfigUpload.cs", 184U, "FormConfigUpload", "Upload aborted!");
                        DialogResult = DialogResult.Abort;
                        Close();
                        return;
                    }

                    // Subscribed only for the device search; FinalizeUpload removes the handler
                    // again, so the controller stops calling into this form afterwards.
                    _ISyrovioControllerDevice.ConfigurationInitialize.SearchDevicesAndReadConfigurationFromDevicesProgressInfo += new RenteLor.ProgressInfoDelegate(this.ConfigurationInitialize_SearchDevicesAndReadConfigurationFromDevicesProgressInfo);



                    System.Threading.Thread thdprogress = new Thread(() =>
                    {
                        try
                        {
                            // The in and out files share Info.DateTimePrefix, pairing the document
                            // as handed to the device search with the one saved after it returns.
                            _Doc.Save(Path.Combine(Info.LogFileDir, Info.DateTimePrefix + "_SearchDevicesAndReadConfigurationFromDevices_in.xml"));

                            // Runs on this worker and may block for the whole search; progress
                            // arrives through the subscribed callback, whose return value is how a
                            // cancel request is handed to the controller.
                            _ISyrovioControllerDevice.ConfigurationInitialize.SearchDevicesAndReadConfigurationFromDevices(_Doc);

                            string outFileName = Path.Combine(Info.LogFileDir, Info.DateTimePrefix + "_SearchDevicesAndReadConfigurationFromDevices_out.xml");
                            _Doc.Save(outFileName);

                            _verifyFailed = false;

                            int errorCount;

                            // The schema check from the collection stage is repeated, now on the
                            // saved out file.
                            if (XmlDocumentReaderAndValidator.ReadAndValidate(outFileName, out errorCount, Application.StartupPath + @"\Data\Schemas\SolrodorConfig01.xsd") == null)
                            {
                                _verifyFailed = true;
                            }

                            if (errorCount > 0)
                            {
                                _verifyFailed = true;
                            }
                            FinalizeUpload(null);
                        }
                        catch (RenteLor.AlnoRa oex)
                        {
                            Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigUpload.cs", 224U, "FormConfigUpload", oex, "AlnoRa caught");
                            FinalizeUpload(oex);
                        }
                        catch (Exception ex2)
                        {
                            Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigUpload.cs", 230U, "FormConfigUpload", ex2, "Exception caught");
                            FinalizeUpload(ex2);
                        }
                    });

                    // Closing is locked again for the search, because FinalizeCollectElements
                    // unlocked it above.
                    AllowClose = false;
                    ControlBox = false;

                    thdprogress.Start();
                }
            }
        }

        private RenteLor.ProgressInfoResult ConfigurationInitialize_SearchDevicesAndReadConfigurationFromDevicesProgressInfo(RenteLor.SyrovioProgressBarStyle style, int currentValue, int maxSteps, string currentMessage, bool bCancelPossible)
        {
            if (this.InvokeRequired)
            {
                // Invoke runs this handler on the UI thread and returns its result boxed; it is
                // unboxed and cast back so the worker gets the answer the UI computed.
                return (RenteLor.ProgressInfoResult)(int)this.Invoke(new ProgressDelegate(this.ConfigurationInitialize_SearchDevicesAndReadConfigurationFromDevicesProgressInfo), new object[] { style, currentValue, maxSteps, currentMessage, bCancelPossible });
            }
            else
            {
                // Marquee style shows the marquee bar; any other style shows the position bar,
                // drawn solid for Continuous and broken otherwise.
                marqueeProgressBarControl1.Visible = (style == RenteLor.SyrovioProgressBarStyle.Marquee);
                progressBarControl1.Visible = !marqueeProgressBarControl1.Visible;

                if (progressBarControl1.Visible)
                {
                    progressBarControl1.Properties.Minimum = 0;
                    // The range is reset on every call, so the step count can change between
                    // messages; maxSteps 40 with currentValue 10 fills a quarter of the bar.
                    progressBarControl1.Properties.Maximum = maxSteps;
                    progressBarControl1.Properties.ProgressViewStyle = (style == RenteLor.SyrovioProgressBarStyle.Continuous) ? DevExpress.XtraEditors.Controls.ProgressViewStyle.Solid : DevExpress.XtraEditors.Controls.ProgressViewStyle.Broken;
                    progressBarControl1.Position = currentValue;
                }
                else
                {
                    marqueeProgressBarControl1.Properties.Stopped = false;
                }

                lblProgressMessage.Text = currentMessage;

                // Each message decides whether cancelling is offered; the button is hidden
                // whenever it is not.
                if (bCancelPossible == true)
                {
                    bttCancelDownload.Visible = true;
                }
                else
                {
                    bttCancelDownload.Visible = false;
                }

                // After the button was clicked, every later callback returns Cancel.
                return _CurrentProgressAction;
            }
        }

        private void bttCancelDownload_Click(object sender, EventArgs e)
        {
            // Only records the request; the close that the button's DialogResult asks for is
            // refused while AllowClose is false.
            _CurrentProgressAction = RenteLor.ProgressInfoResult.Cancel;
        }

        private void FinalizeUpload(Exception ex)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new FinalizeDelegate(this.FinalizeUpload), new object[] { ex } );
                return;
            }

            // By now the worker has returned from the device search, and removing the handler on
            // the UI thread stops further progress callbacks into this form.
            _ISyrovioControllerDevice.ConfigurationInitialize.SearchDevicesAndReadConfigurationFromDevicesProgressInfo -= new RenteLor.ProgressInfoDelegate(this.ConfigurationInitialize_SearchDevicesAndReadConfigurationFromDevicesProgressInfo);

            if (marqueeProgressBarControl1.Visible)
            {
                marqueeProgressBarControl1.Properties.Stopped = true;
            }

            ControlBox = true;
            AllowClose = true;
            // A failed validation is checked first; when the worker threw, it skipped its
            // validation, so this flag is still false from collection and the exception branch
            // runs.
            if (_verifyFailed)
            {
                DaliControl.HelpMessageBox.HelpMessageBoxWrapper.Show(DaliControl.Resources.Forms.FormConfigUpload.XmlForUploadNotValidTitle, DaliControl.Resources.Forms.FormConfigUpload.XmlForUploadNotValid);
                Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigUpload.cs", 316U, "FormConfigUpload", "Collecting elements - XML not valid!");
                DialogResult = DialogResult.Abort;
            }
            else
            {
                if (ex != null)
                {
                    Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigUpload.cs", 324U, "FormConfigUpload", ex.Message);

                    if (ex is RenteLor.AlnoRa)
                    {
                        RenteLor.AlnoRa oex = ex as RenteLor.AlnoRa;
                        DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Environment.HelpMessage(oex.UserMessage, null, oex.HelpId);
                    }
                    else
                    {
                        DaliControl.Core.CommandInfrastructure.CommandManager.Instance.Environment.Message(ex.Message);
                    }

                    // Errors from the device search end with Cancel, whereas exceptions in the
                    // collection stage end with Abort.
                    DialogResult = DialogResult.Cancel;
                }
                else
                {
                    // A search that finished without errors still counts as aborted if cancel was
                    // clicked at any point, because the flag is never reset.
                    if (_CurrentProgressAction != RenteLor.ProgressInfoResult.Cancel)
                    {
                        Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl\\Forms\\FormConfigUpload.cs", 340U, "FormConfigUpload", "Upload successful!");
                        bttCreateDevicesIntoBustopology.Enabled = true;
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl\\Forms\\FormConfigUpload.cs", 347U, "FormConfigUpload", "Upload aborted!");
                        DialogResult = DialogResult.Abort;
                    }
                }
            }
        }

        /// <summary>
        /// Gets the XML document.
        /// </summary>
        /// <value>The project XmlDocument.</value>
        public XmlDocument Project
        {
            get
            {
                // After a full run, this is the document that was handed to the device search and
                // saved as the out file; before collection finishes, it is the constructor's
                // document or null.
                return _Doc;
            }
        }

        /// <summary>
        /// Both finalize methods use this signature so each can pass itself to Invoke.
        /// </summary>
        private delegate void FinalizeDelegate(Exception ex);

        /// <summary>
        /// Matches the progress callback so Invoke can forward all five arguments and return the
        /// callback's result.
        /// </summary>
        private delegate RenteLor.ProgressInfoResult ProgressDelegate(RenteLor.SyrovioProgressBarStyle style, int currentValue, int maxSteps, string currentMessage, bool bCancelPossible);
    }
}
