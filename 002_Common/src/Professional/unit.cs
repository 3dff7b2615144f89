/*
 * Holds one bus device's addressing, light levels, status flags and event bookkeeping, and turns
 * it to and from configuration XML. The state field is a set of flag bits. GetState folds those
 * bits, plus a port and address check, into one state, which the XML writers use for the Found
 * attribute and GetLed uses to pick an icon. Two XML layouts exist: WriteXml and ReadXml use one
 * flat element, while the Ballast and Coupler pairs share WriteXmlBase and ReadXmlBase and add
 * device-type children. The writers add attributes to an element that is already open, so they
 * must run before any child element is written, and the static type tests back the instance ones.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Xml;
using System.Windows.Forms;
using Common;
using DaliCommunication;


namespace Professional
{
    /// <summary>
    /// Pairs a function name with a regulated flag; a unit keeps these in its RegulationFct list,
    /// and both fields stay public and can be changed after construction.
    /// </summary>
    public class unitEventListStopFct
    {
        public unitEventListStopFct(String parFctName, bool parRegulated)
        {
            fctName = parFctName;
            regulated = parRegulated;
        }


        public bool regulated;
        public String fctName = "";
    };


    /// <summary>
    /// Object representation of a device in a config XML file
    /// </summary>
    public class unit : unit_Base 
    {
        #region unitState
	    /// <summary>
	    /// Flags lets several bits be set at once in the state field, for example Enabled and
	    /// NotAvailable after a ballast load; GetState reduces such a combination to one value,
	    /// because StateName and GetLed only handle single values.
	    /// </summary>
	    [Flags]
        public enum unitState
        {
            None            = 0,
            Enabled         = 1,
            Disabled        = 2,
            InvalidAddress  = 4,
            NotAvailable    = 8,
            Undefined       = 16,
            Failure         = 32,
            stateSet        = 64,
        }
        #endregion

        #region constructor
        /// <summary>
        /// Every new unit starts as a ballast with state Enabled, port Port_A and address 255 until
        /// a reader or a setter changes them.
        /// </summary>
        public unit()  : base()
        {
            // the default value for DataType is Ballast
            type = DataType.Ballast;

            tmpSignalEnable.ValidWert = 1;
            tmpConfigurationId.ValidWert = 73;
        }
        #endregion

        #region members
        /// <summary>
        /// A combination of unitState bits, not a single state, so read it through GetState when
        /// one answer is needed; WriteXml and the Syrovio branch of WriteXmlBase store it without
        /// the Failure bit.
        /// </summary>
        public unitState state = unitState.Enabled;
        public String idHW = "";
        public String nameHW = "";
        public int deviceType = 0;
        public int daliVersion = 0;			// from the ballast device stream
        public int downSwitchOffThreshold=0;
        public int errorHoldOffTime=0;
        public int features=0;
        public int gearType=0;
        public int switchStatus=0;
        public int tmpGrp = 0;
        public bool removeIfVirtual = false;
        public int group = 0;
        public int versionMajor = 0;
        public int versionMinor = 0;
        public int configurationId = 0;
        public int featureId = 0;
        public int deviceIndex = 0;
        public String randomAddress = "";
        public double current = 0;
        public double level = 100;
        public String serial = "";
        public int powerOnLevel = 254;
        public int systemFailureLevel = 254;
        /// <summary>
        /// ReadXmlBallast raises minLevel to physMinlevel for non-switching devices and then raises
        /// maxLevel to minLevel, so after a ballast load minLevel never exceeds maxLevel.
        /// </summary>
        public int minLevel = 85;
        public int maxLevel = 254;
        public int physMinlevel = 85;
        public int resolution = 10;
        public int channel = 1;
        public bool assigned = false;
        public usedballasts ub = null;
        /// <summary>
        /// These thresholds, together with downSwitchOffThreshold, errorHoldOffTime, features,
        /// gearType and switchStatus, are only written and read for the switching device type,
        /// inside its DeviceType child element.
        /// </summary>
        public int upSwitchOnThreshold = 1;
        public int upSwitchOffThreshold = 255;
        public int downSwitchOnThreshold = 255;
        public int validEventsMask = 0;
        public ValidUInt16 tmpConfigurationId = new ValidUInt16(); // only for temporary use while making events
        public ValidUInt16 tmpSignalEnable = new ValidUInt16(); // only for temporary use while making events
        /// <summary>
        /// Kept private so every change goes through the Port and Address setters, which replace
        /// out-of-range values with an invalid marker; ReadXml and ReadXmlBase assign through the
        /// setters for the same reason.
        /// </summary>
        private int port = Const.Port_A;
        private int address = 255;
        public String GTIN = ""; //Additional part number for all modules
        public int lockTime = 20;	// value from bans (used to "filter" mechanical switches or buttons)
        public int relay = -1;		// only exist in relais ballast
        /// <summary>
        /// The four lists below are exposed by read-only properties that return the lists
        /// themselves, so callers add and remove entries in place and never replace the list.
        /// </summary>
        List<unitEventListStopFct> regulationFct = new List<unitEventListStopFct>();	// deactivate brightness regulation if this event list was activated
        List<unit> regulatedBy = new List<unit>();	// deactivate brightness regulation by brightness sensor if this unit was activated
        List<String> longTimeRunningBy = new List<String>(); //activate longtimerunning channel if this list is activeted
        List<int> usedOelEventLists = new List<int>();
        #endregion


        #region property
        /// <summary>
        /// Any value outside Port_Min..Port_Max is stored as Port_Invalid rather than rejected, so
        /// a bad port read from XML never throws; GetState and CheckAddress then test the stored
        /// value against the real number of ports.
        /// </summary>
        public int Port
        {
            get { return port; }
            set
            {
                if ((value < Const.Port_Min) || (value > Const.Port_Max))
                {
                    port = Const.Port_Invalid;
                }
                else
                {
                    port = value;
                }
            }
        }

        /// <summary>
        /// Accepts values up to Address_Max_Range, while AddressName, GetState and CheckAddress
        /// test against Address_Max; if Address_Max_Range is larger, an address between the two is
        /// kept here yet shown as None and reported as InvalidAddress.
        /// </summary>
        public int Address
        {
            get { return address; }
            set
            {
                if ((value < Const.Address_Min) || (value > Const.Address_Max_Range))
                {
                    address = Const.Address_Invalid;
                }
                else
                {
                    address = value;
                }
            }
        }
        #endregion


        #region method
        public string PortName()
        {
            return PortName(Port);
        }

        /// <summary>
        /// Maps one state to localised text by resource key; None, Undefined and any combination of
        /// bits match no case, leave the key empty and give an empty string without a resource
        /// lookup.
        /// </summary>
        public static string StateName(unitState parState)
        {
            String s = "";
            String txt = "";

            switch (parState)
            {
                case unitState.Disabled: txt = "Status_Disabled"; break;
                case unitState.Enabled: txt = "Status_Enabled"; break;
                case unitState.InvalidAddress: txt = "Status_InvalidAddress"; break;
                case unitState.NotAvailable: txt = "Status_NotAvailable"; break;
                case unitState.Failure: txt = "Status_Failure"; break;
            }

            if (txt.Length  != 0)
            {
                s = Resource.GetString(txt);
            }


            return s;
        }


        /// <summary>
        /// Turns a port number into a letter by adding 65, the character code of 'A', so a port of
        /// 0 gives 'A' and 1 gives 'B'; numbers outside Port_Min..Port_Max give the localised None
        /// text instead.
        /// </summary>
        public static string PortName(int parPort)
        {
            String s = "";

            if ((parPort < Const.Port_Min) || (parPort > Const.Port_Max))
            {
                s += Resource.GetString("None");
            }
            else
            {
                s += (char)(parPort + 65);
            }

            return s;
        }

        /// <summary>
        /// Uses the key from getTxtIdByType as the resource id, so any type without a case there
        /// shows the text for Unit.
        /// </summary>
        public static string UnitTypeName(DataType parType)
        {
            String s = "";

            s = Resource.GetString(getTxtIdByType(parType));

            return s;
        }

        public string AddressName()
        {
            return AddressName(Address);
        }

        /// <summary>
        /// In-range addresses print as their decimal number; anything outside
        /// Address_Min..Address_Max shows the localised None text.
        /// </summary>
        public static string AddressName(int parAddress)
        {
            String s = "";

            if ((parAddress < Const.Address_Min) || (parAddress > Const.Address_Max))
            {
                s += Resource.GetString("None");
            }
            else
            {
                s += parAddress;
            }

            return s;
        }




        public List<unitEventListStopFct> RegulationFct
        {
            get { return regulationFct; }
        }

        public List<unit> RegulatedBy
        {
            get { return regulatedBy; }
        }

        public List<String> LongTimeRunningBy
        {
            get { return longTimeRunningBy; }
        }
        public List<int> UsedOelEventLists
        {
            get { return usedOelEventLists; }
        }

        /// <summary>
        /// Folds the flag bits into one state by priority: a bad port or an address outside
        /// 0..Address_Max wins, then NotAvailable, Failure, Disabled and finally Enabled. For
        /// example, Enabled|NotAvailable|Failure at a valid address returns NotAvailable, and the
        /// same unit on port 3 of a device with three ports returns InvalidAddress.
        /// </summary>
        public unitState GetState(DaliUnit_Base unit)
        {
            unitState state = unitState.Enabled;

            // The port must index daliPortContainer, so the valid range depends on the device
            // passed in, not on the Port_Min and Port_Max constants the setter uses.
            if ((Port < 0) || (Port >= unit.daliPortContainer.Count))
            {
                state = unitState.InvalidAddress;
            }
            else if ((Address < 0) || (Address > Common.Const.Address_Max))
            {
                state = unitState.InvalidAddress;
            }
            else if ((this.state & unitState.NotAvailable) == unitState.NotAvailable)
            {
                state = unitState.NotAvailable;
            }
            else if ((this.state & unitState.Failure) == unitState.Failure)
            {
                state = unitState.Failure;
            }
            else if ((this.state & unitState.Disabled) == unitState.Disabled)
            {
                state = unitState.Disabled;
            }
            else
            {
                state = unitState.Enabled;
            }

            return state;
        }

        /// <summary>
        /// Performs only the address part of GetState, but against the globally connected device's
        /// port list, and returns None rather than Enabled when the address is usable, so callers
        /// must test for InvalidAddress.
        /// </summary>
        public unitState CheckAddress()
        {
            unitState state = unitState.None;

            if ((Port < 0) || (Port >= Global.data.unitConnected.daliPortContainer.Count))
            {
                state = unitState.InvalidAddress;
            }
            else if ((Address < 0) || (Address > Common.Const.Address_Max))
            {
                state = unitState.InvalidAddress;
            }

            return state;
        }

        /// <summary>
        /// Builds three localised lines, name, address and port, joined by Environment.NewLine with
        /// no trailing line break.
        /// </summary>
        public string Format()
        {
            String tmp = "";

            tmp = tmp + Resource.GetString("Name") + ": " + Name;
            tmp = tmp + Environment.NewLine;
            tmp = tmp + Resource.GetString("Address") + ": " + this.AddressName();
            tmp = tmp + Environment.NewLine;
            tmp = tmp + Resource.GetString("Port") + ": " + this.PortName();

            return tmp;
        }
        #endregion


        #region xmlMethods
        // to create the config xml file
        #region WriteXml
        public void WriteXmlBase(XmlTextWriterEx writer, Configuration.ConfigType parConfigType)
        {
            // The en-us culture makes Current use a period as decimal separator, so the written
            // text does not depend on the Windows regional settings.
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-us");

            // The shared unit attributes come first; attributes can only be added before the
            // element gets content, so callers open the element first and write child elements
            // only after this returns.
            WriteXmlUnitBase(writer, parConfigType);
            {
                writer.WriteAttributeString("VersionMajor", versionMajor.ToString());
                writer.WriteAttributeString("VersionMinor", versionMinor.ToString());
                writer.WriteAttributeString("Address", address.ToString());
                writer.WriteAttributeString("RandomAddress", randomAddress.ToString());
                writer.WriteAttributeString("Current", current.ToString("G", ci));

                // Enabled is true unless the Disabled bit is set, so a state of None also counts
                // as enabled.
                writer.WriteAttrBool("Enabled", (((state & unitState.Disabled)) != unitState.Disabled));

                // Only the Syrovio layout carries the full status and the port; for other config
                // types ReadXmlBase reads neither and leaves the port as it was.
                if (parConfigType == Configuration.ConfigType.Syrovio)
                {
                    unitState d = state;
                    // Failure is cleared before saving, so it never survives a save and load; a
                    // state of Enabled|Failure (33) is written as 1.
                    d = d & ~(unitState.Failure);
                    writer.WriteAttributeString("Status", ((int)d).ToString());
                    writer.WriteAttributeString("Port", port.ToString());
                }
            }
        }

        /// <summary>
        /// Writes attributes only, so the caller must already have opened the element that carries
        /// them; Enabled is written as true whatever the state.
        /// </summary>
        public void WriteXmlCouplerHeader(XmlTextWriterEx writer, Configuration.ConfigType parConfigType)
        {
            // Any change CreateUniqueId makes through the ref goes only into the written Id,
            // because it works on a local copy and idHW keeps its value.
            String id = idHW;
            Global.data.CreateUniqueId(ref id, "CD");

            writer.WriteAttributeString("SerialNumber", serial.ToString());
            writer.WriteAttributeString("Id", id);
            writer.WriteAttributeString("Name", nameHW);
            writer.WriteAttributeString("GTIN", GTIN);
            writer.WriteAttrBool("Enabled", true);
        }

        /// <summary>
        /// Writes one complete Coupler element; WriteXmlBase must add its attributes before
        /// anything else goes into the element, and ReadXmlCoupler reads the same attribute names
        /// back.
        /// </summary>
        public void WriteXmlCoupler(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, DaliUnit_Base unit)
        {
            bool unitMissing = false;

            writer.WriteStartElement("Coupler");
            WriteXmlBase(writer, parConfigType);
            writer.WriteAttributeString("LockTime", lockTime.ToString());
            writer.WriteAttributeString("DeviceIndex", deviceIndex.ToString());
            writer.WriteAttributeString("Resolution", resolution.ToString());
            writer.WriteAttributeString("ConfigurationId", configurationId.ToString());
            writer.WriteAttributeString("ChannelIndex", channel.ToString());
            // Found is false only for InvalidAddress or NotAvailable, so a coupler that is merely
            // disabled or failed still counts as found; ReadXmlCoupler turns a false Found back
            // into the NotAvailable bit.
            unitMissing = (GetState(unit) == unitState.InvalidAddress) || (GetState(unit) == unitState.NotAvailable);
            writer.WriteAttrBool("Found", !unitMissing);
            writer.WriteAttributeString("DaliVersion", daliVersion.ToString());
            writer.WriteAttributeString("FeatureId", featureId.ToString());
            writer.WriteEndElement();
        }

        public void WriteXmlBallast(XmlTextWriterEx writer, Configuration.ConfigType parConfigType, DaliUnit_Base unit)
        {
            String tmpStr = "";
            bool unitMissing = false;

            writer.WriteStartElement("Ballast");
            {
                WriteXmlBase(writer, parConfigType);
                writer.WriteAttributeString("SerialNumber", serial.ToString());
                writer.WriteAttributeString("GTIN", GTIN);
                writer.WriteAttributeString("LevelMax", maxLevel.ToString());
                writer.WriteAttributeString("LevelMin", minLevel.ToString());
                writer.WriteAttributeString("SystemFailureLevel", systemFailureLevel.ToString());
                writer.WriteAttributeString("LevelPowerOn", powerOnLevel.ToString());
                writer.WriteAttributeString("LevelPhysMin", physMinlevel.ToString());
                unitMissing = (GetState(unit) == unitState.InvalidAddress) || (GetState(unit) == unitState.NotAvailable);
                writer.WriteAttrBool("Found", !unitMissing);
                writer.WriteAttributeString("DaliVersion", daliVersion.ToString());

                writer.WriteAttributeString("RelaisNumber", relay.ToString());

                // DeviceTypeInfo holds the device type followed by '#', for example 6#;
                // ReadXmlBallast takes the digits before the first '#'.
                tmpStr = (deviceType).ToString() + "#";
                writer.WriteAttributeString("DeviceTypeInfo", tmpStr);

                // write device type specific element
                // prepare only this 2 types. others types don't need settings
                if ((deviceType == 0) || (deviceType == Common.Const.DeviceType_SwitchingDevice))
                {
                    // Only type 0 and the switching device get a DeviceTypeN child named after
                    // their number; all other types get an empty DeviceTypeGeneric child, which
                    // ReadXmlBallast reads back as 65535 in place of the type taken from
                    // DeviceTypeInfo.
                    tmpStr = "DeviceType" + (deviceType).ToString();
                    writer.WriteStartElement(tmpStr);
                    if (deviceType == Common.Const.DeviceType_SwitchingDevice)
                    {
                        writer.WriteAttributeString("UpSwitchOnThreshold", upSwitchOnThreshold.ToString());
                        writer.WriteAttributeString("UpSwitchOffThreshold", upSwitchOffThreshold.ToString());
                        writer.WriteAttributeString("DownSwitchOnThreshold", downSwitchOnThreshold.ToString());
                        writer.WriteAttributeString("DownSwitchOffThreshold", downSwitchOffThreshold.ToString());
                        writer.WriteAttributeString("ErrorHoldOffTime", errorHoldOffTime.ToString());
                        writer.WriteAttributeString("Features", features.ToString());
                        writer.WriteAttributeString("GearType", gearType.ToString());
                        writer.WriteAttributeString("SwitchStatus", switchStatus.ToString());
                    }
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteStartElement("DeviceTypeGeneric");
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();
        }	

        /// <summary>
        /// Writes the flat layout read by ReadXml into an element the caller has opened. Its names
        /// differ from the ballast layout, for example Serial, LevelFailure and Relay instead of
        /// SerialNumber, SystemFailureLevel and RelaisNumber, so each layout must be read by its
        /// own method.
        /// </summary>
        public void WriteXml(XmlTextWriterEx writer, Configuration.ConfigType parConfigType)
        {
            unitState d = state;
            System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-us");

            WriteXmlUnitBase(writer, parConfigType);
            d = d & ~(unitState.Failure);
            writer.WriteAttributeString("Status", ((int)d).ToString());
            writer.WriteAttributeString("Address", address.ToString());
            writer.WriteAttributeString("ChannelIndex", channel.ToString());
            writer.WriteAttributeString("Port", port.ToString());
            writer.WriteAttributeString("RandomAddress", randomAddress.ToString());
            writer.WriteAttributeString("Serial", serial.ToString());
            writer.WriteAttributeString("DeviceType", deviceType.ToString());
            writer.WriteAttributeString("LevelMax", maxLevel.ToString());
            writer.WriteAttributeString("LevelMin", minLevel.ToString());
            writer.WriteAttributeString("LevelFailure", systemFailureLevel.ToString());
            writer.WriteAttributeString("LevelPowerOn", powerOnLevel.ToString());
            writer.WriteAttributeString("LevelPhysMin", physMinlevel.ToString());
            writer.WriteAttributeString("VersionMajor", versionMajor.ToString());
            writer.WriteAttributeString("VersionMinor", versionMinor.ToString());
            writer.WriteAttributeString("ConfigurationId", configurationId.ToString());
            writer.WriteAttributeString("FeatureId", featureId.ToString());
            writer.WriteAttributeString("LockTime", lockTime.ToString());
            writer.WriteAttributeString("DeviceIndex", deviceIndex.ToString());
            writer.WriteAttributeString("GTIN", GTIN);
            writer.WriteAttributeString("Current", current.ToString("G", ci));
            writer.WriteAttributeString("Resolution", resolution.ToString());
            writer.WriteAttributeString("Relay", relay.ToString());
            writer.WriteAttributeString("DaliVersion", daliVersion.ToString());
            writer.WriteAttributeString("NameHW", nameHW.ToString());
            writer.WriteAttributeString("IDHW", idHW.ToString());
        }
        #endregion


        #region ReadXml
        /// <summary>
        /// Reads the attributes WriteXmlBase writes; each ReadAttr call gets the field's current
        /// value as the fallback.
        /// </summary>
        public void ReadXmlBase(XmlTextReaderEx reader, Configuration.ConfigType parConfigType)
        {
            bool b = false;

            ReadXmlUnitBase(reader);

            reader.ReadAttrInt("VersionMajor", ref versionMajor, versionMajor);
            reader.ReadAttrInt("VersionMinor", ref versionMinor, versionMinor);
            // Goes through the Address setter, so an out-of-range value in the file becomes
            // Address_Invalid.
            Address = reader.ReadAttrInt("Address", address);
            reader.ReadAttrString("RandomAddress", ref randomAddress, randomAddress);
            reader.ReadAttrDouble("Current", ref current, current);

            // A missing Enabled attribute counts as true; the two bits are set and cleared as a
            // pair, so exactly one of Enabled and Disabled is set afterwards while the other bits
            // stay.
            b = reader.ReadAttrBool("Enabled", true);
            if (b)
            {
                state &= ~unitState.Disabled;
                state |= unitState.Enabled;
            }
            else
            {
                state &= ~unitState.Enabled;
                state |= unitState.Disabled;
            }

            // In the Syrovio layout Status replaces the whole state, so the Enabled attribute
            // just handled has no effect there, and a missing Status gives plain Enabled.
            if (parConfigType == Configuration.ConfigType.Syrovio)
            {
                // there are state and status in Global.data.xml so I had to use status
                state = (unitState)reader.ReadAttrInt("Status", (int)unitState.Enabled);

                Port = reader.ReadAttrInt("Port", port);
            }
        }
        #endregion


        #region ReadXmlBallast
        /// <summary>
        /// Loads a Ballast element and its children; the reader must stand on the Ballast start
        /// element, because attributes are read first and the loop then walks forward to the
        /// matching end tag.
        /// </summary>
        public void ReadXmlBallast(XmlTextReaderEx reader, Configuration.ConfigType parConfigType)
        {
            bool b = false;
            bool b2 = false;
            int t = 0;

            // The type is fixed to Ballast here instead of coming from the file.
            type = DataType.Ballast;
            ReadXmlBase(reader, parConfigType);

            reader.ReadAttrString("SerialNumber", ref serial, serial);
            reader.ReadAttrString("GTIN", ref GTIN, GTIN);

            reader.ReadAttrInt("LevelMax", ref maxLevel, maxLevel);
            reader.ReadAttrInt("LevelMin", ref minLevel, minLevel);
            reader.ReadAttrInt("SystemFailureLevel", ref systemFailureLevel, systemFailureLevel);
            reader.ReadAttrInt("LevelPowerOn", ref powerOnLevel, powerOnLevel);
            reader.ReadAttrInt("LevelPhysMin", ref physMinlevel, physMinlevel);

            // Found defaults to true, and a false value sets the NotAvailable bit after
            // ReadXmlBase has run, so it overrides what a Syrovio Status said about availability;
            // DaliVersion gets 0 as fallback.
            b2 = reader.ReadAttrBool("Found", true);
            reader.ReadAttrInt("DaliVersion", ref daliVersion, 0);

            if (!b2)
            {
                state |= unitState.NotAvailable;
            }
            else
            {
                state &= ~unitState.NotAvailable;
            }


            reader.ReadAttrInt("RelaisNumber", ref relay, relay);


            string s = "";
            reader.ReadAttrString("DeviceTypeInfo", ref s, s);
            // For 6#, IndexOf returns 1 and the substring 6 is parsed; a string without '#' or
            // starting with it leaves deviceType unchanged, and a parse failure is swallowed the
            // same way.
            if (s.Length != 0)
            {
                int i = 0;
                i = s.IndexOf('#');
                if (i > 0)
                {
                    try
                    {
                        deviceType = int.Parse(s.Substring(0, i));
                    }
                    catch
                    {
                    }
                }
            }


            // An empty Ballast element has no end tag, so the loop must not start; otherwise it
            // reads node by node until the Ballast end tag or the end of the stream.
            b = reader.IsEmptyElement;
            while (!b)
            {
                b = !reader.Read();
                if (!b)
                {
                    switch (reader.NodeType)
                    {
                        case XmlNodeType.Element:
                            // DeviceTypeGeneric is tested first because its name also contains
                            // DeviceType and would otherwise fail the number parse and give 0.
                            if (String.Compare(reader.Name, "DeviceTypeGeneric", true) == 0)
                            {
                                t = 65535;
                            }
                            else if (reader.Name.Contains("DeviceType"))
                            {
                                // For DeviceType8 the remainder 8 is parsed; a remainder that is
                                // not a number gives 0.
                                s = reader.Name.Replace("DeviceType", "");
                                try
                                {
                                    t = int.Parse(s);
                                }
                                catch
                                {
                                    t = 0;
                                }
                            }

                            // Every child element sets deviceType, even one whose name matches
                            // neither test, which then reuses t from the previous element or 0;
                            // the child element therefore always wins over DeviceTypeInfo.
                            deviceType = t;

                            // Switch thresholds are read only for the switching device; for other
                            // types these fields keep their earlier values.
                            if (t == Common.Const.DeviceType_SwitchingDevice)
                            {
                                reader.ReadAttrInt("UpSwitchOnThreshold", ref upSwitchOnThreshold, upSwitchOnThreshold);
                                reader.ReadAttrInt("UpSwitchOffThreshold", ref upSwitchOffThreshold, upSwitchOffThreshold);
                                reader.ReadAttrInt("DownSwitchOnThreshold", ref downSwitchOnThreshold, downSwitchOnThreshold);
                                reader.ReadAttrInt("DownSwitchOffThreshold", ref downSwitchOffThreshold, downSwitchOffThreshold);
                                reader.ReadAttrInt("ErrorHoldOffTime", ref errorHoldOffTime, errorHoldOffTime);
                                reader.ReadAttrInt("Features", ref features, features);
                                reader.ReadAttrInt("GearType", ref gearType, gearType);
                                reader.ReadAttrInt("SwitchStatus", ref switchStatus, switchStatus);
                            }
                            break;

                        case XmlNodeType.EndElement:
                            // Only the Ballast end tag stops the loop; end tags of child elements
                            // are passed over.
                            if (reader.Name == "Ballast")
                            {
                                b = true;
                            }
                            break;
                    }
                }
            }

            // Example: LevelMin 40, LevelPhysMin 85 and LevelMax 254 for a non-switching type give
            // minLevel 85; a switching device may keep a minimum below the physical one.
            if ((deviceType != Common.Const.DeviceType_SwitchingDevice) && (minLevel < physMinlevel))
            {
                minLevel = physMinlevel;
            }

            // Runs after the first clamp, so LevelMin 200 with LevelMax 150 ends with both at 200.
            if (minLevel > maxLevel)
            {
                maxLevel = minLevel;
            }
        }
        #endregion


        #region ReadXmlCoupler
        /// <summary>
        /// Reads only the identification attributes written by WriteXmlCouplerHeader; the Enabled
        /// attribute written there is not read back.
        /// </summary>
        public void ReadXmlCouplerHeader(XmlTextReaderEx reader, Configuration.ConfigType parConfigType)
        {
            reader.ReadAttrString("SerialNumber", ref serial, serial);
            reader.ReadAttrString("GTIN", ref GTIN, GTIN);
            reader.ReadAttrString("Id", ref idHW, idHW);
            reader.ReadAttrString("Name", ref nameHW, nameHW);
        }

        public void SetXmlCouplerHeader(unit u)
        {
            serial = u.serial;
            GTIN = u.GTIN;
            idHW = u.idHW;
            nameHW = u.nameHW;
        }



        /// <summary>
        /// Unlike ReadXmlBallast, this keeps the current type and reads no child elements, so the
        /// reader is not moved off the Coupler element.
        /// </summary>
        public void ReadXmlCoupler(XmlTextReaderEx reader, Configuration.ConfigType parConfigType)
        {
            bool b = false;

            ReadXmlBase(reader, parConfigType);

            reader.ReadAttrInt("LockTime", ref lockTime, lockTime);
            reader.ReadAttrInt("DeviceIndex", ref deviceIndex, deviceIndex);
            reader.ReadAttrInt("Resolution", ref resolution, resolution);
            reader.ReadAttrInt("ConfigurationId", ref configurationId, configurationId);
            reader.ReadAttrInt("ChannelIndex", ref channel, channel);

            b = reader.ReadAttrBool("Found", true);
            // DaliVersion gets 1 as fallback here, not 0 as for ballasts.
            reader.ReadAttrInt("DaliVersion", ref daliVersion, 1);

            if (!b)
            {
                state |= unitState.NotAvailable;
            }
            else
            {
                state &= ~unitState.NotAvailable;
            }

            reader.ReadAttrInt("FeatureId", ref featureId, featureId);
            // A push button whose featureId is still 0 after the read gets 201 instead; other
            // types keep 0.
            if ((type == DataType.PushButton) && (featureId == 0))
            {
                featureId = 201;
            }
        }
        #endregion



        #region ReadXml
        /// <summary>
        /// Counterpart of WriteXml: Status is taken as the whole state with Enabled as fallback,
        /// and Address and Port go through their setters, so out-of-range values become invalid
        /// markers.
        /// </summary>
        public void ReadXml(XmlTextReaderEx reader)
        {
            ReadXmlUnitBase(reader);

            state = (unitState)reader.ReadAttrInt("Status", (int)unitState.Enabled);
            reader.ReadAttrString("RandomAddress", ref randomAddress, randomAddress);
            reader.ReadAttrString("Serial", ref serial, serial);
            Address = reader.ReadAttrInt("Address", address);
            Port = reader.ReadAttrInt("Port", port);
            reader.ReadAttrInt("ChannelIndex", ref channel, channel);
            deviceType = reader.ReadAttrInt("DeviceType", deviceType);

            // An exception in any level read is swallowed: levels read before it keep their new
            // values and the rest keep their old ones, and unlike ReadXmlBallast no clamping of
            // minLevel and maxLevel follows.
            try
            {
                bool bb = false;
                bb |= reader.ReadAttrInt("LevelMin", ref minLevel, minLevel);
                bb |= reader.ReadAttrInt("LevelMax", ref maxLevel, maxLevel);
                bb |= reader.ReadAttrInt("LevelFailure", ref systemFailureLevel, systemFailureLevel);
                bb |= reader.ReadAttrInt("LevelPowerOn", ref powerOnLevel, powerOnLevel);
                bb |= reader.ReadAttrInt("LevelPhysMin", ref physMinlevel, physMinlevel);
            }
            catch { }

            reader.ReadAttrInt("VersionMajor", ref versionMajor, versionMajor);
            reader.ReadAttrInt("VersionMinor", ref versionMinor, versionMinor);
            reader.ReadAttrInt("ConfigurationId", ref configurationId, configurationId);
            reader.ReadAttrInt("FeatureId", ref featureId, featureId);
            // Same push-button rule as in ReadXmlCoupler, applied to whatever type the unit has at
            // this point.
            if ((type == DataType.PushButton) && (featureId == 0))
            {
                featureId = 201;
            }
            reader.ReadAttrInt("LockTime", ref lockTime, lockTime);
            reader.ReadAttrInt("DeviceIndex", ref deviceIndex, deviceIndex);
            reader.ReadAttrString("GTIN", ref GTIN, GTIN);
            reader.ReadAttrDouble("Current", ref current, current);
            reader.ReadAttrInt("Resolution", ref resolution, resolution);
            reader.ReadAttrInt("Relay", ref relay, relay);
            reader.ReadAttrInt("DaliVersion", ref daliVersion, 0);
            reader.ReadAttrString("NameHW", ref nameHW, nameHW);
            reader.ReadAttrString("IDHW", ref idHW, idHW);

        }
        #endregion
        #endregion


        #region type
        /// <summary>
        /// The instance tests below pass the unit's own type to the static tests further down.
        /// </summary>
        public bool isGateway()
        {
            return isGateway(type);
        }

        public bool isCoupler()
        {
            return isCoupler(type);
        }

        public bool isButton()
        {
            return isButton(type);
        }
        public bool isPushButton()
        {
            return isPushButton(type);
        }
        public bool isSwitch()
        {
            return isSwitch(type);
        }
        public bool isPir()
        {
            return isPir(type);
        }
        public bool isEncoder()
        {
            return isEncoder(type);
        }
        public bool isBuzzer()
        {
            return isBuzzer(type);
        }
        public bool isLightSensor()
        {
            return isLightSensor(type);
        }

        public bool isSendingEvents()
        {
            return isSendingEvents(type);
        }

        public bool isBallast()
        {
            return isBallast(type);
        }

        /// <summary>
        /// Picks an icon file name by priority: Failure red, then membership in the current room or
        /// group yellow, then use in another room light gray, then the state colour. Because
        /// GetState ranks InvalidAddress and NotAvailable above Failure, a failed unit with a bad
        /// address shows purple, unless one of the two flags gives yellow or gray.
        /// </summary>
        public String GetLed(bool parInRoomOrGroup,bool parUsedInOtherRoom, DaliUnit_Base daliUnit)
        {
            String led = "";

            unitState us = GetState(daliUnit);
            if (us == unit.unitState.Failure )
            {
                led =  "Ledred16.png";
            }
            else if (parInRoomOrGroup == true)
            {
                led = "ledyellow16.png";
            }
            else if (parUsedInOtherRoom == true)
            {
                led = "Ledlightgray16.png";
            }
            else
            {
                // The state is fetched again here; any state without a case leaves the name empty.
                switch (GetState(daliUnit))
                {
                    case unitState.Enabled|unitState.Disabled:
                        break;
                    case unitState.Enabled:
                        led = "ledgreen16.png";
                        break;
                    case unitState.Disabled:
                        led = "LedBlack162.png";
                        break;
                    case unitState.Failure:
                        led = "Ledred16.png";
                        break;
                    case unitState.InvalidAddress:
                    case unitState.NotAvailable:
                        led = "Ledpurple16.png";
                        break;
                    default:
                        break;
                }
            }
            return led;
        }



        /// <summary>
        /// Button types, PIR and slider send events; light sensor and buzzer count as couplers but
        /// do not.
        /// </summary>
        public static bool isSendingEvents(DataType parType)
        {
            return isButton(parType) || isPir(parType) || isSlider(parType);
        }

        /// <summary>
        /// Every sensor and input type counts as a coupler, so isUnit is true for them, for
        /// ballasts and for the gateway, and false for None and any other type.
        /// </summary>
        public static bool isCoupler(DataType parType)
        {
            return isPir(parType) || isLightSensor(parType) || isButton(parType) || isBuzzer(parType) || isSlider(parType);
        }

        public static bool isSlider(DataType parType)
        {
            return parType == DataType.Slider;
        }

        public static bool isBallast(DataType parType)
        {
            return parType == DataType.Ballast;
        }

        public static bool isGateway(DataType parType)
        {
            return parType == DataType.EBusDaliGateway;
        }

        public bool isUnit()
        {
            return isCoupler(type) || isBallast(type) || isGateway(type);
        }

        public static bool isPir(DataType parType)
        {
            return parType == DataType.PirSensor;
        }

        public static bool isLightSensor(DataType parType)
        {
            return parType == DataType.BrightnessSensor;
        }

        public static bool isPushButton(DataType parType)
        {
            return parType == DataType.PushButton;
        }

        public static bool isSwitch(DataType parType)
        {
            return parType == DataType.Switch;
        }

        /// <summary>
        /// Button covers push button, encoder and switch, so isButton is true for a switch even
        /// though isPushButton is false.
        /// </summary>
        public static bool isButton(DataType parType)
        {
            return (parType == DataType.PushButton) || (parType == DataType.Encoder) || (parType == DataType.Switch);
        }

        public static bool isEncoder(DataType parType)
        {
            return parType == DataType.Encoder;
        }

        public static bool isBuzzer(DataType parType)
        {
            return parType == DataType.Buzzer;
        }

        public static bool isUnit(DataType parType)
        {
            return isCoupler(parType) || isBallast(parType) || isGateway(parType);
        }


        /// <summary>
        /// Returns the resource key used by UnitTypeName; any type without a case, including None
        /// and EBusDaliGateway's neighbours, gives Unit.
        /// </summary>
        public static String getTxtIdByType(DataType parType)
        {
            String txt = "";

            switch (parType)
            {
                case DataType.Ballast: txt = "Ballast"; break;
                case DataType.EBusDaliGateway: txt = "EBusDaliGateway"; break;
                case DataType.BrightnessSensor: txt = "Lightsensor"; break;
                case DataType.PirSensor: txt = "Pirsensor"; break;
                case DataType.PushButton: txt = "Pushbutton"; break;
                case DataType.Switch: txt = "Switch"; break;
                case DataType.Slider: txt = "Slider"; break;
                case DataType.Encoder: txt = "Encoder"; break;
                case DataType.Buzzer: txt = "Buzzer"; break;
                default: txt = "Unit"; break;
            }

            return txt;
        }

        /// <summary>
        /// Reverses getTxtIdByType only in part: EBusDaliGateway, Unit and any unknown text give
        /// None, and the match is case-sensitive.
        /// </summary>
        public static DataType getTypeByTxtId(String parName)
        {
            DataType res = DataType.None;

            switch(parName)
            {
                case "Lightsensor": res = DataType.BrightnessSensor; break;
                case "Pirsensor": res = DataType.PirSensor; break;
                case "Pushbutton": res = DataType.PushButton; break;
                case "Switch": res = DataType.Switch; break;
                case "Slider": res = DataType.Slider; break;
                case "Encoder": res = DataType.Encoder; break;
                case "Buzzer": res = DataType.Buzzer; break;
                case "Ballast": res = DataType.Ballast; break;
            }
            return res;
        }
        #endregion




	}
}
