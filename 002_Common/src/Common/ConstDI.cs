/*
 * Collects the data item names used to find and label element values, one string constant per
 * name, grouped by topic. Only the string values matter at run time: DataChangeItem matches
 * descriptor names as exact, case-sensitive strings in its switch. A constant must therefore carry
 * exactly the text its descriptor was created with.
 */
namespace Common {
  public class ConstDI {
    public const string ElementId = "elementId";
    /// <summary>
    /// Same text as the name column that DataChangeItem matches in its switch; changing the value
    /// breaks that match.
    /// </summary>
    public const string Name = "name";
    public const string XmlName = "xmlName";
    /// <summary>
    /// Accessed through the class, ConstDI.ToString yields this string and not the method inherited
    /// from object.
    /// </summary>
    public const string ToString = "toString";
    public const string ToPicture = "toPicture";
    public const string IsOnline = "isOnline";
    public const string LogEnable = "logEnable";
    public const string DaliDeviceClass = "daliDeviceClass";
    public const string DaliUnitSerialNumber = "daliUnitSerialNumber";

    public const string Port = "port";
    public const string ShortAddress = "shortAddress";

    public const string Version = "version";
    public const string Dtr = "dtr";
    public const string Dtr1 = "dtr1";
    public const string Dtr2 = "dtr2";
    public const string Status = "status";

    public const string MissingShortAddress = "missingShortAddress";
    public const string RandomHigh = "randomHigh";
    public const string RandomMid = "randomMid";
    public const string RandomLow = "randomLow";
    public const string RandomAddress = "randomAddress";

    /// <summary>
    /// VersionMinor and VersionMajor are names of their own beside Version and FirmwareVersion;
    /// likewise GtinText and Gtin name two separate items.
    /// </summary>
    public const string VersionMinor = "versionMinor";
    public const string VersionMajor = "versionMajor";
    public const string FirmwareVersion = "firmwareVersion";
    public const string SerialNumber = "serialNumber";
    public const string GtinText = "gtinText";
    public const string Gtin = "gtin";
    public const string DeviceIndex = "deviceIndex";
    public const string HardwareId = "hardwareId";
    public const string ProductId = "productId";

    public const string Spy = "spy";
    public const string Existing = "existing";
    public const string Failure = "failure";

    public const string Titel = "titel";
    /// <summary>
    /// Group membership uses two half-range names, 0_7 and 8_15, plus Groups as a separate name.
    /// The scene names follow with the index as suffix, from Scene_0 to Scene_15, sixteen in all.
    /// </summary>
    public const string Group0_7 = "group0_7";
    public const string Group8_15 = "group8_15";
    public const string Groups = "groups";
    public const string FadeTime = "fadeTime";
    public const string FadeRate = "fadeRate";
    public const string Level = "level";
    public const string LevelPhysMin = "levelPhysMin";
    public const string LevelMin = "levelMin";
    public const string LevelMax = "levelMax";
    public const string LevelPowerOn = "levelPowerOn";
    public const string LevelSysFailure = "levelSysFailure";
    public const string Scene_0 = "scene_0";
    public const string Scene_1 = "scene_1";
    public const string Scene_2 = "scene_2";
    public const string Scene_3 = "scene_3";
    public const string Scene_4 = "scene_4";
    public const string Scene_5 = "scene_5";
    public const string Scene_6 = "scene_6";
    public const string Scene_7 = "scene_7";
    public const string Scene_8 = "scene_8";
    public const string Scene_9 = "scene_9";
    public const string Scene_10 = "scene_10";
    public const string Scene_11 = "scene_11";
    public const string Scene_12 = "scene_12";
    public const string Scene_13 = "scene_13";
    public const string Scene_14 = "scene_14";
    public const string Scene_15 = "scene_15";

    public const string DeviceType = "deviceType";

    /// <summary>
    /// Each of these flag names is an item of its own, independent of the Status name further up.
    /// </summary>
    public const string ControlGear = "controlGear";
    public const string LampFailure = "lampFailure";
    public const string LampPowerOn = "lampPowerOn";
    public const string LimitError = "limitError";
    public const string ResetState = "resetState";

    public const string PowerFailure = "powerFailure";

    public const string Relay = "relay";

    public const string Qti = "qti";
    public const string Cin = "cin";
    public const string UpSwitchOnThreshold = "upSwitchOnThreshold";
    public const string UpSwitchOffThreshold = "upSwitchOffThreshold";
    public const string DownSwitchOnThreshold = "downSwitchOnThreshold";
    public const string DownSwitchOffThreshold = "downSwitchOffThreshold";
    public const string ErrorHoldOffTime = "errorHoldOffTime";
    public const string Channel = "channel";
    public const string ChannelSize = "channelSize";
    public const string LastEvent = "lastEvent";

    public const string PlugPlayType = "plugPlayType";
    public const string Resolution = "resolution";
    public const string ConfigurationFeature = "configurationFeature";
    public const string ConfigurationId = "configurationId";
    public const string ChannelStatus = "channelStatus";
    public const string DeviceError = "deviceError";
    public const string SignalEnable = "signalEnable";
    public const string SignalMode = "signalMode";
    public const string QuiescentMode = "quiescentMode";
    public const string InTheLoop = "inTheLoop";
    /// <summary>
    /// Inputs come in a master and a plain form, each in a raw and a Real variant. Only
    /// RealInputValue has a percent form, and DisplayValue stands apart.
    /// </summary>
    public const string MasterInputValue = "masterInputValue";
    public const string MasterRealInputValue = "masterRealInputValue";
    public const string InputValue = "inputValue";
    public const string RealInputValue = "realInputValue";
    public const string RealInputValueProzent = "realInputValueProzent";
    public const string DisplayValue = "displayValue";
    public const string EventListId = "eventListId";
    public const string EventListName = "eventListName";

    public const string OelSourceText = "oelSourceText";
    public const string Address = "address";
    /// <summary>
    /// Same text as the value column that DataChangeItem switches on; keep it unchanged.
    /// </summary>
    public const string Wert = "wert";
  }
}
