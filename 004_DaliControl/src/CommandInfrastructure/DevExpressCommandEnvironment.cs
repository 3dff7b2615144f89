/*
 * Connects the command system to Windows Forms and DevExpress dialogs, turning each environment
 * request into a modal form or message box and mapping its DialogResult back to the command
 * layer's own result types. The one piece of shared state is a map from a caller-chosen context
 * key to the folder last picked in a file dialog. LoadState fills that map from the application
 * settings, RequestFilename reads and updates it, and SaveState writes it back. Most other members
 * forward to the main form, global settings or the primary controller device.
 */
using System;
using System.Windows.Forms;
using DaliControl.Core.CommandInfrastructure;
using DevExpress.XtraEditors;
using System.Collections.Generic;
using System.Diagnostics;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DaliControl.Util;
using RenteLor;
using DaliControl.Core.Project;
using DaliControl.Core.Floors;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Util;
using DaliControl.Core.Commands;
using DaliControl.Core.Groups;
using DaliControl.Core.Groups.Commands;
using System.Collections.Specialized;
using System.IO;
using DaliControl.Core.Common;
using DaliControl.Forms;

namespace DaliControl.CommandInfrastructure
{
    /// <summary>
    /// Implementation of the ICommandEnvironment interface meant for use with the DevExpress UI.
    /// </summary>
    internal class DevExpressCommandEnvironment: ICommandEnvironment
    {
        /// <summary>
        /// Project passed in at construction; ConfirmModified reads its Filename to name the
        /// project in the save prompt.
        /// </summary>
        private ICommandSystemProject commandSystemProject;

        /// <summary>
        /// Maps a file-dialog context key to the directory of the last file chosen under that key,
        /// for example "projects" to "C:\Plans". Keys are compared case-sensitively.
        /// </summary>
        private Dictionary<string, string> lastRememberedDirectories = new Dictionary<string, string>();

        public DevExpressCommandEnvironment(ICommandSystemProject commandSystemProject)
        {
            this.commandSystemProject = commandSystemProject;
        }

        #region ICommandEnvironment Members

        /// <summary>
        /// Rebuilds the directory map from the settings collection, where each entry has the form
        /// "context;directory".
        /// </summary>
        public void LoadState()
        {
            // Cleared first so that a repeated load replaces the map instead of merging stale keys
            // into it.
            lastRememberedDirectories.Clear();
            StringCollection paths = DaliControl.Properties.Settings.Default.LastRememberedDirectories;
            if (paths != null)
            {
                foreach (string context in paths)
                {
                    // Splitting with a limit of 2 cuts only at the first semicolon, so
                    // "projects;C:\a;b" yields the key "projects" and the path "C:\a;b".
                    string[] oneEntry = context.Split(new char[] { ';' }, 2);
                    // The indexer is used, so if a context appears twice in the settings the later
                    // entry wins.
                    lastRememberedDirectories[oneEntry[0]] = oneEntry[1];
                }
            }
        }

        /// <summary>
        /// Inverse of LoadState: rewrites the settings collection as one "key;directory" string per
        /// map entry. It only changes the in-memory settings object.
        /// </summary>
        public void SaveState()
        {
            // The collection is created when absent and cleared when present, so entries removed
            // from the map do not survive in the settings.
            if (DaliControl.Properties.Settings.Default.LastRememberedDirectories == null)
            {
                DaliControl.Properties.Settings.Default.LastRememberedDirectories = new StringCollection();
            }
            else
            {
                DaliControl.Properties.Settings.Default.LastRememberedDirectories.Clear();
            }
            foreach (var kvp in lastRememberedDirectories)
            {
                DaliControl.Properties.Settings.Default.LastRememberedDirectories.Add(kvp.Key + ";" + kvp.Value);
            }
        }

        public void ShowAboutDialog()
        {
            AboutForm.Instance.ShowDialog();
        }

        public YesNoResult DisplayYesNoMessageBox(string caption, string message)
        {
            if (XtraMessageBox.Show(message, caption,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Question) == DialogResult.Yes)
            {
                return YesNoResult.Yes;
            }
            return YesNoResult.No;
        }

        /// <summary>
        /// Shows a message box with a help button and folds every result other than OK into Cancel.
        /// </summary>
        public HelpMessageResult HelpMessage(string message, string caption, string helpId)
        {
            SplashForm.HideSplash(true);
            DialogResult res = HelpMessageBox.HelpMessageBoxWrapper.Show(caption, message, helpId);
            if (res == DialogResult.OK)
            {
                return HelpMessageResult.Ok;
            }
            return HelpMessageResult.Cancel;
        }

        /// <summary>
        /// Lists elements that could not be added to a group, each with a localized reason, the
        /// element name and a help page id. Returns true only if the user confirms with OK. A null
        /// or empty list returns false without showing a form.
        /// </summary>
        public bool DisplayAddGroupElementsWarningForm(List<ProblematicGroupElement> problematicGroupElements, bool bEnableOkButton)
        {
            ErrorListEntry[] errors = null;
            if (problematicGroupElements != null && problematicGroupElements.Count > 0)
                errors = new ErrorListEntry[problematicGroupElements.Count];
            else
                return false;
            
            int i = 0;
            foreach (ProblematicGroupElement element in problematicGroupElements)
            {
                // Fallback text for reasons the switch does not map, for example "Reason_X" for a
                // reason named X.
                String errorDescritpion = "Reason_" + element.Reason.ToString();

                switch (element.Reason)
                {
                    case ProblemReason.ElementAlreadyInAGroup:
                        errorDescritpion = Resources.Forms.AddGroupElementsWarningForm.Reason_ElementAlreadyInAGroup;
                        break;

                    case ProblemReason.ElementAlreadyInThisGroup:
                        errorDescritpion = Resources.Forms.AddGroupElementsWarningForm.Reason_ElementAlreadyInThisGroup;
                        break;

                    case ProblemReason.ElementHasIncompatibleConnectionPointSet:
                        errorDescritpion = Resources.Forms.AddGroupElementsWarningForm.Reason_ElementHasIncompatibleConnectionPointSet;
                        break;

                    case ProblemReason.ElementHasNoConnectionPointSet:
                        errorDescritpion = Resources.Forms.AddGroupElementsWarningForm.Reason_ElementHasNoConnectionPointSet;
                        break;

                    case ProblemReason.ElementNotGroupable:
                        errorDescritpion = Resources.Forms.AddGroupElementsWarningForm.Reason_ElementNotGroupable;
                        break;

                    case ProblemReason.ElementWithNoParent:
                        errorDescritpion = Resources.Forms.AddGroupElementsWarningForm.Reason_ElementWithNoParent;
                        break;

                    case ProblemReason.ThisGroupIsNotAbleToGetChildren:
                        errorDescritpion = Resources.Forms.AddGroupElementsWarningForm.Reason_ThisGroupIsNotAbleToGetChildren;
                        break;
                }

                // The help id is built from the enum name, so a reason of ElementNotGroupable
                // gives "GroupError_ElementNotGroupable.htm".
                errors[i++] = new ErrorListEntry()
                {
                    _errorDescription = errorDescritpion,
                    _helpDecription = ((ICommon)element.Element).Name,
                    _helpId = "GroupError_" + element.Reason.ToString() + ".htm" 
                };
            }

            // bEnableOkButton is handed to the form, so the OK button, and with it a true result,
            // can be left unavailable.
            using (FormErrorList form = new FormErrorList(errors, bEnableOkButton))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    return true;
                }
                else return false;
            }
        }

        public string ProjectFilesFilter
        {
            get
            {
                return Globals.ProjectFilesFilter;
            }
        }

        public string ImageFilesFilter
        {
            get
            {
                return Globals.ImageFilesFilter;
            }
        }

        public string FirmwareFilesFilter
        {
            get
            {
                return Globals.FirmwareFilesFilter;
            }
        }

        public string Excel2007FilesFilter
        {
            get
            {
                return Globals.Excel2007FilesFilter;
            }
        }

        /// <summary>
        /// On cancel, newName still holds the element's current name, so callers always receive a
        /// usable value alongside the false result.
        /// </summary>
        public bool RequestRename(ICommon elementToRename, string title, out string newName)
        {
            using (FormRenameCommon renameForm = new FormRenameCommon())
            {
                renameForm.Common = elementToRename;
                renameForm.Title = title;
                newName = elementToRename.Name;
                if (renameForm.ShowDialog() == DialogResult.OK)
                {
                    newName = renameForm.NewName;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// newLevel is Info whenever the dialog is not confirmed. HelpMessageResult is reused here
        /// as a plain OK or Cancel answer.
        /// </summary>
        public HelpMessageResult DisplaySetLoglevelForm(TraceLevel oldLevel, out TraceLevel newLevel)
        {
            newLevel = TraceLevel.Info;
            using (SetLoglevelForm loglevelForm = new SetLoglevelForm())
            {
                loglevelForm.OldLevel = oldLevel;
                if (loglevelForm.ShowDialog() == DialogResult.OK)
                {
                    newLevel = loglevelForm.NewLevel;
                    return HelpMessageResult.Ok;
                }
            }
            return HelpMessageResult.Cancel;
        }

        /// <summary>
        /// Same as the overload below, with no fallback folder.
        /// </summary>
        public bool RequestFilename(bool open, string title, out string filename, string filter, string context)
        {
            return RequestFilename(open, title, out filename, filter, context, null);
        }

        /// <summary>
        /// Shows an open or save dialog and reports the chosen path. When context is non-null, the
        /// chosen file's directory is remembered under that key for the next call with the same
        /// context. The start folder is the remembered directory first, then path (only in the open
        /// branch), then the application settings folder.
        /// </summary>
        public bool RequestFilename(bool open, string title, out string filename, string filter, string context, string path)
        {
            if (open)
            {
                OpenFileDialog dialog = new OpenFileDialog();

                dialog.Filter = filter;
                dialog.Title = title;
                dialog.SupportMultiDottedExtensions = true;
                // A null context skips both lookup and remembering, so the dialog always starts at
                // path or the settings folder.
                if ((context != null) && lastRememberedDirectories.ContainsKey(context))
                {
                    dialog.InitialDirectory = lastRememberedDirectories[context];
                }
                else if (path != null)
                {
                    dialog.InitialDirectory = path;
                }
                else
                {
                    dialog.InitialDirectory = ObviLinSettingsProvider.GetAppSettingsPath();
                }

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // FileInfo is used only to take DirectoryName; for "C:\Plans\site.prj" it
                    // stores "C:\Plans".
                    FileInfo selected = new FileInfo(dialog.FileName);
                    if (context != null)
                    {
                        lastRememberedDirectories[context] = selected.DirectoryName;
                    }
                    filename = dialog.FileName;
                    dialog.Dispose();
                    return true;
                }
                dialog.Dispose();
                filename = null;
                return false;
            }
            else
            {
                SaveFileDialog dialog = new SaveFileDialog();

                dialog.Filter = filter;
                dialog.Title = title;
                dialog.SupportMultiDottedExtensions = true;
                // For the "projects" context the save dialog is prefilled with the last project's
                // file name; every other context starts with an empty name.
                dialog.FileName = context == "projects" ? DaliControl.Properties.Settings.Default.LastProjectFile : string.Empty;
                if ((context != null) && lastRememberedDirectories.ContainsKey(context))
                {
                    dialog.InitialDirectory = lastRememberedDirectories[context];
                }
                else
                {
                    dialog.InitialDirectory = ObviLinSettingsProvider.GetAppSettingsPath();
                }

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    FileInfo selected = new FileInfo(dialog.FileName);
                    if (context != null)
                    {
                        lastRememberedDirectories[context] = selected.DirectoryName;
                    }
                    filename = dialog.FileName;
                    dialog.Dispose();
                    if (context == "projects")
                    {
                        // Only the file name part is stored, so "C:\Plans\site.prj" is saved as
                        // "site.prj"; the folder comes from the directory map.
                        DaliControl.Properties.Settings.Default.LastProjectFile = Path.GetFileName(filename);
                    }
                    return true;
                }
                dialog.Dispose();
                filename = null;
                // Cancelling a project save clears the stored name, so the next project save
                // dialog starts blank.
                if (context == "projects")
                {
                    DaliControl.Properties.Settings.Default.LastProjectFile = null;
                }
            }
            return false;
        }

        /// <summary>
        /// Asks whether to save a modified project before New, Open or Close. The reason selects
        /// the message template, which is filled with the project file name.
        /// </summary>
        public ConfirmModifiedResult ConfirmModified(ConfirmModifiedReason reason)
        {
            // Holds the text for the messagebox
            string message = null;

            switch (reason)
            {
                case ConfirmModifiedReason.New:
                    message = Resources.Forms.MainForm.AskSaveNew;
                    break;
                case ConfirmModifiedReason.Open:
                    message = Resources.Forms.MainForm.AskSaveOpen;
                    break;
                case ConfirmModifiedReason.Close:
                    message = Resources.Forms.MainForm.AskSaveClose;
                    break;
            }

            // An empty Filename is replaced by the localized "Unnamed" text in the formatted
            // message.
            string messageText = string.Format(message,
                commandSystemProject.Filename != string.Empty ? commandSystemProject.Filename : Resources.Forms.MainForm.Unnamed);

            switch (XtraMessageBox.Show(messageText,
                                        Resources.Forms.MainForm.AskSaveModified,
                                        MessageBoxButtons.YesNoCancel,
                                        MessageBoxIcon.Question))
            {
                case DialogResult.Yes:
                    return ConfirmModifiedResult.Save;
                case DialogResult.No:
                    return ConfirmModifiedResult.DontSave;
                case DialogResult.Cancel:
                    return ConfirmModifiedResult.Cancel;
                // The box offers only Yes, No and Cancel, so any other result is treated as
                // impossible and throws.
                default:
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The splash form is hidden first so the plain message box is not shown while the splash
        /// is still up.
        /// </summary>
        public void Message(string message)
        {
            SplashForm.HideSplash(true);
            XtraMessageBox.Show(message);
        }

        /// <summary>
        /// Reads and writes the floor shown in the main form's planning view, so a setter call
        /// changes what the user sees.
        /// </summary>
        public IFloor CurrentFloor
        {
            get
            {
                return MainForm.Instance.PlanningView.CurrentFloor;
            }
            set
            {
                MainForm.Instance.PlanningView.CurrentFloor = value;
            }
        }

        public CommandUserLevel CurrentUserLevel
        {
            get
            {
                return Globals.CurrentUserLevel;
            }
        }

        /// <summary>
        /// Returns the configured default without asking the user.
        /// </summary>
        public ProjectType ChooseProjectType()
        {
            return Info.DefaultProjectType;
        }

        public ICommandSystemProject CommandSystemProject
        {
            get
            {
                return commandSystemProject;
            }
        }

        /// <summary>
        /// Both out values are zero and false on cancel; on OK they come from the form, which is
        /// given the minimum number of light points.
        /// </summary>
        public bool ShowFormAddLightFixture(ILightFixture lightFixture, int minNumLightPoints, out int newLightPointsCount, out bool newIsRGB)
        {
            using (FormAddLightFixture form = new FormAddLightFixture(lightFixture, MainForm.Instance.PlanningView))
            {
                form.MinNumLightPoints = minNumLightPoints;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    newLightPointsCount = form.Count;
                    newIsRGB = form.IsRGB;
                    return true;
                }
            }
            newLightPointsCount = 0;
            newIsRGB = false;
            return false;
        }

        public void ShowHelp()
        {
            Help.ShowHelp(MainForm.Instance, Globals.HelpFile, HelpNavigator.TableOfContents);
        }

        public void LoadConfigurationFromDP()
        {
        }

        public void SaveConfigurationFromDP()
        {
        }

        /// <summary>
        /// Only when the primary device offers a firmware-update interface is the download form
        /// shown. The using block disposes that interface after the modal dialog closes.
        /// </summary>
        public void UploadFirmwareToDP()
        {
            using (ISyrovioFirmwareUpdate firmwareUpdate = DeviceReader.Instance.GetPrimaryDevice_ISyrovioFirmwareUpdate())
            {
                if (firmwareUpdate != null)
                {
                    FormFirmwareDownload firmwareDownloadForm = new FormFirmwareDownload(firmwareUpdate,
                        FormFirmwareDownload.FormUsage.Download);
                    firmwareDownloadForm.ShowDialog();
                    firmwareDownloadForm.Dispose();
                }
            }
        }

        /// <summary>
        /// Same flow as UploadFirmwareToDP, but the form is opened in version-display mode.
        /// </summary>
        public void DisplayFirmwareVersionOfDP()
        {
            using (ISyrovioFirmwareUpdate firmwareUpdate = DeviceReader.Instance.GetPrimaryDevice_ISyrovioFirmwareUpdate())
            {
                if (firmwareUpdate != null)
                {
                    FormFirmwareDownload firmwareDownloadForm = new FormFirmwareDownload(firmwareUpdate,
                        FormFirmwareDownload.FormUsage.DispayVersion);
                    firmwareDownloadForm.ShowDialog();
                    firmwareDownloadForm.Dispose();
                }
            }
        }

        /// <summary>
        /// On success an information box is shown. On failure a box shows the localized failure
        /// text and the exception message on the next line. A failure with no recorded exception
        /// shows nothing.
        /// </summary>
        public void ExportDeviceListToExcel()
        {
            if (DaliControl.Util.ExportDeviceListToExcel.ExecutePrepareExport())
            {
                XtraMessageBox.Show(Resources.Forms.MainForm.ExcelExportSuccessfull,
                    Resources.Forms.MainForm.ExcelExport, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                if (DaliControl.Util.ExportDeviceListToExcel.ExportException != null)
                {
                    XtraMessageBox.Show(string.Format("{0}{1}{2}", Resources.Forms.MainForm.ExcelExportFailed,
                                                      Environment.NewLine, DaliControl.Util.ExportDeviceListToExcel.ExportException.Message),
                        Resources.Forms.MainForm.ExcelExport, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
        }

        public void ShowResourceStatus()
        {
        }

        /// <summary>
        /// Workflow visibility is refreshed after the role dialog closes, whatever its result.
        /// </summary>
        public void UserLogin()
        {
            FormChangeUserRole changeUserRole = new FormChangeUserRole();
            changeUserRole.ShowDialog();
            changeUserRole.Dispose();
            MainForm.Instance.SetWorkflowVisibility();
        }

        /// <summary>
        /// Drops the user level to Standard directly, without showing a dialog.
        /// </summary>
        public void UserLogout()
        {
            Globals.CurrentUserLevel = CommandUserLevel.Standard;
        }

        /// <summary>
        /// Command bindings are updated after the device selection dialog closes, whatever its
        /// result, so command states follow the current bus connection.
        /// </summary>
        public void ShowConfigureBusConnectionDialog()
        {
            using (Form selectDeviceForm = new FormSelectDevice())
            {
                selectDeviceForm.ShowDialog();
            }
            CommandBindingsManager.Instance.Update();
        }

        /// <summary>
        /// This and the three methods below fetch the primary controller device on each call and do
        /// nothing when none is available.
        /// </summary>
        public void OpenSolrodorInterfacesDeveloperForm()
        {
            ISyrovioControllerDevice primaryDevice = DeviceReader.Instance.GetPrimaryDevice();
            if (primaryDevice != null)
            {
                primaryDevice.Support.OpenDeveloperForm();
            }
        }

        public void OpenSolrodorInterfacesServiceForm()
        {
            ISyrovioControllerDevice primaryDevice = DeviceReader.Instance.GetPrimaryDevice();
            if (primaryDevice != null)
            {
                primaryDevice.Support.OpenServiceForm();
            }
        }

        public void CloseSolrodorInterfacesDeveloperForm()
        {
            ISyrovioControllerDevice primaryDevice = DeviceReader.Instance.GetPrimaryDevice();
            if (primaryDevice != null)
            {
                primaryDevice.Support.CloseDeveloperForm();
            }
        }

        public void CloseSolrodorInterfacesServiceForm()
        {
            ISyrovioControllerDevice primaryDevice = DeviceReader.Instance.GetPrimaryDevice();
            if (primaryDevice != null)
            {
                primaryDevice.Support.CloseServiceForm();
            }
        }

        #endregion
    }
}
