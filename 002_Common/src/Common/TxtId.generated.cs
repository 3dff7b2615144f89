/*
 * Defines a flat set of string constants, each holding the exact key text for one translated
 * interface text, so callers name a symbol instead of typing the key by hand and a misspelt symbol
 * fails at compile time. Every value is identical to its field name, so the keys are unique
 * because the language forbids two fields with one name. By name, the keys fall into loose groups:
 * general labels, device and button labels, firmware and upload messages, status words, file
 * dialog texts, and the docking window texts. Nothing here holds state or runs code; the constants
 * are only read.
 */
using System;
namespace Common
{
	/// <summary>
	/// Holds only const fields and has no constructor logic, methods or instance data, so callers
	/// write TxtId.Name and never need an object. Because the members are const, the compiler
	/// copies each value into every assembly that references it. A changed value therefore reaches
	/// another assembly only after that assembly is rebuilt. When adding a key, keep the value
	/// equal to the field name and equal to the key in the translation data, because lookups go by
	/// this text and not by the symbol.
	/// </summary>
	public class TxtId
	{
		/// <summary>
		/// Values are case-sensitive text and are kept exactly as the field name, for example About
		/// holds "About". The ordering of the list is mostly alphabetical but carries no meaning,
		/// since lookup goes by the string value and not by position.
		/// </summary>
		public const string About = "About";
		public const string Action = "Action";
		/// <summary>
		/// Three keys for the state of a configured action; the shared Action prefix only groups
		/// them by name, and each is a separate lookup.
		/// </summary>
		public const string ActionNotSelected = "ActionNotSelected";
		public const string ActionUnknown = "ActionUnknown";
		public const string ActionValid = "ActionValid";
		/// <summary>
		/// Level-related keys such as ActualLevel, MaxLevel, MinLevel, PhysicalMinLevel and
		/// PowerOnLevel are spread alphabetically rather than grouped, so search by name when
		/// looking for all of them.
		/// </summary>
		public const string ActualLevel = "ActualLevel";
		public const string Added = "Added";
		public const string Address = "Address";
		public const string AddUnit = "AddUnit";
		public const string AdjustRegulation = "AdjustRegulation";
		public const string Attention = "Attention";
		/// <summary>
		/// Single-word labels; being const, they can also appear where the language needs
		/// compile-time values, such as attribute arguments or case labels in a switch on a key.
		/// </summary>
		public const string Ballast = "Ballast";
		public const string Blinking = "Blinking";
		public const string Browse = "Browse";
		public const string Buzzer = "Buzzer";
		public const string Cancel = "Cancel";
		/// <summary>
		/// CannotBeRead is a message key, not a flag; its text comes from the translation data at
		/// run time.
		/// </summary>
		public const string CannotBeRead = "CannotBeRead";
		public const string Channel = "Channel";
		/// <summary>
		/// ChecksumOk and CompareChecksum are separate keys, so a caller can show each one on its
		/// own without string joins.
		/// </summary>
		public const string ChecksumOk = "ChecksumOk";
		public const string CloseProject = "CloseProject";
		public const string Comment = "Comment";
		public const string CompareChecksum = "CompareChecksum";
		public const string CompileError = "CompileError";
		/// <summary>
		/// The Id suffix in ConfigurationId and FeatureId is part of the key text and must be
		/// matched exactly in the translation data.
		/// </summary>
		public const string ConfigurationId = "ConfigurationId";
		public const string Connect = "Connect";
		public const string ContactService = "ContactService";
		public const string Copy = "Copy";
		public const string Copyright = "Copyright";
		public const string Coupler = "Coupler";
		/// <summary>
		/// CouplerOnlyOneFunction names a rule message as a single key; any numbers in the shown
		/// text belong to the translation data, not to this constant.
		/// </summary>
		public const string CouplerOnlyOneFunction = "CouplerOnlyOneFunction";
		public const string Created = "Created";
		/// <summary>
		/// Long compound names are kept whole as keys; shortening a field name here would also
		/// change the key text, because the value mirrors the name.
		/// </summary>
		public const string CreateNewProjectFromDaliInstallation = "CreateNewProjectFromDaliInstallation";
		public const string CreateProject = "CreateProject";
		public const string CreateUpdateFile = "CreateUpdateFile";
		public const string CurrentConsumption = "CurrentConsumption";
		public const string CurrentUnit = "CurrentUnit";
		/// <summary>
		/// Keys starting with Dali are kept as written; note that DaliVersion and DaliError share
		/// the prefix with the device-type keys below but are unrelated lookups.
		/// </summary>
		public const string DaliError = "DaliError";
		/// <summary>
		/// Three device-type keys that differ only in a trailing 12T, 6T or 6TR; the 6T and 6TR
		/// values differ by one letter, so a caller picking by suffix must compare the whole
		/// string.
		/// </summary>
		public const string DaliProGlassTouch12T = "DaliProGlassTouch12T";
		public const string DaliProGlassTouch6T = "DaliProGlassTouch6T";
		public const string DaliProGlassTouch6TR = "DaliProGlassTouch6TR";
		public const string DaliProPushButtonCoupler = "DaliProPushButtonCoupler";
		public const string DaliProSensorCoupler = "DaliProSensorCoupler";
		public const string DaliProTouchPanel = "DaliProTouchPanel";
		public const string DaliVersion = "DaliVersion";
		/// <summary>
		/// Data and DataChanged are distinct keys; the second is not derived from the first at run
		/// time.
		/// </summary>
		public const string Data = "Data";
		public const string DataChanged = "DataChanged";
		/// <summary>
		/// Date is only a label key; no date value or format is held here.
		/// </summary>
		public const string Date = "Date";
		/// <summary>
		/// DetectedDifferences sits next to the Added, Removed, Replaced, NotChanged and Skipped
		/// keys elsewhere in the list only by meaning, not by position.
		/// </summary>
		public const string DetectedDifferences = "DetectedDifferences";
		public const string Device = "Device";
		/// <summary>
		/// DeviceIndex, Devices and DeviceType are separate keys from Device; a plural or suffix is
		/// never built from Device at run time.
		/// </summary>
		public const string DeviceIndex = "DeviceIndex";
		public const string Devices = "Devices";
		public const string DeviceType = "DeviceType";
		/// <summary>
		/// Dimming keys keep the double m in DimmDown and DimmUp exactly as written, so a key typed
		/// with one m would find no translation.
		/// </summary>
		public const string DimmDown = "DimmDown";
		public const string DimmDownStepSingle = "DimmDownStepSingle";
		public const string DimmUp = "DimmUp";
		public const string DimmUpAndDown = "DimmUpAndDown";
		public const string DimmUpStepSingle = "DimmUpStepSingle";
		/// <summary>
		/// Disconnect and DisconnectFromDevice are two separate keys for what reads as related
		/// text.
		/// </summary>
		public const string Disconnect = "Disconnect";
		public const string DisconnectFromDevice = "DisconnectFromDevice";
		/// <summary>
		/// DoNotUnplug is a plain key; when it is shown and how long it stays up is up to the
		/// calling code.
		/// </summary>
		public const string DoNotUnplug = "DoNotUnplug";
		public const string Down = "Down";
		/// <summary>
		/// Keys with the E_ prefix keep that prefix in their value, for example E_Timeout holds
		/// "E_Timeout", so the prefix is part of the lookup text.
		/// </summary>
		public const string E_ActionOnlyOneRegulation = "E_ActionOnlyOneRegulation";
		public const string E_DirectoryDoesNotExist = "E_DirectoryDoesNotExist";
		public const string E_FileNotExist = "E_FileNotExist";
		public const string E_FileRead = "E_FileRead";
		public const string E_FileWrite = "E_FileWrite";
		public const string E_FunctionOnlyOneRegulation = "E_FunctionOnlyOneRegulation";
		public const string E_LampFailure = "E_LampFailure";
		public const string E_NotValidUpdateFile = "E_NotValidUpdateFile";
		/// <summary>
		/// E_PirActionTimeMin carries no minimum value itself; only the key text is stored here.
		/// </summary>
		public const string E_PirActionTimeMin = "E_PirActionTimeMin";
		public const string E_ReceiveError = "E_ReceiveError";
		public const string E_StartingProcess = "E_StartingProcess";
		public const string E_Timeout = "E_Timeout";
		/// <summary>
		/// EBusDaliGateway is the general gateway key; the other gateway key further down differs
		/// in letter case of GateWay, so the two are never the same lookup.
		/// </summary>
		public const string EBusDaliGateway = "EBusDaliGateway";
		public const string Encoder = "Encoder";
		public const string Error = "Error";
		/// <summary>
		/// Event keys start with the Event prefix; a caller turning an event code into a key must
		/// map each code to one of these constants, with EventUnknown at hand for codes that match
		/// none.
		/// </summary>
		public const string EventClose = "EventClose";
		public const string EventDoublePress = "EventDoublePress";
		/// <summary>
		/// Lamp failure event keys come in Detected and Disappeared pairs for ports A to D, plus
		/// AnyDetected and Last_Disappeared, giving ten keys; the underscore before Detected or
		/// Disappeared is part of the text.
		/// </summary>
		public const string EventLampFailureAnyDetected = "EventLampFailureAnyDetected";
		public const string EventLampFailureLast_Disappeared = "EventLampFailureLast_Disappeared";
		/// <summary>
		/// For port A the pair is EventLampFailurePortA_Detected and
		/// EventLampFailurePortA_Disappeared; ports B, C and D follow the same pattern, changing
		/// only the letter.
		/// </summary>
		public const string EventLampFailurePortA_Detected = "EventLampFailurePortA_Detected";
		public const string EventLampFailurePortA_Disappeared = "EventLampFailurePortA_Disappeared";
		public const string EventLampFailurePortB_Detected = "EventLampFailurePortB_Detected";
		public const string EventLampFailurePortB_Disappeared = "EventLampFailurePortB_Disappeared";
		public const string EventLampFailurePortC_Detected = "EventLampFailurePortC_Detected";
		public const string EventLampFailurePortC_Disappeared = "EventLampFailurePortC_Disappeared";
		public const string EventLampFailurePortD_Detected = "EventLampFailurePortD_Detected";
		public const string EventLampFailurePortD_Disappeared = "EventLampFailurePortD_Disappeared";
		/// <summary>
		/// Press events include Short, Long, Double, Left and Right long, and ShortPressUp and
		/// ShortPressDown variants, each a separate key.
		/// </summary>
		public const string EventLeftLongPress = "EventLeftLongPress";
		public const string EventLightLevel = "EventLightLevel";
		public const string EventLongPress = "EventLongPress";
		public const string EventMovement = "EventMovement";
		public const string EventOpen = "EventOpen";
		public const string EventRightLongPress = "EventRightLongPress";
		public const string EventShortPress = "EventShortPress";
		public const string EventShortPressDown = "EventShortPressDown";
		public const string EventShortPressUp = "EventShortPressUp";
		/// <summary>
		/// EventUnknown gives a text for events that match no other key, so it is worth keeping
		/// even when no listed event uses it.
		/// </summary>
		public const string EventUnknown = "EventUnknown";
		public const string EventValue = "EventValue";
		public const string Exit = "Exit";
		/// <summary>
		/// FadeTime and LockTime are label keys only; times and units are not held here, and
		/// SecondsUnit exists as its own key.
		/// </summary>
		public const string FadeTime = "FadeTime";
		public const string FeatureId = "FeatureId";
		public const string File = "File";
		/// <summary>
		/// FirmwareFile1 to FirmwareFile5 are five separate keys; a name built as "FirmwareFile"
		/// plus a number from 1 to 5 gives the same text as these constants, while 0 or 6 gives
		/// text that no constant here holds.
		/// </summary>
		public const string FirmwareFile1 = "FirmwareFile1";
		public const string FirmwareFile2 = "FirmwareFile2";
		public const string FirmwareFile3 = "FirmwareFile3";
		public const string FirmwareFile4 = "FirmwareFile4";
		public const string FirmwareFile5 = "FirmwareFile5";
		/// <summary>
		/// FirmwareFiles is a separate plural key, not a sixth numbered entry.
		/// </summary>
		public const string FirmwareFiles = "FirmwareFiles";
		/// <summary>
		/// Firmware check messages: NotRequiredVersion, VersionTooNew, VersionTooOld and
		/// WrongHardware are four distinct keys, so a caller picks one per outcome.
		/// </summary>
		public const string FirmwareNotRequiredVersion = "FirmwareNotRequiredVersion";
		public const string FirmwareUpdate = "FirmwareUpdate";
		public const string FirmwareUpdateFinished = "FirmwareUpdateFinished";
		public const string FirmwareUpdateInfo = "FirmwareUpdateInfo";
		public const string FirmwareUpdateWarning = "FirmwareUpdateWarning";
		public const string FirmwareVersionTooNew = "FirmwareVersionTooNew";
		public const string FirmwareVersionTooOld = "FirmwareVersionTooOld";
		public const string FirmwareWrongHardware = "FirmwareWrongHardware";
		/// <summary>
		/// ObvilinRoom is kept as its own key, separate from Room and SystemEventsRoom.
		/// </summary>
		public const string ObvilinRoom = "ObvilinRoom";
		public const string From = "From";
		public const string Function = "Function";
		/// <summary>
		/// GenericPushButton32 holds the digits as part of its key text.
		/// </summary>
		public const string GenericPushButton32 = "GenericPushButton32";
		/// <summary>
		/// Button position keys for the 12T group: twelve side keys, Left_1 to Left_6 and Right_1
		/// to Right_6, plus one Bottom key; for example Left_4 gives "GlassTouch_12T_Left_4".
		/// </summary>
		public const string GlassTouch_12T = "GlassTouch_12T";
		public const string GlassTouch_12T_Bottom = "GlassTouch_12T_Bottom";
		public const string GlassTouch_12T_Left_1 = "GlassTouch_12T_Left_1";
		public const string GlassTouch_12T_Left_2 = "GlassTouch_12T_Left_2";
		public const string GlassTouch_12T_Left_3 = "GlassTouch_12T_Left_3";
		public const string GlassTouch_12T_Left_4 = "GlassTouch_12T_Left_4";
		public const string GlassTouch_12T_Left_5 = "GlassTouch_12T_Left_5";
		public const string GlassTouch_12T_Left_6 = "GlassTouch_12T_Left_6";
		public const string GlassTouch_12T_Right_1 = "GlassTouch_12T_Right_1";
		public const string GlassTouch_12T_Right_2 = "GlassTouch_12T_Right_2";
		public const string GlassTouch_12T_Right_3 = "GlassTouch_12T_Right_3";
		public const string GlassTouch_12T_Right_4 = "GlassTouch_12T_Right_4";
		public const string GlassTouch_12T_Right_5 = "GlassTouch_12T_Right_5";
		public const string GlassTouch_12T_Right_6 = "GlassTouch_12T_Right_6";
		/// <summary>
		/// Button position keys for the 6T group: six side keys, Left_1 to Left_3 and Right_1 to
		/// Right_3, plus one Bottom key, so an index above 3 on either side matches no key here.
		/// </summary>
		public const string GlassTouch_6T = "GlassTouch_6T";
		public const string GlassTouch_6T_Bottom = "GlassTouch_6T_Bottom";
		public const string GlassTouch_6T_Left_1 = "GlassTouch_6T_Left_1";
		public const string GlassTouch_6T_Left_2 = "GlassTouch_6T_Left_2";
		public const string GlassTouch_6T_Left_3 = "GlassTouch_6T_Left_3";
		public const string GlassTouch_6T_Right_1 = "GlassTouch_6T_Right_1";
		public const string GlassTouch_6T_Right_2 = "GlassTouch_6T_Right_2";
		public const string GlassTouch_6T_Right_3 = "GlassTouch_6T_Right_3";
		/// <summary>
		/// The 6TR group has only a Top position key besides its base key, unlike the 6T and 12T
		/// groups, which have Bottom.
		/// </summary>
		public const string GlassTouch_6TR = "GlassTouch_6TR";
		public const string GlassTouch_6TR_Top = "GlassTouch_6TR_Top";
		/// <summary>
		/// GotoLightLevel and GotoScene are action label keys, distinct from StoreScene and
		/// StoreSetPointValue.
		/// </summary>
		public const string GotoLightLevel = "GotoLightLevel";
		public const string GotoScene = "GotoScene";
		public const string Group = "Group";
		/// <summary>
		/// GTIN is kept in capitals; its value matches that casing exactly.
		/// </summary>
		public const string GTIN = "GTIN";
		public const string Hardware = "Hardware";
		/// <summary>
		/// Hardware variant keys; HardwareMagicv2 differs from HardwareMagic only by the v2 suffix,
		/// and the two Professional keys differ only in 256MB and 512MB.
		/// </summary>
		public const string HardwareMagic = "HardwareMagic";
		public const string HardwareMagicv2 = "HardwareMagicv2";
		public const string HardwareProfessional4Ports256MB = "HardwareProfessional4Ports256MB";
		public const string HardwareProfessional4Ports512MB = "HardwareProfessional4Ports512MB";
		public const string Help = "Help";
		public const string Homepage = "Homepage";
		/// <summary>
		/// Keys with the IDS_ prefix keep the prefix in their value, as with the E_ keys above.
		/// </summary>
		public const string IDS_Check = "IDS_Check";
		public const string IDS_Compile = "IDS_Compile";
		public const string IDS_Create = "IDS_Create";
		public const string IDS_DeveloperWindow = "IDS_DeveloperWindow";
		/// <summary>
		/// IDS_MultipleDALIController uses upper-case DALI, unlike the mixed case Dali in other
		/// keys, and the lookup text keeps that difference.
		/// </summary>
		public const string IDS_MultipleDALIController = "IDS_MultipleDALIController";
		public const string IDS_Prepare = "IDS_Prepare";
		public const string IDS_ReadingData = "IDS_ReadingData";
		public const string IDS_Scanning = "IDS_Scanning";
		public const string IDS_SearchingFor = "IDS_SearchingFor";
		public const string IDS_ServiceWindow = "IDS_ServiceWindow";
		public const string IDS_SoftwareBuild = "IDS_SoftwareBuild";
		/// <summary>
		/// IDS_Step holds no step number; any counting belongs to the caller.
		/// </summary>
		public const string IDS_Step = "IDS_Step";
		public const string IDS_Upload = "IDS_Upload";
		public const string IDS_WindowsVersion = "IDS_WindowsVersion";
		public const string InfoAvailable = "InfoAvailable";
		/// <summary>
		/// InstalledDotNetVersions is a label key only; no version data is gathered here.
		/// </summary>
		public const string InstalledDotNetVersions = "InstalledDotNetVersions";
		public const string LampFailureResolved = "LampFailureResolved";
		/// <summary>
		/// LanguageRestartSoftware is a message key and causes no restart itself.
		/// </summary>
		public const string LanguageRestartSoftware = "LanguageRestartSoftware";
		/// <summary>
		/// Lightsensor and Pirsensor use a lower-case s, while LightSensorNotSelected uses an
		/// upper-case S; each value keeps its own casing.
		/// </summary>
		public const string Lightsensor = "Lightsensor";
		public const string LightSensorNotSelected = "LightSensorNotSelected";
		/// <summary>
		/// LineStatusInvalid is one key among the status messages; the Status_ keys further down
		/// are a separate set.
		/// </summary>
		public const string LineStatusInvalid = "LineStatusInvalid";
		public const string LockTime = "LockTime";
		public const string LogicSwitch = "LogicSwitch";
		public const string MaxLevel = "MaxLevel";
		public const string Maybe = "Maybe";
		/// <summary>
		/// MergeProjectWithDaliinstallation writes Daliinstallation with a lower-case i, unlike
		/// CreateNewProjectFromDaliInstallation above, and each key must be used as written.
		/// </summary>
		public const string MergeProjectWithDaliinstallation = "MergeProjectWithDaliinstallation";
		public const string MinLevel = "MinLevel";
		public const string Name = "Name";
		public const string NewProject = "NewProject";
		/// <summary>
		/// Yes, No and Maybe are separate keys; Yes sits near the end of the list because of
		/// alphabetical order.
		/// </summary>
		public const string No = "No";
		public const string None = "None";
		public const string NoRegulationInFunction = "NoRegulationInFunction";
		public const string NotChanged = "NotChanged";
		/// <summary>
		/// Notconnected has a lower-case c in its value, so it does not match a key written
		/// NotConnected.
		/// </summary>
		public const string Notconnected = "Notconnected";
		public const string NotCreated = "NotCreated";
		public const string Off = "Off";
		/// <summary>
		/// OffWaitTimeZeroPir and ToggleNotAllowedWithPir are rule message keys tied by name to the
		/// PIR sensor settings.
		/// </summary>
		public const string OffWaitTimeZeroPir = "OffWaitTimeZeroPir";
		/// <summary>
		/// OK is two capitals; its value is "OK".
		/// </summary>
		public const string OK = "OK";
		public const string On = "On";
		public const string Open = "Open";
		/// <summary>
		/// These two keys sit out of alphabetical order; position has no effect, but a maintainer
		/// searching alphabetically may miss them.
		/// </summary>
		public const string SyrovioEBusDaliGateWay = "SyrovioEBusDaliGateWay";
		public const string SYROVIOPushButtonCoupler = "SYROVIOPushButtonCoupler";
		public const string Others = "Others";
		public const string OutputDirectory = "OutputDirectory";
		/// <summary>
		/// Keys with the Panel_ prefix, used by name for panel titles; the terminal keys for input
		/// devices exist in v0 and v2 variants with no v1.
		/// </summary>
		public const string Panel_ControlGear = "Panel_ControlGear";
		public const string Panel_ControlGearTerminal = "Panel_ControlGearTerminal";
		public const string Panel_InputDevice = "Panel_InputDevice";
		public const string Panel_InputDeviceChannels = "Panel_InputDeviceChannels";
		public const string Panel_InputDeviceTerminalv0 = "Panel_InputDeviceTerminalv0";
		public const string Panel_InputDeviceTerminalv2 = "Panel_InputDeviceTerminalv2";
		public const string Panel_Spy = "Panel_Spy";
		/// <summary>
		/// PhysicalMinLevel is a separate key from MinLevel, so both can be labelled at once.
		/// </summary>
		public const string PhysicalMinLevel = "PhysicalMinLevel";
		public const string Pirsensor = "Pirsensor";
		/// <summary>
		/// PlugAndPlayType, Port and Ports are distinct keys; Ports is not formed by adding s to
		/// Port at run time.
		/// </summary>
		public const string PlugAndPlayType = "PlugAndPlayType";
		public const string Port = "Port";
		public const string Ports = "Ports";
		public const string PowerOnLevel = "PowerOnLevel";
		public const string Product = "Product";
		/// <summary>
		/// ProjectNotSend keeps the word Send as written in its key text.
		/// </summary>
		public const string ProjectNotSend = "ProjectNotSend";
		public const string Pushbutton = "Pushbutton";
		/// <summary>
		/// Pushbutton_A to Pushbutton_D give four lettered keys; a letter beyond D has no key here.
		/// </summary>
		public const string Pushbutton_A = "Pushbutton_A";
		public const string Pushbutton_B = "Pushbutton_B";
		public const string Pushbutton_C = "Pushbutton_C";
		public const string Pushbutton_D = "Pushbutton_D";
		/// <summary>
		/// PushbuttonCtrl and PushbuttonPb are kept with their short suffixes as they stand.
		/// </summary>
		public const string PushbuttonCtrl = "PushbuttonCtrl";
		public const string PushbuttonPb = "PushbuttonPb";
		/// <summary>
		/// RandomAddress is only a label key; no address value is stored.
		/// </summary>
		public const string RandomAddress = "RandomAddress";
		public const string RecentFiles = "RecentFiles";
		/// <summary>
		/// Regulation message keys; NotConfigured, NotUsed and Valid, together with the
		/// ReferenceBallast keys, are separate lookups so each outcome gets its own text.
		/// </summary>
		public const string ReferenceBallastNotInFunction = "ReferenceBallastNotInFunction";
		public const string ReferenceBallastNotSelected = "ReferenceBallastNotSelected";
		public const string RegulationNotConfigured = "RegulationNotConfigured";
		public const string RegulationNotUsed = "RegulationNotUsed";
		public const string RegulationSettings = "RegulationSettings";
		public const string RegulationValid = "RegulationValid";
		/// <summary>
		/// Relay and RelayNrNotSelected are two keys; the second is a message, not a suffix added
		/// to the first.
		/// </summary>
		public const string Relay = "Relay";
		public const string RelayNrNotSelected = "RelayNrNotSelected";
		public const string Removed = "Removed";
		public const string Replaced = "Replaced";
		/// <summary>
		/// ResetDevice and SwitchOffDevice are command label keys; nothing in this class acts on a
		/// device.
		/// </summary>
		public const string ResetDevice = "ResetDevice";
		public const string Room = "Room";
		/// <summary>
		/// Save, SaveAs and SaveValue are three separate keys.
		/// </summary>
		public const string Save = "Save";
		public const string SaveAs = "SaveAs";
		public const string SaveValue = "SaveValue";
		public const string Scene = "Scene";
		/// <summary>
		/// SceneNotSelected and TooManyScenes are message keys; any scene count limit lives outside
		/// this class.
		/// </summary>
		public const string SceneNotSelected = "SceneNotSelected";
		/// <summary>
		/// SecondsUnit and CurrentUnit hold unit label keys, not the unit text itself.
		/// </summary>
		public const string SecondsUnit = "SecondsUnit";
		public const string SelectDevice = "SelectDevice";
		public const string Selected = "Selected";
		public const string Send = "Send";
		/// <summary>
		/// SendFirmwareToDevice and SendProjectTo are separate from Send; SendProjectTo ends
		/// without a target, so the caller supplies what follows.
		/// </summary>
		public const string SendFirmwareToDevice = "SendFirmwareToDevice";
		public const string SendProjectTo = "SendProjectTo";
		public const string Serial = "Serial";
		public const string Settings = "Settings";
		/// <summary>
		/// These two keys for other couplers are kept as written; their position is alphabetical.
		/// </summary>
		public const string SiemensObvilinDaliPushbuttonCoupler = "SiemensObvilinDaliPushbuttonCoupler";
		public const string SiemensObvilinDaliSensorCoupler = "SiemensObvilinDaliSensorCoupler";
		/// <summary>
		/// SizeBytes is a label key; byte counts are formatted by the caller.
		/// </summary>
		public const string SizeBytes = "SizeBytes";
		public const string Skipped = "Skipped";
		public const string Slider = "Slider";
		public const string StartUpdate = "StartUpdate";
		/// <summary>
		/// Status is the general key; the Status_ keys below keep the underscore in their value,
		/// for example Status_Failure holds "Status_Failure".
		/// </summary>
		public const string Status = "Status";
		public const string Status_Disabled = "Status_Disabled";
		public const string Status_Enabled = "Status_Enabled";
		public const string Status_Failure = "Status_Failure";
		public const string Status_InvalidAddress = "Status_InvalidAddress";
		public const string Status_NotAvailable = "Status_NotAvailable";
		/// <summary>
		/// StepDown and StepUp are separate from DimmDownStepSingle and DimmUpStepSingle above.
		/// </summary>
		public const string StepDown = "StepDown";
		public const string Steps = "Steps";
		public const string StepUp = "StepUp";
		public const string StoreScene = "StoreScene";
		public const string StoreSetPointValue = "StoreSetPointValue";
		/// <summary>
		/// Success and Summary are single-word keys placed alphabetically.
		/// </summary>
		public const string Success = "Success";
		public const string Summary = "Summary";
		public const string Switch = "Switch";
		public const string SwitchOffDevice = "SwitchOffDevice";
		/// <summary>
		/// SystemFailureLevel is a label key distinct from the other level keys listed earlier.
		/// </summary>
		public const string SystemEventsRoom = "SystemEventsRoom";
		public const string SystemFailureLevel = "SystemFailureLevel";
		/// <summary>
		/// Keys with the T_ prefix keep that prefix in their value; the two Filter keys are
		/// separate from the Open and Directory keys, so each dialog text needs its own lookup.
		/// </summary>
		public const string T_Filter_FirmwareBin = "T_Filter_FirmwareBin";
		public const string T_Filter_FirmwareUpdate = "T_Filter_FirmwareUpdate";
		public const string T_Firmware_Open = "T_Firmware_Open";
		public const string T_UpdateFile_Directory = "T_UpdateFile_Directory";
		public const string T_UpdateFile_Open = "T_UpdateFile_Open";
		/// <summary>
		/// Toggle is the label key; ToggleNotAllowedWithPir is the matching rule message.
		/// </summary>
		public const string Toggle = "Toggle";
		public const string ToggleNotAllowedWithPir = "ToggleNotAllowedWithPir";
		public const string TooManyScenes = "TooManyScenes";
		/// <summary>
		/// Unit and Unknown are general keys; AddUnit and CurrentUnit are distinct from Unit.
		/// </summary>
		public const string Unit = "Unit";
		public const string Unknown = "Unknown";
		public const string Up = "Up";
		public const string Update = "Update";
		/// <summary>
		/// Upload and update outcome keys: canceled, canceled unstable, potentially unstable and
		/// finished successful are four separate texts, so the caller chooses one per result.
		/// </summary>
		public const string UpdateCanceledPotentialUnstable = "UpdateCanceledPotentialUnstable";
		public const string UploadCanceled = "UploadCanceled";
		public const string UploadCanceledUnstable = "UploadCanceledUnstable";
		public const string UploadFinishedSuccessful = "UploadFinishedSuccessful";
		public const string UploadProject = "UploadProject";
		/// <summary>
		/// UploadToSyrovioProfessional is kept as written; lookups must use this exact text.
		/// </summary>
		public const string UploadToSyrovioProfessional = "UploadToSyrovioProfessional";
		/// <summary>
		/// Version keys: Version, VersionFirmware, VersionMajor, VersionMinor and VersionSoftware
		/// are separate labels, and no version numbers are held here.
		/// </summary>
		public const string Version = "Version";
		public const string VersionFirmware = "VersionFirmware";
		public const string VersionMajor = "VersionMajor";
		public const string VersionMinor = "VersionMinor";
		public const string VersionSoftware = "VersionSoftware";
		/// <summary>
		/// Warning and Attention are separate keys with no link between them in this class.
		/// </summary>
		public const string Warning = "Warning";
		public const string Yes = "Yes";
		/// <summary>
		/// Keys for argument and operation messages with the IDS_ prefix, placed after the
		/// alphabetical list; their position does not affect lookup.
		/// </summary>
		public const string IDS_ArgumentException = "IDS_ArgumentException";
		public const string IDS_InvalidBoundArgument = "IDS_InvalidBoundArgument";
		public const string IDS_InvalidLowBoundArgument = "IDS_InvalidLowBoundArgument";
		public const string IDS_InvalidOperationExceptionInteger = "IDS_InvalidOperationExceptionInteger";
		/// <summary>
		/// Category keys for the docking window texts; the docking keys use a Type_Member_Detail
		/// naming pattern, and the value repeats that full pattern.
		/// </summary>
		public const string Category_Docking = "Category_Docking";
		public const string Category_DockingNotification = "Category_DockingNotification";
		public const string Category_PropertyChanged = "Category_PropertyChanged";
		/// <summary>
		/// The single key for a float check box label in the dock area editor.
		/// </summary>
		public const string DockAreaEditor_FloatCheckBoxText = "DockAreaEditor_FloatCheckBoxText";
		/// <summary>
		/// Description keys for docked content settings; each ends in _Description and the suffix
		/// is part of the lookup text.
		/// </summary>
		public const string DockContent_AllowEndUserDocking_Description = "DockContent_AllowEndUserDocking_Description";
		public const string DockContent_AutoHidePortion_Description = "DockContent_AutoHidePortion_Description";
		public const string DockContent_CloseButton_Description = "DockContent_CloseButton_Description";
		public const string DockContent_CloseButtonVisible_Description = "DockContent_CloseButtonVisible_Description";
		/// <summary>
		/// DockContent_Constructor_InvalidForm is a message key for a failed construction; no check
		/// is done here.
		/// </summary>
		public const string DockContent_Constructor_InvalidForm = "DockContent_Constructor_InvalidForm";
		public const string DockContent_DockAreas_Description = "DockContent_DockAreas_Description";
		public const string DockContent_DockStateChanged_Description = "DockContent_DockStateChanged_Description";
		public const string DockContent_HideOnClose_Description = "DockContent_HideOnClose_Description";
		public const string DockContent_ShowHint_Description = "DockContent_ShowHint_Description";
		public const string DockContent_TabPageContextMenu_Description = "DockContent_TabPageContextMenu_Description";
		public const string DockContent_TabText_Description = "DockContent_TabText_Description";
		public const string DockContent_ToolTipText_Description = "DockContent_ToolTipText_Description";
		/// <summary>
		/// Handler message keys: OutOfRange, InvalidValue, InvalidState and Null suffixes name
		/// distinct messages, so each failing case has its own text.
		/// </summary>
		public const string DockContentHandler_AutoHidePortion_OutOfRange = "DockContentHandler_AutoHidePortion_OutOfRange";
		public const string DockContentHandler_DockAreas_InvalidValue = "DockContentHandler_DockAreas_InvalidValue";
		public const string DockContentHandler_DockPane_InvalidValue = "DockContentHandler_DockPane_InvalidValue";
		public const string DockContentHandler_FloatPane_InvalidValue = "DockContentHandler_FloatPane_InvalidValue";
		public const string DockContentHandler_IsFloat_InvalidValue = "DockContentHandler_IsFloat_InvalidValue";
		public const string DockContentHandler_SetDockState_InvalidState = "DockContentHandler_SetDockState_InvalidState";
		public const string DockContentHandler_SetDockState_NullPanel = "DockContentHandler_SetDockState_NullPanel";
		/// <summary>
		/// Three Show keys differ only in their last part, InvalidBeforeContent, InvalidDockState
		/// and InvalidPrevPane, plus two Null keys after them.
		/// </summary>
		public const string DockContentHandler_Show_InvalidBeforeContent = "DockContentHandler_Show_InvalidBeforeContent";
		public const string DockContentHandler_Show_InvalidDockState = "DockContentHandler_Show_InvalidDockState";
		public const string DockContentHandler_Show_InvalidPrevPane = "DockContentHandler_Show_InvalidPrevPane";
		public const string DockContentHandler_Show_NullDockPanel = "DockContentHandler_Show_NullDockPanel";
		public const string DockContentHandler_Show_NullPane = "DockContentHandler_Show_NullPane";
		public const string DockContentHandler_ShowHint_InvalidValue = "DockContentHandler_ShowHint_InvalidValue";
		public const string DockHandler_TabPageContextMenuStrip_Description = "DockHandler_TabPageContextMenuStrip_Description";
		/// <summary>
		/// Pane diamond indicator keys: a base key plus Bottom, Fill, HotSpot, HotSpotIndex, Left,
		/// Right and Top, eight in all.
		/// </summary>
		public const string DockIndicator_PaneDiamond = "DockIndicator_PaneDiamond";
		public const string DockIndicator_PaneDiamond_Bottom = "DockIndicator_PaneDiamond_Bottom";
		public const string DockIndicator_PaneDiamond_Fill = "DockIndicator_PaneDiamond_Fill";
		public const string DockIndicator_PaneDiamond_HotSpot = "DockIndicator_PaneDiamond_HotSpot";
		public const string DockIndicator_PaneDiamond_HotSpotIndex = "DockIndicator_PaneDiamond_HotSpotIndex";
		public const string DockIndicator_PaneDiamond_Left = "DockIndicator_PaneDiamond_Left";
		public const string DockIndicator_PaneDiamond_Right = "DockIndicator_PaneDiamond_Right";
		public const string DockIndicator_PaneDiamond_Top = "DockIndicator_PaneDiamond_Top";
		/// <summary>
		/// Panel indicator keys come in pairs, a plain key and an _Active key, for Bottom, Fill,
		/// Left, Right and Top, giving ten keys.
		/// </summary>
		public const string DockIndicator_PanelBottom = "DockIndicator_PanelBottom";
		public const string DockIndicator_PanelBottom_Active = "DockIndicator_PanelBottom_Active";
		public const string DockIndicator_PanelFill = "DockIndicator_PanelFill";
		public const string DockIndicator_PanelFill_Active = "DockIndicator_PanelFill_Active";
		public const string DockIndicator_PanelLeft = "DockIndicator_PanelLeft";
		public const string DockIndicator_PanelLeft_Active = "DockIndicator_PanelLeft_Active";
		public const string DockIndicator_PanelRight = "DockIndicator_PanelRight";
		public const string DockIndicator_PanelRight_Active = "DockIndicator_PanelRight_Active";
		public const string DockIndicator_PanelTop = "DockIndicator_PanelTop";
		public const string DockIndicator_PanelTop_Active = "DockIndicator_PanelTop_Active";
		/// <summary>
		/// DockIndicator_ToolTipText is the single tool tip key for the indicators.
		/// </summary>
		public const string DockIndicator_ToolTipText = "DockIndicator_ToolTipText";
		/// <summary>
		/// DockPane keys mix command labels such as AutoHide, Close and Dock with message keys
		/// ending in InvalidValue, Null and InvalidIndex.
		/// </summary>
		public const string DockPane_ActiveContent_InvalidValue = "DockPane_ActiveContent_InvalidValue";
		public const string DockPane_AutoHide = "DockPane_AutoHide";
		public const string DockPane_Close = "DockPane_Close";
		public const string DockPane_Constructor_NullContent = "DockPane_Constructor_NullContent";
		public const string DockPane_Constructor_NullDockPanel = "DockPane_Constructor_NullDockPanel";
		public const string DockPane_Dock = "DockPane_Dock";
		/// <summary>
		/// Five DockTo message keys: InvalidContainer, NoPrevPane, NullContainer, NullPrevPane and
		/// SelfPrevPane, one per failing case.
		/// </summary>
		public const string DockPane_DockTo_InvalidContainer = "DockPane_DockTo_InvalidContainer";
		public const string DockPane_DockTo_NoPrevPane = "DockPane_DockTo_NoPrevPane";
		public const string DockPane_DockTo_NullContainer = "DockPane_DockTo_NullContainer";
		public const string DockPane_DockTo_NullPrevPane = "DockPane_DockTo_NullPrevPane";
		public const string DockPane_DockTo_SelfPrevPane = "DockPane_DockTo_SelfPrevPane";
		public const string DockPane_FloatWindow_InvalidValue = "DockPane_FloatWindow_InvalidValue";
		public const string DockPane_Option = "DockPane_Option";
		public const string DockPane_OptionOverflow = "DockPane_OptionOverflow";
		/// <summary>
		/// SetContentIndex has two keys, one for invalid content and one for an invalid index.
		/// </summary>
		public const string DockPane_SetContentIndex_InvalidContent = "DockPane_SetContentIndex_InvalidContent";
		public const string DockPane_SetContentIndex_InvalidIndex = "DockPane_SetContentIndex_InvalidIndex";
		public const string DockPane_SetDockState_InvalidState = "DockPane_SetDockState_InvalidState";
		/// <summary>
		/// Caption tool tip keys for the AutoHide, Close and Options buttons.
		/// </summary>
		public const string DockPaneCaption_ToolTipAutoHide = "DockPaneCaption_ToolTipAutoHide";
		public const string DockPaneCaption_ToolTipClose = "DockPaneCaption_ToolTipClose";
		public const string DockPaneCaption_ToolTipOptions = "DockPaneCaption_ToolTipOptions";
		/// <summary>
		/// DockPanel keys for event and property descriptions keep the _Description suffix like the
		/// DockContent keys.
		/// </summary>
		public const string DockPanel_ActiveAutoHideContent_InvalidValue = "DockPanel_ActiveAutoHideContent_InvalidValue";
		public const string DockPanel_ActiveContentChanged_Description = "DockPanel_ActiveContentChanged_Description";
		public const string DockPanel_ActiveDocumentChanged_Description = "DockPanel_ActiveDocumentChanged_Description";
		public const string DockPanel_ActivePaneChanged_Description = "DockPanel_ActivePaneChanged_Description";
		public const string DockPanel_AllowEndUserDocking_Description = "DockPanel_AllowEndUserDocking_Description";
		public const string DockPanel_AllowEndUserNestedDocking_Description = "DockPanel_AllowEndUserNestedDocking_Description";
		public const string DockPanel_ContentAdded_Description = "DockPanel_ContentAdded_Description";
		public const string DockPanel_ContentRemoved_Description = "DockPanel_ContentRemoved_Description";
		public const string DockPanel_DefaultFloatWindowSize_Description = "DockPanel_DefaultFloatWindowSize_Description";
		public const string DockPanel_Description = "DockPanel_Description";
		public const string DockPanel_DockBottomPortion_Description = "DockPanel_DockBottomPortion_Description";
		public const string DockPanel_DockLeftPortion_Description = "DockPanel_DockLeftPortion_Description";
		public const string DockPanel_DockPanelSkin = "DockPanel_DockPanelSkin";
		public const string DockPanel_DockRightPortion_Description = "DockPanel_DockRightPortion_Description";
		public const string DockPanel_DockTopPortion_Description = "DockPanel_DockTopPortion_Description";
		public const string DockPanel_DocumentStyle_Description = "DockPanel_DocumentStyle_Description";
		public const string DockPanel_DocumentTabStripLocation = "DockPanel_DocumentTabStripLocation";
		/// <summary>
		/// Three LoadFromXml message keys: AlreadyInitialized, InvalidFormatVersion and
		/// InvalidXmlFormat; no XML is read here.
		/// </summary>
		public const string DockPanel_LoadFromXml_AlreadyInitialized = "DockPanel_LoadFromXml_AlreadyInitialized";
		public const string DockPanel_LoadFromXml_InvalidFormatVersion = "DockPanel_LoadFromXml_InvalidFormatVersion";
		public const string DockPanel_LoadFromXml_InvalidXmlFormat = "DockPanel_LoadFromXml_InvalidXmlFormat";
		public const string DockPanel_ParentForm_Invalid = "DockPanel_ParentForm_Invalid";
		/// <summary>
		/// Two numbered XmlFileComment keys, 1 and 2, kept as separate lookups.
		/// </summary>
		public const string DockPanel_Persistor_XmlFileComment1 = "DockPanel_Persistor_XmlFileComment1";
		public const string DockPanel_Persistor_XmlFileComment2 = "DockPanel_Persistor_XmlFileComment2";
		public const string DockPanel_RightToLeftLayout_Description = "DockPanel_RightToLeftLayout_Description";
		/// <summary>
		/// SetPaneIndex has an InvalidIndex and an InvalidPane key here and a matching pair under
		/// FloatWindow below; the prefixes keep them distinct.
		/// </summary>
		public const string DockPanel_SetPaneIndex_InvalidIndex = "DockPanel_SetPaneIndex_InvalidIndex";
		public const string DockPanel_SetPaneIndex_InvalidPane = "DockPanel_SetPaneIndex_InvalidPane";
		public const string DockPanel_ShowDocumentIcon_Description = "DockPanel_ShowDocumentIcon_Description";
		/// <summary>
		/// Tool tip keys for the close button and window list of the pane strip.
		/// </summary>
		public const string DockPaneStrip_ToolTipClose = "DockPaneStrip_ToolTipClose";
		public const string DockPaneStrip_ToolTipWindowList = "DockPaneStrip_ToolTipWindowList";
		/// <summary>
		/// FloatWindow message keys: one for a null dock panel in the constructor and two for
		/// SetPaneIndex.
		/// </summary>
		public const string FloatWindow_Constructor_NullDockPanel = "FloatWindow_Constructor_NullDockPanel";
		public const string FloatWindow_SetPaneIndex_InvalidIndex = "FloatWindow_SetPaneIndex_InvalidIndex";
		public const string FloatWindow_SetPaneIndex_InvalidPane = "FloatWindow_SetPaneIndex_InvalidPane";
		/// <summary>
		/// IDockDragSource_DockTo_InvalidPanel is the last key; new keys can go anywhere in the
		/// class because position does not matter.
		/// </summary>
		public const string IDockDragSource_DockTo_InvalidPanel = "IDockDragSource_DockTo_InvalidPanel";
	}
}
