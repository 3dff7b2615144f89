/*
 * Describes one device found on the bus: address, port, state flags and many read values, most
 * held as ValidUInt16 or ValidString objects whose Valid flag Format checks. Reset, called by the
 * constructor, gives every field its starting value, with -1 marking unknown plain integers.
 * isEqual decides whether the found device matches a unit of the configuration. SetDefaultName
 * proposes a name from the device's format description, and Format builds a multi-line display
 * text of its known values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Common;
using DaliCommunication;

namespace Common.FindUnits
{
    public class FoundUnit
    {
        /// <summary>
        /// The values are single bits and combine, e.g. Addressed | DataRead gives 5.
        /// </summary>
        [Flags]
        public enum UnitState
        {
            None = 0,       // Found & Addressed are not set
            Addressed = 1,  // This unit was identified by plug and play routine
            Assigned = 2,   // This unit was searched directly - therefore the target is known
            DataRead = 4,
            Current = 8,    // currently connected to Dali
            Error = 16,     // used in DaliLog as low level 
            Scanned = 32,   // found by scanning individually addresses
            Broken = 64,    // low level Dali constructions like scan address counting by random and binary-answer has failed
            Fatal = 128,    // used in DaliLog as highlight
        }

        public string id;

        public string name;

        public int address;

        public int port;

        public string difference = "";

        public UnitState state;

        public ValidUInt16 groupHigh = new ValidUInt16();

        public ValidUInt16 channelIndex = new ValidUInt16();

        public ValidUInt16 groupLow = new ValidUInt16();

        public ValidUInt16 daliVersion = new ValidUInt16();

        public ValidUInt16 deviceType = new ValidUInt16();

        public ValidUInt16 physicalMinimumLevel = new ValidUInt16();

        public ValidUInt16 maxLevel = new ValidUInt16();

        public ValidUInt16 minLevel = new ValidUInt16();

        public ValidUInt16 powerOnLevel = new ValidUInt16();

        public ValidUInt16 systemFailureLevel = new ValidUInt16();

        public ValidUInt16 actualLevel = new ValidUInt16();

        public ValidUInt16 upSwitchOnThreshold = new ValidUInt16();

        public ValidUInt16 upSwitchOffThreshold = new ValidUInt16();

        public ValidUInt16 downSwitchOffThreshold = new ValidUInt16();

        public ValidUInt16 downSwitchOnThreshold = new ValidUInt16();

        public ValidUInt16 errorHoldOffTime = new ValidUInt16();

        public ValidUInt16 features = new ValidUInt16();

        public ValidUInt16 gearType = new ValidUInt16();

        public ValidUInt16 switchStatus = new ValidUInt16();

        public ValidString serial = new ValidString();

        public ValidString randomAddress = new ValidString();

        public long GTIN;

        public int versionMajor = -1;

        public int versionMinor = -1;

        public int fadeTime = -1;

        public double currentConsumption = -1;

        public int devicesInModule;

        public ValidUInt16 configurationId = new ValidUInt16();

        public ValidUInt16 featureId = new ValidUInt16();

        public ValidUInt16 lockTime = new ValidUInt16();

        public int deviceIndex = -1;

        public ValidUInt16 plugAndPlayType = new ValidUInt16();

        public ValidUInt16 status = new ValidUInt16();

        public Professional.unit assignedUnit = null;

        public int fadeRate = -1;

        public bool multiChannelCommands = false;

        public Professional.DataType type = Professional.DataType.None;

        public ValidUInt16 resolution = new ValidUInt16();

        public FoundUnit()
        {
            Reset();
        }

        /// <summary>
        /// When both serials are non-empty they are compared ignoring case. Couplers must also
        /// match GTIN as decimal text and deviceIndex, and with multiChannelCommands also channel
        /// and type. If either serial is empty, only the random address texts are compared,
        /// ignoring case. Serials "AB12" and "ab12" on a ballast give true; a null parUnit gives
        /// false.
        /// </summary>
        public bool isEqual(Professional.unit parUnit)
        {
            // ermittelte gefundene Einheit mit vorhandener Einheit in der Config.xml vergleichen
            // wenn parUnit == null, dann sind alle Parameter ungültig => isEqual = false
            bool ret = false;
            if (parUnit != null)
            {
                if ((serial.Text.Length != 0) && (parUnit.serial.Length != 0))
                {
                    ret = (String.Compare(serial.Text, parUnit.serial, true) == 0);
                    if (parUnit.isCoupler())
                    {
                        ret &= (String.Compare(GTIN.ToString(), parUnit.GTIN, true) == 0);
                        ret &= (deviceIndex == parUnit.deviceIndex);
                        if (multiChannelCommands)
                        {
                            // multi DT6.0
                            ret &= (channelIndex.Wert == parUnit.channel);
                            ret &= (type == parUnit.type);
                        }
                    }
                }
                else
                {
                    ret = (String.Compare(randomAddress.Text, parUnit.randomAddress, true) == 0);
                }
            }
            return ret;
        }

        /// <summary>
        /// port starts at Const.Port_Invalid, not at the -1 that UnitContainer writes as the port
        /// for units without one. The plain integers checked by Format (versions, fadeTime,
        /// currentConsumption, deviceIndex) start at -1, and GTIN starts at 0.
        /// </summary>
        public void Reset()
        {
            actualLevel.ValidWert = 0;
            id = "";
            name = "";
            address = -1;
            difference = "";
            state = UnitState.None;
            port = Const.Port_Invalid;
            deviceType.ValidWert = 0;
            daliVersion.ValidWert = 0;
            upSwitchOnThreshold.ValidWert = 1;
            upSwitchOffThreshold.ValidWert = 255;
            downSwitchOnThreshold.ValidWert = 255;
            downSwitchOffThreshold.ValidWert = 0;
            errorHoldOffTime.ValidWert = 0;
            features.ValidWert = 0x00;
            gearType.ValidWert = 0;
            switchStatus.ValidWert = 0;
            physicalMinimumLevel.ValidWert = 0;
            serial.ValidText = "";
            groupHigh.ValidWert = 0;
            groupLow.ValidWert = 0;
            randomAddress.ValidText = "";
            GTIN = 0;
            versionMajor = -1;
            versionMinor = -1;
            fadeTime = -1;
            currentConsumption = -1;
            configurationId.ValidWert = 0;
            featureId.ValidWert = 0;
            lockTime.ValidWert = 0;
            fadeRate = -1;
            plugAndPlayType.ValidWert = 0;
            status.ValidWert = 0;
            maxLevel.ValidWert = 0;
            minLevel.ValidWert = 0;
            powerOnLevel.ValidWert = 0;
            systemFailureLevel.ValidWert = 0;
            devicesInModule = 0;
            this.deviceIndex = -1;
            channelIndex.ValidWert = 1;
            assignedUnit = null;
            resolution.ValidWert = 10;
        }

        // Name vorbelegen
        public void SetDefaultName(List<string> parNameLst, Professional.Configuration parConfig)
        {
            // Asks for a format description built from GTIN, type, port, plug-and-play type,
            // channel and device index, then has the configuration create a name from it, also
            // passing parNameLst. Any exception is caught, and name then keeps its previous value.
            try
            {
                string gtin = "";
                gtin = Professional.Global.data.GetUnitFormatDescription(
                    GTIN.ToString(),
                    type,
                    this.port,
                    this.plugAndPlayType.Wert,
                    channelIndex.Wert,
                    deviceIndex);
                this.name = parConfig.NameCreate(type, gtin, true, parNameLst);
            }
            catch { }
        }

        /// <summary>
        /// The name line appears only for a non-empty name, address and port lines always, and
        /// every other line only when its value is valid, not -1 or not 0. parUnitType then adds
        /// level and fade lines for Ballasts or id and status lines for Couplers. Any other type
        /// gets only the common lines.
        /// </summary>
        public string Format(Professional.DataType parUnitType)
        {
            string ret = "";

            if (this.name.Length != 0)
            {
                ret += Resource.GetString("Name") + ": " + this.name;
            }
            // The newline is added only after a name line, so the text never starts with an empty
            // line.
            if (ret.Length != 0)
            {
                ret += Environment.NewLine;
            }
            ret += Resource.GetString("Address") + ": " + Professional.unit.AddressName(address);
            ret += Environment.NewLine;
            ret += Resource.GetString("Port") + ": " + Professional.unit.PortName(this.port);
            if (multiChannelCommands)
            {
                ret += Environment.NewLine;
                ret += Resource.GetStringFromText("Channel") + ": " + channelIndex.ToString();
            }
            if (randomAddress.Valid)
            {
                ret += Environment.NewLine;
                ret += Resource.GetString("RandomAddress") + ": " + randomAddress.Text.ToString();
            }
            if (deviceType.Valid)
            {
                ret += Environment.NewLine;
                ret += Resource.GetString("DeviceType") + ": " + deviceType.ToString();
            }
            if (daliVersion.Valid)
            {
                ret += Environment.NewLine;
                ret += Resource.GetString("DaliVersion") + ": " + daliVersion.ToString();
            }
            if ((versionMinor != -1) && (versionMajor != -1))
            {
                ret += Environment.NewLine;
                ret += Resource.GetString("Version") + ": " + versionMajor.ToString() + "." + versionMinor.ToString();
            }
            if (serial.Text.Length != 0)
            {
                ret += Environment.NewLine;
                ret += Resource.GetString("Serial") + ": " + serial.ToString();
            }
            if (GTIN != 0)
            {
                ret += Environment.NewLine;
                ret += Resource.GetString("GTIN") + ": " + GTIN.ToString();
            }
            if (plugAndPlayType.Valid)
            {
                ret += Environment.NewLine;
                ret += Resource.GetString("PlugAndPlayType") + ": " + plugAndPlayType.ToString();
            }
            if (currentConsumption != -1)
            {
                ret += Environment.NewLine;
                ret += Resource.GetString("CurrentConsumption") + ": " + currentConsumption.ToString() + Resource.GetString("CurrentUnit");
            }

            switch (parUnitType)
            {
                case (Professional.DataType.Ballasts):
                    if (actualLevel.Valid)
                    {
                        ret += Environment.NewLine;
                        ret += Resource.GetString("ActualLevel") + ": " + actualLevel.ToString();
                    }
                    if (maxLevel.Valid)
                    {
                        ret += Environment.NewLine;
                        ret += Resource.GetString("MaxLevel") + ": " + maxLevel.ToString();
                    }
                    if (minLevel.Valid)
                    {
                        ret += Environment.NewLine;
                        ret += Resource.GetString("MinLevel") + ": " + minLevel.ToString();
                    }
                    if (physicalMinimumLevel.Valid)
                    {
                        ret += Environment.NewLine;
                        ret += Resource.GetString("PhysicalMinLevel") + ": " + physicalMinimumLevel.ToString();
                    }
                    if (powerOnLevel.Valid)
                    {
                        ret += Environment.NewLine;
                        ret += Resource.GetString("PowerOnLevel") + ": " + powerOnLevel.ToString();
                    }
                    if (systemFailureLevel.Valid)
                    {
                        ret += Environment.NewLine;
                        ret += Resource.GetString("SystemFailureLevel") + ": " + systemFailureLevel.ToString();
                    }
                    if (fadeTime != -1)
                    {
                        ret += Environment.NewLine;
                        // Converts the fade time code to seconds and shows it with one decimal
                        // place.
                        ret += Resource.GetString("FadeTime") + " (" + Resource.GetString("SecondsUnit") + "): " + DaliUtil.FadeTime2Seconds(fadeTime).ToString("F01");
                    }
                    break;
                case (Professional.DataType.Couplers):
                    if (configurationId.Valid)
                    {
                        ret += Environment.NewLine;
                        // Configuration and feature ids are shown in uppercase hexadecimal.
                        ret += Resource.GetString("ConfigurationId") + ": " + configurationId.ToString("X");
                    }
                    if (featureId.Valid)
                    {
                        ret += Environment.NewLine;
                        ret += Resource.GetString("FeatureId") + ": " + featureId.ToString("X");
                    }
                    if (lockTime.Valid)
                    {
                        ret += Environment.NewLine;
                        ret += Resource.GetString("LockTime") + ": " + lockTime.ToString();
                    }
                    if (deviceIndex != -1)
                    {
                        ret += Environment.NewLine;
                        ret += Resource.GetString("DeviceIndex") + ": " + deviceIndex.ToString();
                    }
                    if (status.Valid)
                    {
                        ret += Environment.NewLine;
                        ret += Resource.GetString("Status") + ": " + status.ToString(); 
                    }
                    break;
            }
            return ret;
        }
    }
}
