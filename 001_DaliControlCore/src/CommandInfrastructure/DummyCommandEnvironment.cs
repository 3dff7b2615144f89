/*
 * Implements ICommandEnvironment without any user interface, so commands can run in tests. Every
 * dialog returns at once with a fixed or preset answer. The settable properties decide what
 * RequestFilename, RequestRename, DisplayYesNoMessageBox, ChooseProjectType and
 * ShowFormAddLightFixture report, ConfirmModified always answers Save, and most actions do
 * nothing. HelpMessage throws by default, so a test fails when a command reports an error, unless
 * ExceptionOnHelpMessage is cleared. CommandSystemProject has a value only when the second
 * constructor is used.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using DaliControl.Core.Common;
using DaliControl.Core.Floors;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Groups.Commands;

namespace DaliControl.Core.CommandInfrastructure
{
    public class DummyCommandEnvironment : ICommandEnvironment
    {        
        private ICommandSystemProject commandSystemProject;
        /// <summary>
        /// Starts at the enum's default value until a test sets it; commands asking a yes/no
        /// question, such as DeleteGroupCommand's confirmation, receive this value.
        /// </summary>
        private YesNoResult _displayYesNoMessageBoxResult;
        private DaliControl.Core.Project.ProjectType _chooseProjectTypeResult;
        private string requestFilenameResult = "abc.txt";
        private string _requestRenameResult = "RequestRenameResult";
        /// <summary>
        /// -1 means no preset, in which case ShowFormAddLightFixture echoes minNumLightPoints.
        /// </summary>
        private int showFormAddLightFixtureResult = -1;

        /// <summary>
        /// True by default, so every HelpMessage call throws unless a test switches this off.
        /// </summary>
        bool _exceptionOnHelpMessage = true;

        public DummyCommandEnvironment(): base()
        {            
        }

        public DummyCommandEnvironment(ICommandSystemProject commandSystemProject): base()
        {
            this.commandSystemProject = commandSystemProject;
        }

        #region properties
        
        public string RequestFilenameResult
        {
            get { return requestFilenameResult; }
            set { requestFilenameResult = value; }
        }

        public bool ExceptionOnHelpMessage
        {
            get { return _exceptionOnHelpMessage; }
            set { _exceptionOnHelpMessage = value; }
        }

        public int ShowFormAddLightFixtureResult
        {
            get { return showFormAddLightFixtureResult; }
            set { showFormAddLightFixtureResult = value; }
        }

        public string RequestRenameResult
        {
            get { return _requestRenameResult; }
            set { _requestRenameResult = value; }
        }

        public YesNoResult DisplayYesNoMessageBoxResult
        {
            get { return _displayYesNoMessageBoxResult; }
            set { _displayYesNoMessageBoxResult = value; }
        }

        public DaliControl.Core.Project.ProjectType ChooseProjectTypeResult
        {
            get { return _chooseProjectTypeResult; }
            set { _chooseProjectTypeResult = value; }
        }

        #endregion

        #region ICommandEnvironment Members

        public CommandUserLevel CurrentUserLevel
        {
            get
            {
                return CommandUserLevel.Standard;
            }
        }

        /// <summary>
        /// Leaves the trace level unchanged and reports Ok.
        /// </summary>
        public HelpMessageResult DisplaySetLoglevelForm(TraceLevel oldLevel, out TraceLevel newLevel)
        {
            newLevel = oldLevel;
            return HelpMessageResult.Ok;
        }

        /// <summary>
        /// Ignores title, filter and context and always succeeds with the preset name; both
        /// overloads read the same requestFilenameResult.
        /// </summary>
        public bool RequestFilename(bool open, string title, out string filename, string filter, string context)
        {
            filename = requestFilenameResult;
            return true;
        }

        

        public bool RequestRename(DaliControl.Core.Common.ICommon elementToRename, string title, out string newName)
        {
            newName = _requestRenameResult;
            return true;
        }

        /// <summary>
        /// Always answers Save, so a command that meets a modified project queues a
        /// SaveFileCommand.
        /// </summary>
        public ConfirmModifiedResult ConfirmModified(ConfirmModifiedReason reason)
        {
            return ConfirmModifiedResult.Save;
        }

        public void Message(string message)
        {            
        }

        public YesNoResult DisplayYesNoMessageBox(string caption, string message)
        {
            return DisplayYesNoMessageBoxResult;
        }

        /// <summary>
        /// Throws a plain Exception when ExceptionOnHelpMessage is true, and otherwise acknowledges
        /// with Ok.
        /// </summary>
        public HelpMessageResult HelpMessage(string message, string caption, string helpId)
        {
            if (ExceptionOnHelpMessage)
            {
                throw new Exception("HelpMessage called");
            }
            else
            {
                return HelpMessageResult.Ok;
            }
        }

        /// <summary>
        /// Accepts every list of problematic group elements.
        /// </summary>
        public bool DisplayAddGroupElementsWarningForm(List<ProblematicGroupElement> problematicGroupElements, bool bEnableOkButton)
        {
            return true;
        }
        #endregion

        /// <summary>
        /// All file filters are empty strings.
        /// </summary>
        public string ProjectFilesFilter
        {
            get { return String.Empty; }
        }

        public string ImageFilesFilter
        {
            get { return String.Empty; }
        }

        public string FirmwareFilesFilter
        {
            get { return String.Empty; }
        }

        public string Excel2007FilesFilter
        {
            get { return String.Empty; }
        }

        public void ShowAboutDialog()
        {
        }

        /// <summary>
        /// Auto-property with no initial value, so it is null until a test assigns it.
        /// </summary>
        public IFloor CurrentFloor
        {
            get;
            set;           
        }

        public DaliControl.Core.Project.ProjectType ChooseProjectType()
        {
            return ChooseProjectTypeResult;
        }
        public ICommandSystemProject CommandSystemProject
        {
            get
            {
                return commandSystemProject;
            }
        }

        public bool ShowFormAddLightFixture(DaliControl.Core.LightFixtures.ILightFixture lightFixture,  int minNumLightPoints, out int newLightPointsCount, out bool newIsRGB)
        {
            // Example: with the field left at -1 and minNumLightPoints 4, newLightPointsCount is
            // 4; with the field set to 6, it is 6 whatever the minimum. The RGB flag is always
            // false.
            newLightPointsCount = showFormAddLightFixtureResult != -1 ? showFormAddLightFixtureResult : minNumLightPoints;
            newIsRGB = false;
            return true;
        }


        public void ShowHelp()
        {
        }


        public void LoadConfigurationFromDP()
        { 
        }
    
        public void SaveConfigurationFromDP() 
        { 
        }
    
        public void UploadFirmwareToDP() 
        { 
        }
    
        public void DisplayFirmwareVersionOfDP() 
        { 
        }

        public void ExportDeviceListToExcel()
        {
        }

        public void ShowResourceStatus()
        {
        }

        public void UserLogin()
        {
        }
        
        public void UserLogout()
        {
        }

        public void ShowConfigureBusConnectionDialog()
        { 
        }

        public void OpenSolrodorInterfacesDeveloperForm()
        {
        }

        public void OpenSolrodorInterfacesServiceForm()
        {
        }

        public void CloseSolrodorInterfacesDeveloperForm()
        {
        }
        public void CloseSolrodorInterfacesServiceForm()
        {
        }

    
        /// <summary>
        /// Overload that adds a start path; the path is ignored like the other arguments.
        /// </summary>
        public bool RequestFilename(bool open, string title, out string filename, string filter, string context, string path)
        {
            filename = requestFilenameResult;
            return true;
        }
    }
}
