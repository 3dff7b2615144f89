/*
 * Two-stage dialog for sending the configuration to a controller. When shown without the import
 * option, a worker thread builds the configuration with a Download object, checks the generated
 * file against the SolrodorConfig01.xsd schema and hands the result to FinalizeCollectElements on
 * the UI thread; a valid document becomes the device's Project, and the Start button is enabled.
 * Start runs CompileAndLoadToDevice on a second worker thread, which ends in FinalizeDownload.
 * Both workers report progress through one callback that returns the shared cancel flag.
 * AllowClose keeps the form from closing while a worker runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using DaliControl.Core;
using DaliControl.Core.SyrovioDownload;
using DaliControl.Core.Util;
using DaliControl.Core.Util.Xml;
using DaliControl.Core.CommandInfrastructure;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using RenteLor;
using XMLSolrodorConfig;
using DaliControl.HelpMessageBox;

namespace DaliControl.Forms
{
	public class FormConfigDownload : XtraForm
	{
		/// <summary>
		/// Lets a worker thread re-enter FinalizeDownload or FinalizeCollectElements on the UI
		/// thread through Invoke.
		/// </summary>
		private delegate void FinalizeDelegate(Exception ex);
		private delegate ProgressInfoResult ProgressDelegate(SyrovioProgressBarStyle style, int currentValue, int maxSteps, string currentMessage, bool bCancelPossible);

		/// <summary>
		/// Cancel flag shared with the worker threads: the progress callback returns it, and both
		/// finalize methods read it. Nothing resets it after the cancel button sets it.
		/// </summary>
		private ProgressInfoResult _CurrentProgressAction;
		/// <summary>
		/// Filled by CompileAndLoadToDevice and turned into the error list that FinalizeDownload
		/// shows.
		/// </summary>
		private ISyrovioProjectError[] _errorArray;
		private readonly ISyrovioControllerDevice _ISyrovioControllerDevice;
		private string _filename;
		private SolrodorConfig _solrodorConfig;
		/// <summary>
		/// Each entry holds an element name at index 0 and an error code name at index 1, as
		/// FinalizeCollectElements reads them.
		/// </summary>
		private List<string[]> _solrodorCollectElementsErrorList;
		/// <summary>
		/// Set by ThreadCollectElements when the generated file is missing or fails schema
		/// validation, and checked in FinalizeCollectElements.
		/// </summary>
		private bool _verifyFailed;


		public FormConfigDownload(ISyrovioControllerDevice device)
		{
			InitializeComponent();
			_ISyrovioControllerDevice = device;
			AllowClose = true;
			OpenImportFileDialog = false;
		}

		private ProgressInfoResult Configuration_CompileAndLoadToDeviceProgressInfo(SyrovioProgressBarStyle style, int currentValue, int maxSteps, string currentMessage, bool bCancelPossible)
		{
			// Worker threads call this method. Invoke blocks the worker until the UI update is
			// done and passes back the flag, so a cancel made on the UI thread reaches the worker.
			if (InvokeRequired)
				return (ProgressInfoResult)Invoke(new ProgressDelegate(Configuration_CompileAndLoadToDeviceProgressInfo), new object[] { style, currentValue, maxSteps, currentMessage, bCancelPossible });
			// Exactly one of the two bars is visible: the marquee for the Marquee style, and the
			// stepped bar for every other style.
			marqueeProgressBarControl1.Visible = style == SyrovioProgressBarStyle.Marquee;
			progressBarControl1.Visible = !marqueeProgressBarControl1.Visible;

			if (progressBarControl1.Visible)
			{
				progressBarControl1.Properties.Minimum = 0;
				progressBarControl1.Properties.Maximum = maxSteps;
				// Continuous draws a solid bar; any other non-marquee style, such as the
				// Blocks style used while collecting, draws a broken bar.
				progressBarControl1.Properties.ProgressViewStyle = style == SyrovioProgressBarStyle.Continuous ? ProgressViewStyle.Solid : ProgressViewStyle.Broken;
				progressBarControl1.Position = currentValue;
			}
			else
				marqueeProgressBarControl1.Properties.Stopped = false;
			lblProgressMessage.Text = currentMessage;
			if (bCancelPossible)
				bttCancelDownload.Visible = true;
			else
				bttCancelDownload.Visible = false;
			// The caller treats a Cancel result as a request to stop.
			return _CurrentProgressAction;
		}

		private void FormConfigDownload_Load(object sender, EventArgs e)
		{
			Text = (Resources.Forms.FormConfigDownload.FormConfigDownloadTitle);
		}

		private void FormConfigDownload_Shown(object sender, EventArgs e)
		{
			// Without the import option a controller is required. With it, only a file name is
			// asked for and no worker thread is started here.
			if (!OpenImportFileDialog)
			{
				if (_ISyrovioControllerDevice == null)
				{
					HelpMessageBoxWrapper.Show((Resources.Forms.FormConfigDownload.ValidSyrovioControllerMissingTitle), (Resources.Forms.FormConfigDownload.ValidSyrovioControllerMissing), null);
					Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigDownload.cs", 111u, "FormConfigDownload", "valid Syrovio controller missing!");
					DialogResult = DialogResult.Cancel;
					return;
				}

			}
			else
			{
				ICommandEnvironment env = CommandManager.Instance.Environment;
				if (!env.RequestFilename(true, "Open SolrodorConfig file to download", out _filename, "xml File | *.xml", "XML File") || String.IsNullOrEmpty(_filename))
				{
					Log.Logger.SLogByLine(TraceLevel.Warning, "DaliControl\\Forms\\FormConfigDownload.cs", 125u, "FormConfigDownload", "RequestFilename canceled by user!");
					DialogResult = DialogResult.Cancel;
					return;
				}
			}
			// Repaints the dialog so it is drawn before the worker thread starts.
			Refresh();
			if (!OpenImportFileDialog)
			{
				Cursor.Current = Cursors.WaitCursor;
				ControlBox = false;
				// With AllowClose false, FormClosing cancels every close attempt until
				// FinalizeCollectElements sets it back.
				AllowClose = false;
				marqueeProgressBarControl1.Visible = false;
				progressBarControl1.Visible = true;

				lblProgressMessage.Text = (Resources.Forms.FormConfigDownload.CollectingElementsForDownload);
				Thread threadCollectElements = new Thread(ThreadCollectElements);
				threadCollectElements.Start();
			}
			else
			{
				// The chosen file is read, checked and handed to the device right away.
				FinalizeCollectElements(null);
			}
		}

		private void FormConfigDownload_FormClosing(object sender, FormClosingEventArgs e)
		{
			// This also covers the cancel button, whose DialogResult would otherwise close the
			// form. While work runs, its click only sets the cancel flag.
			if (!AllowClose)
				e.Cancel = true;
		}

		private void bttCancelDownload_Click(object sender, EventArgs e)
		{
			// Workers only see this when they next report progress and get the flag back from the
			// callback.
			_CurrentProgressAction = ProgressInfoResult.Cancel;
		}

		private void bttStartDownload_Click(object sender, EventArgs e)
		{
			DoConfigDownload();
		}

		public bool OpenImportFileDialog { get; set; }

		private void DoConfigDownload()
		{
			ControlBox = false;
			bttStartDownload.Enabled = false;
			// The handler is attached before the thread starts so that the first progress report
			// already reaches the dialog. FinalizeDownload removes it again.
			_ISyrovioControllerDevice.Configuration.CompileAndLoadToDeviceProgressInfo += Configuration_CompileAndLoadToDeviceProgressInfo;

			Thread threadCompileAndLoadToDevice = new Thread(ThreadCompileAndLoadToDevice);

			AllowClose = false;
			threadCompileAndLoadToDevice.Start();
		}

		/// <summary>
		/// Finalize after download is ready.
		/// </summary>
		/// <param name="ex">If not null the downlaod had problems and the exception is an error message.</param>
		/// <remarks>If ex is not null, we will use its Message property to show this a error message.</remarks>
		private void FinalizeDownload(Exception ex)
		{
			// Invoke blocks the worker thread until this method has finished on the UI thread.
			if (InvokeRequired)
			{
				Invoke(new FinalizeDelegate(FinalizeDownload), new object[] {ex});
				return;
			}
			
			// Detached here so that this dialog gets no more progress calls from the shared device
			// configuration once the download is over.
			_ISyrovioControllerDevice.Configuration.CompileAndLoadToDeviceProgressInfo -= Configuration_CompileAndLoadToDeviceProgressInfo;
			if (marqueeProgressBarControl1.Visible)
				marqueeProgressBarControl1.Properties.Stopped = true;
			ControlBox = true;
			AllowClose = true;
			// On failure, a AlnoRa shows its user message with its help id, and any
			// other exception shows its raw message. The result is Cancel, and the error list is
			// not shown.
			if (ex != null)
			{
				Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigDownload.cs", 234u, "FormConfigDownload", "Download failed..." + ex.Message);

				if (ex is AlnoRa)
				{
					var ex2 = ex as AlnoRa;
					CommandManager.Instance.Environment.HelpMessage(ex2.UserMessage, null, ex2.HelpId);
				}
				else if (ex is Exception)
				{
					CommandManager.Instance.Environment.Message(ex.Message);
				}
				DialogResult = DialogResult.Cancel;
				return;
			}

			// The download step after CompileAndLoadToDevice runs only when the user did not
			// cancel. A cancelled run returns Abort.
			if (_CurrentProgressAction != ProgressInfoResult.Cancel)
			{
				Download download = new Download("", false);
				download.SetVirtualDevicesToDownloadedAndCopyParameter();
				
				Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl\\Forms\\FormConfigDownload.cs", 254u, "FormConfigDownload", "Download successful!" );
				bttStartDownload.Enabled = true;
				DialogResult = DialogResult.OK;
			}
			else
			{
				Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl\\Forms\\FormConfigDownload.cs", 261u, "FormConfigDownload", "Download aborted!" );
				DialogResult = DialogResult.Abort;
			}

			// Setting DialogResult closes the modal form only after this handler returns, so this
			// error list is shown first. An empty or null array shows nothing.
			ErrorListEntry[] errorList = CreateErrorArray();
			if (errorList != null && errorList.Count() > 0)
			{
				var frm = new FormErrorList(errorList, false);
				frm.ShowDialog(MainForm.Instance);
			}
		}



		/// <summary>
		/// Runs on a worker thread. Every path ends in exactly one call to FinalizeCollectElements,
		/// with null on success or with the caught exception.
		/// </summary>
		private void ThreadCollectElements()
		{
			Download download = null; 
			try
			{
				download = new Download(Info.LogFileDir, Properties.Settings.Default.UseDateTimeTempFileForDownload);

				download.ProgressInfo += download_ProgressInfo;
				download.StartDownload();

				_solrodorConfig = download.SolrodorConfigGenerated;
				_solrodorCollectElementsErrorList = download.ErrorList;

				//Validate schema of the file generated for dowload on the fly!
				int numberOfErrors;
				// The short-circuit skips validation when the file is missing. Validation fails if
				// the reader returns null or counts at least one schema error.
				if (!File.Exists(download.OutFileName) ||
					XmlDocumentReaderAndValidator.ReadAndValidate(download.OutFileName, out numberOfErrors,
																  Path.Combine(
																		Application.StartupPath,
																		@"Data\Schemas\SolrodorConfig01.xsd")) == null || numberOfErrors > 0)
				{
					_verifyFailed = true;
				}

				// Temporary files are deleted only after validation, because validation reads
				// OutFileName.
				if (Properties.Settings.Default.DeleteTempFileAfterDownload)
				{
					download.DeleteLogFiles();
				}

				FinalizeCollectElements(null);
			}
			catch (Exception ex)
			{

				Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigDownload.cs", 307u, "FormConfigDownload", ex, "Exception caught");
				

				FinalizeCollectElements(ex);
			}
			finally
			{
				// Detaches the progress handler whether or not collection succeeded.
				if (download != null)
				{
					download.ProgressInfo -= download_ProgressInfo;
				}
			}
		}

		/// <summary>
		/// Adapts the Download progress event to the dialog callback, always in the Indeterminate
		/// style with cancel allowed. The returned flag lets collection stop when the user presses
		/// cancel.
		/// </summary>
		private ProgressInfoResult download_ProgressInfo(int currentStep, int maxSteps, string functionName)
		{
			string msg = string.Format(Resources.Forms.FormConfigDownload.ProcessingFunction, functionName);
			return Configuration_CompileAndLoadToDeviceProgressInfo(SyrovioProgressBarStyle.Blocks, currentStep, maxSteps, msg, true);
		}



		/// <summary>
		/// Checks run in a fixed order: collected element errors are shown first, then an exception
		/// aborts, then an abort-type error or a cancel, then a failed schema check. Only after all
		/// of these is the XML document built and handed to the device.
		/// </summary>
		private void FinalizeCollectElements(Exception ex)
		{
			if (InvokeRequired)
			{
				Invoke(new FinalizeDelegate(FinalizeCollectElements), new object[] { ex });
				return;
			}
			// Collection is over, so the bar is shown full and the form can be closed again.
			marqueeProgressBarControl1.Properties.Stopped = true;
			marqueeProgressBarControl1.Visible = false;
			progressBarControl1.Visible = true;
			progressBarControl1.Position = progressBarControl1.Properties.Maximum;
			ControlBox = true;
			AllowClose = true;
			Cursor.Current = Cursors.Default;
			bool bAbortError = false;
			//Check if errors during collecting elements appear... If yes, show to user
			if (_solrodorCollectElementsErrorList != null && _solrodorCollectElementsErrorList.Count > 0)
			{
				string msg = "";
				
				foreach (string[] err in _solrodorCollectElementsErrorList)
				{
					// Codes are compared by their enum names. An AbortDownloadNoDevicesError entry
					// makes the whole dialog end with Abort after the message is shown.
					if (err[1] == Download.FunctionError.AbortDownloadNoDevicesError.ToString())						
					{
						bAbortError = true;
					}
					// Once an abort entry has been seen, bAbortError stays true, so that entry and
					// every later one is joined without the ": " separator.
					msg = msg + err[0] + (bAbortError ? "": ": ");
					// The code must be one of the five names the lookup knows. Any other name
					// throws.
					msg += GetErrorMessageFromErrorCode(err[1]);
					msg = msg + Environment.NewLine;
				}
				HelpMessageBoxWrapper.Show((Resources.Forms.FormConfigDownload.ErrorDuringCollectingElementsTitle), msg, null);
			}

			if (ex != null)
			{
				Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigDownload.cs", 364u, "FormConfigDownload", ex.Message);
				CommandManager.Instance.Environment.Message(ex.Message);
				DialogResult = DialogResult.Abort;
				return;
			}
			if (bAbortError || _CurrentProgressAction == ProgressInfoResult.Cancel)
			{
				DialogResult = DialogResult.Abort;
				return;
			}
			if (_verifyFailed)
			{
				HelpMessageBoxWrapper.Show((Resources.Forms.FormConfigDownload.XmlForDownloadNotValidTitle), (Resources.Forms.FormConfigDownload.XmlForDownloadNotValid), null);
				Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigDownload.cs", 383u, "FormConfigDownload", "XML for download not valid!");
				DialogResult = DialogResult.Abort;
				return;
			}
			
			Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl\\Forms\\FormConfigDownload.cs", 389u, "FormConfigDownload", "collecting elements and xml validation successful!" );
			XmlDocument xmlInputDoc = new XmlDocument();
			int numberOfErrors = 0;
			// In the normal path, the generated configuration is written into a new empty
			// document. In the import path, the chosen file is read and checked against the same
			// schema, which sets numberOfErrors.
			if (!OpenImportFileDialog)
				_solrodorConfig.Save(xmlInputDoc, xmlInputDoc.DocumentElement);
			else if (OpenImportFileDialog && !String.IsNullOrEmpty(_filename))
			{
				xmlInputDoc = XmlDocumentReaderAndValidator.ReadAndValidate(_filename, out numberOfErrors, Path.Combine(Application.StartupPath, @"Data\Schemas\SolrodorConfig01.xsd"));
			}
			else
			{
				Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigDownload.cs", 410u, "FormConfigDownload", "Invalid file name!");
				DialogResult = DialogResult.Abort;
			}
			// A null document or any schema error from the imported file stops the dialog with
			// Abort.
			if (xmlInputDoc == null || numberOfErrors > 0)
			{
				HelpMessageBoxWrapper.Show((Resources.Forms.FormConfigDownload.XmlForDownloadNotValidTitle), (Resources.Forms.FormConfigDownload.XmlForDownloadNotValid), null);
				Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigDownload.cs", 419u, "FormConfigDownload", "Source file not valide!");
				DialogResult = DialogResult.Abort;
				return;
			}
			if (_CurrentProgressAction != ProgressInfoResult.Cancel)
			{
				
				// A copy of the document is written to the log directory under a date-time prefix
				// before it is assigned to the device.
				var path = Path.Combine(Info.LogFileDir, Info.DateTimePrefix + "_SetProjectProperty.xml");
				xmlInputDoc.Save(path);
				_ISyrovioControllerDevice.Project = xmlInputDoc;
				lblProgressMessage.Text = (Resources.Forms.FormConfigDownload.CollectingElementsFinishedPressDownloadButton);
				// Start is enabled only after Project has been assigned, so in this path
				// DoConfigDownload always runs with a document set.
				bttStartDownload.Enabled = true;
				bttCancelDownload.Visible = true;
			}
			else
			{
				Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl\\Forms\\FormConfigDownload.cs", 436u, "FormConfigDownload", "Download aborted!" );
				DialogResult = DialogResult.Abort;
			}
		}

		/// <summary>
		/// Maps a collected error code name to its resource text. An unknown name is logged and
		/// throws ArgumentOutOfRangeException.
		/// </summary>
		private string GetErrorMessageFromErrorCode(string errorCode)
		{
			switch (errorCode)
			{
				case "NoActuator":
					return (Resources.Forms.FormConfigDownload.NoActuator);
				case "NoSensor":
					return (Resources.Forms.FormConfigDownload.NoSensor);
				case "AddingActuatorError":
					return (Resources.Forms.FormConfigDownload.AddingActuatorError);
				case "AddingSensorError":
					return (Resources.Forms.FormConfigDownload.AddingSensorError);
				case "AbortDownloadNoDevicesError":
					return (Resources.Forms.FormConfigDownload.AbortDownloadNoDevicesError);
				default:
					Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigDownload.cs", 464u, "FormConfigDownload", "error message as resource not found");
					throw new ArgumentOutOfRangeException();
			}
		}

		/// <summary>
		/// Returns null when no compile errors were reported, or else one entry per
		/// ISyrovioProjectError in the same order. For example, an error whose HelpId is empty
		/// gets the default download help id, while the help description is always the default.
		/// </summary>
		private ErrorListEntry[] CreateErrorArray()
		{
			ErrorListEntry[] ret = null;
			if (_errorArray != null)
				ret = new ErrorListEntry[_errorArray.Count()];
			else
				return ret;

			int i = 0;

			foreach (var err in _errorArray)
			{
				string errDescription;

				switch (err.Error)
				{
					case SolrodorProjectError.ActionNotSelected:
						errDescription = Resources.Forms.FormConfigDownload.ActionNotSelected;
						break;

					case SolrodorProjectError.CompilationError:
						errDescription = Resources.Forms.FormConfigDownload.CompilationError;
						break;

					case SolrodorProjectError.ConfigurationError:
						errDescription = Resources.Forms.FormConfigDownload.ConfigurationError;
						break;

					case SolrodorProjectError.LightSensorNotSelected:
						errDescription = Resources.Forms.FormConfigDownload.LightSensorNotSelected;
						break;

					case SolrodorProjectError.NoError:
						errDescription = Resources.Forms.FormConfigDownload.NoError;
						break;

					case SolrodorProjectError.PirActionTimeMin:
						errDescription = Resources.Forms.FormConfigDownload.PirActionTimeMin;
						break;

					case SolrodorProjectError.ReferenceBallastNotSelected:
						errDescription = Resources.Forms.FormConfigDownload.ReferenceBallastNotSelected;
						break;

					case SolrodorProjectError.RelayNrNotSelected:
						errDescription = Resources.Forms.FormConfigDownload.RelayNrNotSelected;
						break;

					case SolrodorProjectError.SceneNotSelected:
						errDescription = Resources.Forms.FormConfigDownload.SceneNotSelected;
						break;

					case SolrodorProjectError.Undefined:
						errDescription = Resources.Forms.FormConfigDownload.Undefined;
						break;

					case SolrodorProjectError.UnspecifiedError:
						errDescription = Resources.Forms.FormConfigDownload.UnspecifiedError;
						break;

					case SolrodorProjectError.UploadError:
						errDescription = Resources.Forms.FormConfigDownload.UploadError;
						break;

					// Any error value not listed above gets the ErrorNotKnown text.
					default:
						errDescription = Resources.Forms.FormConfigDownload.ErrorNotKnown;
						break;
				}

				string errHelpDescription = Resources.Forms.FormConfigDownload.DefaultHelpDesc;
				string errHelpId = Resources.Forms.FormConfigDownload.DefaultDownloadHelpId;

				if (!string.IsNullOrEmpty(err.HelpId))
					errHelpId = err.HelpId;

				ret[i++] = new ErrorListEntry() { _errorDescription = errDescription, _helpDecription = errHelpDescription, _helpId = errHelpId };
			}

			return ret;
		}


		/// <summary>
		/// Gets or sets if the close button is allowed. 
		/// Set this to <i>false</i> when starting the configuration download to lock the form, until the download is completed.
		/// </summary>
		/// <remarks>After the configuration download is completed, the property has to be set back to <i>true</i>.</remarks>
		public bool AllowClose { get; set; }

		#region Windows Form Designer generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FormConfigDownload));
            this.lblProgressMessage = new DevExpress.XtraEditors.LabelControl();
            this.bttStartDownload = new DevExpress.XtraEditors.SimpleButton();
            this.bttCancelDownload = new DevExpress.XtraEditors.SimpleButton();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.marqueeProgressBarControl1 = new DevExpress.XtraEditors.MarqueeProgressBarControl();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblProgressMessage
            // 
            resources.ApplyResources(this.lblProgressMessage, "lblProgressMessage");
            this.lblProgressMessage.Name = "lblProgressMessage";
            // 
            // bttStartDownload
            // 
            resources.ApplyResources(this.bttStartDownload, "bttStartDownload");
            this.bttStartDownload.Name = "bttStartDownload";
            this.bttStartDownload.Click += new System.EventHandler(this.bttStartDownload_Click);
            // 
            // bttCancelDownload
            // 
            resources.ApplyResources(this.bttCancelDownload, "bttCancelDownload");
            this.bttCancelDownload.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bttCancelDownload.Name = "bttCancelDownload";
            this.bttCancelDownload.Click += new System.EventHandler(this.bttCancelDownload_Click);
            // 
            // progressBarControl1
            // 
            resources.ApplyResources(this.progressBarControl1, "progressBarControl1");
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Properties.ShowTitle = true;
            // 
            // marqueeProgressBarControl1
            // 
            resources.ApplyResources(this.marqueeProgressBarControl1, "marqueeProgressBarControl1");
            this.marqueeProgressBarControl1.Name = "marqueeProgressBarControl1";
            // 
            // FormConfigDownload
            // 
            this.AcceptButton = this.bttStartDownload;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bttCancelDownload;
            this.Controls.Add(this.marqueeProgressBarControl1);
            this.Controls.Add(this.lblProgressMessage);
            this.Controls.Add(this.bttStartDownload);
            this.Controls.Add(this.bttCancelDownload);
            this.Controls.Add(this.progressBarControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormConfigDownload";
            this.Load += new System.EventHandler(this.FormConfigDownload_Load);
            this.Shown += new System.EventHandler(this.FormConfigDownload_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormConfigDownload_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.marqueeProgressBarControl1.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		private IContainer components;
		private LabelControl lblProgressMessage;
		private SimpleButton bttStartDownload;
		private SimpleButton bttCancelDownload;
		private ProgressBarControl progressBarControl1;
		private MarqueeProgressBarControl marqueeProgressBarControl1;
		#endregion

	    #region Private Functions

	    /// <summary>
	    /// Runs on a worker thread started by DoConfigDownload. Both catch blocks log and forward
	    /// the exception to FinalizeDownload, so the dialog is always unlocked on every path.
	    /// </summary>
	    private void ThreadCompileAndLoadToDevice()
	    {
	        try
	        {
	            _ISyrovioControllerDevice.Configuration.CompileAndLoadToDevice(out _errorArray);
	            FinalizeDownload(null);
	        }
	        catch (AlnoRa ex)
	        {
                Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigDownload.cs", 191u, "FormConfigDownload", ex, "AlnoRa caught");
	            
	           
	            FinalizeDownload(ex);
	        }
	        catch (Exception ex)
	        {
	            Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl\\Forms\\FormConfigDownload.cs", 199u, "FormConfigDownload", ex, "unknown exception caught");
	           
	            FinalizeDownload(ex);
	        }
	    }

	    #endregion
	}
}
