/*
 * Models one sensor input channel as a set of validity-tracked values that list views read by
 * descriptor name and that a bus scan fills. Each scan item takes two calls: ScanStep builds and
 * sends a command sequence chosen by the item name and the device version, and records in
 * scanManager.UserIndex which reply layout to expect. SetScanStepResult then reads the replies
 * back by position and stores them either in this channel or in device-wide values on inputDevice.
 * For versions 0 and 1 several settings are shared by the whole device; for later versions each
 * channel has its own. Change messages are forwarded so that derived and device-level columns of
 * the channel refresh.
 */
using System;
using Common;
using DaliCommunication;
using System.Text;

namespace DaliInputDevice
{
    /// <summary>
    /// Klasse für einen Eingangskanal eines Sensors
    /// </summary>
    public class InputChannel : ElementDataItems
    {
        /// <summary>
        /// Mittel-Byte eines Kanal-Zieles.
        /// </summary>
        public const byte constMidByte = 0xC0;
        /// <summary>
        /// Liste der DataItems dieser Klasse
        /// </summary>
        public static DataItemDiscriptorList dataItemList;
        /// <summary>
        /// Log für Datenänderungen.
        /// </summary>
        private DataChangeLog dataChangeLog;
        /// <summary>
        /// Die übergeordneten Sensorinformationen des Kanals.
        /// </summary>
        public InputDevice inputDevice;
        /// <summary>
        /// Der Kanal 0...15.
        /// </summary>
        public byte channel;
        /// <summary>
        /// Raw 16-bit reading, filled from two replies (first reply high byte, second reply low
        /// byte). RealInputValue shifts it down to the channel resolution.
        /// </summary>
        public ValidUInt16 inputValue;
        /// <summary>
        /// Two-byte value filled like inputValue: the first reply gives the high byte and the
        /// second reply gives the low byte.
        /// </summary>
        public ValidUInt16 configurationId;
        public ValidByte displayValue;
        public ValidByte plugPlayType;
        /// <summary>
        /// Bit width of the reading. RealInputValue and RealInputValueProzent use it, and it can be
        /// read per channel or as a device-wide master value, depending on the version.
        /// </summary>
        public ValidByte resolution;
        public ValidUInt16 configurationFeature;
        /// <summary>
        /// These per-channel flags are only used when the device version is unknown or above 1.
        /// Otherwise the SignalMode and InTheLoop properties return the device-wide values on
        /// inputDevice.
        /// </summary>
        public ValidBool signalMode;
        public ValidBool inTheLoop;

        /// <summary>
        /// Die Schaltbedingung des Eingangs an/aus.
        /// </summary>
        public ValidBool SignalMode
        {
            get
            {
                // Devices of version 0 or 1 keep this setting once for the whole device, so the
                // device value is returned. An unknown version falls back to the per-channel
                // field.
                if (inputDevice.version.Valid && inputDevice.version.Wert <= 1)
                {
                    return inputDevice.signalMode;
                }
                else
                {
                    return signalMode;
                }
            }
        }

        /// <summary>
        /// Betriebsbedingung on-the-loop(true) oder off-the-loop(false).
        /// </summary>
        public ValidBool InTheLoop
        {
            get
            {
                // Same source rule as SignalMode: a known version of 0 or 1 uses the device-wide
                // value, and any other case uses this channel's own field.
                if (inputDevice.version.Valid && inputDevice.version.Wert <= 1)
                {
                    return inputDevice.inTheLoop;
                }
                else
                {
                    return inTheLoop;
                }
            }
        }

        /// <summary>
        /// Der berechnete Eingangswert ohne Hochskalierung auf den 16 Bit.
        /// </summary>
        public ValidUInt16 RealInputValue
        {
            get
            {
                ValidUInt16 inputValue16Bit = new ValidUInt16();
                // The result is valid only when both the reading and the resolution are valid.
                // Otherwise a fresh, invalid value is returned.
                if ((this.inputValue.Valid) && (this.resolution.Valid))
                {
                    // Drops the unused low bits by shifting right by 16 minus the resolution. For
                    // example, with resolution 10 and inputValue 0x8000, the shift is 6 and the
                    // result is 512.
                    inputValue16Bit.ValidWert = (ushort)((uint)this.inputValue.Wert >> (16 - this.resolution.Wert));
                }
                else
                {
                    inputValue16Bit.Valid = false;
                }
                return inputValue16Bit;
            }
        }

        /// <summary>
        /// Der berechnete Eingangswert in Prozent.
        /// </summary>
        public string RealInputValueProzent
        {
            get
            {
                ValidUInt16 inputValue16Bit = RealInputValue;
                if (inputValue16Bit.Valid)
                {
                    // Scales the shifted value against the largest value the resolution can hold,
                    // 2^resolution − 1. For example, with resolution 10, 512 / 1023 × 100 gives
                    // 50.05 after rounding to two places.
                    double value = ((double)inputValue16Bit.Wert) / ((1 << this.resolution.Wert) - 1) * 100.0;       // Rundung
                    return Math.Round(value, 2).ToString() + " %";
                }
                else
                {
                    // An invalid reading or resolution shows as an empty cell instead of a number.
                    return "";
                }
            }
        }

        /// <summary>
        /// Statische Initialisierung der Klasse.
        /// </summary>
        public static void InitClass()
        {
            // The descriptor list is static and shared by all channels. The null check builds it
            // only once, no matter how many channels or Init calls there are.
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("channel", 60));
                dataItemList.list.Add(new DataItemDiscriptor("inputValue", 60));
                dataItemList.list.Add(new DataItemDiscriptor("configurationId", 75));
                dataItemList.list.Add(new DataItemDiscriptor("displayValue", 75));
                dataItemList.list.Add(new DataItemDiscriptor("plugPlayType", 75));
                dataItemList.list.Add(new DataItemDiscriptor("resolution", 75));
                dataItemList.list.Add(new DataItemDiscriptor("configurationFeature", 75));
                dataItemList.list.Add(new DataItemDiscriptor("signalMode", 75));
                // quiescentMode has a descriptor here but no field in this class.
                // GetDataItemStringObject and the scan code take its value from inputDevice.
                dataItemList.list.Add(new DataItemDiscriptor("quiescentMode", 75));
                dataItemList.list.Add(new DataItemDiscriptor("inTheLoop", 75));
            }
        }

        /// <summary>
        /// Initalisiert das Objekt.
        /// </summary>
        /// <param name="inputDevice">Die Sensorinformationen.</param>
        /// <param name="channel">Der Kanal 0...15.</param>
        public void Init(InputDevice inputDevice, byte channel)
        {
            this.xmlName = "InputChannel";
            this.name = "Channel";
            this.inputDevice = inputDevice;
            this.channel = channel;
            // Builds the shared descriptor list if needed, because the lookups by name below need
            // it.
            if (dataItemList == null)
            {
                InitClass();
            }
            // Each value object is tied to its descriptor, to this channel as owner, and to
            // dataChangeLog. The log must already be assigned before Init runs; the two-argument
            // constructor leaves it null.
            this.inputValue = new ValidUInt16(dataItemList.GetDataItemByName("inputValue"), this, this.dataChangeLog);
            // Registering each value in dataItems makes it part of the element's item collection
            // held by the base class.
            this.dataItems.Add(this.inputValue);
            this.configurationId = new ValidUInt16(dataItemList.GetDataItemByName("configurationId"), this, this.dataChangeLog);
            this.dataItems.Add(this.configurationId);
            this.displayValue = new ValidByte(dataItemList.GetDataItemByName("displayValue"), this, this.dataChangeLog);
            this.dataItems.Add(this.displayValue);
            this.plugPlayType = new ValidByte(dataItemList.GetDataItemByName("plugPlayType"), this, this.dataChangeLog);
            this.dataItems.Add(this.plugPlayType);
            this.resolution = new ValidByte(dataItemList.GetDataItemByName("resolution"), this, this.dataChangeLog);
            this.dataItems.Add(this.resolution);
            this.configurationFeature = new ValidUInt16(dataItemList.GetDataItemByName("configurationFeature"), this, this.dataChangeLog);
            this.dataItems.Add(this.configurationFeature);
            this.signalMode = new ValidBool(dataItemList.GetDataItemByName("signalMode"), this, this.dataChangeLog);
            this.dataItems.Add(this.signalMode);
            this.inTheLoop = new ValidBool(dataItemList.GetDataItemByName("inTheLoop"), this, this.dataChangeLog);
            this.dataItems.Add(this.inTheLoop);
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="inputDevice">Die Sensorinformationen.</param>
        /// <param name="channel">Der Kanal 0...15.</param>
        public InputChannel(InputDevice inputDevice, byte channel)
        {
            Init(inputDevice, channel);
        }

        /// <summary>
        /// Konstruktor.
        /// </summary>
        /// <param name="inputDevice">Die Sensorinformationen.</param>
        /// <param name="channel">Der Kanal 0...15.</param>
        /// <param name="dataChangeLog">Log für Datenänderungen.</param>
        public InputChannel(InputDevice inputDevice, byte channel, DataChangeLog dataChangeLog)
        {
            // Assigned before Init, because Init hands the log to every value object it creates.
            this.dataChangeLog = dataChangeLog;
            Init(inputDevice, channel);
        }

        /// <summary>
        /// Die Methode um von einem Element oder Container Nachrichten zu empfangen.
        /// </summary>
        /// <param name="message"></param>
        public override void SendMessage(ChangeMessage message)
        {
            // Only reacts to value changes of this channel itself. The base implementation still
            // receives every message afterwards.
            if ((message.element == this) && (message.type == TypeMessage.ChangeValue))
            {
                switch (message.name)
                {
                    // realInputValue is derived from both resolution and inputValue, so a change
                    // to either raises a change for the derived column as well.
                    case "resolution":
                    case "inputValue":
                        SendChangeMessage("realInputValue");
                        break;
                    default:
                        break;
                }
            }
            base.SendMessage(message);
        }

        /// <summary>
        /// Die Methode um eine Änderung einem Container der Liste mitzuteilen.
        /// </summary>
        /// <param name="message"></param>
        public override void ChangeMessageInformContainerItems(ChangeMessage message)
        {
            // Messages raised by this channel are ignored, so its own changes are not sent back
            // into it.
            if (message.source == this)
            {
                return;
            }
            switch (message.name)
            {
                // Device-level and shared settings are re-announced under the same name so that
                // this channel's rows refresh when the device or container changes them.
                case "shortAddress":
                case "port":
                case "channelSize":
                case "quiescentMode":
                case "plugPlayType":
                case "resolution":
                case "configurationFeature":
                case "signalMode":
                case "inTheLoop":
                    SendChangeMessage(message.name);
                    break;
                // A version change switches several settings between device-wide and per-channel
                // sources. So those columns are re-announced along with the version itself.
                case "version":
                    SendChangeMessage(message.name);
                    SendChangeMessage("plugPlayType");
                    SendChangeMessage("resolution");
                    SendChangeMessage("configurationFeature");
                    SendChangeMessage("signalMode");
                    SendChangeMessage("inTheLoop");
                    break;
                default:
                    break;
            }
        }


        /// <summary>
        /// Die Methode um die Liste der DataItemDiscriptor zu füllen.
        /// </summary>
        /// <param name="list">Die Liste die gefüllt werden soll.</param>
        /// <param name="onlyDefault">Wenn TRUE nur für die List/View, sonst zus. für das XML.</param>
        /// <param name="deep">Die Tiefe des Elementes innerhalb des Baumes.</param>
        /// <param name="deepMax">Die maximal Tiefe für die DataItemDiscriptor noch erzeugt werden sollen.</param>
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // Descriptors are only added when the depth lies between 1 and deepMax. The base
            // method is called in every case.
            if ((deep <= deepMax) && (deep > 0))
            {
                // The short set for list views is channel, inputValue and displayValue. The full
                // set for XML adds every descriptor of the class.
                if (onlyDefault)
                {
                    list.AddItem(dataItemList.GetDataItemByName("channel"));
                    list.AddItem(dataItemList.GetDataItemByName("inputValue"));
                    list.AddItem(dataItemList.GetDataItemByName("displayValue"));
                }
                else
                {
                    list.AddList(dataItemList);
                }
            }
            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        /// <summary>
        /// Die Methode die eine Element in einen StringObject umwandelt.
        /// </summary>
        /// <param name="discriptor">Der Name des Elementes.</param>
        /// <returns>Das StringObject welches das Element repräsentiert.</returns>
        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            // A null descriptor yields null, not an empty cell.
            if (discriptor != null)
            {
                switch (discriptor.Name)
                {
                    case "channel":
                        return new StringObject(this.channel.ToString());
                    case "shortAddress":
                    case "port":
                    case "channelSize":
                    case "version":
                    case "quiescentMode":
                        // These values belong to the parent device, so the device formats them. A
                        // channel without a device returns null.
                        if (this.inputDevice != null)
                        {
                            return this.inputDevice.GetDataItemStringObject(discriptor);
                        }
                        return null;
                    case "plugPlayType":
                        // A valid type is shown as its number followed by a text from
                        // InputDeviceHelper. An invalid one breaks out to the empty, invalid
                        // result after the switch.
                        if (this.plugPlayType.Valid)
                        {
                            return new StringObject(this.plugPlayType.ToString() + " (" + InputDeviceHelper.GetPlugPlayTypeText(this.plugPlayType) + ")", this.plugPlayType.Valid);
                        }
                        break;
                    case "resolution":
                        return this.resolution.ToStringObject();
                    case "configurationFeature":
                        return this.configurationFeature.ToStringObject(discriptor);
                    case "signalMode":
                        // The properties are used here instead of the fields, so that devices of
                        // version 0 or 1 show their device-wide value.
                        return this.SignalMode.ToStringObject();
                    case "inTheLoop":
                        return this.InTheLoop.ToStringObject();
                    case "realInputValue":
                        return this.RealInputValue.ToStringObject();
                    case "realInputValueProzent":
                        // RealInputValueProzent already returns an empty string when the value is
                        // invalid.
                        return new StringObject(this.RealInputValueProzent);
                    default:
                        // Names not handled here are passed to the base class.
                        return base.GetDataItemStringObject(discriptor);
                }
                return new StringObject("", false);
            }
            return null;
        }

        /// <summary>
        /// Die Funktion um diese Klasse in einen String umzuwandeln.
        /// </summary>
        /// <returns>Der String dieser Klasse.</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("Input Value = ");
            return sb.ToString();
        }

        /// <summary>
        /// Die Methode sendet die Abfrage-Sequenz für den aktuellen Scan-Schritt.
        /// </summary>
        /// <param name="scanManager">Der Scan-Manager.</param>
        /// <returns>Ok, wenn nichts abzufragen ist, sonst Run.</returns>
        public override TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
        {
            DaliSequence sequence = null;
            // Without a parent device, or when the scan runs on another port, nothing is sent. Ok
            // tells the scan manager this item is done for this channel.
            if ((this.inputDevice == null) || (this.inputDevice.port.Wert != scanManager.Port))
            {
                return TypeQueryDataItemResult.Ok;
            }
            // The scan manager supplies the name of the item being scanned. Each case builds one
            // sequence, and the order of commands in it fixes the reply indices that
            // SetScanStepResult reads.
            switch (scanManager.GetItemName())
            {
                case "inputValue":
                    sequence = new DaliSequence(TypePriority.a);
                    // Two commands addressed with the channel number. Their replies 0 and 1 become
                    // the high and low byte of inputValue.
                    sequence.AddThreeByteCommand(this.inputDevice.HighByteEins, 0xC1, this.channel, null);
                    sequence.AddThreeByteCommand(this.inputDevice.HighByteEins, 0xC2, this.channel, null);
                    break;
                case "displayValue":
                    sequence = new DaliSequence(TypePriority.a);
                    sequence.AddThreeByteCommand(this.inputDevice.HighByteEins, 0xC4, this.channel, null);
                    break;
                case "configurationId":
                    sequence = new DaliSequence(TypePriority.a);
                    sequence.AddThreeByteCommand(this.inputDevice.HighByteEins, 0xC6, this.channel, null);
                    // The second command's reply is read as the low byte of configurationId, and
                    // reply 0 as the high byte.
                    sequence.AddThreeByteCommand(this.inputDevice.HighByteEins, 0xC0, 0x98, null);
                    break;
                case "quiescentMode":
                    // quiescentMode is queried at device level, so the channel number is not part
                    // of the command.
                    sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC0, 0x94);
                    break;
                case "plugPlayType":
                    // While the version is unknown, only the version query is sent; every
                    // version-dependent item uses the same query. UserIndex 1 tells
                    // SetScanStepResult to store the reply into inputDevice.version.
                    if (!this.inputDevice.version.Valid)
                    {
                        sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC0, 0x97);
                        scanManager.UserIndex = 1;
                    }
                    else
                        switch (this.inputDevice.version.Wert)
                        {
                            case 0:
                            case 1:
                                // Versions 0 and 1 use a device-wide query, and UserIndex 2 routes
                                // the reply to the container's master value. Later versions use a
                                // per-channel command with the channel as third byte, and
                                // UserIndex 3 routes the reply to this channel's field.
                                sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC0, 0x99);
                                scanManager.UserIndex = 2;
                                break;
                            default:
                                sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC7, this.channel);
                                scanManager.UserIndex = 3;
                                break;
                        }
                    break;
                case "resolution":
                    if (!this.inputDevice.version.Valid)
                    {
                        sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC0, 0x97);
                        scanManager.UserIndex = 1;
                    }
                    else
                        switch (this.inputDevice.version.Wert)
                        {
                            case 0:
                            case 1:
                                sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC0, 0x9B);
                                scanManager.UserIndex = 2;
                                break;
                            default:
                                sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC8, this.channel);
                                scanManager.UserIndex = 3;
                                break;
                        }
                    break;
                case "configurationFeature":
                    if (!this.inputDevice.version.Valid)
                    {
                        sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC0, 0x97);
                        scanManager.UserIndex = 1;
                    }
                    else
                        switch (this.inputDevice.version.Wert)
                        {
                            case 0:
                            case 1:
                                sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC0, 0x9E);
                                // A second command is appended whose reply becomes the low byte,
                                // with reply 0 giving the high byte. This holds for both the old
                                // and the new command set.
                                sequence.AddThreeByteCommand(this.inputDevice.HighByteEins, 0xC0, 0x98, null);
                                scanManager.UserIndex = 2;
                                break;
                            default:
                                sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC9, this.channel);
                                sequence.AddThreeByteCommand(this.inputDevice.HighByteEins, 0xC0, 0x98, null);
                                scanManager.UserIndex = 3;
                                break;
                        }
                    break;
                case "signalMode":
                    if (!this.inputDevice.version.Valid)
                    {
                        sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC0, 0x97);
                        scanManager.UserIndex = 1;
                    }
                    else
                        switch (this.inputDevice.version.Wert)
                        {
                            case 0:
                            case 1:
                                sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC0, 0x93);
                                scanManager.UserIndex = 2;
                                break;
                            default:
                                sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xCC, this.channel);
                                scanManager.UserIndex = 3;
                                break;
                        }
                    break;
                case "inTheLoop":
                    if (!this.inputDevice.version.Valid)
                    {
                        sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC0, 0x97);
                        scanManager.UserIndex = 1;
                    }
                    else
                    {
                        switch (this.inputDevice.version.Wert)
                        {
                            case 0:
                            case 1:
                                sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC0, 0x9F);
                                scanManager.UserIndex = 2;
                                break;
                            default:
                                sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xCD, this.channel);
                                scanManager.UserIndex = 3;
                                break;
                        }
                    }
                    break;
                case "realInputValue":
                case "realInputValueProzent":
                    if (!this.inputDevice.version.Valid)
                    {
                        sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC0, 0x97);
                        scanManager.UserIndex = 1;
                    }
                    else
                    {
                        // The two input value bytes are always queried. The resolution query is
                        // appended as a third command only when the resolution is not yet valid,
                        // because RealInputValue needs it for the shift.
                        sequence = new DaliSequence(TypePriority.a, this.inputDevice.HighByteEins, 0xC1, this.channel);
                        sequence.AddThreeByteCommand(this.inputDevice.HighByteEins, 0xC2, this.channel, null);
                        if (!this.resolution.Valid)
                        {
                            switch (this.inputDevice.version.Wert)
                            {
                                case 0:
                                case 1:
                                    sequence.AddThreeByteCommand(this.inputDevice.HighByteEins, 0xC0, 0x9B, null);
                                    scanManager.UserIndex = 2;
                                    break;
                                default:
                                    sequence.AddThreeByteCommand(this.inputDevice.HighByteEins, 0xC8, this.channel, null);
                                    scanManager.UserIndex = 3;
                                    break;
                            }
                        }
                    }
                    break;
                default:
                    return TypeQueryDataItemResult.Ok;
            }
            // Every case that reaches this point has assigned a sequence. Run tells the caller
            // that a reply is pending and SetScanStepResult must follow.
            scanManager.SendSequence(sequence);
            return TypeQueryDataItemResult.Run;
        }

        /// <summary>
        /// Die Methode um das Ergebnis des Scan-Schrittes in die Datenelemente abzulegen.
        /// </summary>
        /// <param name="scanManager">Der Scan-Manager.</param>
        /// <param name="sequence">Die abgearbeitete Sequenz-Liste.</param>
        /// <returns></returns>
        public override bool SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
        {
            // UserIndex 1 means ScanStep sent only the version query. The reply is stored unless
            // spy mode is on.
            if (scanManager.UserIndex == 1)
            {
                if (!scanManager.SpyEnabled)
                {
                    this.inputDevice.version.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                }
                // Once the version is known, UserIndex is reset to 0 and true is returned. This is
                // the only path that returns true. If the version stays invalid, processing
                // continues below with UserIndex 1, which none of the inner UserIndex switches
                // handles.
                if (this.inputDevice.version.Valid)
                {
                    scanManager.UserIndex = 0;
                    return true;
                }
            }
            switch (scanManager.GetItemName())
            {
                case "plugPlayType":
                    switch (scanManager.UserIndex)
                    {
                        case 2:
                            // In the old command set the reply is a device-wide value, so it goes
                            // to the container's master value. This is skipped in spy mode and
                            // when the device or container is missing.
                            if (!scanManager.SpyEnabled && (this.inputDevice != null) && (this.inputDevice.inputChannelContainer != null))
                            {
                                this.inputDevice.inputChannelContainer.Master_PlugAndPlayType_ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            }
                            break;
                        case 3:
                            // Per-channel replies from the new command set are written to this
                            // channel's field. This path does not check SpyEnabled.
                            this.plugPlayType.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        default:
                            break;
                    }
                    break;
                case "resolution":
                    switch (scanManager.UserIndex)
                    {
                        case 2:
                            if (!scanManager.SpyEnabled && (this.inputDevice != null) && (this.inputDevice.inputChannelContainer != null))
                            {
                                this.inputDevice.inputChannelContainer.Master_Resolution_ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            }
                            break;
                        case 3:
                            this.resolution.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        default:
                            break;
                    }
                    break;
                case "configurationFeature":
                    switch (scanManager.UserIndex)
                    {
                        case 2:
                            if (!scanManager.SpyEnabled && (this.inputDevice != null) && (this.inputDevice.inputChannelContainer != null))
                            {
                                // Reply 0 is the high byte and reply 1 the low byte, matching the
                                // order of the two commands ScanStep put into the sequence.
                                this.inputDevice.inputChannelContainer.Master_ConfigurationFeature_ClearSetReplayHigh(sequence.GetReplyType(0), sequence.GetReplyValue(0), false);
                                this.inputDevice.inputChannelContainer.Master_ConfigurationFeature_SetReplayLow(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                            }
                            break;
                        case 3:
                            this.configurationFeature.ClearSetReplayHigh(sequence.GetReplyType(0), sequence.GetReplyValue(0), false);
                            this.configurationFeature.SetReplayLow(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                            break;
                        default:
                            break;
                    }
                    break;
                case "signalMode":
                    switch (scanManager.UserIndex)
                    {
                        case 2:
                            if (!scanManager.SpyEnabled)
                            {
                                // Old-version devices keep this flag on the device, so the reply
                                // updates inputDevice. The SignalMode property then returns it for
                                // every channel.
                                this.inputDevice.signalMode.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            }
                            break;
                        case 3:
                            this.signalMode.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        default:
                            break;
                    }
                    break;
                case "inTheLoop":
                    switch (scanManager.UserIndex)
                    {
                        case 2:
                            if (!scanManager.SpyEnabled)
                            {
                                this.inputDevice.inTheLoop.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            }
                            break;
                        case 3:
                            this.inTheLoop.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                            break;
                        default:
                            break;
                    }
                    break;
                case "realInputValue":
                case "realInputValueProzent":
                    // The input value is taken from replies 0 and 1 unless only the version query
                    // was sent, because ScanStep otherwise puts the two input value commands first.
                    if (scanManager.UserIndex != 1)
                    {
                        this.inputValue.ClearSetReplayHigh(sequence.GetReplyType(0), sequence.GetReplyValue(0), false);
                        this.inputValue.SetReplayLow(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                    }
                    // Reply 2 exists only when ScanStep appended the resolution query, which it
                    // did only while the resolution was invalid and the version known.
                    switch (scanManager.UserIndex)
                    {
                        case 2:
                            if (!scanManager.SpyEnabled && (this.inputDevice != null) && (this.inputDevice.inputChannelContainer != null))
                            {
                                this.inputDevice.inputChannelContainer.Master_Resolution_ClearSetReplay(sequence.GetReplyType(2), sequence.GetReplyValue(2));
                            }
                            break;
                        case 3:
                            this.resolution.ClearSetReplay(sequence.GetReplyType(2), sequence.GetReplyValue(2));
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }
            // Items whose queries do not depend on the version are stored here, and only when spy
            // mode is off.
            if (!scanManager.SpyEnabled)
            {
                switch (scanManager.GetItemName())
                {
                    case "inputValue":
                        this.inputValue.ClearSetReplayHigh(sequence.GetReplyType(0), sequence.GetReplyValue(0), false);
                        this.inputValue.SetReplayLow(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "displayValue":
                        this.displayValue.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    case "configurationId":
                        this.configurationId.ClearSetReplayHigh(sequence.GetReplyType(0), sequence.GetReplyValue(0), false);
                        this.configurationId.SetReplayLow(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        break;
                    case "quiescentMode":
                        // quiescentMode is a device-level value, so the reply is stored on
                        // inputDevice rather than on this channel.
                        this.inputDevice.quiescentMode.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;
                    default:
                        break;
                }
            }
            // All paths except the version-only step above end here with false.
            return false;
        }
    }

}
