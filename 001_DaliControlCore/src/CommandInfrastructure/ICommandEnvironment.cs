/*
 * What commands need from the program around them: the current user level and floor, the project,
 * and every dialog or window a command opens. The program implements it with its forms;
 * DummyCommandEnvironment answers without a user interface.
 */
using System.Collections.Generic;
using System.Diagnostics;
using DaliControl.Core.Common;
using DaliControl.Core.Floors;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Project;

namespace DaliControl.Core.CommandInfrastructure
{
    public interface ICommandEnvironment
    {
        /// <summary>
        /// CurrentUserLevel uses the same CommandUserLevel scale as a command's RequiredUserLevel
        /// and GetIsVisible.
        /// </summary>
        CommandUserLevel CurrentUserLevel { get; }
        /// <summary>
        /// CurrentFloor can be set by commands. DeleteFloorProxyCommand moves it to another floor
        /// of the building before it removes the floor that was current.
        /// </summary>
        IFloor CurrentFloor { get; set; }
        ICommandSystemProject CommandSystemProject { get; }

        /// <summary>
        /// The dialog returns Ok or Cancel, and the chosen trace level comes back through newLevel.
        /// </summary>
        HelpMessageResult DisplaySetLoglevelForm(TraceLevel oldLevel, out TraceLevel newLevel);
        /// <summary>
        /// The bool result says whether a file name was chosen, and the name comes back through
        /// filename. The second overload also takes a path.
        /// </summary>
        bool RequestFilename(bool open, string title, out string filename, string filter, string context);
        bool RequestFilename(bool open, string title, out string filename, string filter, string context, string path);
        /// <summary>
        /// The bool result says whether a new name was given, and the name comes back through
        /// newName.
        /// </summary>
        bool RequestRename(ICommon elementToRename, string title, out string newName);
        ConfirmModifiedResult ConfirmModified(ConfirmModifiedReason reason);
        void Message(string message);
        /// <summary>
        /// DeleteFloorProxyCommand treats any answer other than Yes as a refusal and stops before
        /// queuing any deletion.
        /// </summary>
        YesNoResult DisplayYesNoMessageBox(string caption, string message);
        /// <summary>
        /// caption and helpID may be left out; they default to null.
        /// </summary>
        HelpMessageResult HelpMessage(string message, string caption = null, string helpID = null);
        bool DisplayAddGroupElementsWarningForm(List<ProblematicGroupElement> problematicGroupElements, bool bEnableOkButton);
        string ProjectFilesFilter { get; }
        string ImageFilesFilter { get; }
        string FirmwareFilesFilter { get; }
        string Excel2007FilesFilter { get; }
        ProjectType ChooseProjectType();
        /// <summary>
        /// The fixture and minNumLightPoints go in, and the chosen light point count and RGB
        /// setting come back through the out parameters.
        /// </summary>
        bool ShowFormAddLightFixture(ILightFixture lightFixture, int minNumLightPoints, out int newLightPointsCount, out bool newIsRGB);

        /// <summary>
        /// The remaining members open dialogs or start actions and return nothing, so a command
        /// gets no result back from them.
        /// </summary>
        void ShowAboutDialog();
        void ShowHelp();
        void LoadConfigurationFromDP();
        void SaveConfigurationFromDP();
        void UploadFirmwareToDP();
        void DisplayFirmwareVersionOfDP();
        void ExportDeviceListToExcel();
        void ShowResourceStatus();
        void UserLogin();
        void UserLogout();
        void ShowConfigureBusConnectionDialog();
        void OpenSolrodorInterfacesDeveloperForm();
        void OpenSolrodorInterfacesServiceForm();
        void CloseSolrodorInterfacesDeveloperForm();
        void CloseSolrodorInterfacesServiceForm();
    }
}
