/*
 * Holds the fixed texts and numbers that the rest of the program reads by name. The class has no
 * methods and no state beyond these fields. The strings cover XML element and attribute keys,
 * readable UI labels, command descriptions, display numbers, value and reply format strings,
 * bit-mask pictures and long help texts, most of them keyed by a command number inside the field
 * name. The numbers cover frame bytes, command codes, memory-bank offsets, bit flags, and the
 * ranges for addresses, groups, scenes and ports. Fields marked const are copied into each caller
 * when it is compiled, while the static fields are read at run time and any code can reassign
 * them.
 */
using System;
using System.Runtime.InteropServices;

namespace Common
{
    /// <summary>
    /// Every member is public and either const or static, so no instance is ever created and
    /// callers write Const.Member. A changed const value reaches another assembly only after that
    /// assembly is rebuilt, because the compiler copies the literal into each use. A changed static
    /// value reaches every reader at once, and an assignment from anywhere in the program changes
    /// it for all other readers too.
    /// </summary>
    public class Const
    {
        // XML Key for container element, XML Key for element. These must be unique
// ReSharper disable InconsistentNaming
        public const string XML_PersistentVariablesConfigContainer = "PersistentVariablesConfigContainer";
        /// <summary>
        /// These are element names in saved XML, so a lookup by name only finds elements whose
        /// stored text equals the value exactly. Changing a value means that files written with the
        /// old text no longer match. The container key names the element that wraps the repeated
        /// PersistentVariablesConfig elements, and the same container-and-element pairing recurs
        /// throughout the class.
        /// </summary>
        public const string XML_PersistentVariablesConfig = "PersistentVariablesConfig";

        // Name of container element, readable Name of element in UI.
        public const string Name_PersistentVariablesConfigContainer = "Persistent Variables Confiuration";
        /// <summary>
        /// Each label pairs with the XML key of the same suffix. The XML_ value is the name stored
        /// in the file and the Name_ value is the text shown for that element, so the two can
        /// differ without affecting each other.
        /// </summary>
        public const string Name_PersistentVariablesConfig = "Persistent Variable";

        // Text resources
        public const string ResText = "ResText";
        /// <summary>
        /// Each value equals its own field name. A lookup that uses these keys therefore matches
        /// the literal words ResText and ResImage.
        /// </summary>
        public const string ResImage = "ResImage";

        /// <summary>
        /// Each language name is written in that language, for example Deutsch and Français rather
        /// than their English names. Each one pairs by suffix with a T_Culture_ value below.
        /// </summary>
        public const string T_Language_English = "English";
        public const string T_Language_French = "Français";
        public const string T_Language_German = "Deutsch";
        public const string T_Language_Italian = "Italiano";
        public const string T_Language_Spanish = "Español";

        /// <summary>
        /// These are culture names in the language-region form that .NET's CultureInfo accepts. For
        /// example, new CultureInfo(T_Culture_German) selects German as used in Germany, which
        /// drives number, date and resource selection for that thread. The strings must keep the
        /// hyphen and the case shown, or the lookup of the culture fails.
        /// </summary>
        public const string T_Culture_English = "en-US";
        public const string T_Culture_German = "de-DE";
        public const string T_Culture_French = "fr-FR";
        public const string T_Culture_Italian = "it-IT";
        public const string T_Culture_Spanish = "es-ES";
        public const string T_Culture_Portuguese = "pt-PT";

        /// <summary>
        /// These are short captions for message kinds. T_Separator is one fixed run of dashes used
        /// to divide blocks of text.
        /// </summary>
        public const string T_Attention = "Attention";
        public const string T_Info = "Info";
        public const string T_Separator = "------------------------------------------------------------";
        public const string T_Error = "Error";
        public const string T_Warning = "Warning";
        // ReSharper restore InconsistentNaming

        public const string T_ErrorInvalid = "??";
        /// <summary>
        /// These are short markers with no format slots, so they can be shown as they are without
        /// passing through String.Format.
        /// </summary>
        public const string T_ErrorPorts = "Ports!";

        /// <summary>
        /// Only None (0) and Magic (3) are defined. Zero is also the default value of any field of
        /// this type, so an unset field reads as None. The numbers differ from TypeProductId, where
        /// Magic is 1, so a cast from one enum to the other does not keep the meaning. For example,
        /// (TypeProductId)TypeHardwareId.Magic is 3, and TypeProductId has no name for 3.
        /// </summary>
        public enum TypeHardwareId
        {
            None = 0,
            Magic = 3
        }

        /// <summary>
        /// The values run from 0 to 2, and an unset field reads as None. A cast from any other int,
        /// such as 3, still succeeds, but Enum.IsDefined(typeof(TypeProductId), 3) returns false. A
        /// check of that kind is the way to reject such values.
        /// </summary>
        public enum TypeProductId
        {
            None = 0,

            Magic = 1,

            Professional = 2
        }

        // Progress
// ReSharper disable InconsistentNaming
        public const string XML_Progress = "Progress";
        /// <summary>
        /// These are element keys for progress data and the data change log. The Name_ labels below
        /// reuse the same text for Progress and DataChangeLog, so for these two the stored name and
        /// the shown label are one string.
        /// </summary>
        public const string XML_DataChangeLog = "DataChangeLog";
        // ReSharper restore InconsistentNaming
        public const string XML_ControlInfo = "ControlInfo";
        /// <summary>
        /// The ControlInfo key pairs with the label Control, and its container pairs with the label
        /// Controls. Unlike Progress, the label and the key differ here.
        /// </summary>
        public const string XML_ControlInfoContainer = "ControlInfoContainer";
// ReSharper disable InconsistentNaming
        public const string Name_Progress = "Progress";
// ReSharper restore InconsistentNaming
        public const string Name_DataChangeLog = "DataChangeLog";
        public const string Name_ControlInfo = "Control";
        public const string Name_ControlInfoContainer = "Controls";

        // XML_Key for getting element names in XML file
        public const string XML_DaliUnitContainer = "DaliUnitContainer";
        /// <summary>
        /// These keys come in container-and-element pairs, for example DaliPortContainer around
        /// DaliPort and DaliItemContainer around DaliItem. The stored name is the string value, not
        /// the field name, so it is the value that must match the file.
        /// </summary>
        public const string XML_DaliUnitProperties = "DaliUnitProperties";
        public const string XML_DaliPortContainer = "DaliPortContainer";
        public const string XML_DaliPort = "DaliPort";
        public const string XML_DaliItemContainer = "DaliItemContainer";
        public const string XML_DaliItem = "DaliItem";
        public const string XML_MemoryBank = "MemoryBank";
        public const string XML_DaliDevice = "DaliDevice";
        public const string XML_DaliDeviceContainer = "DaliDeviceContainer";
        public const string XML_DaliMagic = "DaliMagic";
        /// <summary>
        /// The value ProfessionalUSB differs in case from the field name XML_ProfessionalUsb. XML
        /// names are case-sensitive, so any lookup must use this value exactly as written.
        /// </summary>
        public const string XML_ProfessionalUsb = "ProfessionalUSB";
        public const string XML_SwitchInternalPowerSupply = "SwitchInternalPowerSupply";
        
        public const string XML_Disk = "Disk";
        

        /// <summary>
        /// These adapter element keys pair with the Name_Adapter_ labels further down, for example
        /// Adapter_USB with USB-HID and Adapter_LAN with LAN-TCP/IP. The keys use underscores, and
        /// those characters are valid in XML names.
        /// </summary>
        public const string XML_Adapter_Base = "Adapter_Base";
        public const string XML_Adapter_USB = "Adapter_USB";
        public const string XML_Adapter_LAN = "Adapter_LAN";
        public const string XML_Adapter_Test = "Adapter_Test";

        /// <summary>
        /// There is one key per kind of log entry. Each key pairs with a Name_AdapterLog_ label
        /// below, for example AdapterLog_Ping with Ping and AdapterLog_DaliSequenceStep with
        /// SequenceStep. The XML key and the label must keep the same spelling as existing files
        /// use.
        /// </summary>
        public const string XML_AdapterLog_DaliEvent = "AdapterLog_DaliEvent";
        public const string XML_AdapterLog_DaliSequenceStep = "AdapterLog_DaliSequenceStep";
        public const string XML_AdapterLog_TextMesssage = "AdapterLog_TextMesssage";
        public const string XML_AdapterLog_Disk = "AdapterLog_Disk";
        public const string XML_AdapterLog_Updater = "AdapterLog_Updater";
        public const string XML_AdapterLog_Tester = "AdapterLog_Tester";
        public const string XML_AdapterLog_Configuration = "AdapterLog_Configuration";
        public const string XML_AdapterLog_Ping = "AdapterLog_Ping";
        

        /// <summary>
        /// The stored values BuildDP and BuildCT differ from the field names. Any comparison
        /// against a file or another string must therefore use these values, not the identifiers.
        /// </summary>
        public const string XML_BuildSyrovio = "BuildDP";
        public const string XML_BuildOEM = "BuildCT";

        // XML_Key for getting attribute names in XML file
        public const string XML_AddressingDaliDevice = "Device";
        /// <summary>
        /// From here on the keys name attributes carried on elements rather than the elements
        /// themselves. The values are plain words such as Device and AddressingBase, and attribute
        /// lookups are case-sensitive in the same way as element lookups.
        /// </summary>
        public const string XML_AddressingBase = "AddressingBase";
        
        /// <summary>
        /// These keys describe a saved file or device as a whole: checksum, creator, date,
        /// firmware, product, project name, size, updater and version. VersionMajor and
        /// VersionMinor hold a version in two parts, and Version holds it in one.
        /// </summary>
        public const string XML_Checksum = "Checksum";
        public const string XML_Comment = "Comment";
        public const string XML_Creator = "Creator";
        public const string XML_CreatorName = "CreatorName";
        public const string XML_Date = "Date";
        public const string XML_Firmware = "Firmware";
        public const string XML_FirmwareEntry = "FirmwareEntry";
        public const string XML_FirmwareEntryHW = "FirmwareEntryHW";
        public const string XML_Product = "Product";
        public const string XML_ProjectName = "ProjectName";
        public const string XML_Hardware = "Hardware";
        public const string XML_Name = "Name";
        public const string XML_NameBinary = "NameBinary";
        public const string XML_Number = "Number";
        /// <summary>
        /// XML_Schema1 and XML_Schema2 are the standard XML Schema instance attributes. xmlns:xsi
        /// declares the xsi prefix, and xsi:noNamespaceSchemaLocation names a schema for elements
        /// that have no namespace. The prefix declaration must be in scope on the same element or
        /// an enclosing one, or a parser rejects the xsi: attribute as using an undeclared prefix.
        /// </summary>
        public const string XML_Schema1 = "xsi:noNamespaceSchemaLocation";
        public const string XML_Schema2 = "xmlns:xsi";
        public const string XML_Size = "Size";
        public const string XML_Updater = "Updater";
        public const string XML_Version = "Version";
        public const string XML_VersionMajor = "VersionMajor";
        public const string XML_VersionMinor = "VersionMinor";

        // readable Names of elements in UI.
        public const string Name_DaliUnitContainer = "DaliUnitContainer";
        /// <summary>
        /// These are labels for the elements keyed above. Several of them differ from their keys:
        /// DaliUnitProperties is shown as Properties, DaliPortContainer as Ports and
        /// DaliItemContainer as DaliItems. Changing a label leaves the stored key unchanged.
        /// </summary>
        public const string Name_DaliUnitProperties = "Properties";
        public const string Name_DaliPortContainer = "Ports";
        public const string Name_DaliPort = "Port";
        public const string Name_DaliItemContainer = "DaliItems";
        public const string Name_DaliItem = "DaliItem";
        public const string Name_MemoryBank = "MemoryBank";
        public const string Name_DaliDevice = "DaliDevice";
        public const string Name_DaliDeviceContainer = "DaliDeviceContainer";

        /// <summary>
        /// These are adapter labels. The USB adapter is shown as USB-HID, the LAN adapter as
        /// LAN-TCP/IP and the test adapter as Test-Adapter.
        /// </summary>
        public const string Name_Disk = "Disk";
        public const string Name_Adapter_LAN = "LAN-TCP/IP";
        public const string Name_Adapter_USB = "USB-HID";
        public const string Name_Adapter_Test = "Test-Adapter";

        /// <summary>
        /// These are shorter labels for the AdapterLog_ keys; each drops the AdapterLog_ prefix.
        /// For example, AdapterLog_DaliSequenceStep is shown as SequenceStep and
        /// AdapterLog_Configuration as Configuration.
        /// </summary>
        public const string Name_AdapterLog_DaliEvent = "DaliEvent";
        public const string Name_AdapterLog_DaliSequenceStep = "SequenceStep";
        public const string Name_AdapterLog_TextMesssage = "TextMesssage";
        public const string Name_AdapterLog_Disk = "Disk";
        public const string Name_AdapterLog_Updater = "Updater";
        public const string Name_AdapterLog_Tester = "Tester";
        public const string Name_AdapterLog_Configuration = "Configuration";
        public const string Name_AdapterLog_Ping = "Ping";

        // readable Names of elements in UI.
        public const string Name_AddressingDaliDevice = "Device";
        /// <summary>
        /// These labels have the same text as the XML_Addressing values above, so for these two
        /// elements the key and the label read the same.
        /// </summary>
        public const string Name_AddressingBase = "AddressingBase";

 
        // Tags used during transfer, editing and documenting
        public const string T_Offline = "offline";
        /// <summary>
        /// The values are lower case. An ordinal comparison against Online or ONLINE would
        /// therefore fail, and a case-insensitive comparison is needed to treat those as equal.
        /// </summary>
        public const string T_Online = "online";
        public const string T_KeyFirmware = "NothingToDo #230364";

        /// <summary>
        /// Each description is keyed by the command number in its field name. Numbers 000 to 255
        /// are the second byte of an addressed command frame, and 256 and above are special
        /// commands. A suffix _0 to _8 marks the extended command of that device type, and the O
        /// and C prefixes mark two further command sets. Numbers without their own field here, for
        /// example 010 to 015, fall back to texts such as Cmd_Description_Reserved and
        /// Cmd_Description_Unknown.
        /// </summary>
        public const string Cmd_Description_000 = "Off";
        public const string Cmd_Description_001 = "Up";
        public const string Cmd_Description_002 = "Down";
        public const string Cmd_Description_003 = "Step Up";
        public const string Cmd_Description_004 = "Step Down";
        public const string Cmd_Description_005 = "Recall Max Level";
        public const string Cmd_Description_006 = "Recall Min Level";
        public const string Cmd_Description_007 = "Step Down And Off";
        public const string Cmd_Description_008 = "On And Step Up";
        public const string Cmd_Description_009 = "Enable DAPC Sequence";
        /// <summary>
        /// Go To Scene n is command 16 + n, so scene 7 is command 23, which is 0001 0111. The low
        /// nibble of the command byte is the scene number, as the XXXX in Cmd_HelpBitMask_016_031
        /// shows, and DALI_C_GoToScene_0 holds the base value 16. Two spaces before a one-digit
        /// scene number keep the column aligned with two-digit numbers.
        /// </summary>
        public const string Cmd_Description_016 = "Go To Scene  0";
        public const string Cmd_Description_017 = "Go To Scene  1";
        public const string Cmd_Description_018 = "Go To Scene  2";
        public const string Cmd_Description_019 = "Go To Scene  3";
        public const string Cmd_Description_020 = "Go To Scene  4";
        public const string Cmd_Description_021 = "Go To Scene  5";
        public const string Cmd_Description_022 = "Go To Scene  6";
        public const string Cmd_Description_023 = "Go To Scene  7";
        public const string Cmd_Description_024 = "Go To Scene  8";
        public const string Cmd_Description_025 = "Go To Scene  9";
        public const string Cmd_Description_026 = "Go To Scene 10";
        public const string Cmd_Description_027 = "Go To Scene 11";
        public const string Cmd_Description_028 = "Go To Scene 12";
        public const string Cmd_Description_029 = "Go To Scene 13";
        public const string Cmd_Description_030 = "Go To Scene 14";
        public const string Cmd_Description_031 = "Go To Scene 15";
        /// <summary>
        /// Reset (32) and the Store The DTR commands (42 to 47) act on a value first placed in the
        /// DTR with special command 257. Cmd_Help_032 says the reset takes effect only after the
        /// second reception, so a sender has to repeat it.
        /// </summary>
        public const string Cmd_Description_032 = "Reset";
        public const string Cmd_Description_033 = "Store Actual Level In The DTR";
        public const string Cmd_Description_042 = "Store The DTR As Max Level";
        public const string Cmd_Description_043 = "Store The DTR As Min Level";
        public const string Cmd_Description_044 = "Store The DTR As System Failure Level";
        public const string Cmd_Description_045 = "Store The DTR As Power On Level";
        public const string Cmd_Description_046 = "Store The DTR As Fade Time";
        public const string Cmd_Description_047 = "Store The DTR As Fade Rate";
        /// <summary>
        /// Store The DTR As Scene n is 64 + n and Remove From Scene n is 80 + n, so for scene 12
        /// the commands are 76 and 92. Both Cmd_HelpBitMask_064_079 and Cmd_HelpBitMask_080_095 put
        /// the scene number in the low nibble.
        /// </summary>
        public const string Cmd_Description_064 = "Store The DTR As Scene  0";
        public const string Cmd_Description_065 = "Store The DTR As Scene  1";
        public const string Cmd_Description_066 = "Store The DTR As Scene  2";
        public const string Cmd_Description_067 = "Store The DTR As Scene  3";
        public const string Cmd_Description_068 = "Store The DTR As Scene  4";
        public const string Cmd_Description_069 = "Store The DTR As Scene  5";
        public const string Cmd_Description_070 = "Store The DTR As Scene  6";
        public const string Cmd_Description_071 = "Store The DTR As Scene  7";
        public const string Cmd_Description_072 = "Store The DTR As Scene  8";
        public const string Cmd_Description_073 = "Store The DTR As Scene  9";
        public const string Cmd_Description_074 = "Store The DTR As Scene 10";
        public const string Cmd_Description_075 = "Store The DTR As Scene 11";
        public const string Cmd_Description_076 = "Store The DTR As Scene 12";
        public const string Cmd_Description_077 = "Store The DTR As Scene 13";
        public const string Cmd_Description_078 = "Store The DTR As Scene 14";
        public const string Cmd_Description_079 = "Store The DTR As Scene 15";
        public const string Cmd_Description_080 = "Remove From Scene  0";
        public const string Cmd_Description_081 = "Remove From Scene  1";
        public const string Cmd_Description_082 = "Remove From Scene  2";
        public const string Cmd_Description_083 = "Remove From Scene  3";
        public const string Cmd_Description_084 = "Remove From Scene  4";
        public const string Cmd_Description_085 = "Remove From Scene  5";
        public const string Cmd_Description_086 = "Remove From Scene  6";
        public const string Cmd_Description_087 = "Remove From Scene  7";
        public const string Cmd_Description_088 = "Remove From Scene  8";
        public const string Cmd_Description_089 = "Remove From Scene  9";
        public const string Cmd_Description_090 = "Remove From Scene 10";
        public const string Cmd_Description_091 = "Remove From Scene 11";
        public const string Cmd_Description_092 = "Remove From Scene 12";
        public const string Cmd_Description_093 = "Remove From Scene 13";
        public const string Cmd_Description_094 = "Remove From Scene 14";
        public const string Cmd_Description_095 = "Remove From Scene 15";
        /// <summary>
        /// Add To Group n is 96 + n and Remove From Group n is 112 + n, so group 10 gives commands
        /// 106 and 122. DALI_C_AddToGroup_0 and DALI_C_RemoveFromGroup_0 hold the bases 96 and 112.
        /// Group numbers run from 0 to 15, the same range as Group_Min and Group_Max.
        /// </summary>
        public const string Cmd_Description_096 = "Add To Group  0";
        public const string Cmd_Description_097 = "Add To Group  1";
        public const string Cmd_Description_098 = "Add To Group  2";
        public const string Cmd_Description_099 = "Add To Group  3";
        public const string Cmd_Description_100 = "Add To Group  4";
        public const string Cmd_Description_101 = "Add To Group  5";
        public const string Cmd_Description_102 = "Add To Group  6";
        public const string Cmd_Description_103 = "Add To Group  7";
        public const string Cmd_Description_104 = "Add To Group  8";
        public const string Cmd_Description_105 = "Add To Group  9";
        public const string Cmd_Description_106 = "Add To Group 10";
        public const string Cmd_Description_107 = "Add To Group 11";
        public const string Cmd_Description_108 = "Add To Group 12";
        public const string Cmd_Description_109 = "Add To Group 13";
        public const string Cmd_Description_110 = "Add To Group 14";
        public const string Cmd_Description_111 = "Add To Group 15";
        public const string Cmd_Description_112 = "Remove From Group  0";
        public const string Cmd_Description_113 = "Remove From Group  1";
        public const string Cmd_Description_114 = "Remove From Group  2";
        public const string Cmd_Description_115 = "Remove From Group  3";
        public const string Cmd_Description_116 = "Remove From Group  4";
        public const string Cmd_Description_117 = "Remove From Group  5";
        public const string Cmd_Description_118 = "Remove From Group  6";
        public const string Cmd_Description_119 = "Remove From Group  7";
        public const string Cmd_Description_120 = "Remove From Group  8";
        public const string Cmd_Description_121 = "Remove From Group  9";
        public const string Cmd_Description_122 = "Remove From Group 10";
        public const string Cmd_Description_123 = "Remove From Group 11";
        public const string Cmd_Description_124 = "Remove From Group 12";
        public const string Cmd_Description_125 = "Remove From Group 13";
        public const string Cmd_Description_126 = "Remove From Group 14";
        public const string Cmd_Description_127 = "Remove From Group 15";
        /// <summary>
        /// Command 128 takes a new short address from the DTR. Command 129 opens memory for
        /// writing, and Cmd_Help_129 says that state ends when the same gear receives any command
        /// other than 275 or 129.
        /// </summary>
        public const string Cmd_Description_128 = "Store DTR As Short Address";
        public const string Cmd_Description_129 = "Enable Write Memory";
        /// <summary>
        /// Queries 144 to 197 answer with one byte or with Yes/No. The Cmd_Replay_ format of the
        /// same number, further down, renders each answer; for example, Cmd_Replay_151 renders the
        /// reply to Query Version Number.
        /// </summary>
        public const string Cmd_Description_144 = "Query Status";
        public const string Cmd_Description_145 = "Query Control Gear";
        public const string Cmd_Description_146 = "Query Lamp Failure";
        public const string Cmd_Description_147 = "Query Lamp Power On";
        public const string Cmd_Description_148 = "Query Limit Error";
        public const string Cmd_Description_149 = "Query Reset State";
        public const string Cmd_Description_150 = "Query Missing Short Address";
        public const string Cmd_Description_151 = "Query Version Number";
        public const string Cmd_Description_152 = "Query Content DTR";
        public const string Cmd_Description_153 = "Query Device Type";
        public const string Cmd_Description_154 = "Query Physical Minimum Level";
        public const string Cmd_Description_155 = "Query Power Failure";
        public const string Cmd_Description_156 = "Query Content DTR1";
        public const string Cmd_Description_157 = "Query Content DTR2";
        /// <summary>
        /// Level queries 160 to 164 answer with an arc power level. Their Cmd_Replay_ formats take
        /// a second argument {1} in addition to the raw level.
        /// </summary>
        public const string Cmd_Description_160 = "Query Actual Level";
        public const string Cmd_Description_161 = "Query Max Level";
        public const string Cmd_Description_162 = "Query Min Level";
        public const string Cmd_Description_163 = "Query Power On Level";
        public const string Cmd_Description_164 = "Query System Failure Level";
        public const string Cmd_Description_165 = "Query Fade-Time/Fade-Rate";
        /// <summary>
        /// Query Scene n Level is 176 + n, so scene 15 is command 191, which is 1011 1111, the top
        /// of the range that Cmd_HelpBitMask_176_191 describes.
        /// </summary>
        public const string Cmd_Description_176 = "Query Scene  0 Level";
        public const string Cmd_Description_177 = "Query Scene  1 Level";
        public const string Cmd_Description_178 = "Query Scene  2 Level";
        public const string Cmd_Description_179 = "Query Scene  3 Level";
        public const string Cmd_Description_180 = "Query Scene  4 Level";
        public const string Cmd_Description_181 = "Query Scene  5 Level";
        public const string Cmd_Description_182 = "Query Scene  6 Level";
        public const string Cmd_Description_183 = "Query Scene  7 Level";
        public const string Cmd_Description_184 = "Query Scene  8 Level";
        public const string Cmd_Description_185 = "Query Scene  9 Level";
        public const string Cmd_Description_186 = "Query Scene 10 Level";
        public const string Cmd_Description_187 = "Query Scene 11 Level";
        public const string Cmd_Description_188 = "Query Scene 12 Level";
        public const string Cmd_Description_189 = "Query Scene 13 Level";
        public const string Cmd_Description_190 = "Query Scene 14 Level";
        public const string Cmd_Description_191 = "Query Scene 15 Level";
        /// <summary>
        /// Commands 192 and 193 each return eight group bits, and together they cover groups 0 to
        /// 15. Commands 194 to 196 each return one byte of the 24-bit random address.
        /// </summary>
        public const string Cmd_Description_192 = "Query Groups 0-7";
        public const string Cmd_Description_193 = "Query Groups 8-15";
        public const string Cmd_Description_194 = "Query Random Address High";
        public const string Cmd_Description_195 = "Query Random Address Mid";
        public const string Cmd_Description_196 = "Query Random Address Low";
        public const string Cmd_Description_197 = "Read Memory Location";
        /// <summary>
        /// Numbers 256 and above are special commands, which carry their code in the first byte in
        /// place of an address. Number n maps to first byte 161 + 2 × (n − 256). For example, 258
        /// Initialise gives 165, which is 1010 0101, equal to DALI_Initialize and to the first byte
        /// of Cmd_HelpBitMask_258.
        /// </summary>
        public const string Cmd_Description_256 = "Terminate Special Commands";
        public const string Cmd_Description_257 = "Set Data Transfer Register (DTR)";
        public const string Cmd_Description_258 = "Initialise";
        /// <summary>
        /// Taken together, the help texts describe the search for gear. After Initialise, each gear
        /// takes a random 24-bit address (259). The sender sets a search address with 264 to 266
        /// and asks Compare (260), narrowing the search address until a single gear matches. It
        /// then programs that gear with 267 and removes it from later compares with 261.
        /// </summary>
        public const string Cmd_Description_259 = "Randomise";
        public const string Cmd_Description_260 = "Compare";
        public const string Cmd_Description_261 = "Withdraw";
        public const string Cmd_Description_264 = "Set Search Address High";
        public const string Cmd_Description_265 = "Set Search Address Mid";
        public const string Cmd_Description_266 = "Set Search Address Low";
        public const string Cmd_Description_267 = "Program Short Address";
        public const string Cmd_Description_268 = "Verify Short Address";
        public const string Cmd_Description_269 = "Query Short Address";
        /// <summary>
        /// According to Cmd_Help_270, Physical Selection disables the compare of search and random
        /// address. Selection then comes from disconnecting a lamp, and 267 and 269 act on the gear
        /// selected that way.
        /// </summary>
        public const string Cmd_Description_270 = "Physical Selection";
        /// <summary>
        /// Enable Device Type (272) carries the device type in its second byte. It must come before
        /// an extended command 224 to 255 for that type, and Cmd_Help_272 says it works without a
        /// preceding Initialise.
        /// </summary>
        public const string Cmd_Description_272 = "Enable Device Type";
        public const string Cmd_Description_273 = "Set Data Transfer Register 1 (DTR1)";
        public const string Cmd_Description_274 = "Set Data Transfer Register 2 (DTR2)";
        public const string Cmd_Description_275 = "Write Memory Location";
        /// <summary>
        /// Numbers 224 to 254 share one generic text. Once the device type is known, the suffixed
        /// entries below give the specific meaning of the same number; for example,
        /// Cmd_Description_241_6 is the LED Query Failure Status.
        /// </summary>
        public const string Cmd_Description_224 = "Query Application Extended Commands";
        public const string Cmd_Description_225 = "Query Application Extended Commands";
        public const string Cmd_Description_226 = "Query Application Extended Commands";
        public const string Cmd_Description_227 = "Query Application Extended Commands";
        public const string Cmd_Description_228 = "Query Application Extended Commands";
        public const string Cmd_Description_229 = "Query Application Extended Commands";
        public const string Cmd_Description_230 = "Query Application Extended Commands";
        public const string Cmd_Description_231 = "Query Application Extended Commands";
        public const string Cmd_Description_232 = "Query Application Extended Commands";
        public const string Cmd_Description_233 = "Query Application Extended Commands";
        public const string Cmd_Description_234 = "Query Application Extended Commands";
        public const string Cmd_Description_235 = "Query Application Extended Commands";
        public const string Cmd_Description_236 = "Query Application Extended Commands";
        public const string Cmd_Description_237 = "Query Application Extended Commands";
        public const string Cmd_Description_238 = "Query Application Extended Commands";
        public const string Cmd_Description_239 = "Query Application Extended Commands";
        public const string Cmd_Description_240 = "Query Application Extended Commands";
        public const string Cmd_Description_241 = "Query Application Extended Commands";
        public const string Cmd_Description_242 = "Query Application Extended Commands";
        public const string Cmd_Description_243 = "Query Application Extended Commands";
        public const string Cmd_Description_244 = "Query Application Extended Commands";
        public const string Cmd_Description_245 = "Query Application Extended Commands";
        public const string Cmd_Description_246 = "Query Application Extended Commands";
        public const string Cmd_Description_247 = "Query Application Extended Commands";
        public const string Cmd_Description_248 = "Query Application Extended Commands";
        public const string Cmd_Description_249 = "Query Application Extended Commands";
        public const string Cmd_Description_250 = "Query Application Extended Commands";
        public const string Cmd_Description_251 = "Query Application Extended Commands";
        public const string Cmd_Description_252 = "Query Application Extended Commands";
        public const string Cmd_Description_253 = "Query Application Extended Commands";
        public const string Cmd_Description_254 = "Query Application Extended Commands";
        /// <summary>
        /// Command 255 is named the same way for every device type. Cmd_Description_255_0 to
        /// Cmd_Description_255_8 repeat it, each with its own device prefix.
        /// </summary>
        public const string Cmd_Description_255 = "Query Extended Version Number";

        /// <summary>
        /// This entry is the device-type 0 form of command 255. A lookup that combines the number
        /// with the type 0 suffix lands here rather than on the generic entry above.
        /// </summary>
        public const string Cmd_Description_255_0 = "Device Fluorescent Lamps: Query Extended Version Number";
        
        /// <summary>
        /// These are extended commands for device type 1, which apply only after Enable Device Type
        /// with the value 1 (Cmd_Description_272_1). The suffix is the device type, not a scene or
        /// group number, and the same number means something else under another suffix.
        /// </summary>
        public const string Cmd_Description_224_1 = "Device Emergency: Rest";
        public const string Cmd_Description_225_1 = "Device Emergency: Inhibit";
        public const string Cmd_Description_226_1 = "Device Emergency: Re-Light/Reset Inhibit";
        public const string Cmd_Description_227_1 = "Device Emergency: Start Function Test";
        public const string Cmd_Description_228_1 = "Device Emergency: Start Duration Test";
        public const string Cmd_Description_229_1 = "Device Emergency: Stop Test";
        public const string Cmd_Description_230_1 = "Device Emergency: Reset Function Test Done Flag";
        public const string Cmd_Description_231_1 = "Device Emergency: Reset Duration Test Done Flag";
        public const string Cmd_Description_232_1 = "Device Emergency: Reset Lamp Time";
        public const string Cmd_Description_233_1 = "Device Emergency: Store DTR As Emergency Level";
        public const string Cmd_Description_234_1 = "Device Emergency: Store Test Delay Timing High Byte";
        public const string Cmd_Description_235_1 = "Device Emergency: Store Test Delay Timing Low Byte";
        public const string Cmd_Description_236_1 = "Device Emergency: Store Function Test Interval";
        public const string Cmd_Description_237_1 = "Device Emergency: Store Duration Test Interval";
        public const string Cmd_Description_238_1 = "Device Emergency: Store Test Execution Timeout";
        public const string Cmd_Description_239_1 = "Device Emergency: Store Prolong Time";
        public const string Cmd_Description_240_1 = "Device Emergency: Start Identification";
        public const string Cmd_Description_241_1 = "Device Emergency: Query Battery Charge";
        public const string Cmd_Description_242_1 = "Device Emergency: Query Test Timing";
        public const string Cmd_Description_243_1 = "Device Emergency: Query Duration Test Result";
        public const string Cmd_Description_244_1 = "Device Emergency: Query Lamp Emergency Time";
        public const string Cmd_Description_245_1 = "Device Emergency: Query Lamp Total Operation Time";
        public const string Cmd_Description_246_1 = "Device Emergency: Query Emergency Level";
        public const string Cmd_Description_247_1 = "Device Emergency: Query Emergency Min Level";
        public const string Cmd_Description_248_1 = "Device Emergency: Query Emergency Max Level";
        public const string Cmd_Description_249_1 = "Device Emergency: Query Rated Duration";
        public const string Cmd_Description_250_1 = "Device Emergency: Query Emergency Mode";
        public const string Cmd_Description_251_1 = "Device Emergency: Query Feature";
        public const string Cmd_Description_252_1 = "Device Emergency: Query Failure Status";
        public const string Cmd_Description_253_1 = "Device Emergency: Query Emergency Status";
        public const string Cmd_Description_255_1 = "Device Emergency: Query Extended Version Number";
        public const string Cmd_Description_272_1 = "Device Emergency: Enable Device Type 1";

        /// <summary>
        /// Device type 2 uses only part of the range 224 to 255. The Cmd_Value_241_2 to
        /// Cmd_Value_253_2 formats further down render values for these same numbers.
        /// </summary>
        public const string Cmd_Description_224_2 = "Device Discharge Lamps: Reset HID Failure";
        public const string Cmd_Description_240_2 = "Device Discharge Lamps: Start Identification";
        public const string Cmd_Description_241_2 = "Device Discharge Lamps: Query Thermal Load";
        public const string Cmd_Description_242_2 = "Device Discharge Lamps: Query Thermal Overload Time High Byte";
        public const string Cmd_Description_243_2 = "Device Discharge Lamps: Query Thermal Overload Time Low Byte";
        public const string Cmd_Description_250_2 = "Device Discharge Lamps: Query Features";
        public const string Cmd_Description_251_2 = "Device Discharge Lamps: Query Actual HID Failure";
        public const string Cmd_Description_252_2 = "Device Discharge Lamps: Query Stored HID Failure";
        public const string Cmd_Description_253_2 = "Device Discharge Lamps: Query HID Status";
        public const string Cmd_Description_255_2 = "Device Discharge Lamps: Query Extended Version Number";
        public const string Cmd_Description_272_2 = "Device Discharge Lamps: Enable Device Type 2";

        /// <summary>
        /// Under device type 3, commands 224 to 226 act and 240 to 251 query. The same numbers mean
        /// other things under type 4 or type 6, so any lookup needs both the number and the type
        /// suffix.
        /// </summary>
        public const string Cmd_Description_224_3 = "Device Halogen: Reference System Power";
        public const string Cmd_Description_225_3 = "Device Halogen: Enable Current Protector";
        public const string Cmd_Description_226_3 = "Device Halogen: Disable Current Protector";
        public const string Cmd_Description_240_3 = "Device Halogen: Query Features";
        public const string Cmd_Description_241_3 = "Device Halogen: Query Failure Status";
        public const string Cmd_Description_242_3 = "Device Halogen: Query Short Circuit";
        public const string Cmd_Description_243_3 = "Device Halogen: Query Open Circuit";
        public const string Cmd_Description_244_3 = "Device Halogen: Query Load Decrease";
        public const string Cmd_Description_245_3 = "Device Halogen: Query Load Increase";
        public const string Cmd_Description_246_3 = "Device Halogen: Query Current Protector Active";
        public const string Cmd_Description_247_3 = "Device Halogen: Query Thermal Shut Down";
        public const string Cmd_Description_248_3 = "Device Halogen: Query Thermal Overload";
        public const string Cmd_Description_249_3 = "Device Halogen: Query Reference Running";
        public const string Cmd_Description_250_3 = "Device Halogen: Query Reference Measurement Failed";
        public const string Cmd_Description_251_3 = "Device Halogen: Query Current Protector Enabled";
        public const string Cmd_Description_255_3 = "Device Halogen: Query Extended Version Number";
        public const string Cmd_Description_272_3 = "Device Halogen: Enable Device Type 3";

        /// <summary>
        /// For device type 4, the replies to 238 through 255 have Cmd_Replay_..._4 formats further
        /// down. Reference Running (249) and Reference Measurement Failed (250) print {0} alone,
        /// while the others add the hex form.
        /// </summary>
        public const string Cmd_Description_224_4 = "Device Incandescent Lamps: Reference System Power";
        public const string Cmd_Description_225_4 = "Device Incandescent Lamps: Select Dimming Curve";
        public const string Cmd_Description_238_4 = "Device Incandescent Lamps: Query Dimming Curve";
        public const string Cmd_Description_239_4 = "Device Incandescent Lamps: Query Dimmer Status";
        public const string Cmd_Description_240_4 = "Device Incandescent Lamps: Query Features";
        public const string Cmd_Description_241_4 = "Device Incandescent Lamps: Query Failure Status";
        public const string Cmd_Description_242_4 = "Device Incandescent Lamps: Query Dimmer Temperature";
        public const string Cmd_Description_243_4 = "Device Incandescent Lamps: Query RMS Supply Voltage";
        public const string Cmd_Description_244_4 = "Device Incandescent Lamps: Query Supply Frequency";
        public const string Cmd_Description_245_4 = "Device Incandescent Lamps: Query RMS Load Voltage";
        public const string Cmd_Description_246_4 = "Device Incandescent Lamps: Query RMS Load Current";
        public const string Cmd_Description_247_4 = "Device Incandescent Lamps: Query REAL Load Power";
        public const string Cmd_Description_248_4 = "Device Incandescent Lamps: Query Load Rating";
        public const string Cmd_Description_249_4 = "Device Incandescent Lamps: Query Reference Running";
        public const string Cmd_Description_250_4 = "Device Incandescent Lamps: Query Reference Measurement Failed";
        public const string Cmd_Description_255_4 = "Device Incandescent Lamps: Query Extended Version Number";
        public const string Cmd_Description_272_4 = "Device Incandescent Lamps: Enable Device Type 4";

        /// <summary>
        /// Under device type 5, commands 224 and 225 choose between a 1-10 V and a 0-10 V output
        /// range. Command 228 stores the DTR as the physical minimum, so the DTR must be set before
        /// it.
        /// </summary>
        public const string Cmd_Description_224_5 = "Device Converter: Set Output Range To 1-10 V";
        public const string Cmd_Description_225_5 = "Device Converter: Set Output Range To 0-10 V";
        public const string Cmd_Description_226_5 = "Device Converter: Switch On Internal Pull-Up";
        public const string Cmd_Description_227_5 = "Device Converter: Switch Off Internal Pull-Up";
        public const string Cmd_Description_228_5 = "Device Converter: Store DTR As Physical Minimum";
        public const string Cmd_Description_229_5 = "Device Converter: Select Dimming Curve";
        public const string Cmd_Description_230_5 = "Device Converter: Reset Converter Settings";
        public const string Cmd_Description_238_5 = "Device Converter: Query Dimming Curve";
        public const string Cmd_Description_239_5 = "Device Converter: Query Output Level";
        public const string Cmd_Description_240_5 = "Device Converter: Query Converter Features";
        public const string Cmd_Description_241_5 = "Device Converter: Query Failure Status";
        public const string Cmd_Description_242_5 = "Device Converter: Query Converter Status";
        public const string Cmd_Description_255_5 = "Device Converter: Query Extended Version Number";
        public const string Cmd_Description_272_5 = "Device Converter: Enable Device Type 5";

        /// <summary>
        /// Device type 6 uses nearly the whole range from 224 to 255. Command 228 stores the DTR as
        /// the fast fade time, so the DTR must be set first, and commands 253 and 254 read back the
        /// stored fast fade time and the minimum fast fade time.
        /// </summary>
        public const string Cmd_Description_224_6 = "Device LED: Reference System Power";
        public const string Cmd_Description_225_6 = "Device LED: Enable Current Protector";
        public const string Cmd_Description_226_6 = "Device LED: Disable Current Protector";
        public const string Cmd_Description_227_6 = "Device LED: Select Dimming Curve";
        public const string Cmd_Description_228_6 = "Device LED: Store DTR As Fast Fade Time";
        public const string Cmd_Description_237_6 = "Device LED: Query Gear Type";
        public const string Cmd_Description_238_6 = "Device LED: Query Dimming Curve";
        public const string Cmd_Description_239_6 = "Device LED: Query Possible Operating Modes";
        public const string Cmd_Description_240_6 = "Device LED: Query Features";
        public const string Cmd_Description_241_6 = "Device LED: Query Failure Status";
        public const string Cmd_Description_242_6 = "Device LED: Query Short Circuit";
        public const string Cmd_Description_243_6 = "Device LED: Query Open Circuit";
        public const string Cmd_Description_244_6 = "Device LED: Query Load Decrease";
        public const string Cmd_Description_245_6 = "Device LED: Query Load Increase";
        public const string Cmd_Description_246_6 = "Device LED: Query Current Protector Active";
        public const string Cmd_Description_247_6 = "Device LED: Query Thermal Shut Down";
        public const string Cmd_Description_248_6 = "Device LED: Query Thermal Overload";
        public const string Cmd_Description_249_6 = "Device LED: Query Reference Running";
        public const string Cmd_Description_250_6 = "Device LED: Query Reference Measurement Failed";
        public const string Cmd_Description_251_6 = "Device LED: Query Current Protector Enabled";
        public const string Cmd_Description_252_6 = "Device LED: Query Operatin Mode";
        public const string Cmd_Description_253_6 = "Device LED: Query Fast Fade Time";
        public const string Cmd_Description_254_6 = "Device LED: Query Min Fast Fade Time";
        public const string Cmd_Description_255_6 = "Device LED: Query Extended Version Number";
        public const string Cmd_Description_272_6 = "Device LED: Enable Device Type 6";

        /// <summary>
        /// Numbers 240 to 247 under device type 7 have the same values as the unsuffixed constants
        /// DALI_C_QueryFeature to DALI_C_QueryGearType further down. Commands 225 to 229 store the
        /// DTR as a threshold or hold-off time, so the DTR must be set first.
        /// </summary>
        public const string Cmd_Description_224_7 = "Device Switch: Reference System Power";
        public const string Cmd_Description_225_7 = "Device Switch: Store DTR as Up Switch-On Threshold";
        public const string Cmd_Description_226_7 = "Device Switch: Store DTR as Up Switch-Off Threshold";
        public const string Cmd_Description_227_7 = "Device Switch: Store DTR as Down Switch-On Threshold";
        public const string Cmd_Description_228_7 = "Device Switch: Store DTR as Down Switch-Off Threshold";
        public const string Cmd_Description_229_7 = "Device Switch: Store DTR as Error Hold-Off time";
        public const string Cmd_Description_240_7 = "Device Switch: Query Feature";
        public const string Cmd_Description_241_7 = "Device Switch: Query Switch Status";
        public const string Cmd_Description_242_7 = "Device Switch: Query Up Switch-On Threshold";
        public const string Cmd_Description_243_7 = "Device Switch: Query Up Switch-Off Threshold";
        public const string Cmd_Description_244_7 = "Device Switch: Query Down Switch-On Threshold";
        public const string Cmd_Description_245_7 = "Device Switch: Query Down Switch-Off Threshold";
        public const string Cmd_Description_246_7 = "Device Switch: Query Error Hold-Off time";
        public const string Cmd_Description_247_7 = "Device Switch: Query Gear Type";
        public const string Cmd_Description_249_7 = "Device Switch: Reference Running";
        public const string Cmd_Description_250_7 = "Device Switch: Reference Measurement Failed";
        public const string Cmd_Description_255_7 = "Device Switch: Query Extended Version Number";
        public const string Cmd_Description_272_7 = "Device Switch: Enable Device Type 7";

        /// <summary>
        /// The x and y coordinates and the colour temperature are 16-bit values that travel in DTR2
        /// and DTR1, as the texts say, so both registers must be set before command 224, 225 or
        /// 227. Mired is one million divided by kelvin: 250 Mired is 4000 K and 234 Mired is about
        /// 4274 K. That is why a 16 Mired step down raises the colour temperature, as command 228
        /// states.
        /// </summary>
        public const string Cmd_Description_224_8 = "Device Color: Set Temporary x-Coordinate (DTR2, DTR1)";
        public const string Cmd_Description_225_8 = "Device Color: Set Temporary y-Coordinate (DTR2, DTR1)";
        public const string Cmd_Description_226_8 = "Device Color: Activate xy-Coordinate";
        public const string Cmd_Description_227_8 = "Device Color: Set and activate Colortemp (Mired) (DTR2, DTR1)";
        public const string Cmd_Description_228_8 = "Device Color: Colortemp step up (Mired step down) (Mired-16)";
        public const string Cmd_Description_229_8 = "Device Color: Colortemp step down (Mired step up) (Mired+16)";
        public const string Cmd_Description_230_8 = "Device Color: Set TY";
        public const string Cmd_Description_231_8 = "Device Color: Set Primary N Dimlevel";
        public const string Cmd_Description_232_8 = "Device Color: x-Coordinate Step Up";
        public const string Cmd_Description_233_8 = "Device Color: x-Coordinate Step Down";
        public const string Cmd_Description_234_8 = "Device Color: y-Coordinate Step Up";
        public const string Cmd_Description_235_8 = "Device Color: y-Coordinate Step Down";
        public const string Cmd_Description_237_8 = "Device Color: Set RGB Dimlevel";
        public const string Cmd_Description_238_8 = "Device Color: Set WAF Dimlevel";
        public const string Cmd_Description_239_8 = "Device Color: Set Active Channel";
        public const string Cmd_Description_240_8 = "Device Color: Start Identification";
        public const string Cmd_Description_241_8 = "Device Color: Store xyTY-Coordinate Primary N";
        public const string Cmd_Description_242_8 = "Device Color: Store Colortemp Mired Min";
        public const string Cmd_Description_243_8 = "Device Color: Store Colortemp Mired Max";
        public const string Cmd_Description_244_8 = "Device Color: Assign Color To Active Channel";
        public const string Cmd_Description_245_8 = "Device Color: Start Auto Calibration";
        public const string Cmd_Description_246_8 = "Device Color: Store Color Scene Sequence";
        public const string Cmd_Description_247_8 = "Device Color: Query Gear Feature";
        public const string Cmd_Description_248_8 = "Device Color: Query Color Status";
        public const string Cmd_Description_249_8 = "Device Color: Query Color Type Features";
        public const string Cmd_Description_250_8 = "Device Color: Query Current Color Value (DTR)";
        public const string Cmd_Description_251_8 = "Device Color: Query Stored Color Type";
        public const string Cmd_Description_252_8 = "Device Color: Query Channel Status";
        public const string Cmd_Description_253_8 = "Device Color: Query Assigned Color";
        public const string Cmd_Description_254_8 = "Device Color: Query Stored Color Value (DTR)";
        public const string Cmd_Description_255_8 = "Device Color: Query Extended Version Number";
        public const string Cmd_Description_272_8 = "Device Color: Enable Device Type 8";

        /// <summary>
        /// This is a separate command set marked by the O prefix. Its display numbers are the
        /// Cmd_Number_O entries, and its value and reply formats are the Cmd_Value_O and
        /// Cmd_Replay_O entries, each pairing by the same suffix.
        /// </summary>
        public const string Cmd_Description_OInit_A = "Syrovio: Init Character A";
        public const string Cmd_Description_OInit_M = "Syrovio: Init Character M";
        public const string Cmd_Description_OInit_O = "Syrovio: Init Character O";
        public const string Cmd_Description_OInit_R = "Syrovio: Init Character R";
        public const string Cmd_Description_OInit_S = "Syrovio: Init Character S";
        public const string Cmd_Description_O1 = "Syrovio: Permanent Heating Off";
        public const string Cmd_Description_O2 = "Syrovio: Permanent Heating On";
        public const string Cmd_Description_O3 = "Syrovio: Exit";
        public const string Cmd_Description_O4 = "Syrovio: Query Factory Mode";
        public const string Cmd_Description_O5 = "Syrovio: Query Compare Cin Bytes";
        public const string Cmd_Description_O6 = "Syrovio: Force Save Data";
        public const string Cmd_Description_O8 = "Syrovio: Query Cin Byte 0";
        public const string Cmd_Description_O9 = "Syrovio: Query Cin Byte 1";
        public const string Cmd_Description_O10 = "Syrovio: Query Cin Byte 2";
        public const string Cmd_Description_O11 = "Syrovio: Query Cin Byte 3";
        public const string Cmd_Description_O12 = "Syrovio: Query Cin Byte 4";
        public const string Cmd_Description_O13 = "Syrovio: Query Cin Byte 5";
        public const string Cmd_Description_O14 = "Syrovio: Query Cin Byte 6";
        public const string Cmd_Description_O15 = "Syrovio: Query Cin Byte 7";
        public const string Cmd_Description_O16 = "Syrovio: Query Timer[dtr++]";
        /// <summary>
        /// O256 to O263 each set one search byte, labelled SCin0 to SCin7 in their value formats.
        /// O8 to O15 read the eight Cin bytes, and O5 asks whether they match, which Cmd_Replay_O5
        /// shows as (Cin = Search)?.
        /// </summary>
        public const string Cmd_Description_O256 = "Syrovio: Set Search Cin Byte 0";
        public const string Cmd_Description_O257 = "Syrovio: Set Search Cin Byte 1";
        public const string Cmd_Description_O258 = "Syrovio: Set Search Cin Byte 2";
        public const string Cmd_Description_O259 = "Syrovio: Set Search Cin Byte 3";
        public const string Cmd_Description_O260 = "Syrovio: Set Search Cin Byte 4";
        public const string Cmd_Description_O261 = "Syrovio: Set Search Cin Byte 5";
        public const string Cmd_Description_O262 = "Syrovio: Set Search Cin Byte 6";
        public const string Cmd_Description_O263 = "Syrovio: Set Search Cin Byte 7";
        public const string Cmd_Description_O264 = "Syrovio: Write Short Address";
        /// <summary>
        /// The O1000-range entries deal with controller memory: reading EEPROM, memory and buffer;
        /// selecting a page and an address (O1257, O1258); and writing (O1006, O1007, O1256). Their
        /// formats label the value as Byte, Buffer, Page or Addr.
        /// </summary>
        public const string Cmd_Description_O1000 = "Syrovio: Restart Controller";
        public const string Cmd_Description_O1001 = "Syrovio: Read EEPROM";
        public const string Cmd_Description_O1002 = "Syrovio: Read Memory";
        public const string Cmd_Description_O1003 = "Syrovio: Read Buffer";
        public const string Cmd_Description_O1004 = "Syrovio: Read Memory Page";
        public const string Cmd_Description_O1005 = "Syrovio: Read Memory Address";
        public const string Cmd_Description_O1006 = "Syrovio: Write EEPROM";
        public const string Cmd_Description_O1007 = "Syrovio: Write RAM";
        public const string Cmd_Description_O1008 = "Syrovio: Query Operation Time Counter";
        public const string Cmd_Description_O1016 = "Syrovio: Query Test Value";
        public const string Cmd_Description_O1032 = "Syrovio: Activate Test Step";
        public const string Cmd_Description_O1256 = "Syrovio: Write Buffer";
        public const string Cmd_Description_O1257 = "Syrovio: Select Memory Page";
        public const string Cmd_Description_O1258 = "Syrovio: Select Memory Address";

        /// <summary>
        /// Coupler command keys use 10000 plus the number of the gear command with the same
        /// meaning; for example, C10144 Query Status matches 144. Keys from 11000 upward hold the
        /// input-channel commands. The Cmd_Number_C entries drop the leading 10000, so C10012 is
        /// shown as Coupler 12 and C11001 as Coupler 1001.
        /// </summary>
        public const string Cmd_Description_CouplerSignal = "Coupler Signal";
        public const string Cmd_Description_C10012 = "Identify Devices";
        public const string Cmd_Description_C10013 = "Identify Selected Device";
        public const string Cmd_Description_C10032 = "Reset";
        public const string Cmd_Description_C10033 = "Delivery Reset";
        public const string Cmd_Description_C10039 = "Enable Signal";
        public const string Cmd_Description_C10040 = "Disable Signal";
        /// <summary>
        /// The numbers without the 10000 offset are the coupler codes further down.
        /// DALI_Coupler_C_EnableSignal is 39, DALI_Coupler_C_DisableSignal is 40,
        /// DALI_Coupler_C_StartSilenceMode is 41 and DALI_Coupler_C_StopSilenceMode is 42.
        /// </summary>
        public const string Cmd_Description_C10041 = "Start Silence Mode";
        public const string Cmd_Description_C10042 = "Stop Silence Mode";
        public const string Cmd_Description_C10128 = "Store Dtr As Short Address";
        public const string Cmd_Description_C10129 = "Enable Write Memory";
        public const string Cmd_Description_C10144 = "Query Status";
        public const string Cmd_Description_C10145 = "Query Input Device";
        public const string Cmd_Description_C10146 = "Query Device Error";
        public const string Cmd_Description_C10147 = "Query Signal Generation Enabled";
        public const string Cmd_Description_C10148 = "Query Quiescent Mode Enabled";
        public const string Cmd_Description_C10149 = "Query In The Loop";
        public const string Cmd_Description_C10150 = "Query Missing Short Address";
        public const string Cmd_Description_C10151 = "Query Version Number";
        public const string Cmd_Description_C10152 = "Query Content Dtr";
        public const string Cmd_Description_C10153 = "Query Plug And Play Type";
        public const string Cmd_Description_C10154 = "Query Channel Size";
        public const string Cmd_Description_C10155 = "Query Resolution";
        public const string Cmd_Description_C10156 = "Query Content DTR1";
        public const string Cmd_Description_C10157 = "Query Content DTR2";
        public const string Cmd_Description_C10158 = "Query Configuration Feature High";
        public const string Cmd_Description_C10159 = "Query Configuration Feature Low";
        /// <summary>
        /// C10160 to C10162 read event bytes. The replies for C10161 and C10162 both use the label
        /// Event Low.
        /// </summary>
        public const string Cmd_Description_C10160 = "Query Event High";
        public const string Cmd_Description_C10161 = "Query Event Latch";
        public const string Cmd_Description_C10162 = "Query Event (Only) Low";
        public const string Cmd_Description_C10194 = "Query Random Address (H)";
        public const string Cmd_Description_C10195 = "Query Random Address (M)";
        public const string Cmd_Description_C10196 = "Query Random Address (L)";
        public const string Cmd_Description_C10197 = "Read Memory Location";
        public const string Cmd_Description_C10256 = "Terminate Special Commands";
        public const string Cmd_Description_C10257 = "Set Data Transfer Register (DTR)";
        public const string Cmd_Description_C10258 = "Initialise";
        public const string Cmd_Description_C10259 = "Randomise";
        public const string Cmd_Description_C10260 = "Compare";
        public const string Cmd_Description_C10261 = "Withdraw";
        public const string Cmd_Description_C10264 = "Set Search Address High";
        public const string Cmd_Description_C10265 = "Set Search Address Mid";
        public const string Cmd_Description_C10266 = "Set Search Address Low";
        public const string Cmd_Description_C10267 = "Program Short Address";
        public const string Cmd_Description_C10268 = "Verify Short Address";
        public const string Cmd_Description_C10269 = "Query Short Address";
        public const string Cmd_Description_C10270 = "Physical Selection";
        public const string Cmd_Description_C10273 = "Set Data Transfer Register 1 (DTR1)";
        public const string Cmd_Description_C10274 = "Set Data Transfer Register 2 (DTR2)";
        public const string Cmd_Description_C10275 = "Write Memory Location";
        /// <summary>
        /// C11001 to C11017 line up with the DALI_C_CHN_ codes 193 to 209: key C11000 + k matches
        /// code 192 + k. For example, C11010 Query Channel State is 202, which is
        /// DALI_C_CHN_QueryChannelState.
        /// </summary>
        public const string Cmd_Description_C11001 = "Query Actual Input Value High";
        public const string Cmd_Description_C11002 = "Query Actual Input Value Low";
        public const string Cmd_Description_C11003 = "Set Display Value";
        public const string Cmd_Description_C11004 = "Query Display Value";
        public const string Cmd_Description_C11005 = "Store Configuration Id";
        public const string Cmd_Description_C11006 = "Query Configuration Id";
        public const string Cmd_Description_C11007 = "Query Plug and Play Type";
        public const string Cmd_Description_C11008 = "Query Resolution";
        public const string Cmd_Description_C11009 = "Query Configuration Feature";
        public const string Cmd_Description_C11010 = "Query Channel State";
        public const string Cmd_Description_C11011 = "Query Active Mode";
        public const string Cmd_Description_C11012 = "Query Signal Mode";
        public const string Cmd_Description_C11013 = "Query Input in the Loop";
        public const string Cmd_Description_C11014 = "Enable Active Mode";
        public const string Cmd_Description_C11015 = "Disable Active Mode";
        public const string Cmd_Description_C11016 = "Enable Signal Mode";
        public const string Cmd_Description_C11017 = "Disable Signal Mode";

        /// <summary>
        /// These are fallback texts. A direct arc power frame carries a level where other frames
        /// carry a command number, so it has this single description instead of a numbered one.
        /// Reserved and Unknown cover numbers that have no named command.
        /// </summary>
        public const string Cmd_Description_ArcPower = "Direct Arc Power Control";
        public const string Cmd_Description_Reserved = "Reserved";
        public const string Cmd_Description_Unknown = "Unknown command";
        public const string Cmd_Description_Sirius = "Sirius";
        public const string Cmd_Description_SiriusRGB = "SiriusRGB";

        /// <summary>
        /// These display numbers repeat the field's own number after a fixed prefix, for example
        /// O256 as 256. The OInit entries show a minus sign followed by the character in place of a
        /// number.
        /// </summary>
        public const string Cmd_Number_OInit_O = "Syrovio -O";
        public const string Cmd_Number_OInit_S = "Syrovio -S";
        public const string Cmd_Number_OInit_R = "Syrovio -R";
        public const string Cmd_Number_OInit_A = "Syrovio -A";
        public const string Cmd_Number_OInit_M = "Syrovio -M";
        public const string Cmd_Number_O1 = "Syrovio 1";
        public const string Cmd_Number_O2 = "Syrovio 2";
        public const string Cmd_Number_O3 = "Syrovio 3";
        public const string Cmd_Number_O4 = "Syrovio 4";
        public const string Cmd_Number_O5 = "Syrovio 5";
        public const string Cmd_Number_O6 = "Syrovio 6";
        public const string Cmd_Number_O8 = "Syrovio 8";
        public const string Cmd_Number_O9 = "Syrovio 9";
        public const string Cmd_Number_O10 = "Syrovio 10";
        public const string Cmd_Number_O11 = "Syrovio 11";
        public const string Cmd_Number_O12 = "Syrovio 12";
        public const string Cmd_Number_O13 = "Syrovio 13";
        public const string Cmd_Number_O14 = "Syrovio 14";
        public const string Cmd_Number_O15 = "Syrovio 15";
        public const string Cmd_Number_O16 = "Syrovio 16";
        public const string Cmd_Number_O256 = "Syrovio 256";
        public const string Cmd_Number_O257 = "Syrovio 257";
        public const string Cmd_Number_O258 = "Syrovio 258";
        public const string Cmd_Number_O259 = "Syrovio 259";
        public const string Cmd_Number_O260 = "Syrovio 260";
        public const string Cmd_Number_O261 = "Syrovio 261";
        public const string Cmd_Number_O262 = "Syrovio 262";
        public const string Cmd_Number_O263 = "Syrovio 263";
        public const string Cmd_Number_O264 = "Syrovio 264";
        public const string Cmd_Number_O1000 = "Syrovio 1000";
        public const string Cmd_Number_O1001 = "Syrovio 1001";
        public const string Cmd_Number_O1002 = "Syrovio 1002";
        public const string Cmd_Number_O1003 = "Syrovio 1003";
        public const string Cmd_Number_O1004 = "Syrovio 1004";
        public const string Cmd_Number_O1005 = "Syrovio 1005";
        public const string Cmd_Number_O1006 = "Syrovio 1006";
        public const string Cmd_Number_O1007 = "Syrovio 1007";
        public const string Cmd_Number_O1008 = "Syrovio 1008";
        public const string Cmd_Number_O1016 = "Syrovio 1016";
        public const string Cmd_Number_O1032 = "Syrovio 1032";
        public const string Cmd_Number_O1256 = "Syrovio 1256";
        public const string Cmd_Number_O1257 = "Syrovio 1257";
        public const string Cmd_Number_O1258 = "Syrovio 1258";

        /// <summary>
        /// These display numbers drop the leading 10000 from the field's number, so C10144 is shown
        /// as Coupler 144 and C11017 as Coupler 1017. The text shown is therefore not unique across
        /// coupler and gear lookups unless the Coupler prefix is kept.
        /// </summary>
        public const string Cmd_Number_CouplerSignal = "Coupler Signal";
        public const string Cmd_Number_C10012 = "Coupler 12";
        public const string Cmd_Number_C10013 = "Coupler 13";
        public const string Cmd_Number_C10032 = "Coupler 32";
        public const string Cmd_Number_C10033 = "Coupler 33";
        public const string Cmd_Number_C10034 = "Coupler 34";
        public const string Cmd_Number_C10039 = "Coupler 39";
        public const string Cmd_Number_C10040 = "Coupler 40";
        public const string Cmd_Number_C10041 = "Coupler 41";
        public const string Cmd_Number_C10042 = "Coupler 42";
        public const string Cmd_Number_C10128 = "Coupler 128";
        public const string Cmd_Number_C10129 = "Coupler 129";
        public const string Cmd_Number_C10144 = "Coupler 144";
        public const string Cmd_Number_C10145 = "Coupler 145";
        public const string Cmd_Number_C10146 = "Coupler 146";
        public const string Cmd_Number_C10147 = "Coupler 147";
        public const string Cmd_Number_C10148 = "Coupler 148";
        public const string Cmd_Number_C10149 = "Coupler 149";
        public const string Cmd_Number_C10150 = "Coupler 150";
        public const string Cmd_Number_C10151 = "Coupler 151";
        public const string Cmd_Number_C10152 = "Coupler 152";
        public const string Cmd_Number_C10153 = "Coupler 153";
        public const string Cmd_Number_C10154 = "Coupler 154";
        public const string Cmd_Number_C10155 = "Coupler 155";
        public const string Cmd_Number_C10156 = "Coupler 156";
        public const string Cmd_Number_C10157 = "Coupler 157";
        public const string Cmd_Number_C10158 = "Coupler 158";
        public const string Cmd_Number_C10159 = "Coupler 159";
        public const string Cmd_Number_C10160 = "Coupler 160";
        public const string Cmd_Number_C10161 = "Coupler 161";
        public const string Cmd_Number_C10162 = "Coupler 162";
        public const string Cmd_Number_C10194 = "Coupler 194";
        public const string Cmd_Number_C10195 = "Coupler 195";
        public const string Cmd_Number_C10196 = "Coupler 196";
        public const string Cmd_Number_C10197 = "Coupler 197";
        public const string Cmd_Number_C10256 = "Coupler 256";
        public const string Cmd_Number_C10257 = "Coupler 257";
        public const string Cmd_Number_C10258 = "Coupler 258";
        public const string Cmd_Number_C10259 = "Coupler 259";
        public const string Cmd_Number_C10260 = "Coupler 260";
        public const string Cmd_Number_C10261 = "Coupler 261";
        public const string Cmd_Number_C10264 = "Coupler 264";
        public const string Cmd_Number_C10265 = "Coupler 265";
        public const string Cmd_Number_C10266 = "Coupler 266";
        public const string Cmd_Number_C10267 = "Coupler 267";
        public const string Cmd_Number_C10268 = "Coupler 268";
        public const string Cmd_Number_C10269 = "Coupler 269";
        public const string Cmd_Number_C10270 = "Coupler 270";
        public const string Cmd_Number_C10273 = "Coupler 273";
        public const string Cmd_Number_C10274 = "Coupler 274";
        public const string Cmd_Number_C10275 = "Coupler 275";
        public const string Cmd_Number_C11001 = "Coupler 1001";
        public const string Cmd_Number_C11002 = "Coupler 1002";
        public const string Cmd_Number_C11003 = "Coupler 1003";
        public const string Cmd_Number_C11004 = "Coupler 1004";
        public const string Cmd_Number_C11005 = "Coupler 1005";
        public const string Cmd_Number_C11006 = "Coupler 1006";
        public const string Cmd_Number_C11007 = "Coupler 1007";
        public const string Cmd_Number_C11008 = "Coupler 1008";
        public const string Cmd_Number_C11009 = "Coupler 1009";
        public const string Cmd_Number_C11010 = "Coupler 1010";
        public const string Cmd_Number_C11011 = "Coupler 1011";
        public const string Cmd_Number_C11012 = "Coupler 1012";
        public const string Cmd_Number_C11013 = "Coupler 1013";
        public const string Cmd_Number_C11014 = "Coupler 1014";
        public const string Cmd_Number_C11015 = "Coupler 1015";
        public const string Cmd_Number_C11016 = "Coupler 1016";
        public const string Cmd_Number_C11017 = "Coupler 1017";

        /// <summary>
        /// These fallback display numbers pair by name with Cmd_Description_ArcPower,
        /// Cmd_Description_Reserved and Cmd_Description_Unknown.
        /// </summary>
        public const string Cmd_Number_ArcPower = "Arc Power";
        public const string Cmd_Number_Reserved = "Reserved";
        public const string Cmd_Number_Unknown = "Unknown";

        /// <summary>
        /// Each entry names the value that a command stores or changes, keyed like the
        /// descriptions. Commands 064 to 079 and 080 to 095 both map to Scene 0 to 15, and 096 to
        /// 111 and 112 to 127 both map to Group 0 to 15, because storing, removing, adding and
        /// removing name the same kind of target.
        /// </summary>
        public const string Cmd_ValueName_033 = "DTR";
        public const string Cmd_ValueName_042 = "Max Level";
        public const string Cmd_ValueName_043 = "Min Level";
        public const string Cmd_ValueName_044 = "Failure Level";
        public const string Cmd_ValueName_045 = "Power On Level";
        public const string Cmd_ValueName_046 = "Fade Time";
        public const string Cmd_ValueName_047 = "Fade Rate";
        public const string Cmd_ValueName_064 = "Scene 0";
        public const string Cmd_ValueName_065 = "Scene 1";
        public const string Cmd_ValueName_066 = "Scene 2";
        public const string Cmd_ValueName_067 = "Scene 3";
        public const string Cmd_ValueName_068 = "Scene 4";
        public const string Cmd_ValueName_069 = "Scene 5";
        public const string Cmd_ValueName_070 = "Scene 6";
        public const string Cmd_ValueName_071 = "Scene 7";
        public const string Cmd_ValueName_072 = "Scene 8";
        public const string Cmd_ValueName_073 = "Scene 9";
        public const string Cmd_ValueName_074 = "Scene 10";
        public const string Cmd_ValueName_075 = "Scene 11";
        public const string Cmd_ValueName_076 = "Scene 12";
        public const string Cmd_ValueName_077 = "Scene 13";
        public const string Cmd_ValueName_078 = "Scene 14";
        public const string Cmd_ValueName_079 = "Scene 15";
        public const string Cmd_ValueName_080 = "Scene 0";
        public const string Cmd_ValueName_081 = "Scene 1";
        public const string Cmd_ValueName_082 = "Scene 2";
        public const string Cmd_ValueName_083 = "Scene 3";
        public const string Cmd_ValueName_084 = "Scene 4";
        public const string Cmd_ValueName_085 = "Scene 5";
        public const string Cmd_ValueName_086 = "Scene 6";
        public const string Cmd_ValueName_087 = "Scene 7";
        public const string Cmd_ValueName_088 = "Scene 8";
        public const string Cmd_ValueName_089 = "Scene 9";
        public const string Cmd_ValueName_090 = "Scene 10";
        public const string Cmd_ValueName_091 = "Scene 11";
        public const string Cmd_ValueName_092 = "Scene 12";
        public const string Cmd_ValueName_093 = "Scene 13";
        public const string Cmd_ValueName_094 = "Scene 14";
        public const string Cmd_ValueName_095 = "Scene 15";
        public const string Cmd_ValueName_096 = "Group 0";
        public const string Cmd_ValueName_097 = "Group 1";
        public const string Cmd_ValueName_098 = "Group 2";
        public const string Cmd_ValueName_099 = "Group 3";
        public const string Cmd_ValueName_100 = "Group 4";
        public const string Cmd_ValueName_101 = "Group 5";
        public const string Cmd_ValueName_102 = "Group 6";
        public const string Cmd_ValueName_103 = "Group 7";
        public const string Cmd_ValueName_104 = "Group 8";
        public const string Cmd_ValueName_105 = "Group 9";
        public const string Cmd_ValueName_106 = "Group 10";
        public const string Cmd_ValueName_107 = "Group 11";
        public const string Cmd_ValueName_108 = "Group 12";
        public const string Cmd_ValueName_109 = "Group 13";
        public const string Cmd_ValueName_110 = "Group 14";
        public const string Cmd_ValueName_111 = "Group 15";
        public const string Cmd_ValueName_112 = "Group 0";
        public const string Cmd_ValueName_113 = "Group 1";
        public const string Cmd_ValueName_114 = "Group 2";
        public const string Cmd_ValueName_115 = "Group 3";
        public const string Cmd_ValueName_116 = "Group 4";
        public const string Cmd_ValueName_117 = "Group 5";
        public const string Cmd_ValueName_118 = "Group 6";
        public const string Cmd_ValueName_119 = "Group 7";
        public const string Cmd_ValueName_120 = "Group 8";
        public const string Cmd_ValueName_121 = "Group 9";
        public const string Cmd_ValueName_122 = "Group 10";
        public const string Cmd_ValueName_123 = "Group 11";
        public const string Cmd_ValueName_124 = "Group 12";
        public const string Cmd_ValueName_125 = "Group 13";
        public const string Cmd_ValueName_126 = "Group 14";
        public const string Cmd_ValueName_127 = "Group 15";
        public const string Cmd_ValueName_128 = "Address";

        /// <summary>
        /// These are composite format strings for String.Format. {0} prints the value in decimal
        /// and 0x{0:X} prints the same value in upper-case hex without padding, so 200 gives "200
        /// (0xC8)" and 10 gives "10 (0xA)". Cmd_Value_ArcPower also needs a second argument {1},
        /// and String.Format throws FormatException when it is given only one.
        /// </summary>
        public const string Cmd_Value_ArcPower = "Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Value_257 = "DTR = {0} (0x{0:X})";
        public const string Cmd_Value_264 = "High = {0} (0x{0:X})";
        public const string Cmd_Value_265 = "Mid = {0} (0x{0:X})";
        public const string Cmd_Value_266 = "Low = {0} (0x{0:X})";
        /// <summary>
        /// The address formats print decimal only. In the frame for 267 and 268 the address sits in
        /// the 0AAA AAA1 form, so address 5 travels as 0000 1011, which is 11, and 11 &gt;&gt; 1
        /// gives back 5. The placeholder prints whichever of these numbers is passed.
        /// </summary>
        public const string Cmd_Value_267 = "Address = {0}";
        public const string Cmd_Value_268 = "Address = {0}";
        public const string Cmd_Value_272 = "Type = {0}";
        public const string Cmd_Value_273 = "DTR1 = {0} (0x{0:X})";
        public const string Cmd_Value_274 = "DTR2 = {0} (0x{0:X})";
        public const string Cmd_Value_275 = "Byte = {0} (0x{0:X})";
        public const string Cmd_Value_241_2 = "Load = {0} (0x{0:X})";
        public const string Cmd_Value_242_2 = "High = {0} (0x{0:X})";
        public const string Cmd_Value_243_2 = "Low = {0} (0x{0:X})";
        public const string Cmd_Value_250_2 = "Features = {0} (0x{0:X})";
        public const string Cmd_Value_251_2 = "Actual Failure = {0} (0x{0:X})";
        public const string Cmd_Value_252_2 = "Failure = {0} (0x{0:X})";
        public const string Cmd_Value_253_2 = "Status = {0} (0x{0:X})";

        // Dali 252 Color Control
        public const string Cmd_Value_247_8 = "{0} (0x{0:X})";
        /// <summary>
        /// These formats are identical and carry no label, so each one prints only the number and
        /// its hex form. Cmd_Value_255_8 has no placeholder at all, so String.Format returns it
        /// unchanged and ignores any argument.
        /// </summary>
        public const string Cmd_Value_248_8 = "{0} (0x{0:X})";
        public const string Cmd_Value_249_8 = "{0} (0x{0:X})";
        public const string Cmd_Value_250_8 = "{0} (0x{0:X})";
        public const string Cmd_Value_251_8 = "{0} (0x{0:X})";
        public const string Cmd_Value_252_8 = "{0} (0x{0:X})";
        public const string Cmd_Value_253_8 = "{0} (0x{0:X})";
        public const string Cmd_Value_254_8 = "{0} (0x{0:X})";
        public const string Cmd_Value_255_8 = "Color: Query Extended Version Number";
        /// <summary>
        /// {0:X2} pads to at least two hex digits, so 5 prints as "5 (0x05)", where the plain X
        /// used elsewhere gives 0x5. A value above 255 prints with more digits; it is never cut
        /// down to two.
        /// </summary>
        public const string Cmd_Value_CouplerSignal = "Value = {0} (0x{0:X2})";

        /// <summary>
        /// SCin0 to SCin7 label the eight search bytes set by O256 to O263, one format per byte.
        /// </summary>
        public const string Cmd_Value_O256 = "SCin0 = {0} (0x{0:X})";
        public const string Cmd_Value_O257 = "SCin1 = {0} (0x{0:X})";
        public const string Cmd_Value_O258 = "SCin2 = {0} (0x{0:X})";
        public const string Cmd_Value_O259 = "SCin3 = {0} (0x{0:X})";
        public const string Cmd_Value_O260 = "SCin4 = {0} (0x{0:X})";
        public const string Cmd_Value_O261 = "SCin5 = {0} (0x{0:X})";
        public const string Cmd_Value_O262 = "SCin6 = {0} (0x{0:X})";
        public const string Cmd_Value_O263 = "SCin7 = {0} (0x{0:X})";
        public const string Cmd_Value_O264 = "Address = {0} (0x{0:X})";
        public const string Cmd_Value_O1256 = "Buffer = {0} (0x{0:X})";
        public const string Cmd_Value_O1257 = "Page = {0} (0x{0:X})";
        public const string Cmd_Value_O1258 = "Addr = {0} (0x{0:X})";

        /// <summary>
        /// These have the same texts as Cmd_Value_257 to Cmd_Value_275, keyed by the coupler number
        /// 10000 + n, so a value prints the same for gear and for coupler commands.
        /// </summary>
        public const string Cmd_Value_C10257 = "DTR = {0} (0x{0:X})";
        public const string Cmd_Value_C10264 = "High = {0} (0x{0:X})";
        public const string Cmd_Value_C10265 = "Mid = {0} (0x{0:X})";
        public const string Cmd_Value_C10266 = "Low = {0} (0x{0:X})";
        public const string Cmd_Value_C10267 = "Address = {0}";
        public const string Cmd_Value_C10268 = "Address = {0}";
        public const string Cmd_Value_C10272 = "Type = {0}";
        public const string Cmd_Value_C10273 = "DTR1 = {0} (0x{0:X})";
        public const string Cmd_Value_C10274 = "DTR2 = {0} (0x{0:X})";
        public const string Cmd_Value_C10275 = "Byte = {0} (0x{0:X})";

        /// <summary>
        /// These are the reply formats; the field names use Replay. Yes/No queries such as 145 to
        /// 150 and 155 print {0} alone, so the argument is shown as given, and a bool prints as
        /// True or False.
        /// </summary>
        public const string Cmd_Replay_144 = "Status = {0} (0x{0:X})";
        public const string Cmd_Replay_145 = "Ballast (Communication ready) = {0}";
        public const string Cmd_Replay_146 = "Lamp Failure = {0}";
        public const string Cmd_Replay_147 = "Lamp Power On = {0}";
        public const string Cmd_Replay_148 = "Limit Error = {0}";
        public const string Cmd_Replay_149 = "Reset State = {0}";
        public const string Cmd_Replay_150 = "Missing Short Address = {0}";
        public const string Cmd_Replay_151 = "Version = {0} (0x{0:X})";
        public const string Cmd_Replay_152 = "DTR = {0} (0x{0:X})";
        public const string Cmd_Replay_153 = "Device Type = {0} (0x{0:X})";
        /// <summary>
        /// The level replies, 154, 160 to 164 and 176 to 191, require two arguments, and the second
        /// prints after the hex value inside the parentheses. Calling one of them with a single
        /// argument throws FormatException.
        /// </summary>
        public const string Cmd_Replay_154 = "Phys. Min Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_155 = "Power Failure = {0}";
        public const string Cmd_Replay_156 = "DTR1 = {0} (0x{0:X})";
        public const string Cmd_Replay_157 = "DTR2 = {0} (0x{0:X})";
        public const string Cmd_Replay_160 = "Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_161 = "Max Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_162 = "Min Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_163 = "Power On Level = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_164 = "System Failure Level = {0} (0x{0:X}, {1})";
        /// <summary>
        /// The answer byte packs the fade time into the high nibble and the fade rate into the low
        /// nibble, as Cmd_Help_165 states. A reply of 71 prints as "71 (0x47)", which means fade
        /// time 4 and fade rate 7. The format itself does not split the byte.
        /// </summary>
        public const string Cmd_Replay_165 = "Fade-Time + Fade-Rate = {0} (0x{0:X})";
        public const string Cmd_Replay_176 = "Scene[0] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_177 = "Scene[1] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_178 = "Scene[2] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_179 = "Scene[3] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_180 = "Scene[4] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_181 = "Scene[5] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_182 = "Scene[6] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_183 = "Scene[7] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_184 = "Scene[8] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_185 = "Scene[9] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_186 = "Scene[10] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_187 = "Scene[11] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_188 = "Scene[12] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_189 = "Scene[13] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_190 = "Scene[14] = {0} (0x{0:X}, {1})";
        public const string Cmd_Replay_191 = "Scene[15] = {0} (0x{0:X}, {1})";
        /// <summary>
        /// These replies print in hex only. With 192, a reply of 0x5 has bits 0 and 2 set, meaning
        /// groups 0 and 2; with 193 the same reply means groups 8 and 10, because there the LSB
        /// stands for group 8.
        /// </summary>
        public const string Cmd_Replay_192 = "Group 0-7 = 0x{0:X}";
        public const string Cmd_Replay_193 = "Group 8-15 = 0x{0:X}";
        /// <summary>
        /// The three replies make up one 24-bit address, computed as High × 65536 + Mid × 256 +
        /// Low. For example, 0x12, 0x34 and 0x56 give 0x123456, which is 1193046.
        /// </summary>
        public const string Cmd_Replay_194 = "Randowm High = {0} (0x{0:X})";
        public const string Cmd_Replay_195 = "Randowm Mid = {0} (0x{0:X})";
        public const string Cmd_Replay_196 = "Randowm Low = {0} (0x{0:X})";
        public const string Cmd_Replay_197 = "Value = {0} (0x{0:X})";
        /// <summary>
        /// Compare answers Yes when the gear's random address is less than or equal to the search
        /// address. The label "less equal" states that condition before the {0} answer.
        /// </summary>
        public const string Cmd_Replay_260 = "less equal - {0}";
        public const string Cmd_Replay_269 = "Address = {0}";
        public const string Cmd_Replay_275 = "Byte = {0} (0x{0:X})";

        /// <summary>
        /// These are replies to device type 4 queries. Every one shows decimal and hex except 249
        /// and 250, which print a single answer. Cmd_Replay_255_4 prints the extended version
        /// number.
        /// </summary>
        public const string Cmd_Replay_238_4 = "Dimming Curve = {0} (0x{0:X})";
        public const string Cmd_Replay_239_4 = "Dimmer Status = {0} (0x{0:X})";
        public const string Cmd_Replay_240_4 = "Feature 1 = {0} (0x{0:X})";
        public const string Cmd_Replay_241_4 = "Failure Status 1 = {0} (0x{0:X})";
        public const string Cmd_Replay_242_4 = "Dimmer Temperature = {0} (0x{0:X})";
        public const string Cmd_Replay_243_4 = "RMS Supply Voltage = {0} (0x{0:X})";
        public const string Cmd_Replay_244_4 = "Supply Frequency = {0} (0x{0:X})";
        public const string Cmd_Replay_245_4 = "RMS Load Voltage = {0} (0x{0:X})";
        public const string Cmd_Replay_246_4 = "RMS Load Current = {0} (0x{0:X})";
        public const string Cmd_Replay_247_4 = "Real Load Power = {0} (0x{0:X})";
        public const string Cmd_Replay_248_4 = "Load Rating = {0} (0x{0:X})";
        public const string Cmd_Replay_249_4 = "Reference Running = {0}";
        public const string Cmd_Replay_250_4 = "Reference Measurement Failed = {0}";
        public const string Cmd_Replay_255_4 = "Extended Version Number = {0} (0x{0:X})";

        // Dali 252 Color Control
        public const string Cmd_Replay_250_8 = "Value = {0} (0x{0:X})";

        /// <summary>
        /// These are replies for the O command set. O4 and O5 print a single answer after a
        /// question-style label, and O8 to O15 print one Cin byte each in decimal and hex.
        /// </summary>
        public const string Cmd_Replay_O4 = "In Factory Mode - {0}";
        public const string Cmd_Replay_O5 = "(Cin = Search)? - {0}";
        public const string Cmd_Replay_O8 = "CIN0 = {0} (0x{0:X})";
        public const string Cmd_Replay_O9 = "CIN1 = {0} (0x{0:X})";
        public const string Cmd_Replay_O10 = "CIN2 = {0} (0x{0:X})";
        public const string Cmd_Replay_O11 = "CIN3 = {0} (0x{0:X})";
        public const string Cmd_Replay_O12 = "CIN4 = {0} (0x{0:X})";
        public const string Cmd_Replay_O13 = "CIN5 = {0} (0x{0:X})";
        public const string Cmd_Replay_O14 = "CIN6 = {0} (0x{0:X})";
        public const string Cmd_Replay_O15 = "CIN7 = {0} (0x{0:X})";
        public const string Cmd_Replay_O16 = "[dtr] = {0} (0x{0:X})";
        public const string Cmd_Replay_O1001 = "Byte = {0} (0x{0:X})";
        public const string Cmd_Replay_O1002 = "Byte = {0} (0x{0:X})";
        public const string Cmd_Replay_O1003 = "Buffer = {0} (0x{0:X})";
        public const string Cmd_Replay_O1004 = "Page = {0} (0x{0:X})";
        public const string Cmd_Replay_O1005 = "Addr = {0} (0x{0:X})";
        public const string Cmd_Replay_O1008 = "Value = {0} (0x{0:X})";
        public const string Cmd_Replay_O1016 = "Value (high byte) = {0} (0x{0:X})";

        /// <summary>
        /// These have the same shape as the gear replies, with coupler wording; for example, C10145
        /// reads Coupler (Communication ready) where the gear text for 145 reads Ballast.
        /// </summary>
        public const string Cmd_Replay_C10144 = "Status = {0} (0x{0:X})";
        public const string Cmd_Replay_C10145 = "Coupler (Communication ready) = {0}";
        public const string Cmd_Replay_C10146 = "Device Error = {0}";
        public const string Cmd_Replay_C10147 = "Signal Enabled = {0}";
        public const string Cmd_Replay_C10148 = "Quiescent Mode Enabled = {0}";
        public const string Cmd_Replay_C10149 = "In the Loop = {0}";
        public const string Cmd_Replay_C10150 = "Missing Short Address = {0}";
        public const string Cmd_Replay_C10151 = "Version = {0} (0x{0:X})";
        public const string Cmd_Replay_C10152 = "DTR = {0} (0x{0:X})";
        public const string Cmd_Replay_C10153 = "Plug and Play Type = {0} (0x{0:X})";
        public const string Cmd_Replay_C10154 = "Channel Size = {0} (0x{0:X})";
        public const string Cmd_Replay_C10155 = "Resoultion = {0} (0x{0:X})";
        public const string Cmd_Replay_C10156 = "DTR1 = {0} (0x{0:X})";
        public const string Cmd_Replay_C10157 = "DTR2 = {0} (0x{0:X})";
        public const string Cmd_Replay_C10158 = "Feature High = {0} (0x{0:X})";
        public const string Cmd_Replay_C10159 = "Feature Low = {0} (0x{0:X})";
        public const string Cmd_Replay_C10160 = "Event High = {0} (0x{0:X})";
        public const string Cmd_Replay_C10161 = "Event Low = {0} (0x{0:X})";
        public const string Cmd_Replay_C10162 = "Event Low = {0} (0x{0:X})";
        public const string Cmd_Replay_C10194 = "Randowm High = {0} (0x{0:X})";
        public const string Cmd_Replay_C10195 = "Randowm Mid = {0} (0x{0:X})";
        public const string Cmd_Replay_C10196 = "Randowm Low = {0} (0x{0:X})";
        public const string Cmd_Replay_C10197 = "Memory Location = {0} (0x{0:X})";
        public const string Cmd_Replay_C10260 = "less equal - {0}";
        public const string Cmd_Replay_C10269 = "Address = {0}";
        public const string Cmd_Replay_C10275 = "Byte = {0} (0x{0:X})";

        /// <summary>
        /// These are replies for the input-channel queries C11001 to C11013. Commands that only set
        /// or enable something, such as C11003 or C11014, have no reply format.
        /// </summary>
        public const string Cmd_Replay_C11001 = "Input Value High = {0} (0x{0:X})";
        public const string Cmd_Replay_C11002 = "Input Value Low = {0} (0x{0:X})";
        public const string Cmd_Replay_C11004 = "Display Value = {0} (0x{0:X})";
        public const string Cmd_Replay_C11006 = "Configuration Id = {0} (0x{0:X})";
        public const string Cmd_Replay_C11007 = "Plug and Play Type = {0} (0x{0:X})";
        public const string Cmd_Replay_C11008 = "Resoultion = {0} (0x{0:X})";
        public const string Cmd_Replay_C11009 = "Feature = {0} (0x{0:X})";
        public const string Cmd_Replay_C11010 = "Channel State = {0} (0x{0:X})";
        public const string Cmd_Replay_C11011 = "Axctive Mode Enabled = {0}";
        public const string Cmd_Replay_C11012 = "Signal Enabled = {0}";
        public const string Cmd_Replay_C11013 = "In the Loop = {0}";
        
        /// <summary>
        /// These are bit pictures of the 16-bit forward frame, first byte then second byte. Y
        /// chooses between a short address (0) and a group (1), AAAAAA is the six-bit address, the
        /// trailing 1 of the first byte marks a command rather than a direct level, and the second
        /// byte is the command number. For example, command 5 to short address 10 is 0001 0101 0000
        /// 0101.
        /// </summary>
        public const string Cmd_HelpBitMask_000 = "YAAA AAA1 0000 0000";
        public const string Cmd_HelpBitMask_001 = "YAAA AAA1 0000 0001";
        public const string Cmd_HelpBitMask_002 = "YAAA AAA1 0000 0010";
        public const string Cmd_HelpBitMask_003 = "YAAA AAA1 0000 0011";
        public const string Cmd_HelpBitMask_004 = "YAAA AAA1 0000 0100";
        public const string Cmd_HelpBitMask_005 = "YAAA AAA1 0000 0101";
        public const string Cmd_HelpBitMask_006 = "YAAA AAA1 0000 0110";
        public const string Cmd_HelpBitMask_007 = "YAAA AAA1 0000 0111";
        public const string Cmd_HelpBitMask_008 = "YAAA AAA1 0000 1000";
        public const string Cmd_HelpBitMask_009 = "YAAA AAA1 0000 1001";
        /// <summary>
        /// A range of commands shares one mask with XXXX in the low nibble. Go To Scene 3, for
        /// instance, is 0001 0011, which is 19 = 16 + 3.
        /// </summary>
        public const string Cmd_HelpBitMask_016_031 = "YAAA AAA1 0001 XXXX";
        public const string Cmd_HelpBitMask_032 = "YAAA AAA1 0010 0000";
        public const string Cmd_HelpBitMask_033 = "YAAA AAA1 0010 0001";
        public const string Cmd_HelpBitMask_042 = "YAAA AAA1 0010 1010";
        public const string Cmd_HelpBitMask_043 = "YAAA AAA1 0010 1011";
        public const string Cmd_HelpBitMask_044 = "YAAA AAA1 0010 1100";
        public const string Cmd_HelpBitMask_045 = "YAAA AAA1 0010 1101";
        public const string Cmd_HelpBitMask_046 = "YAAA AAA1 0010 1110";
        public const string Cmd_HelpBitMask_047 = "YAAA AAA1 0010 1111";
        public const string Cmd_HelpBitMask_064_079 = "YAAA AAA1 0100 XXXX";
        public const string Cmd_HelpBitMask_080_095 = "YAAA AAA1 0101 XXXX";
        public const string Cmd_HelpBitMask_096_111 = "YAAA AAA1 0110 XXXX";
        public const string Cmd_HelpBitMask_112_127 = "YAAA AAA1 0111 XXXX";
        public const string Cmd_HelpBitMask_128 = "YAAA AAA1 1000 0000";
        public const string Cmd_HelpBitMask_129 = "YAAA AAA1 1000 0001";
        public const string Cmd_HelpBitMask_144 = "YAAA AAA1 1001 0000";
        public const string Cmd_HelpBitMask_145 = "YAAA AAA1 1001 0001";
        public const string Cmd_HelpBitMask_146 = "YAAA AAA1 1001 0010";
        public const string Cmd_HelpBitMask_147 = "YAAA AAA1 1001 0011";
        public const string Cmd_HelpBitMask_148 = "YAAA AAA1 1001 0100";
        public const string Cmd_HelpBitMask_149 = "YAAA AAA1 1001 0101";
        public const string Cmd_HelpBitMask_150 = "YAAA AAA1 1001 0110";
        public const string Cmd_HelpBitMask_151 = "YAAA AAA1 1001 0111";
        public const string Cmd_HelpBitMask_152 = "YAAA AAA1 1001 1000";
        public const string Cmd_HelpBitMask_153 = "YAAA AAA1 1001 1001";
        public const string Cmd_HelpBitMask_154 = "YAAA AAA1 1001 1010";
        public const string Cmd_HelpBitMask_155 = "YAAA AAA1 1001 1011";
        public const string Cmd_HelpBitMask_156 = "YAAA AAA1 1001 1100";
        public const string Cmd_HelpBitMask_157 = "YAAA AAA1 1001 1101";
        public const string Cmd_HelpBitMask_160 = "YAAA AAA1 1010 0000";
        public const string Cmd_HelpBitMask_161 = "YAAA AAA1 1010 0001";
        public const string Cmd_HelpBitMask_162 = "YAAA AAA1 1010 0010";
        public const string Cmd_HelpBitMask_163 = "YAAA AAA1 1010 0011";
        public const string Cmd_HelpBitMask_164 = "YAAA AAA1 1010 0100";
        public const string Cmd_HelpBitMask_165 = "YAAA AAA1 1010 0101";
        public const string Cmd_HelpBitMask_176_191 = "YAAA AAA1 1011 XXXX";
        public const string Cmd_HelpBitMask_192 = "YAAA AAA1 1100 0000";
        public const string Cmd_HelpBitMask_193 = "YAAA AAA1 1100 0001";
        public const string Cmd_HelpBitMask_194 = "YAAA AAA1 1100 0010";
        public const string Cmd_HelpBitMask_195 = "YAAA AAA1 1100 0011";
        public const string Cmd_HelpBitMask_196 = "YAAA AAA1 1100 0100";
        public const string Cmd_HelpBitMask_197 = "YAAA AAA1 1100 0101";
        /// <summary>
        /// 255 is the highest value the command byte can hold. Everything above it uses the
        /// special-command layout that follows.
        /// </summary>
        public const string Cmd_HelpBitMask_255 = "YAAA AAA1 1111 1111";
        /// <summary>
        /// Special commands put their code in the first byte and their data in the second. The
        /// first byte is odd and steps by two, from 161 for 256 up to 199 for 275; for example, 264
        /// is 161 + 16 = 177, which is 1011 0001. DALI_Terminate, DALI_Dtr, DALI_Initialize,
        /// DALI_PhysicalSelection, DALI_EnableDeviceType, DALI_Dtr1 and DALI_Dtr2 are these first
        /// bytes as numbers.
        /// </summary>
        public const string Cmd_HelpBitMask_256 = "1010 0001 0000 0000";
        public const string Cmd_HelpBitMask_257 = "1010 0011 XXXX XXXX";
        public const string Cmd_HelpBitMask_258 = "1010 0101 XXXX XXXX";
        public const string Cmd_HelpBitMask_259 = "1010 0111 0000 0000";
        public const string Cmd_HelpBitMask_260 = "1010 1001 0000 0000";
        public const string Cmd_HelpBitMask_261 = "1010 1011 0000 0000";
        public const string Cmd_HelpBitMask_264 = "1011 0001 HHHH HHHH";
        public const string Cmd_HelpBitMask_265 = "1011 0011 MMMM MMMM";
        public const string Cmd_HelpBitMask_266 = "1011 0101 LLLL LLLL";
        /// <summary>
        /// Commands 267 and 268 carry the address in the same 0AAA AAA1 form as an addressed frame.
        /// Per Cmd_Help_267, sending 267 with a second byte of 1111 1111 deletes the short address.
        /// </summary>
        public const string Cmd_HelpBitMask_267 = "1011 0111 0AAA AAA1";
        public const string Cmd_HelpBitMask_268 = "1011 1001 0AAA AAA1";
        public const string Cmd_HelpBitMask_269 = "1011 1011 0000 0000";
        public const string Cmd_HelpBitMask_270 = "1011 1101 0000 0000";
        public const string Cmd_HelpBitMask_271 = "1011 1111 XXXX XXXX";
        public const string Cmd_HelpBitMask_272 = "1100 0001 XXXX XXXX";
        public const string Cmd_HelpBitMask_273 = "1100 0011 XXXX XXXX";
        public const string Cmd_HelpBitMask_274 = "1100 0101 XXXX XXXX";
        public const string Cmd_HelpBitMask_275 = "1100 0111 XXXX XXXX";

        /// <summary>
        /// Coupler special commands use a 24-bit frame: the same first byte as the gear command,
        /// then a second byte XXXX XXXX, then the data byte. So C10264 keeps 1011 0001 as its first
        /// byte and moves HHHH HHHH into the third byte.
        /// </summary>
        public const string Cmd_HelpBitMask_10257 = "1010 0011 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10258 = "1010 0101 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10259 = "1010 0111 XXXX XXXX 0000 0000";
        public const string Cmd_HelpBitMask_10260 = "1010 1001 XXXX XXXX 0000 0000";
        public const string Cmd_HelpBitMask_10261 = "1010 1011 XXXX XXXX 0000 0000";
        public const string Cmd_HelpBitMask_10264 = "1011 0001 XXXX XXXX HHHH HHHH";
        public const string Cmd_HelpBitMask_10265 = "1011 0011 XXXX XXXX MMMM MMMM";
        public const string Cmd_HelpBitMask_10266 = "1011 0101 XXXX XXXX LLLL LLLL";
        public const string Cmd_HelpBitMask_10267 = "1011 0111 XXXX XXXX 0AAA AAA1";
        public const string Cmd_HelpBitMask_10268 = "1011 1001 XXXX XXXX 0AAA AAA1";
        public const string Cmd_HelpBitMask_10269 = "1011 1011 XXXX XXXX 0000 0000";
        public const string Cmd_HelpBitMask_10270 = "1011 1101 XXXX XXXX 0000 0000";
        public const string Cmd_HelpBitMask_10271 = "1011 1111 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10272 = "1100 0001 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10273 = "1100 0011 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10274 = "1100 0101 XXXX XXXX XXXX XXXX";
        public const string Cmd_HelpBitMask_10275 = "1100 0111 XXXX XXXX XXXX XXXX";

        // Control gear
        public const string XML_ControlGearConfigContainer = "ControlGearConfigContainer";
        /// <summary>
        /// ControlGearConfig102 is labelled Ballast and ControlGearConfig208 is labelled Switch.
        /// The AddressingBallast, MemoryBank_ControlGear and QtiGear keys each pair with a Name_
        /// label of the same suffix.
        /// </summary>
        public const string XML_ControlGearConfig102 = "ControlGearConfig102";
        public const string XML_ControlGearConfig208 = "ControlGearConfig208";
        public const string XML_ControlGear = "ControlGear";
        public const string XML_ControlGearContainer = "ControlGearContainer";
        public const string XML_AddressingBallast = "AddressingBallast";
        public const string XML_MemoryBank_ControlGear = "MemoryBank_ControlGear";
        public const string XML_QtiGear = "QtiGear";
        public const string Name_ControlGearConfigContainer = "Ballast Confiuration";
        public const string Name_ControlGearConfig102 = "Ballast";
        public const string Name_ControlGearConfig208 = "Switch";
        public const string Name_ControlGear = "Ballast";
        public const string Name_ControlGearContainer = "BallastContainer";
        public const string Name_AddressingBallast = "Addressing Ballast";
        /// <summary>
        /// The label ends with a space, so appending a bank number directly, as in "+ 1", gives
        /// "ControlGear, Bank 1". Name_MemoryBank_InputDevice ends the same way.
        /// </summary>
        public const string Name_MemoryBank_ControlGear = "ControlGear, Bank ";
        public const string Name_QtiGear = "Qti";

        /// <summary>
        /// These have the same values as DALI_Coupler_LowByteCmd and DALI_Coupler_LowByteCmdSpecial
        /// further down. They are typed as byte here, so they fit a frame byte without a cast,
        /// while the coupler constants are int.
        /// </summary>
        public const byte MidByteCommand = 192;
        public const byte MidByteSpecial = 255;

        // Input devices
        public const string XML_InputDeviceContainer = "InputDeviceContainer";
        /// <summary>
        /// These keys come in container-and-element pairs for input devices, channels and channel
        /// configuration, each paired with a Name_ label below. Both MemoryBank_InputDevice keys
        /// and labels follow the same scheme as the control gear ones.
        /// </summary>
        public const string XML_InputDevice = "InputDevice";
        public const string XML_InputChannelContainer = "InputChannelContainer";
        public const string XML_InputChannel = "InputChannel";
        public const string XML_InputDeviceChannelConfigContainer = "InputDeviceChannelConfigContainer";
        public const string XML_InputDeviceChannelConfig = "InputDeviceChannelConfig";
        public const string XML_AddressingCoupler = "AddressingCoupler";
        public const string XML_MemoryBank_InputDevice = "MemoryBank_InputDevice";
        public const string Name_InputDeviceContainer = "InputDeviceContainer";
        public const string Name_InputDevice = "InputDevice";
        public const string Name_InputChannelContainer = "Channels";
        public const string Name_InputChannel = "Channel";
        public const string Name_InputDeviceChannelConfigContainer = "ChannelConfigContainer";
        public const string Name_InputDeviceChannelConfig = "ChannelConfig";
        public const string Name_AddressingCoupler = "Addressing Coupler";
        public const string Name_MemoryBank_InputDevice = "InputDevice, Bank ";

        // Units and relays
        public const string XML_DaliUnitProfessional_4P_4R = "DaliUnitProfessional_4P_4R";
        /// <summary>
        /// XML_RelaisNumber holds RelaisNumber, while XML_RelayNumber further down holds
        /// RelayNumber. These are two different names in a file, so each field matches only the
        /// spelling it stores. XML_RelaisContainer holds RelayContainer.
        /// </summary>
        public const string XML_DaliUnitProfessionalLight_4P_4R = "DaliUnitProfessionalLight_4P_4R";
        public const string XML_Relay = "Relay";
        public const string XML_RelaisNumber = "RelaisNumber";
        public const string XML_RelaisContainer = "RelayContainer";
        public const string Name_UnitProfessional_4P_4R = "Professional";
        public const string Name_UnitProfessionalLight_4P_4R = "Professional Light";
        public const string Name_Relay = "Relay";
        public const string Name_RelaisContainer = "RelayContainer";

        // XML keys
        public const string XML_Action = "Action";
        /// <summary>
        /// These element and attribute names are shared across the saved configuration. XML_Id and
        /// XML_ID differ only in case, and XML treats them as different names, so the two fields
        /// are not interchangeable.
        /// </summary>
        public const string XML_ActionItem = "ActionItem";
        public const string XML_ActionLoop = "ActionLoop";
        public const string XML_ActionMapping = "ActionMapping";
        public const string XML_ActionsMapping = "ActionsMapping";
        public const string XML_ActionNumber = "ActionNumber";
        public const string XML_ActionType = "ActionType";
        public const string XML_Actions = "Actions";
        public const string XML_Address = "Address";
        public const string XML_AutoNaming = "AutoNaming";
        public const string XML_Ballast = "Ballast";
        public const string XML_ChannelIndex = "ChannelIndex";
        public const string XML_Condition = "Condition";
        public const string XML_ConditionItem = "ConditionItem";
        /// <summary>
        /// The stored name here is the string value, which differs from the field name, so any
        /// comparison against a file must use the value.
        /// </summary>
        public const string XML_ConfigSyrovio = "SolrodorConfig";
        public const string XML_ConfigurationId = "ConfigurationId";
        public const string XML_Configuration = "Configuration";
        public const string XML_Configurations = "Configurations";
        public const string XML_Coupler = "Coupler";
        public const string XML_CouplerDevice = "CouplerDevice";
        public const string XML_CouplerType = "CouplerType";
        public const string XML_CouplerEvent = "CouplerEvent";
        public const string XML_Couplers = "Couplers";
        public const string XML_Current = "Current";
        public const string XML_DaliVersion = "DaliVersion";
        public const string XML_DelayBeforeAction = "DelayBeforeAction";
        public const string XML_Description = "Description";
        public const string XML_DeviceIndex = "DeviceIndex";
        public const string XML_Device = "Device";
        public const string XML_Devices = "Devices";
        /// <summary>
        /// DALI device type 7: switching function (relay) gear.
        /// </summary>
        public const byte DeviceType_SwitchingDevice = 7;
        public const string XML_DeviceType = "DeviceType";
        public const string XML_DeviceTypeInfo = "DeviceTypeInfo";
        public const string XML_DeviceTypeGeneric = "DeviceTypeGeneric";
        public const string XML_Display = "Display";
        public const string XML_DownSwitchOnThreshold = "DownSwitchOnThreshold";
        public const string XML_DownSwitchOffThreshold = "DownSwitchOffThreshold";
        public const string XML_Enabled = "Enabled";
        public const string XML_Endless = "Endless";
        public const string XML_ErrorHoldOffTime = "ErrorHoldOffTime";
        public const string XML_Event = "Event";
        public const string XML_Events = "Events";
        public const string XML_EventStateClear = "EventStateClear";
        public const string XML_EventStateSet = "EventStateSet";
        public const string XML_ConditionActive = "ConditionActive";
        public const string XML_ConditionPossible = "ConditionPossible";
        public const string XML_FadeOutTimePir = "FadeOutTimePir";
        public const string XML_FadeTime = "FadeTime";
        public const string XML_FadeInTime = "FadeInTime";
        public const string XML_FadeOutTime = "FadeOutTime";
        public const string XML_FadeRate = "FadeRate";
        public const string XML_Flag = "Flag";
        public const string XML_Found = "Found";
        public const string XML_FeatureId = "FeatureId";
        public const string XML_FeatureMask = "FeatureMask";
        public const string XML_Features = "Features";
        public const string XML_Function = "Function";
        public const string XML_FunctionCondition = "FunctionCondition";
        public const string XML_GearType = "GearType";
        public const string XML_Group = "Group";
        public const string XML_Groups = "Groups";
        /// <summary>
        /// GTIN is stored as one value here. In memory bank 0 the same number spans six bytes, at
        /// offsets 3 to 8 as the DALI_IndexMemBank0GTIN constants below list.
        /// </summary>
        public const string XML_GTIN = "GTIN";
        public const string XML_Height = "Height";
        public const string XML_Id = "Id";
        public const string XML_ID = "ID";
        public const string XML_ID1 = "ID1";
        public const string XML_ID2 = "ID2";
        public const string XML_IDHW = "IDHW";
        public const string XML_IdRef = "IdRef";
        public const string XML_Item = "Item";
        public const string XML_Items = "Items";
        public const string XML_Level = "Level";
        public const string XML_Levels = "Levels";
        public const string XML_LevelFailure = "LevelFailure";
        public const string XML_LevelMax = "LevelMax";
        public const string XML_LevelMin = "LevelMin";
        public const string XML_LevelPhysMin = "LevelPhysMin";
        public const string XML_LevelPowerOn = "LevelPowerOn";
        public const string XML_LightLevel = "LightLevel";
        public const string XML_LightSensor = "LightSensor";
        public const string XML_LockTime = "LockTime";
        public const string XML_MultiChannel = "MultiChannel";
        public const string XML_NameHW = "NameHW";
        public const string XML_Oel = "Oel";
        public const string XML_Others = "Others";
        public const string XML_Picture = "Picture";
        public const string XML_PlugAndPlayType = "PlugAndPlayType";
        public const string XML_Port = "Port";
        public const string XML_PortNumber = "PortNumber";
        public const string XML_PostFix = "PostFix";
        public const string XML_PreFix = "PreFix";
        public const string XML_RandomAddress = "RandomAddress";
        public const string XML_ReferenceBallast = "ReferenceBallast";
        public const string XML_Regulation = "Regulation";
        public const string XML_RegulationSettings = "RegulationSettings";
        public const string XML_RegulationGeometry = "RegulationGeometry";
        public const string XML_RegulationStart = "RegulationStart";
        public const string XML_RegulationTolerance = "RegulationTolerance";
        public const string XML_RegulationSwitchLightOff = "RegulationSwitchLightOff";
        public const string XML_RegulationSwitchLightNotOn = "RegulationSwitchLightNotOn";
        public const string XML_RegulationToleranceCount = "RegulationToleranceCount";
        public const string XML_RegulationDaylightCorrection = "RegulationDaylightCorrection";
        public const string XML_RegulationParam1 = "RegulationParam1";
        public const string XML_RegulationParam2 = "RegulationParam2";
        public const string XML_RegulationSetPoint = "RegulationSetPoint";
        public const string XML_RelayNumber = "RelayNumber";
        public const string XML_RelayState = "RelayState";
        public const string XML_Resolution = "Resolution";
        public const string XML_Room = "Room";
        public const string XML_RoomGroup = "RoomGroup";
        public const string XML_Scene = "Scene";
        public const string XML_SceneInRoom = "SceneInRoom";
        public const string XML_Sensor = "Sensor";
        public const string XML_Serial = "Serial";
        public const string XML_SerialNumber = "SerialNumber";
        public const string XML_StateMask = "StateMask";
        public const string XML_Status = "Status";
        public const string XML_Switch = "Switch";
        public const string XML_SwitchStatus = "SwitchStatus";
        public const string XML_SystemFailureLevel = "SystemFailureLevel";
        public const string XML_SystemEvents = "SystemEvents";
        public const string XML_Type = "Type";
        public const string XML_TxtId = "TxtId";
        public const string XML_Unit = "Unit";
        public const string XML_UnitInRoom = "UnitInRoom";
        public const string XML_Units = "Units";
        public const string XML_UpSwitchOffThreshold = "UpSwitchOffThreshold";
        public const string XML_UpSwitchOnThreshold = "UpSwitchOnThreshold";
        public const string XML_Usage = "Usage";
        public const string XML_Value = "Value";
        public const string XML_WaitTime = "WaitTime";
        public const string XML_Width = "Width";
        public const string XML_X = "X";
        public const string XML_Y = "Y";

        // Bus addressing and special commands
        public const int DALI_Broadcast = 254;
        /// <summary>
        /// DALI_Broadcast, 254, is 1111 1110. Adding DALI_Cmd, 1, gives 255, a broadcast command,
        /// while 254 alone comes before a direct level. DALI_Group, 128, sets the Y bit, so group 3
        /// as a command is 128 + (3 &lt;&lt; 1) + 1 = 135, which is 1000 0111.
        /// </summary>
        public const int DALI_Cmd = 1;
        public const int DALI_Group = 128;
        /// <summary>
        /// These masks decode a first byte. (b &amp; 126) &gt;&gt; 1 gives the short address: 21
        /// &amp; 126 = 20, and 20 &gt;&gt; 1 = 10. (b &amp; 30) &gt;&gt; 1 gives the group: 135
        /// &amp; 30 = 6, and 6 &gt;&gt; 1 = 3. Four bits cover groups 0 to 15, so the group mask is
        /// narrower than the address mask.
        /// </summary>
        public const int DALI_MaskAddress = 126;
        public const int DALI_MaskGroup = 30;
        /// <summary>
        /// These are special-command first bytes, each equal to the first byte of the matching help
        /// mask: 161 Terminate (mask 256), 163 DTR (257), 165 Initialise (258), 189 Physical
        /// Selection (270), 193 Enable Device Type (272), 195 DTR1 (273) and 197 DTR2 (274).
        /// </summary>
        public const int DALI_Terminate = 161;
        public const int DALI_Initialize = 165;
        public const int DALI_PhysicalSelection = 189;
        public const int DALI_Dtr = 163;
        public const int DALI_EnableDeviceType = 193;
        public const int DALI_Dtr1 = 195;
        public const int DALI_Dtr2 = 197;

        // Memory bank 0 of control gear
        public const int DALI_MemBank0LastAccessibleMin = 14;
        /// <summary>
        /// These are byte offsets inside memory bank 0, read with command 197 after DTR1 is set to
        /// the bank and DTR to the offset. Offset 0 holds the last accessible offset. The GTIN
        /// occupies 3 to 8, the firmware 9 and 10, and the serial number 11 to 14, and
        /// DALI_MemBank0LastAccessibleMin equals the highest of these offsets, 14.
        /// </summary>
        public const int DALI_IndexMemBank0LastAccessible = 0;
        /// <summary>
        /// The offsets are consecutive, so one DTR setting of 3 can be followed by six reads.
        /// Cmd_Help_197 says each read increments the DTR, so the reads return offsets 3, 4, 5, 6,
        /// 7 and 8 in turn.
        /// </summary>
        public const int DALI_IndexMemBank0GTIN0 = 3;
        public const int DALI_IndexMemBank0GTIN1 = 4;
        public const int DALI_IndexMemBank0GTIN2 = 5;
        public const int DALI_IndexMemBank0GTIN3 = 6;
        public const int DALI_IndexMemBank0GTIN4 = 7;
        public const int DALI_IndexMemBank0GTIN5 = 8;
        public const int DALI_IndexMemBank0FirmwareMajor = 9;
        public const int DALI_IndexMemBank0FirmwareMinor = 10;
        public const int DALI_IndexMemBank0SerialByte1 = 11;
        public const int DALI_IndexMemBank0SerialByte2 = 12;
        public const int DALI_IndexMemBank0SerialByte3 = 13;
        public const int DALI_IndexMemBank0SerialByte4 = 14;

        // Coupler
        public const int DALI_Coupler_MemBank0LastAccessibleMin = 18;
        /// <summary>
        /// DALI_Coupler_MemBank0LastAccessibleMin is 18, four more than the gear minimum of 14.
        /// Bank 0 repeats the gear offsets for GTIN (3 to 8), firmware (9 and 10) and serial (11 to
        /// 14). Bank 2 has the GTIN at 3 to 8 and eight serial bytes at 9 to 16. The low-byte
        /// values 192 and 255 equal MidByteCommand and MidByteSpecial.
        /// </summary>
        public const int DALI_Coupler_LowByteCmd = 192;
        public const int DALI_Coupler_LowByteCmdSpecial = 255;
        /// <summary>
        /// The coupler codes 195, 196 and 197 have the same values as DALI_C_CHN_SetDisplayValue,
        /// DALI_C_CHN_QueryDisplayValue and DALI_C_CHN_StoreConfigurationID, and 193, 194 and 198
        /// below match the CHN queries as well.
        /// </summary>
        public const int DALI_Coupler_SetDisplayValue = 195;
        public const int DALI_Coupler_QueryDisplayValue = 196;
        public const int DALI_Coupler_StoreConfigurationId = 197;
        public const int DALI_Coupler_IndexMemBank0LastAccessible = 0;
        public const int DALI_Coupler_IndexMemBank0GTIN0 = 3;
        public const int DALI_Coupler_IndexMemBank0GTIN1 = 4;
        public const int DALI_Coupler_IndexMemBank0GTIN2 = 5;
        public const int DALI_Coupler_IndexMemBank0GTIN3 = 6;
        public const int DALI_Coupler_IndexMemBank0GTIN4 = 7;
        public const int DALI_Coupler_IndexMemBank0GTIN5 = 8;
        public const int DALI_Coupler_IndexMemBank2GTIN0 = 3;
        public const int DALI_Coupler_IndexMemBank2GTIN1 = 4;
        public const int DALI_Coupler_IndexMemBank2GTIN2 = 5;
        public const int DALI_Coupler_IndexMemBank2GTIN3 = 6;
        public const int DALI_Coupler_IndexMemBank2GTIN4 = 7;
        public const int DALI_Coupler_IndexMemBank2GTIN5 = 8;
        public const int DALI_Coupler_IndexMemBank0FirmwareMajor = 9;
        public const int DALI_Coupler_IndexMemBank0FirmwareMinor = 10;
        public const int DALI_Coupler_IndexMemBank0SerialByte1 = 11;
        public const int DALI_Coupler_IndexMemBank0SerialByte2 = 12;
        public const int DALI_Coupler_IndexMemBank0SerialByte3 = 13;
        public const int DALI_Coupler_IndexMemBank0SerialByte4 = 14;
        public const int DALI_Coupler_IndexMemBank2SerialByte1 = 9;
        public const int DALI_Coupler_IndexMemBank2SerialByte2 = 10;
        public const int DALI_Coupler_IndexMemBank2SerialByte3 = 11;
        public const int DALI_Coupler_IndexMemBank2SerialByte4 = 12;
        public const int DALI_Coupler_IndexMemBank2SerialByte5 = 13;
        public const int DALI_Coupler_IndexMemBank2SerialByte6 = 14;
        public const int DALI_Coupler_IndexMemBank2SerialByte7 = 15;
        public const int DALI_Coupler_IndexMemBank2SerialByte8 = 16;
        public const int DALI_Coupler_IndexCurrentMaximum = 15;
        public const int DALI_Coupler_IndexDevicesInModule = 17;
        public const int DALI_Coupler_IndexDevice = 18;
        /// <summary>
        /// These are single-bit masks for the coupler status byte: bit 0 (1), bit 1 (2) and bit 4
        /// (16). Test one with (status &amp; mask) != 0. A status of 19, which is 0001 0011, has
        /// all three set; a status of 17 has error and silence mode set but not signal generation.
        /// </summary>
        public const int DALI_Coupler_Status_Mask_Error = 1;
        public const int DALI_Coupler_Status_Mask_SignalGenerationEnabled = 2;
        public const int DALI_Coupler_Status_Mask_SilenceModeEnabled = 16;
        /// <summary>
        /// These command codes leave out the 10000 offset that the description keys use, so
        /// DALI_Coupler_C_QueryStatus, 144, corresponds to Cmd_Description_C10144.
        /// </summary>
        public const int DALI_Coupler_C_IdentifyDevices = 12;
        public const int DALI_Coupler_C_EnableSignal = 39;
        public const int DALI_Coupler_C_DisableSignal = 40;
        public const int DALI_Coupler_C_StartSilenceMode = 41;
        public const int DALI_Coupler_C_StopSilenceMode = 42;
        public const int DALI_Coupler_C_QueryStatus = 144;
        public const int DALI_Coupler_C_QueryLampFailure = 146;
        public const int DALI_Coupler_C_QueryEnableSignal = 147;
        public const int DALI_Coupler_C_QuerySilenceMode = 148;
        public const int DALI_Coupler_C_QueryDTR = 152;
        public const int DALI_Coupler_C_QueryPlugAndPlayType = 153;
        public const int DALI_Coupler_C_QueryResolution = 155;
        public const int DALI_Coupler_C_QueryContentDtr1 = 156;
        public const int DALI_Coupler_C_QueryContentDtr2 = 157;
        public const int DALI_Coupler_C_QueryLockTime = 159;
        /// <summary>
        /// 187 is 1011 1011, the first byte that Cmd_HelpBitMask_10269 gives for Query Short
        /// Address, so this value is a first byte, not a command byte like the values around it.
        /// </summary>
        public const int DALI_Coupler_C_QueryShortAddress = 187;
        public const int DALI_Coupler_C_QueryActualInputValueHigh = 193;
        public const int DALI_Coupler_C_QueryActualInputValueLow = 194;
        public const int DALI_Coupler_C_QueryFeatureId = 158;
        public const int DALI_Coupler_C_QueryConfigurationId = 198;

        // Control gear commands
        public const int DALI_C_Off = 0;
        /// <summary>
        /// Values below 256 are command bytes that go in the second byte after an address with its
        /// command bit set. Values of 256 and above are special-command numbers used as keys, and
        /// they map to first bytes from 161 upward; DALI_C_Initialise, 258, becomes 165.
        /// </summary>
        public const int DALI_C_Up = 1;
        public const int DALI_C_Down = 2;
        public const int DALI_C_StepUp = 3;
        public const int DALI_C_StepDown = 4;
        public const int DALI_C_RecallMaxLevel = 5;
        public const int DALI_C_RecallMinLevel = 6;
        public const int DALI_C_StepDownAndOff = 7;
        public const int DALI_C_StepUpAndOn = 8;
        public const int DALI_C_EnableDapcSequence = 9;
        /// <summary>
        /// These are base values for ranges of 16; add the scene or group number. For example,
        /// DALI_C_StoreTheDtrAsScene_0 + 15 = 79 and DALI_C_RemoveFromGroup_0 + 3 = 115, which
        /// stays within Scene_Max and Group_Max of 15.
        /// </summary>
        public const int DALI_C_GoToScene_0 = 16;
        public const int xDALI_C_Reset = 32;
        public const int DALI_C_StoreActualLevelInTheDtr = 33;
        public const int DALI_C_StoreTheDtrAsMaxLevel = 42;
        public const int DALI_C_StoreTheDtrAsMinLevel = 43;
        public const int DALI_C_StoreTheDtrAsSystemFailureLevel = 44;
        public const int DALI_C_StoreTheDtrAsPowerOnlevel = 45;
        public const int DALI_C_StoreTheDtrAsFadeTime = 46;
        public const int DALI_C_StoreTheDtrAsFadeRate = 47;
        public const int DALI_C_StoreTheDtrAsScene_0 = 64;
        public const int DALI_C_RemoveFromScene_0 = 80;
        public const int DALI_C_AddToGroup_0 = 96;
        public const int DALI_C_RemoveFromGroup_0 = 112;
        /// <summary>
        /// Command 128 requires the DTR to hold 0AAA AAA1 or 255, and command 129 must come before
        /// each run of 275 writes, as Cmd_Help_128 and Cmd_Help_129 describe.
        /// </summary>
        public const int DALI_C_StoreDtrAsShortAddress = 128;
        public const int DALI_C_EnableWriteMemory = 129;
        public const int DALI_C_QueryLampFaulure = 146;
        public const int DALI_C_QueryVersionNumber = 151;
        public const int DALI_C_QueryDTR = 152;
        public const int DALI_C_QueryDeviceType = 153;
        public const int DALI_C_QueryPhysicalMinimumLevel = 154;
        public const int DALI_C_QueryActualLevel = 160;
        public const int DALI_C_QueryMaxLevel = 161;
        public const int DALI_C_QueryMinLevel = 162;
        public const int DALI_C_QueryPowerOnLevel = 163;
        public const int DALI_C_QuerySystemFailureLevel = 164;
        public const int DALI_C_QueryFadeTimeRate = 165;
        /// <summary>
        /// The group queries return one bit per group, LSB first. A reply of 0x81 to 193 means
        /// groups 8 and 15.
        /// </summary>
        public const int DALI_C_QueryGroups_0_7 = 192;
        public const int DALI_C_QueryGroups_8_15 = 193;
        public const int DALI_C_QueryRandomAddressLow = 196;
        public const int DALI_C_QueryRandomAddressMid = 195;
        public const int DALI_C_QueryRandomAddressHigh = 194;
        public const int DALI_C_ReadMemoryLocation = 197;
        /// <summary>
        /// DALI_C_Terminate (256) and DALI_Terminate (161) name the same command, one as a table
        /// key and one as the first byte: 161 + 2 × (256 − 256) = 161.
        /// </summary>
        public const int DALI_C_Terminate = 256;
        public const int DALI_C_DataTransferRegister = 257;
        public const int DALI_C_Initialise = 258;
        public const int DALI_C_Randomize = 259;
        public const int DALI_C_Compare = 260;
        public const int DALI_C_Withdraw = 261;
        public const int DALI_C_SearchAddrH = 264;
        public const int DALI_C_SearchAddrM = 265;
        public const int DALI_C_SearchAddrL = 266;
        public const int DALI_C_ProgramShortAddress = 267;
        public const int DALI_C_VerifyShortAddress = 268;
        public const int DALI_C_PhysicalSelection = 270;
        public const int DALI_C_EnableDeviceTypeX = 272;
        public const int DALI_C_DataTransferRegister1 = 273;
        public const int DALI_C_DataTransferRegister2 = 274;
        public const int DALI_C_WriteMemoryLocation = 275;
        /// <summary>
        /// These values, 240 to 247, equal the device type 7 extended commands
        /// Cmd_Description_240_7 to Cmd_Description_247_7, and they carry those meanings only after
        /// Enable Device Type 7. After type 6, for example, 241 is Query Failure Status.
        /// </summary>
        public const int DALI_C_QueryFeature = 240;
        public const int DALI_C_QuerySwitchStatus = 241;
        public const int DALI_C_QueryUpSwitchOnThreshold = 242;
        public const int DALI_C_QueryUpSwitchOffThreshold = 243;
        public const int DALI_C_QueryDownSwitchOnThreshold = 244;
        public const int DALI_C_QueryDownSwitchOffThreshold = 245;
        public const int DALI_C_QueryErrorHoldOffTime = 246;
        public const int DALI_C_QueryGearType = 247;

        // Feature flags
        public const int DALI_Feature_Flag_ShortPress = 1;
        /// <summary>
        /// Each flag is a separate bit, so flags combine with |: ShortPress 1, ShortPressRight 2,
        /// ShortPressLeft 4, LongPress 8, LongPressRight 16, LongPressLeft 32, DoublePress 64,
        /// Switch 128, Valid 32768 (bit 15) and Virtual 1073741824 (bit 30).
        /// </summary>
        public const int DALI_Feature_Flag_LongPress = 8;
        public const int DALI_Feature_Flag_DoublePress = 64;
        public const int DALI_Button_Feature_Flag_Switch = 128;
        public const int DALI_Button_Config_Flag_Valid = 32768;
        /// <summary>
        /// This mask is the sum of five of those bits: 32768 + 128 + 64 + 8 + 1 = 32969, which is
        /// Valid, Switch, DoublePress, LongPress and ShortPress. value &amp; 32969 keeps exactly
        /// those bits and drops the encoder bits 2, 4, 16 and 32.
        /// </summary>
        public const int DALI_Button_Config_Mask_Valid = 32969;
        public const int DALI_Encoder_Feature_Flag_ShortPressRight = 2;
        public const int DALI_Encoder_Feature_Flag_ShortPressLeft = 4;
        public const int DALI_Encoder_Feature_Flag_LongPressRight = 16;
        public const int DALI_Encoder_Feature_Flag_LongPressleft = 32;
        /// <summary>
        /// 2^30 lies above every other flag bit and still fits a positive int. 1 &lt;&lt; 31 would
        /// give a negative int.
        /// </summary>
        public const int DALI_Virtual_Feature_Flag = 1073741824;

        // Input channel commands
        public const int DALI_C_CHN_QueryInputValueHigh = 193;
        /// <summary>
        /// These codes run consecutively from 193 to 209. QueryInputValueHigh (193) and
        /// QueryInputValueLow (194) share values with DALI_C_QueryGroups_8_15 and
        /// DALI_C_QueryRandomAddressHigh, so the number alone does not tell which kind of device is
        /// addressed.
        /// </summary>
        public const int DALI_C_CHN_QueryInputValueLow = 194;
        public const int DALI_C_CHN_SetDisplayValue = 195;
        public const int DALI_C_CHN_QueryDisplayValue = 196;
        public const int DALI_C_CHN_StoreConfigurationID = 197;
        public const int DALI_C_CHN_QueryConfigurationID = 198;
        public const int DALI_C_CHN_QueryPlugAndPlayType = 199;
        public const int DALI_C_CHN_QueryResolution = 200;
        public const int DALI_C_CHN_QueryConfigurationFeature = 201;
        public const int DALI_C_CHN_QueryChannelState = 202;
        public const int DALI_C_CHN_QueryActiveMode = 203;
        public const int DALI_C_CHN_QuerySignalMode = 204;
        public const int DALI_C_CHN_QueryInputInTheLoop = 205;
        public const int DALI_C_CHN_EnableActiveMode = 206;
        public const int DALI_C_CHN_DisableActiveMode = 207;
        public const int DALI_C_CHN_EnableSignalMode = 208;
        public const int DALI_C_CHN_DisableSignalMode = 209;

        /// <summary>
        /// The help texts are static fields, not const, so each string is set once when the class
        /// is initialized and any code may replace it at run time. The + joins of literals are
        /// constant expressions, so the compiler stores each help text as one string.
        /// </summary>
        public static string Cmd_Help_000 = "Extinguish the lamp immediately without fading.";
        /// <summary>
        /// A \n\n in the text breaks paragraphs and \t indents a note. The typographic quotes
        /// around "fade is running" are part of the text as written.
        /// </summary>
        public static string Cmd_Help_001 =
            "Dim up 200 ms using the selected FADE RATE. " +
            "During fading bit 4 on the status register shall indicate a “fade is running”.\n\n" +
            "No change if the arc power level is already at the \"MAX LEVEL\".\n\n" +
            "If this command is received again while it is being executed, the command shall be re-triggered.\n\n" +
            "This command shall not cause lamps to be switched on.";
        public static string Cmd_Help_002 =
            "Dim down 200 ms using the selected FADE RATE. " +
            "During fading bit 4 on the status register shall indicate a “fade is running”.\n\n" +
            "No change if the arc power level is already at the \"MIN LEVEL\".\n\n" +
            "If this command is received again while it is being executed, the command shall be re-triggered.\n\n" +
            "This command shall not cause lamps to be switched off.";
        /// <summary>
        /// Steps 003 and 004 change the level immediately without fading. Unlike 007 and 008, they
        /// never switch the lamp on or off.
        /// </summary>
        public static string Cmd_Help_003 =
            "Set the actual arc power level one step higher immediately without fading.\n\n" +
            "No change if the arc power level is already at the \"MAX LEVEL\".\n\n" +
            "This command shall not cause lamps to be switched on.";
        public static string Cmd_Help_004 =
            "Set the actual arc power level one step lower immediately without fading.\n\n" +
            "No change if the arc power level is already at the \"MIN LEVEL\".\n\n" +
            "This command shall not cause lamps to be switched off.";
        public static string Cmd_Help_005 =
            "Set the actual arc power level to the \"MAX LEVEL\" without fading. " +
            "If the lamp is off it shall be switched on with this command.\n\n" +
            "During initialisation process the control gear shall start or restart an identification procedure defined by the manufacturer " +
            "after receiving this command. Any other arc power control command shall stop the identification.\n\n" +
            "Note: \tIdentification can be done optically simply by setting the light output to maximum level.";
        public static string Cmd_Help_006 =
            "Set the actual arc power level to the \"MIN LEVEL\" without fading. " +
            "If the lamp is off it shall be switched on with this command.\n\n" +
            "During initialisation process the control gear shall start or restart an identification procedure defined by the manufacturer " +
            "after receiving this command. Any other arc power control command shall stop the identification.\n\n" +
            "Note: \tIdentification can be done optically simply by setting the light output to minimum level.\n\n" +
            "These identification procedures must be implemented in such a way as to facilitate the unambiguous identification of " +
            "individual control gear solely by means of commands 5 and 6 during the addressing process.";
        /// <summary>
        /// Step 007 differs from 004 only at MIN LEVEL, where it switches the lamp off. Likewise,
        /// 008 differs from 003 only when the lamp is off, where it switches the lamp on at MIN
        /// LEVEL.
        /// </summary>
        public static string Cmd_Help_007 =
            "Set the actual arc power level one step lower immediately without fading.\n\n" +
            "If the actual arc power level is already at the \"MIN LEVEL\", the lamp shall be switched off by this command.";
        public static string Cmd_Help_008 =
            "Set the actual arc power level one step higher immediately without fading.\n\n" +
            "If the lamp is switched off, the lamp shall be switched on with this command and shall be set to the \"MIN LEVEL\"";
        /// <summary>
        /// In this text, 200 ms is the longest gap between DIRECT ARC POWER CONTROL frames before
        /// the sequence ends. Any indirect command other than 9 aborts the sequence, and \"…\"
        /// embeds quote marks in the text.
        /// </summary>
        public static string Cmd_Help_009 =
            "This command marks the start of a direct arc power control (DAPC) sequence " +
            "that allows the control device to control the dimming speed dynamically.\n\n" +
            "A DAPC sequence consists of a \"ENABLE DAPC SEQUENCE\" command, " +
            "followed by several \"DIRECT ARC POWER CONTROL\" commands separated by no more than 200 ms.\n\n" +
            "The DAPC sequence ends if 200 ms elapse without the gear receiving a \"DIRECT ARC POWER CONTROL\" command. " +
            "The DAPC sequence is aborted on receipt of an indirect arc power control command other than command 9.\n\n" +
            "During a DAPC sequence the ordinary FADE TIME is replaced by a fade time greater than or equal to 200 ms. " +
            "The speed of changing the arc power level may be limited to a maximum depending on the capability of the control " +
            "gear; this maximum must be at least 358 steps/s (FADE RATE 1). " +
            "The ordinary FADE TIME is automatically restored if the DAPC sequence ends.\n\n" +
            "If the actual arc power level is zero, the new level is adopted without fading.";

        /// <summary>
        /// XXXX in these help texts stands for the low nibble of the command number, as in
        /// Cmd_HelpBitMask_016_031. For Go To Scene 9, command 25, XXXX is 1001.
        /// </summary>
        public static string Cmd_Help_016_031 =
            "Set the actual arc power level to the value stored for scene XXXX using the actual fade time. " +
            "During fading bit 4 on the status register shall indicate a “fade is running”.\n\n" +
            "If the control gear does not belong to scene XXXX ('255' / 'MASK' is stored), the arc power level shall remain unchanged.";
        public static string Cmd_Help_032 =
            "After the second reception of the command, the variables in the memory (see clause 10) shall be changed to their reset values. " +
            "It is not guaranteed that commands are received properly within the next 300 ms.";
        public static string Cmd_Help_033 =
            "Store actual arc power level in the DTR.\n\nIn case of a lamp failure the “virtual” Arc Power Level shall be stored.";
        /// <summary>
        /// The texts for 042 and 043 describe clamping. A DTR below MIN LEVEL stores MIN LEVEL as
        /// the new MAX LEVEL, and a DTR below PHYSICAL MIN LEVEL stores PHYSICAL MIN LEVEL as the
        /// new MIN LEVEL.
        /// </summary>
        public static string Cmd_Help_042 =
            "Save the value in \"Data Transfer Register\" as new \"MAX LEVEL\".\n\n" +
            "If this value is below the \"MIN LEVEL\" of the control gear " +
            "then the “MIN LEVEL” shall be stored as new “MAX LEVEL”.\n\n" +
            "If the “ACTUAL LEVEL” is above the new \"MAX LEVEL\" it should be set to the new “MAX LEVEL” immediately without fading.\n\n" +
            "If the content of DTR is MASK then 254 shall be stored as MAX LEVEL.";
        public static string Cmd_Help_043 =
            "Save the value in \"Data Transfer Register\" as new \"MIN LEVEL\". " +
            "If this value is less than the \"PHYSICAL MIN LEVEL\" of the control gear, " +
            "then store the \"PHYSICAL MIN LEVEL\" as new \"MIN LEVEL\".\n\n" +
            "If this value is MASK or is above the \"MAX LEVEL\" of the control gear, " +
            "then store the “MAX LEVEL” as new “MIN LEVEL”.\n\n" +
            "If the \"ACTUAL LEVEL\" is below the new \"MIN LEVEL\" it should be set to the new “MIN LEVEL” immediately without fading, " +
            "but if the \"ACTUAL LEVEL\" is \"0\" (OFF) it should not be affected by \"STORE THE DTR AS MIN LEVEL\".";
        public static string Cmd_Help_044 =
            "Save the value in \"Data Transfer Register\" as new \"SYSTEM FAILURE LEVEL\".";
        public static string Cmd_Help_045 =
            "Save the value in \"Data Transfer Register\" as new \"POWER ON LEVEL\".";
        public static string Cmd_Help_064_079 =
            "Save the value in Data Transfer Register as a new level of the scene XXXX.";
        public static string Cmd_Help_080_095 =
            "Remove the control gear from scene XXXX.\n\n" +
            "Removing the control gear from scene XXXX means storing 1111 1111 (\"MASK\" or \"DON'T CHANGE\") in scene register XXXX.";
        public static string Cmd_Help_096_111 =
            "Add the control gear to group XXXX.";
        public static string Cmd_Help_112_127 =
            "Remove the control gear from group XXXX.\n\n" +
            "Removing the control gear from group XXXX means storing \"0\" in the corresponding bit of the group register.";
        /// <summary>
        /// The 0AAA AAA1 form stores address n as 2n + 1, so address 63 becomes 127, which is 0111
        /// 1111. MASK, 255, clears the address.
        /// </summary>
        public static string Cmd_Help_128 =
            "Save the value in the DTR as new short address.\n\n" +
            "The structure of the content of the DTR shall be: XXXX XXXX = 0AAA AAA1 or 1111 1111 (\"MASK\"). " +
            "MASK shall remove the short address.\n\nIf the values are invalid the command will be ignored.";
        public static string Cmd_Help_129 =
            "The command shall enable subsequent writes to memory. " +
            "The write enabled state shall be cancelled by reception of any other command than \"WRITE MEMORY LOCATION\" or " +
            "\"ENABLE WRITE MEMORY\" addressing the same control gear.";

        /// <summary>
        /// Bit numbers count from the least significant bit. A status of 0x14, which is 0001 0100,
        /// means lamp arc power on (bit 2) and a fade running (bit 4), with every other flag 0.
        /// </summary>
        public static string Cmd_Help_144 =
            "Answer is the following \"STATUS INFORMATION\" byte:.\n\n" +
            "bit 0\tStatus of control gear; \"0\" = OK.\n" +
            "bit 1\tLamp failure;  \"0\" = OK.\n" +
            "bit 2\tLamp arc power on; \"0\" = OFF.\n" +
            "bit 3\tQuery: Limit Error; \"0\" = Last requested arc power level is between MIN and MAX LEVEL or OFF.\n" +
            "bit 4\tFade running; \"0\" = fade is ready; \"1\" = fade is running.\n" +
            "bit 5\tQuery: \"RESET STATE\" \"0\" = \"No\".\n" +
            "bit 6\tQuery: Missing short address \"0\" = \"No\".\n" +
            "bit 7\tQuery: \"POWER FAILURE\" \"0\" = \"No\"; " + 
            "\"RESET\" or an arc power control command has been received since last power-on.\n\n" +
            "The \"STATUS INFORMATION\" shall be available in the RAM of the control gear and " +
            "shall be updated regularly by the control gear according to the actual situation.";
        /// <summary>
        /// Queries 145 to 150 share one pattern: the answer is Yes or No for one status condition.
        /// Cmd_Replay_145 to Cmd_Replay_150 print that answer after a label.
        /// </summary>
        public static string Cmd_Help_145 =
            "Ask if there is a control gear with the given address that is able to communicate. Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_146 =
            "Ask if there is a lamp problem at the given address. Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_147 =
            "Ask if there is a lamp operating at the given address. Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_148 =
            "Ask if the last requested arc power level at the given address could not be met, " +
            "because it is above the MAX LEVEL or below the MIN LEVEL. Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_149 =
            "Ask if the control gear is in \"RESET STATE\". Answer shall be \"Yes\" or \"No\".";
        public static string Cmd_Help_150 =
            "Ask if the control gear has no short address. Answer shall be \"Yes\" or \"No\".\n\n" +
            "The answer shall be \"Yes\" if the control gear has no short address.";
        public static string Cmd_Help_151 =
            "Answer shall be 1.";
        public static string Cmd_Help_152 =
            "Answer shall be the content of the DTR as an 8 bit number.";
        /// <summary>
        /// A device type reply of 255 means the gear supports several device types. Enable Device
        /// Type must then name one of them before that type's extended commands apply.
        /// </summary>
        public static string Cmd_Help_153 =
            "Answer shall be the device type as an 8 bit number. " +
            "If the control gear supports more than one device type the answer shall be 255 (\"MASK\").\n\n" +
            "The coding of the device types is defined in Annex B of this standard.";
        public static string Cmd_Help_154 =
            "Answer shall be the \"PHYSICAL MINIMUM LEVEL\" as an 8 bit number.";
        public static string Cmd_Help_155 =
            "Answer shall be \"YES\" if the control gear has not received a \"RESET\" " +
            "or one of the following arc power control commands since the last power-on: \"DIRECT ARC POWER CONTROL\", " +
            "\"OFF\", \"RECALL MAX LEVEL\", \"RECALL MIN LEVEL\", \"STEP DOWN AND OFF\", \"ON AND STEP UP\", \"GO TO SCENE\".";
        public static string Cmd_Help_156 =
            "Answer shall be the content of the DTR1 as an 8 bit number.";
        public static string Cmd_Help_157 =
            "Answer shall be the content of the DTR2 as an 8 bit number.";
        public static string Cmd_Help_160 =
            "Answer shall be the actual arc power level. During preheating and whenever there is a lamp error  the answer shall be \"MASK\".";
        public static string Cmd_Help_161 =
            "Answer shall be this level as an 8 bit number.";
        public static string Cmd_Help_162 =
            "Answer shall be this level as an 8 bit number.";
        public static string Cmd_Help_163 =
            "Answer shall be this level as an 8 bit number.";
        public static string Cmd_Help_164 =
            "Answer shall be this level as an 8 bit number.";
        /// <summary>
        /// XXXX is the high nibble and YYYY the low nibble, so a reply of 0x47 gives fade time 4
        /// and fade rate 7.
        /// </summary>
        public static string Cmd_Help_165 =
            "Answer shall be XXXX YYYY, where XXXX is the fade time and YYYY is the fade rate.";
        public static string Cmd_Help_176_191 =
            "Answer shall be the arc power level of scene XXXX as an 8 bit number.";
        public static string Cmd_Help_192 =
            "Answer shall be the membership of groups 0-7 as an 8-bit value.\n\n" +
            "One bit for each group. LSB = group 0.\n\n\"0\" = not belonging to group. \"1\" = belonging to group.";
        public static string Cmd_Help_193 =
            "Answer shall be the membership of groups 8-15 as an 8-bit value.\n\n" +
            "One bit for each group. LSB = group 8.\n\n\"0\" = not belonging to group. \"1\" = belonging to group.";
        public static string Cmd_Help_194 =
            "Answer shall be the 8 high bits of the random address.";
        public static string Cmd_Help_195 =
            "Answer shall be the 8 mid bits of the random address.";
        public static string Cmd_Help_196 =
            "Answer shall be the 8 low bits of the random address.";
        /// <summary>
        /// To read GTIN byte 3 of bank 0, set DTR1 to 0 and DTR to 3, then send 197. DTR then
        /// becomes 4, so the next 197 returns offset 4 with no new DTR frame.
        /// </summary>
        public static string Cmd_Help_197 =
            "Answer shall be the 8-bit content of a memory location. " +
            "The memory bank is selected by the content of DTR1 and the address is given by the content of DTR.\n\n" +
            "The content of the following memory location, if inside the valid address range, " +
            "shall be automatically transferred to the DTR2.\n\n" +
            "After the content of the memory location is read, the content of DTR shall be incremented. " +
            "Reading from the last accessible memory location shall cause the internal address to point " +
            "to an invalid memory location.\n\n" +
            "If the address points to an invalid memory location or the selected memory bank is not implemented the command shall be ignored.";
        public static string Cmd_Help_256 =
            "Special mode processes shall be terminated.";
        public static string Cmd_Help_257 =
            "Store 8 bit value XXXX XXXX to DTR.";
        /// <summary>
        /// The second byte selects which gear react: 0 for all gear, 0AAA AAA1 for one address
        /// (address 5 is 0000 1011, which is 11), and 255 for gear without a short address. The
        /// command must arrive twice within 100 ms.
        /// </summary>
        public static string Cmd_Help_258 =
            "This command shall be received a second time within 100 ms (nominal) before it is executed in order to reduce the "+
            "probability of incorrect reception. No other commands addressing the same control gear shall be sent between " +
            "these two commands, otherwise the first such command and command 258 shall be ignored.\n\n"+
            "The command shall start or re-trigger a 15 minute timer; the addressing commands 259 to 270 shall only be processed " +
            "whilst this timer is running. The other commands shall still be processed during this period.\n\n" +
            "This time period shall be aborted with the \"TERMINATE\" command.\n\n" +
            "The reaction of control gear receiving this command depends on the content of the 2nd byte:\n"+
            "XXXX XXXX = 0000 0000\tAll control gear shall react\n"+
            "XXXX XXXX = 0AAA AAA1\tControl gear with the address AAAAAAb shall react.\n"+
            "XXXX XXXX = 1111 1111\tControl gear without short address shall react.";
        public static string Cmd_Help_259 =
            "This command shall be received a second time within 100 ms (nominal) before it is executed in order to reduce the " +
            "probability of incorrect reception. No other commands addressing the same control gear shall be sent between " +
            "these two commands, otherwise the first such command 259 shall be ignored.\n\n" +
            "The control gear shall generate a new random address on receipt of this command.\n\n" +
            "The new random address shall be available within a time period of 100 ms.";
        /// <summary>
        /// Together, 260 and 261 allow a binary search. With a search address of 0x7FFFFF, a Yes
        /// means at least one gear has a random address in the lower half. The search narrows until
        /// it reaches the smallest address; that gear is programmed with 267, and 261 then removes
        /// it from later compares.
        /// </summary>
        public static string Cmd_Help_260 =
            "The control gear shall compare its random address with the combined search address stored in SEARCHADDRH, SEARCHADDRM and SEARCHADDRL. " +
            "If its random address is less than or equal to the combined search address stored in SEARCHADDRH, SEARCHADDRM and SEARCHADDRL then the control gear shall answer \"YES\".";
        public static string Cmd_Help_261 =
            "The control gear whose random address is equal to the combined search address stored in SEARCHADDRH, SEARCHADDRM and SEARCHADDRL " +
            "shall be excluded from the compare process. " +
            "This control gear shall not be excluded from the initialisation process.";
        public static string Cmd_Help_264 =
            "The 8 high bits of the search address.";
        public static string Cmd_Help_265 =
            "The 8 mid bits of the search address.";
        public static string Cmd_Help_266 =
            "The 8 low bits of the search address.\n\n" +
            "The combination of the three addresses from command 264 to 266 shall constitute the 24-bit search address HHHH HHHH MMMM MMMM LLLL LLLL.";
        /// <summary>
        /// The address is the same six-bit value as in an addressed frame. A gear matching the
        /// search address, or physically selected after 270, takes it, and the completion byte 1111
        /// 1111 deletes the address.
        /// </summary>
        public static string Cmd_Help_267 =
            "The control gear shall store the received 6-bit address as its short address if it is selected.\n\n" +
            "\"Selected\" means:.\n\n" +
            "- The control gear’s random address is equal to the combined search address stored in SEARCHADDRH, SEARCHADDRM and SEARCHADDRL.\n\n" +
            "- The control gear is physically selected. " +
            "Physical selection shall be detected by the control gear if a lamp is electrically disconnected from the control gear after reception of Command 270.\n\n" +
            "The short address shall be deleted by receiving the following completion of command 267 in the following form.\n\n" +
            "1011 0111 1111 1111 \tmeaning \"delete the short address\".";
        public static string Cmd_Help_268 =
            "The control gear shall answer ”YES” if the received 6-bit short address is equal to its own short address.";
        public static string Cmd_Help_269 =
            "The control gear shall answer its short address if the random address is equal to the search address or " +
            "the control gear is physically selected. The format of the answer shall be 0AAA AAA1 or MASK.";
        public static string Cmd_Help_270 =
            "If a control gear receives this command, " +
            "it shall cancel its physical selection and shall set the control gear to \"Physical Selection Mode\". " +
            "In this mode the compare of SEARCH and RANDOM ADDRESS shall be disabled.";
        /// <summary>
        /// X runs from 0 to 254, so 255 is outside the range this text gives. The enable applies to
        /// the next extended command, which is why 272 must come directly before one of 224 to 255.
        /// </summary>
        public static string Cmd_Help_272 =
            "X = 0 to 254. " +
            "This command shall be received before an application extended command (224 – 255).\n\n" +
            "This command shall be processed without the use of the INITIALISE command.\n\n" +
            "A device must not react to a command which belongs to the application extended commands of a device type different " +
            "from its own.\n\n" +
            "All devices shall be able to respond in an appropriate way to the standard range of commands.\n\n" +
            "The coding of the device types is specified in the particular parts 2XX of IEC 62386.\n\n" +
            "In Annex B a list of the defined device types is given.\n\n" +
            "Note 1 \tControl devices should be able to identify individual devices and store the relationship between device's individual address and " +
            "the device type in a persistent memory.";
        public static string Cmd_Help_273 =
            "Store 8 bit value XXXX XXXX to DTR1.";
        public static string Cmd_Help_274 =
            "Store 8 bit value XXXX XXXX to DTR2.";
        /// <summary>
        /// Writing several bytes needs 129 first, then DTR1 for the bank and DTR for the start
        /// offset, then one 275 per byte, because the DTR advances after each write. The
        /// write-enabled state ends after the last accessible location or when the gear receives
        /// any other command.
        /// </summary>
        public static string Cmd_Help_275 =
            "If memory is write enabled, the value given by XXXX XXXX shall be stored in a memory location. " +
            "The memory bank is selected by the content of DTR1 and the address is given by the content of DTR..\n\n" +
            "After the execution of this command, the content of DTR shall be incremented. " +
            "Writing to the last accessible memory location shall cancel the write enabled state after processing the command.\n\n" +
            "This command shall be ignored if the memory is not write enabled, if the address is outside of the valid range or if the " +
            "selected memory bank is not implemented.\n\n" +
            "Writes to valid addresses which are designated as read-only by the manufacturer, shall be ignored except that the " +
            "content of DTR shall be incremented by 1.\n\n" +
            "If the memory location can be written to, the command shall cause a back-channel answer containing the value written.\n\n" +
            "NOTE\tSimultaneous writes to several devices is likely to cause corruption of the back-channel answer.";

        /// <summary>
        /// Both bounds are 20, so a range check from LockTimeMin to LockTimeMax accepts only 20.
        /// Because they are static rather than const, either bound can be changed at run time.
        /// </summary>
        public static int LockTimeMin = 20;
        public static int LockTimeMax = 20;

        /// <summary>
        /// Short addresses run from 0 to 63, 64 values that fit the six A bits. Address_Invalid,
        /// -1, lies outside every valid range, including 0 to Address_Max_Range, 255, the largest
        /// value a frame byte holds.
        /// </summary>
        public static int Address_Invalid = -1;
        public static int Address_Min = 0;    //0
        public static int Address_Max = 63;    //63
        public static int Address_Max_Range = 255;

        /// <summary>
        /// There are sixteen groups, 0 to 15, matching the four X bits in the group help masks. A
        /// loop from Group_Min to Group_Max inclusive runs 16 times.
        /// </summary>
        public static int Group_Min = 0;     // 0
        public static int Group_Max = 15;    // 15

        /// <summary>
        /// There are sixteen scenes, 0 to 15, matching the scene commands 16 to 31, 64 to 95 and
        /// 176 to 191, which each add the scene number to a base.
        /// </summary>
        public static int Scene_Min = 0;     // 0
        public static int Scene_Max = 15;    // 15

        public static int XML_MaxEntryCnt = 12;

        /// <summary>
        /// The priorities take the values 1 to 5, each used once, so no two sources share a level.
        /// Adding a level between two of them means renumbering the ones after it.
        /// </summary>
        public static int Priority_CommandSequence = 1;
        public static int Priority_ManualLightlevel = 2;
        public static int Priority_InputDevice = 3;
        public static int Priority_QueryAndFirstConfiguration = 4;
        public static int Priority_AutomaticLightlevel = 5;

        // Coupler_Event
        public static int Oel_Adr_Mask = 63;
        /// <summary>
        /// Oel_Adr_Mask, 63, keeps the low six bits, enough for addresses 0 to 63. Oel_Group, 64,
        /// is bit 6, and Oel_Port_Shift moves a port above the low byte. Port C (2) with group 5
        /// gives (2 &lt;&lt; 8) | 64 | 5 = 581, and 581 &amp; 63 = 5, 581 &amp; 64 = 64 and (581
        /// &gt;&gt; 8) &amp; Port_Mask = 2 recover the parts.
        /// </summary>
        public static int Oel_Group = 64;
        public static int Oel_Port_Shift = 8;

        /// <summary>
        /// ValueInvalid, Address_Invalid and Port_Invalid are all -1, outside every range here, and
        /// all of those ranges start at 0.
        /// </summary>
        public static int ValueInvalid = -1;

        public static int Port_Invalid = -1;
        /// <summary>
        /// Ports A to D are 0 to 3, so Port_Amount, 4, equals Port_Max + 1 and can size an array
        /// indexed by port. Port_Mask, 3, which is binary 11, keeps the two bits that hold any of
        /// them.
        /// </summary>
        public static int Port_A = 0;
        public static int Port_B = 1;
        public static int Port_C = 2;
        public static int Port_D = 3;
        public static int Port_Amount = 4;
        /// <summary>
        /// Port_Min and Port_Max are copied from Port_A and Port_D when the class is initialized;
        /// static initializers run in the order the fields are written, so Port_A and Port_D are
        /// already set at that point. Reassigning Port_D later does not change Port_Max.
        /// </summary>
        public static int Port_Min = Port_A;
        public static int Port_Max = Port_D;
        public static int Port_Mask = 3;


        // Ext
        public const string T_Ext_DaliProfessionalConfig = "osrdpc";


        /// <summary>
        /// These fixed identifiers for a default room have the prefixes FC_Room_ and SE_Room_ and
        /// share the same suffix, so they differ only in the prefix. As static fields, they can be
        /// reassigned at run time.
        /// </summary>
        public static string Obvilin_DefaultRoom_Id = "FC_Room_686fdec7-f18f-490c-b1b3-f40be63abf26";
        public static string SystemEvents_DefaultRoom_Id = "SE_Room_686fdec7-f18f-490c-b1b3-f40be63abf26";
    }
}
