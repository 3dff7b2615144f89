/*
 * Represents one input device on the bus as a set of validated data items. Init builds these items
 * from a descriptor list that all instances share, and registers them on the element together with
 * a channel container and a memory bank. During a scan, ScanStep turns the scanner's current item
 * name into a query sequence addressed to this device, and SetScanStepResult stores the replies in
 * the matching items. Separately, GetDaliItem watches observed commands and replies and updates
 * device and per-channel values, with timestamps where the item keeps a change log. Channel counts
 * flow from replies through SetChannelSize into the own channel container and the owner's
 * container.
 */
using System;
using DaliCommunication;
using Common;

namespace DaliInputDevice
{
    /// <summary>
    /// Every data item field is created in Init, which both constructors call, so no field is
    /// usable before construction finishes.
    /// </summary>
    public class InputDevice: ElementDataItems
    {
        /// <summary>
        /// Built once by InitClass and shared by every instance. Init and
        /// FillDataItemDiscriptorList look descriptors up by name, so the strings added here must
        /// match the names used there.
        /// </summary>
        public static DataItemDiscriptorList dataItemList;

        public InputDeviceContainer inputDeviceContainer;                 // Bezug auf den Container
        /// <summary>
        /// Null when the one-argument constructor is used. Otherwise Init passes it to the channel
        /// container and to the items that record history.
        /// </summary>
        private DataChangeLog dataChangeLog;
        public InputChannelContainer inputChannelContainer;

        /// <summary>
        /// Assigned only at the end of reply handling in GetDaliItem, so it holds the previous
        /// reply item rather than a command. The Cmd_C10152 reply reads it to decide where its
        /// value goes as a low byte.
        /// </summary>
        private DaliItem lastCommand;

        /// <summary>
        /// Selects the DaliPort from the owner's port container, and ScanStep skips this device
        /// whenever it differs from the scanner's port.
        /// </summary>
        public ValidByte port;
        /// <summary>
        /// Starts at 255, which ToString and GetDataItemStringObject show as MASK. HighByte and
        /// HighByteEins shift it into the first byte of every query.
        /// </summary>
        public ValidByte shortAddress;
        public ValidByte version;
        public ValidByte channelSize;
        /// <summary>
        /// The dtr bytes keep the last replied or set values, so that later observed commands with
        /// a third byte can be turned into display values or configuration ids.
        /// </summary>
        public ValidByte dtr;
        public ValidByte dtr1;
        public ValidByte dtr2;
        public ValidByte status;
        public ValidBool deviceError;
        public ValidBool signalMode;
        public ValidBool quiescentMode;
        public ValidBool inTheLoop;
        public ValidBool missingShortAddress;
        /// <summary>
        /// The three bytes of the random address. SendMessage reports a change to any of them again
        /// under the combined name randomAddress.
        /// </summary>
        public ValidByte randomHigh;
        public ValidByte randomMid;
        public ValidByte randomLow;

        /// <summary>
        /// Set only from the two-part query handled in GetDaliItem, and only when the combined
        /// value is non-zero.
        /// </summary>
        public ValidUInt16 lastEvent;
        /// <summary>
        /// Accumulator between the high-byte reply and the low-byte reply of the last event; it is
        /// reset to zero after a non-zero value has been stored.
        /// </summary>
        private ushort queryLastEvent;

        public byte HighByteEins 
        { 
            // Example: short address 5 gives (5 << 1) | 1 = 0x0B. With the initial 255 the shift
            // gives 511, which the byte cast truncates to 0xFF.
            get { return (byte)((shortAddress.Wert << 1) | 1); } // '1' in die Adresse einfügen
        }

        public byte HighByte 
        {
            // Example: short address 5 gives 0x0A, and the initial 255 gives 0xFE after the cast.
            get { return (byte)(shortAddress.Wert << 1); } // '0' in die Adresse einfügen
        }

        public DaliPort DaliPort
        {
            get 
            {
                // Returns null when the device has no owner or the owner has no port container, so
                // callers such as SendSequence must check the result before use.
                if ((inputDeviceContainer != null) && (inputDeviceContainer.daliPortContainer != null))
                    return (DaliPort) inputDeviceContainer.daliPortContainer.GetElement(port.Wert); 
                else
                    return null;
            }
        }

        /// <summary>
        /// Middle byte of every scan query built in ScanStep. Some queries use it plus 1, 2, 4 or 6
        /// instead, with a zero third byte.
        /// </summary>
        public const byte constMidByte = 0xC0;

        //---------------------------------------------------------------------
        // Init
        //
        public static void InitClass()
        {
            // Guarded so repeated calls, including the one from Init, keep the same shared list
            // instead of building a new one.
            if (dataItemList == null)
            {
                dataItemList = new DataItemDiscriptorList();
                dataItemList.list.Add(new DataItemDiscriptor("toString", 150));
                dataItemList.list.Add(new DataItemDiscriptor("port"));
                dataItemList.list.Add(new DataItemDiscriptor("shortAddress", 75));
                dataItemList.list.Add(new DataItemDiscriptor("version", 75));
                dataItemList.list.Add(new DataItemDiscriptor("plugPlayType", 75));
                dataItemList.list.Add(new DataItemDiscriptor("channelSize", 75));
                dataItemList.list.Add(new DataItemDiscriptor("resolution", 75));
                dataItemList.list.Add(new DataItemDiscriptor("configurationFeature", 75));
                dataItemList.list.Add(new DataItemDiscriptor("lastEvent", 75));
                dataItemList.list.Add(new DataItemDiscriptor("dtr"));
                dataItemList.list.Add(new DataItemDiscriptor("dtr1"));
                dataItemList.list.Add(new DataItemDiscriptor("dtr2"));
                dataItemList.list.Add(new DataItemDiscriptor("status"));
                dataItemList.list.Add(new DataItemDiscriptor("deviceError"));
                dataItemList.list.Add(new DataItemDiscriptor("signalMode"));
                dataItemList.list.Add(new DataItemDiscriptor("quiescentMode"));
                dataItemList.list.Add(new DataItemDiscriptor("inTheLoop"));
                dataItemList.list.Add(new DataItemDiscriptor("missingShortAddress"));
                dataItemList.list.Add(new DataItemDiscriptor("randomHigh", 75));
                dataItemList.list.Add(new DataItemDiscriptor("randomMid", 75));
                dataItemList.list.Add(new DataItemDiscriptor("randomLow", 75));

                // These two have no field in this class. They are listed so that
                // FillDataItemDiscriptorList can offer them in its default set.
                dataItemList.list.Add(new DataItemDiscriptor("inputValue", 75));
                dataItemList.list.Add(new DataItemDiscriptor("displayValue", 75));
            }
        }

        /// <summary>
        /// Order matters: the channel container and memory bank are added first, then every field
        /// is created from its descriptor and registered in dataItems so the base element can
        /// display and query it.
        /// </summary>
        public void Init(InputDeviceContainer inputDeviceContainer)
        {
            xmlName = "InputDevice";
            name = "InputDevice";
            this.inputDeviceContainer = inputDeviceContainer;

            // Covers an instance created before anyone called InitClass, so the name lookups below
            // always have a list to search.
            if (dataItemList == null)
                InitClass();

            // Receives dataChangeLog, which holds a value only if the two-argument constructor set
            // it before calling Init.
            inputChannelContainer = new InputChannelContainer(this, dataChangeLog);
            Add(inputChannelContainer);

            Add(new MemoryBank_InputDevice(this, 0));

            port = new ValidByte(dataItemList.GetDataItemByName("port"), this);
            dataItems.Add(port);

            shortAddress = new ValidByte(dataItemList.GetDataItemByName("shortAddress"), this);
            // A new device stays at this value, and therefore shows as MASK, until a real address
            // is assigned.
            shortAddress.Wert = 255; // 255 = MASK
            dataItems.Add(shortAddress);

            version = new ValidByte(dataItemList.GetDataItemByName("version"), this);
            dataItems.Add(version);

            channelSize = new ValidByte(dataItemList.GetDataItemByName("channelSize"), this);
            dataItems.Add(channelSize);

            // Items constructed with dataChangeLog can write history entries. Port, shortAddress,
            // version, channelSize and the dtr bytes are built from descriptor and owner only.
            lastEvent = new ValidUInt16(dataItemList.GetDataItemByName("lastEvent"), this, dataChangeLog);
            dataItems.Add(lastEvent);

            dtr = new ValidByte(dataItemList.GetDataItemByName("dtr"), this);
            dataItems.Add(dtr);

            dtr1 = new ValidByte(dataItemList.GetDataItemByName("dtr1"), this);
            dataItems.Add(dtr1);

            dtr2= new ValidByte(dataItemList.GetDataItemByName("dtr2"), this);
            dataItems.Add(dtr2);

            status = new ValidByte(dataItemList.GetDataItemByName("status"), this, dataChangeLog);
            dataItems.Add(status);

            deviceError = new ValidBool(dataItemList.GetDataItemByName("deviceError"), this, dataChangeLog);
            dataItems.Add(deviceError);

            signalMode = new ValidBool(dataItemList.GetDataItemByName("signalMode"), this, dataChangeLog);
            dataItems.Add(signalMode);

            quiescentMode = new ValidBool(dataItemList.GetDataItemByName("quiescentMode"), this, dataChangeLog);
            dataItems.Add(quiescentMode);

            inTheLoop = new ValidBool(dataItemList.GetDataItemByName("inTheLoop"), this, dataChangeLog);
            dataItems.Add(inTheLoop);

            missingShortAddress = new ValidBool(dataItemList.GetDataItemByName("missingShortAddress"), this, dataChangeLog);
            dataItems.Add(missingShortAddress);

            randomHigh = new ValidByte(dataItemList.GetDataItemByName("randomHigh"), this, dataChangeLog);
            dataItems.Add(randomHigh);

            randomMid = new ValidByte(dataItemList.GetDataItemByName("randomMid"), this, dataChangeLog);
            dataItems.Add(randomMid);

            randomLow = new ValidByte(dataItemList.GetDataItemByName("randomLow"), this, dataChangeLog);
            dataItems.Add(randomLow);
        }

        public InputDevice(InputDeviceContainer inputDeviceContainer)
        {
            Init(inputDeviceContainer);
        }

        public InputDevice(InputDeviceContainer inputDeviceContainer, DataChangeLog dataChangeLog)
        {
            // Must be assigned before Init, because Init hands this log to the channel container
            // and to the logged items.
            this.dataChangeLog = dataChangeLog;
            Init(inputDeviceContainer);
        }

        /// <summary>
        /// Drops the channel count to zero and then tells the owner's channel container to update,
        /// so its view of this device's channels follows the zero size.
        /// </summary>
        public override void Destructor()
        {
            channelSize.Wert = 0;

            if ((inputDeviceContainer != null) && (inputDeviceContainer.inputChannelContainer != null))
                inputDeviceContainer.inputChannelContainer.UpdateChannelSize(this);
        }

        public override void SendMessage(ChangeMessage message)
        {
            // Only value changes to this element's own random bytes are handled here. They raise
            // one extra change message for the combined randomAddress item, because it has no data
            // item of its own that could report the change.
            if (message.element == this)
            {
                if (message.type == TypeMessage.ChangeValue)
                {
                    switch (message.name)
                    {
                        case "randomHigh":
                        case "randomMid":
                        case "randomLow":
                            SendChangeMessage("randomAddress");
                            break;
                    }
                }
            }

            // Every message, handled or not, continues to the base class.
            base.SendMessage(message);
        }

        //---------------------------
        // Berschreibt die Virtuelle Methode, von ElementDataItems
        public override void FillDataItemDiscriptorList(DataItemDiscriptorList list, bool onlyDefault, int deep, int deepMax)
        {
            // Items are added only while 0 < deep <= deepMax. The default set is limited to five
            // descriptors, and otherwise the whole shared list is added. The base call runs at any
            // depth.
            if ((deep <= deepMax) && (deep > 0))
            {
                if (onlyDefault)
                {
                    list.AddItem(dataItemList.GetDataItemByName("toString"));
                    list.AddItem(dataItemList.GetDataItemByName("port"));
                    list.AddItem(dataItemList.GetDataItemByName("shortAddress"));
                    list.AddItem(dataItemList.GetDataItemByName("inputValue"));
                    list.AddItem(dataItemList.GetDataItemByName("displayValue"));
                }
                else
                    list.AddList(dataItemList);
            }

            base.FillDataItemDiscriptorList(list, onlyDefault, deep, deepMax);
        }

        //---------------------------
        // Berschreibt die Virtuelle Methode, von ElementDataItems
        public override StringObject GetDataItemStringObject(DataItemDiscriptor discriptor)
        {
            // Only these four names get special text. Every other descriptor falls through to the
            // base class.
            switch (discriptor.Name)
            {
                case "port":
                    return new StringObject(DaliHelper.PortToString(port.Wert), true);

                case "shortAddress":
                    // 255 is shown as MASK, the same as in ToString.
                    if (shortAddress.Wert == 255)
                        return new StringObject("MASK", true);
                    return new StringObject(shortAddress.ToString());

                // Rendered from the three random bytes, since no data item named randomAddress
                // exists.
                case "randomAddress":
                    return DaliHelper.RandomAddressToStringObject(randomHigh, randomMid, randomLow);

                case "toString":
                    return new StringObject(ToString(), true);
            }

            return base.GetDataItemStringObject(discriptor);
        }

        /// <summary>
        /// Example: an unaddressed device gives "Port " followed by the port text and ", Address
        /// MASK".
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append("Port ");
            s.Append(DaliHelper.PortToString(port.Wert));

            s.Append(", Address ");
            if (shortAddress.Wert == 255)
                s.Append("MASK");
            else
                s.Append(shortAddress.ToString());

            return s.ToString();
        }

        public void SetChannelSize(byte size)
        {
            // Sizes of 128 or more are ignored entirely, leaving both containers unchanged. This
            // matches the channel limit of 127 in GetInputChannel.
            if (size < 128)
            {
                channelSize.ValidWert = size;

                // The own container is resized before the owner is notified, so the owner's update
                // sees the new channel list.
                inputChannelContainer.SetChannelSize(channelSize.Wert);

                if ((inputDeviceContainer != null) && (inputDeviceContainer.inputChannelContainer != null))
                    inputDeviceContainer.inputChannelContainer.UpdateChannelSize(this);
            }
        }

        public InputChannel GetInputChannel(byte channel, bool makeNew)
        {
            // Channels are numbered 1 to 127. Channel 0, channels above 127, or a missing
            // container give null.
            if ((inputChannelContainer == null) || (channel == 0) || (channel > 127))
                return null;

            // Example: with three channels, requesting channel 5 with makeNew grows the container
            // through SetChannelSize(5) and then returns index 4. Without makeNew it returns null.
            if (inputChannelContainer.Count < channel)
            {
                if( makeNew )
                    SetChannelSize(channel);
                else
                    return null;
            }

            return (InputChannel)inputChannelContainer.GetElement(channel - 1); // Begin ab 0
        }

        //********************************************************************
        // ScanManager

        //---------------------------
        // Berschreibt die Virtuelle Methode, von ElementDataItems
        public override TypeQueryDataItemResult ScanStep(ScanManager_Base scanManager)
        {
            DaliSequence seq = null;

            // Devices on another port are skipped with Ok, so a scan only queries devices on its
            // own port.
            if (port.Wert != scanManager.Port)
                return TypeQueryDataItemResult.Ok;

            // Every query is addressed with HighByteEins. Items needing several commands build one
            // sequence, and the replies come back by position, which SetScanStepResult reads as
            // indices 0, 1 and 2.
            switch (scanManager.GetItemName())
            {
                case "plugPlayType":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0x99);

                    break;

                case "channelSize":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0x9A);
                    break;

                case "resolution":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0x9B);
                    break;

                case "masterInputValue":                    // Wird nicht gequerried
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte + 1, 0);
                    seq.AddThreeByteCommand(HighByteEins, constMidByte + 2, 0);
                    break;

                case "masterRealInputValue":                // Wird nicht gequerried
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0x9B);
                    seq.AddThreeByteCommand(HighByteEins, constMidByte + 1, 0);
                    seq.AddThreeByteCommand(HighByteEins, constMidByte + 2, 0);
                    break;

                case "masterDisplayValue":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte + 4, 0);
                    break;

                case "configurationFeature":                // Datatype 0
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0x9E);
                    seq.AddThreeByteCommand(HighByteEins, constMidByte, 0x9F);
                    break;

                case "masterConfigurationId":               // Datatype 1
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte + 6, 0);
                    seq.AddThreeByteCommand(HighByteEins, constMidByte, 0x98);
                    break;

                case "status":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0x90);
                    break;

                case "deviceError":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0x91);
                    break;

                case "aktiveMode":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0x92);
                    break;

                case "signalMode":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0x93);
                    break;

                case "quiescentMode":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0x94);
                    break;

                case "inTheLoop":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0x95);
                    break;

                case "missingShortAddress":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0x96);
                    break;

                case "version":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0x97);
                    break;

                case "randomHigh":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0xC2);
                    break;

                case "randomMid":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0xC3);
                    break;

                case "randomLow":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0xC4);
                    break;

                // Queries the same three bytes as randomHigh, randomMid and randomLow in one
                // sequence. The replies at positions 0 to 2 are stored in that order.
                case "randomAddress":
                    seq = new DaliSequence(TypePriority.Input, HighByteEins, constMidByte, 0xC2);
                    seq.AddThreeByteCommand(HighByteEins, constMidByte, 0xC3);
                    seq.AddThreeByteCommand(HighByteEins, constMidByte, 0xC4);
                    break;

                // Unknown item names send nothing and report Ok, the same result as a port
                // mismatch.
                default:
                    return TypeQueryDataItemResult.Ok;
            }

            // The sequence is handed to the scanner, and Run tells it that a reply is still
            // pending for this step.
            scanManager.SendSequence(seq);

            return TypeQueryDataItemResult.Run;
        }

        //---------------------------
        // Berschreibt die Virtuelle Methode, von ElementDataItems
        public override Boolean SetScanStepResult(ScanManager_Base scanManager, DaliSequence sequence)
        {
            // With spying enabled nothing is stored here; values then come only through
            // GetDaliItem.
            if (!scanManager.SpyEnabled)
            {
                switch (scanManager.GetItemName())
                {
                    // Channel-wide items are stored through the channel container's Master_
                    // methods rather than through a field of this class.
                    case "plugPlayType":
                        if (inputChannelContainer != null)
                            inputChannelContainer.Master_PlugAndPlayType_ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;

                    case "channelSize":
                        // Only the value is stored here. Unlike the Cmd_C10154 reply path in
                        // GetDaliItem, this does not call SetChannelSize.
                        channelSize.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;

                    case "resolution":
                        if (inputChannelContainer != null)
                            inputChannelContainer.Master_Resolution_ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;

                    case "configurationFeature":
                        if (inputChannelContainer != null)
                            inputChannelContainer.Master_ConfigurationFeature_ClearSetReplayLowWithChangeLog(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;

                    case "status":
                        status.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;

                    case "deviceError":
                        deviceError.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;

                    case "signalMode":
                        signalMode.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;

                    case "quiescentMode":
                        quiescentMode.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;

                    case "inTheLoop":
                        inTheLoop.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;

                    case "missingShortAddress":
                        missingShortAddress.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;

                    case "version":
                        version.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;

                    case "randomHigh":
                        randomHigh.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;

                    case "randomMid":
                        randomMid.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;

                    case "randomLow":
                        randomLow.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        break;

                    case "randomAddress":
                        // Reply indices follow the command order of the randomAddress sequence
                        // built in ScanStep.
                        randomHigh.ClearSetReplay(sequence.GetReplyType(0), sequence.GetReplyValue(0));
                        randomMid.ClearSetReplay(sequence.GetReplyType(1), sequence.GetReplyValue(1));
                        randomLow.ClearSetReplay(sequence.GetReplyType(2), sequence.GetReplyValue(2));
                        break;
                }
            }

            return false; // soll weiterscannen
        }



        //********************************************************************
        // ChangeLog
        //
        public override void GetDaliItem(DaliItem daliItem)
        {
            // Commands update values only from the command itself and the stored dtr bytes.
            // Replies update values directly and are remembered in lastCommand for the next reply.
            switch (daliItem.group)
            {
                case TypDaliItemGroup.Command:
                    {
                        // A command flagged as twice is only processed once its twice state is
                        // Yes. The checks against No in the cases below then act only on commands
                        // that are not sent singly.
                        if ((daliItem.IsTwice) && (daliItem.twice != TypeTwice.Yes))
                            return;

                        switch (daliItem.cmdNr)
                        {
                            case TypeCmdNr.Cmd_C10039:
                                if (daliItem.twice != TypeTwice.No)
                                    signalMode.SetWertWithChangeLog(daliItem.time, true);
                                break;

                            case TypeCmdNr.Cmd_C10040:
                                if (daliItem.twice != TypeTwice.No)
                                    signalMode.SetWertWithChangeLog(daliItem.time, false);
                                break;

                            case TypeCmdNr.Cmd_C10041:
                                if (daliItem.twice != TypeTwice.No)
                                    quiescentMode.SetWertWithChangeLog(daliItem.time, true);
                                break;

                            case TypeCmdNr.Cmd_C10042:
                                if (daliItem.twice != TypeTwice.No)
                                    quiescentMode.SetWertWithChangeLog(daliItem.time, false);
                                break;

                            case TypeCmdNr.Cmd_C11003:
                                // Third byte 0 addresses the channel-wide value through the
                                // container. Any other third byte is a channel number, and that
                                // channel is not created if it does not exist yet.
                                if (daliItem.thirdByte == 0)
                                {
                                    if (inputChannelContainer != null)
                                        inputChannelContainer.SetMaster_DisplayValue_SetWertWithChangeLog(daliItem.time, dtr.Wert);
                                }
                                else
                                {
                                    InputChannel channel = GetInputChannel(daliItem.thirdByte, false);
                                    // The display value is taken from the stored dtr and is only
                                    // written when dtr holds a valid value.
                                    if ((channel != null) && (dtr.Valid))
                                        channel.displayValue.SetWertWithChangeLog(daliItem.time, dtr.Wert);
                                }
                                break;

                            case TypeCmdNr.Cmd_C11005:
                                if (daliItem.thirdByte == 0)
                                {
                                    if (inputChannelContainer != null)
                                        inputChannelContainer.SetMaster_ConfigurationId_SetWertWithChangeLog(daliItem.time, (ushort)((dtr1.Wert << 8) | dtr.Wert));
                                }
                                else
                                {
                                    InputChannel channel = GetInputChannel(daliItem.thirdByte, false);
                                    if ((channel != null) && (dtr1.Valid || dtr.Valid))
                                        channel.configurationId.SetWertWithChangeLog(daliItem.time, (ushort)((dtr1.Wert << 8) | dtr.Wert));
                                }
                                break;


                            case TypeCmdNr.Cmd_C11016:
                                if (daliItem.thirdByte == 0)
                                    break; // sollte eigetlich nicht vorkommen

                                InputChannel channel11016 = GetInputChannel(daliItem.thirdByte, false);
                                if (channel11016 != null)
                                    channel11016.SignalMode.SetWertWithChangeLog(daliItem.time, true);
                                break;

                            case TypeCmdNr.Cmd_C11017:
                                // A third byte of 0 is ignored here, so only a specific channel's
                                // signal mode is cleared.
                                if (daliItem.thirdByte != 0)
                                {
                                    InputChannel channel = GetInputChannel(daliItem.thirdByte, false);
                                    if (channel != null)
                                        channel.signalMode.SetWertWithChangeLog(daliItem.time, false);
                                }
                                break;
                        }
                    }
                    break;

                case TypDaliItemGroup.Reply:
                    switch (daliItem.cmdNr)
                    {
                        // Replies without a case below still become lastCommand at the end of the
                        // group.
                        case TypeCmdNr.Cmd_C10144:
                            status.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10145:
                            deviceError.ClearSetReplay(daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10147:
                            signalMode.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10148:
                            quiescentMode.ClearSetReplay(daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10149:
                            inTheLoop.ClearSetReplay(daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10150:
                            missingShortAddress.ClearSetReplay(daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10151:
                            version.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10152:
                            // The reply is always kept as dtr. It is also routed as the low byte
                            // when the previous reply was one of the high-byte queries listed
                            // below.
                            dtr.ValidWert = daliItem.reply;

                            if (lastCommand != null)
                            {
                                switch (lastCommand.cmdNr)
                                {
                                    case TypeCmdNr.Cmd_C10158:
                                            if (inputChannelContainer != null)
                                                inputChannelContainer.Master_ConfigurationFeature_ClearSetReplayLowWithChangeLog(daliItem.ReplyType, daliItem.reply);
                                            break;

                                    case TypeCmdNr.Cmd_C11006:      // ConfigurationId
                                        if (lastCommand.thirdByte == 0)
                                        {
                                            if (inputChannelContainer != null)
                                                inputChannelContainer.Master_ConfigurationId_ClearSetReplayLowWithChangeLog(daliItem.ReplyType, daliItem.reply);
                                        }
                                        else
                                        {
                                            // Reply handling passes makeNew as true, so a reply
                                            // for an unknown channel grows the channel list.
                                            // Command handling above does not.
                                            InputChannel channel = GetInputChannel(lastCommand.thirdByte, true);
                                            if (channel != null)
                                                channel.configurationId.SetReplayLowWithChangeLog(daliItem.ReplyType, daliItem.reply);
                                        }
                                        break;

                                    case TypeCmdNr.Cmd_C11009:      // ConfigurationFeature
                                        if (lastCommand.thirdByte == 0)
                                        {
                                            if (inputChannelContainer != null)
                                                inputChannelContainer.Master_ConfigurationFeature_ClearSetReplayLowWithChangeLog(daliItem.ReplyType, daliItem.reply);
                                        }
                                        else
                                        {
                                            InputChannel channel = GetInputChannel(lastCommand.thirdByte, true);
                                            if (channel != null)
                                                channel.configurationFeature.SetReplayLowWithChangeLog(daliItem.ReplyType, daliItem.reply);
                                        }
                                        break;
                                }
                            }
                            break;

                        case TypeCmdNr.Cmd_C10153:
                            if (inputChannelContainer != null)
                                inputChannelContainer.Master_PlugAndPlayType_ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10154:
                            // A valid channel-size reply also resizes both channel containers
                            // through SetChannelSize.
                            channelSize.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            if (channelSize.Valid)
                                SetChannelSize(channelSize.Wert);
                            break;

                        case TypeCmdNr.Cmd_C10155:
                            if (inputChannelContainer != null)
                                inputChannelContainer.Master_Resolution_ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10156:
                            dtr1.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10157:
                            dtr2.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10158:
                            if (inputChannelContainer != null)
                                inputChannelContainer.Master_ConfigurationFeature_ClearSetReplayHighWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10194:
                            randomHigh.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10195:
                            randomMid.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10196:
                            randomLow.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            break;

                        case TypeCmdNr.Cmd_C10160:      // LastEventHigh
                            // Example: a high reply of 0x12 sets 0x1200, and a following low reply
                            // of 0x34 completes 0x1234, which is stored in lastEvent. A high reply
                            // always overwrites the accumulator rather than adding to it.
                            queryLastEvent = (ushort)(daliItem.reply << 8);
                            break;

                        case TypeCmdNr.Cmd_C10161:      // LastEventLow
                            queryLastEvent |= daliItem.reply;
                            // A combined value of zero is never stored, and the accumulator is
                            // then already zero.
                            if (queryLastEvent != 0)
                            {
                                lastEvent.ValidWert = queryLastEvent;
                                queryLastEvent = 0;
                            }
                            break;

                        case TypeCmdNr.Cmd_C11001:      // InputValueHigh
                            // The high part clears the channel's input value and sets its high
                            // byte. The mid reply then adds the lower byte, so the two must arrive
                            // in that order.
                            if (daliItem.thirdByte != 0)
                            {
                                InputChannel channel = GetInputChannel(daliItem.thirdByte, true);
                                if (channel != null)
                                    channel.inputValue.ClearSetReplayHighWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            }
                            break;

                        case TypeCmdNr.Cmd_C11002:      // InputValueMid
                            if (daliItem.thirdByte != 0)
                            {
                                InputChannel channel = GetInputChannel(daliItem.thirdByte, true);
                                if (channel != null)
                                    channel.inputValue.SetReplayLowWithChangeLog(daliItem.ReplyType, daliItem.reply);
                            }
                            break;

                        case TypeCmdNr.Cmd_C11004:      // DisplayValue
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                    inputChannelContainer.Master_DisplayValue_ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            }
                            else
                            {
                                InputChannel channel = GetInputChannel(daliItem.thirdByte, true);
                                if (channel != null)
                                    channel.displayValue.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            }
                            break;

                        case TypeCmdNr.Cmd_C11006:      // ConfigurationIdHigh
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                    inputChannelContainer.Master_ConfigurationId_ClearSetReplayHighWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);

                            }
                            else
                            {
                                InputChannel channel = GetInputChannel(daliItem.thirdByte, true);
                                if (channel != null)
                                    channel.configurationId.ClearSetReplayHighWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            }
                            break;

                        case TypeCmdNr.Cmd_C11007:      // PlugAndPlayType
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                    inputChannelContainer.Master_PlugAndPlayType_ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            }
                            else
                            {
                                InputChannel channel = GetInputChannel(daliItem.thirdByte, true);
                                if (channel != null)
                                    channel.plugPlayType.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            }
                            break;

                        case TypeCmdNr.Cmd_C11008:      // Resolution
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                    inputChannelContainer.Master_Resolution_ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            }
                            else
                            {
                                InputChannel channel = GetInputChannel(daliItem.thirdByte, true);
                                if (channel != null)
                                    channel.resolution.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            }
                            break;

                        case TypeCmdNr.Cmd_C11009:      // ConfigurationFeature
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                    inputChannelContainer.Master_ConfigurationFeature_ClearSetReplayHighWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            }
                            else
                            {
                                InputChannel channel = GetInputChannel(daliItem.thirdByte, true);
                                if (channel != null)
                                    channel.configurationFeature.ClearSetReplayHighWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            }
                            break;

                        case TypeCmdNr.Cmd_C11010:      // Stuckdetection
                            // Only makes sure the channel exists. No value is stored.
                            if (daliItem.thirdByte != 0)
                                GetInputChannel(daliItem.thirdByte, true);
                            break;

                        case TypeCmdNr.Cmd_C11012:      // SignalMode
                            if (daliItem.thirdByte == 0)
                            {
                                if (inputChannelContainer != null)
                                    inputChannelContainer.Master_SignalMode_ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            }
                            else
                            {
                                InputChannel channel = GetInputChannel(daliItem.thirdByte, true);
                                if (channel != null)
                                    channel.signalMode.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            }
                            break;

                        case TypeCmdNr.Cmd_C11013:      // InTheLoop
                            if (daliItem.thirdByte != 0)
                            {
                                InputChannel channel = GetInputChannel(daliItem.thirdByte, true);
                                if (channel != null)
                                    channel.inTheLoop.ClearSetReplayWithChangeLog(daliItem.time, daliItem.ReplyType, daliItem.reply);
                            }
                            break;
                    }

                    // Runs for every reply, handled or not, so the low-byte routing of Cmd_C10152
                    // only applies when it immediately follows the matching reply.
                    lastCommand = daliItem;
                    break;
            }
        }

        //--------------------------------
        // Sendet ein DaliSequence
        public bool SendSequence(DaliSequence daliSequence)
        {
            // Returns false without sending when the port cannot be resolved. Otherwise the port's
            // own result is passed back.
            if (DaliPort == null)
                return false;

            return DaliPort.SendSequence(daliSequence);
        }
    }
}
