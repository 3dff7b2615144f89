/*
 * Detects couplers on the bus, such as sensors, push buttons, switches and multi-channel gateways,
 * and reads out their data in two phases. The public ScanData queries the version, plug-and-play
 * type and configuration, then reads memory bank 0 byte by byte to get the version, serial, GTIN
 * and current consumption, and has description.getUnitType classify the unit. For a gateway it
 * reads a second memory block and registers each populated channel as its own FoundUnit through
 * the port's delegate steps. ReadData then reads the random address, status, feature and
 * resolution values of a classified unit and sends the mode commands chosen by its type. Every
 * exchange goes through Global.data.SendDaliCmdLst, and a failed send is only logged while
 * processing goes on.
 */
using System;
using System.Collections.Generic;
using Professional;
using DaliCommunication;

namespace Common.FindUnits
{
    /// <summary>
    /// Coupler handler for the unit search: ScanData finds and classifies the unit, ReadData reads
    /// its values and sets its mode, and SetGroups does nothing for couplers.
    /// </summary>
    public class Coupler : DaliControl
    {
        /// <summary>
        /// Its value 255 equals the 0xFF channel id that the public ScanData passes to the private
        /// ScanData for a unit scanned as a whole.
        /// </summary>
        private const byte INVALID_CHANNEL_ID = 255;
        /// <summary>
        /// Reads the values of a unit that ScanData has already classified, then sends the commands
        /// that pick its operating mode. Each send is checked only for a null result, which is
        /// logged. The method always returns true, so callers cannot detect bus failures from the
        /// result.
        /// </summary>
        public override bool  ReadData(ref FoundUnit unit, DaliCommunication.DaliUnit_Base connectedUnit)
        {
            byte typeIndex=0;
            List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();
            cmdLst.Clear();
            // The three answers queued below all target randomAddress with ValueAdd or
            // ValueAddSep, so its text is emptied first to make the combined value start fresh.
            unit.randomAddress.ValidText = "";
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)192, (byte)194, SendMode.Send2Address | SendMode.ValueAddSep, (byte)unit.port,Professional.Global.data.DlgValueSet, unit.randomAddress));
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)192, (byte)195, SendMode.Send2Address | SendMode.ValueAdd | SendMode.ValueAddSep, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.randomAddress));
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)192, (byte)196, SendMode.Send2Address | SendMode.ValueAdd, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.randomAddress));
            // The status is preset to 0 before the query so that it has a defined value on every
            // path.
            unit.status.ValidWert = 0;
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)192, (byte)0x90, SendMode.Send2Address, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.status));
            if (Professional.Global.data.SendDaliCmdLst(cmdLst, unit.port, true, connectedUnit) == null)
            {
                DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
            }

            // The two ValueAdd answers below both go into featureId, so it starts from 0.
            unit.featureId.ValidWert = 0;
            // A single-channel unit is queried with 192/0x9E. A gateway channel uses 201, with its
            // channelIndex as the data byte, so that only that channel answers.
            if (!unit.multiChannelCommands)
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)192, (byte)0x9E, SendMode.Send2Address | SendMode.ValueAdd, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.featureId));
            else
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)201, (byte)unit.channelIndex.Wert, SendMode.Send2Address | SendMode.ValueAdd, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.featureId));

            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)192, (byte)0x98, SendMode.Send2Address | SendMode.ValueAdd, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.featureId));
            if (Professional.Global.data.SendDaliCmdLst(cmdLst, unit.port, true, connectedUnit) == null)
            {
                DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
            }

            cmdLst.Clear();
            // The unit type picks the extra setup commands and typeIndex, which sets the mode in
            // the final command pair.
            switch (unit.type)
            {
                case DataType.PirSensor:
                    // The lock time is the configuration id without its lowest bit. For example,
                    // configurationId 11 gives 11 >> 1 = 5.
                    unit.lockTime.Wert = (ushort)(unit.configurationId.Wert >> 1);
                        // onOffsetBits ends as 1 << 1 = 2. The two unaddressed commands below send
                        // its low byte (2) with 163 and its high byte (0) with 195.
                        int onOffsetBits=1;
                        onOffsetBits = onOffsetBits << 1;
                    cmdLst.Add(new daliCmdEntry((byte)(163), (byte)(255), (byte)((onOffsetBits) & 0xFF), SendMode.None, (byte)unit.port));
                    cmdLst.Add(new daliCmdEntry((byte)(195), (byte)(255), (byte)((onOffsetBits & 0xFF00)>>8), SendMode.None, (byte)unit.port));
                    // The 197 command is queued twice in a row to the unit's address.
                    cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)197, (byte)0, SendMode.Send2Address, (byte)unit.port));
                    cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)197, (byte)0, SendMode.Send2Address, (byte)unit.port));
                    if (Professional.Global.data.SendDaliCmdLst(cmdLst, unit.port, true, connectedUnit) == null)
                    {
                        DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
                    }
                    // A PIR sensor uses the same mode byte 0x27 as push buttons and switches.
                    typeIndex = 0x27;
                    break;
                case DataType.PushButton:
                case DataType.Switch:
                    typeIndex = 0x27;
                    break;
                // Because default shares this block, any other type, Unknown included, is treated
                // as a brightness sensor and gets typeIndex 0x28.
                default:
                case DataType.BrightnessSensor:
                        // The resolution is preset to 10 before it is queried, either with
                        // 0xC0/0x9B or per channel with 0xC8 and the channel index.
                        unit.resolution.ValidWert = 10;
                        if (!unit.multiChannelCommands)
                            cmdLst.Add(new daliCmdEntry((byte)unit.address, 0xC0, 0x9B, SendMode.Send2Address, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.resolution));
                        else
                            cmdLst.Add(new daliCmdEntry((byte)unit.address, 0xC8, (byte)unit.channelIndex.Wert, SendMode.Send2Address, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.resolution));

                    if (Professional.Global.data.SendDaliCmdLst(cmdLst, unit.port, true, connectedUnit) == null)
                        {
                            DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
                        }
                    typeIndex = 0x28;
                    break;
            }

            // The mode command is queued twice. A single-channel unit gets 0xC0 with typeIndex as
            // the data byte. A gateway channel gets cmd with its channel index.
            if (!unit.multiChannelCommands)
            {
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)0xC0, typeIndex, SendMode.Send2Address, (byte)unit.port));
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)0xC0, typeIndex, SendMode.Send2Address, (byte)unit.port));
            }
            else
            {
                // Each branch of the switch above sets typeIndex to 0x27 or 0x28, so cmd works out
                // to 0xD0 here.
                byte cmd = (byte)((typeIndex != 0) ? 0xD0 : 0xD1);
                cmdLst.Add(new daliCmdEntry((byte)unit.address, cmd, (byte)unit.channelIndex.Wert, SendMode.Send2Address, (byte)unit.port));
                cmdLst.Add(new daliCmdEntry((byte)unit.address, cmd, (byte)unit.channelIndex.Wert, SendMode.Send2Address, (byte)unit.port));
            }

            if (Professional.Global.data.SendDaliCmdLst(cmdLst, unit.port, true, connectedUnit) == null)
            {
                DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
            }

            return true;
        }

        /// <summary>
        /// Fills plugAndPlayType and configurationId. channelId is used only when
        /// multiChannelCommands is set; with it cleared, the unit-wide queries run and channelId is
        /// ignored. Both targets are preset to 0, and configurationId collects two ValueAdd answers
        /// (0xC6 and 0xC0/0x98). Send failures are logged and the result is always true.
        /// </summary>
        private bool ScanData(ref FoundUnit unit, DaliCommunication.DaliUnit_Base connectedUnit,byte channelId)
        {
            List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();
            if (!unit.multiChannelCommands)
            {
                unit.plugAndPlayType.ValidWert = 0;
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)192, (byte)0x99, SendMode.Send2Address, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.plugAndPlayType));
                unit.configurationId.ValidWert = 0;
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)0xC6, (byte)0, SendMode.Send2Address | SendMode.ValueAdd, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.configurationId));
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)0xC0, (byte)0x98, SendMode.Send2Address | SendMode.ValueAdd, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.configurationId));
            }
            else
            {
                // Per channel, 0xC7 and 0xC6 carry the channel id as their data byte in place of
                // the unit-wide 0x99 and 0 queries.
                unit.plugAndPlayType.ValidWert = 0;
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)0xC7, channelId, SendMode.Send2Address, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.plugAndPlayType));
                unit.configurationId.ValidWert = 0;
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)0xC6, channelId, SendMode.Send2Address | SendMode.ValueAdd, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.configurationId));
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)0xC0, (byte)0x98, SendMode.Send2Address | SendMode.ValueAdd, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.configurationId));
            }

            if (Professional.Global.data.SendDaliCmdLst(cmdLst, unit.port, true, connectedUnit) == null)
            {
                DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
            }
            return true;
        }

        /// <summary>
        /// Classifies one addressed unit and, for a gateway, registers its channels in port.Units
        /// and unitList. On success unit.state becomes Scanned; if memory bank 0 cannot be read in
        /// three attempts it becomes Error. The return value compares resultValue with
        /// ResultType.Continue, and only the gateway branch assigns resultValue.
        /// </summary>
        public override bool ScanData(ref FoundUnit unit, System.Collections.Generic.List<FoundUnit> unitList, DaliCommunication.DaliUnit_Base connectedUnit,Port port)
        {
            ResultType resultValue=0;
            List<daliCmdEntry> cmdLst = new List<daliCmdEntry>();
            // The type is reset so that a unit that cannot be read keeps Unknown instead of an
            // earlier classification.
            unit.type = DataType.Unknown;
            unit.randomAddress.ValidText = "";
            cmdLst.Clear();
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)0xC0, (byte)0x97, SendMode.Send2Address, (byte)unit.port, Professional.Global.data.DlgValueSet, unit.daliVersion));
            if (Professional.Global.data.SendDaliCmdLst(cmdLst, unit.port, true, connectedUnit) == null)
            {
                DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
            }
            // 0xFF makes the private ScanData run its single-channel queries, which fill
            // plugAndPlayType and configurationId for getUnitType below.
            ScanData(ref unit, connectedUnit,0xFF);
            // There are 19 slots for memory bank 0, indices 0 to 18. The parsing below reads up to
            // index 18.
            ValidByte[] memoryByteList = new ValidByte[19];
            bool retValue = false;
            // Up to three full read attempts are made. An attempt stops early and counts as failed
            // on a send error or an invalid byte.
            for (int loop = 0; (loop < 3) && (retValue == false); loop++)
            {
                retValue = true;
                // These two unaddressed commands with value 0 are sent before the 0xC5 reads. The
                // loop below then stores each successive 0xC5 answer in the next slot, and its log
                // text numbers these as bank 0 indices.
                cmdLst.Add(new daliCmdEntry(0xA3, 0xFF, 0x00, SendMode.None, (byte)unit.port));
                cmdLst.Add(new daliCmdEntry(0xC3, 0xFF, 0x00, SendMode.None, (byte)unit.port));
                if (Professional.Global.data.SendDaliCmdLst(cmdLst, unit.port, true, connectedUnit) == null)
                {
                    DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
                    retValue = false;
                }
                if (retValue == true)
                {
                    // Fresh ValueBytes on every attempt, so no validity is carried over from a
                    // failed earlier attempt.
                    for (int i = 0; i < memoryByteList.Length; i++)
                    {
                        memoryByteList[i] = new ValidByte();
                    }
                    for (int loop2 = 0; loop2 <= 18; loop2++)
                    {
                        cmdLst.Clear();
                        cmdLst.Add(new daliCmdEntry((byte)unit.address, 0xC0, 0xC5, SendMode.Send2Address, (byte)unit.port, Professional.Global.data.DlgValueSet, memoryByteList[loop2]));
                        if (Professional.Global.data.SendDaliCmdLst(cmdLst, unit.port, true, connectedUnit) == null)
                        {
                            DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
                            retValue = false;
                        }
                        if (memoryByteList[loop2].Valid)
                        {
                            // Byte 0 gives the last index to read. If it is 10, indices 0 to 10
                            // are read and the loop breaks after index 10. If it is 18 or more,
                            // all 19 slots are read, because loop2 stops at 18.
                            if (memoryByteList[0].Wert > loop2)
                                continue;
                            else
                                break;
                        }
                        else
                        {
                            // One unreadable byte fails the whole attempt, and the outer loop
                            // tries again.
                            DaliGlobals.LoggingWhere((byte)unit.port, "Memory Bank 0 Index ({0}) not read!", loop2);
                            retValue = false;
                            break;
                        }
                    }
                }
            }
            if (retValue == true)
            {
                // Byte 0 must report at least 18, so that every index parsed below was read.
                if (memoryByteList[0].Valid && memoryByteList[0].Wert >= 18)
                {
                    unit.versionMajor = memoryByteList[9].Wert;
                    unit.versionMinor = memoryByteList[10].Wert;
                    // The serial is bytes 11 to 14 joined by "-", each taken from
                    // ValidByte.ToString. For byte values 1, 2, 3 and 4 this gives four parts such
                    // as "1-2-3-4".
                    unit.serial.ValidText = memoryByteList[11].ToString();
                    unit.serial.ValidText = unit.serial.Text + "-";
                    unit.serial.ValidText = unit.serial.Text + memoryByteList[12].ToString();
                    unit.serial.ValidText = unit.serial.Text + "-";
                    unit.serial.ValidText = unit.serial.Text + memoryByteList[13].ToString();
                    unit.serial.ValidText = unit.serial.Text + "-";
                    unit.serial.ValidText = unit.serial.Text + memoryByteList[14].ToString();
                    unit.GTIN = 0;
                    // Bytes 3 to 8 form the GTIN big-endian, with the first byte highest. For
                    // example, 00 00 00 00 01 02 gives 0x0102 = 258.
                    for (int loop = 3; loop <= 8; loop++)
                    {
                        unit.GTIN <<= 8;
                        unit.GTIN += memoryByteList[loop].Wert;
                    }
                    unit.deviceIndex = memoryByteList[18].Wert;
                    unit.devicesInModule = memoryByteList[17].Wert;
                    unit.currentConsumption = memoryByteList[15].Wert;
                    // The consumption in byte 15 is split over the devices in the module, skipping
                    // 0 and -1 so that there is no division by zero. For example, 40 with 4
                    // devices gives 10 per device.
                    if ((unit.devicesInModule != -1) && (unit.devicesInModule != 0))
                        unit.currentConsumption = unit.currentConsumption / unit.devicesInModule;
                }

                // The type depends on the plug-and-play type, the GTIN and the configuration id
                // together.
                unit.type = description.getUnitType(unit.plugAndPlayType.Wert, unit.GTIN, unit.configurationId.Wert);
                if (unit.type == DataType.EBusDaliGateway)
                {

                    // The unaddressed commands send 0 and 2. The next 0xC5 query reads the byte
                    // that gives the count of further bytes to read.
                    cmdLst.Add(new daliCmdEntry((byte)(163), (byte)(255), (byte)(0), SendMode.None, (byte)unit.port));
                    cmdLst.Add(new daliCmdEntry((byte)(195), (byte)(255), (byte)(2), SendMode.None, (byte)unit.port));
                    ValidByte maxMemory = new ValidByte();
                    cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)0xC0, (byte)0xC5, SendMode.Send2Address, (byte)unit.port, Professional.Global.data.DlgValueSet, maxMemory));
                    if (Professional.Global.data.SendDaliCmdLst(cmdLst, unit.port, true, connectedUnit) == null)
                    {
                        DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
                    }
                    // The array holds maxMemory + 1 bytes, and byte 0 is the count itself. Indices
                    // 1 to maxMemory are queued together and sent as one list. The parsing below
                    // uses indices 3 to 17.
                    ValidByte[] memoryByteArray2 = new ValidByte[maxMemory.Wert + 1];
                    memoryByteArray2[0] = maxMemory;
                    cmdLst.Clear();
                    for (int loop = 1; loop <= maxMemory.Wert; loop++)
                    {
                        memoryByteArray2[loop] = new ValidByte();
                        cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)0xC0, (byte)0xC5, SendMode.Send2Address, (byte)unit.port, Professional.Global.data.DlgValueSet, memoryByteArray2[loop]));
                    }
                    if (Professional.Global.data.SendDaliCmdLst(cmdLst, unit.port, true, connectedUnit) == null)
                    {
                        DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
                    }
                    // Bytes 3 to 8 are read big-endian into page0GTIN, just like the bank 0 GTIN
                    // above.
                    long page0GTIN = 0;
                    for (int loop = 3; (loop <= 8) && (memoryByteArray2.Length > 17); loop++)
                    {
                        page0GTIN <<= 8;
                        page0GTIN += memoryByteArray2[loop].Wert;
                    }
                    // When all six GTIN bytes are 0xFF, no channels are registered.
                    if ((memoryByteArray2.Length > 17) && (page0GTIN != 0xFFFFFFFFFFFFL))
                    {
                        // The serial here joins eight parts, bytes 9 to 16, with "-". Every
                        // channel receives this same value.
                        ValidString serialNr = new ValidString();
                        serialNr.ValidText = memoryByteArray2[9].ToString();
                        serialNr.ValidText = serialNr.Text + "-";
                        serialNr.ValidText = serialNr.Text + memoryByteArray2[10].ToString();
                        serialNr.ValidText = serialNr.Text + "-";
                        serialNr.ValidText = serialNr.Text + memoryByteArray2[11].ToString();
                        serialNr.ValidText = serialNr.Text + "-";
                        serialNr.ValidText = serialNr.Text + memoryByteArray2[12].ToString();
                        serialNr.ValidText = serialNr.Text + "-";
                        serialNr.ValidText = serialNr.Text + memoryByteArray2[13].ToString();
                        serialNr.ValidText = serialNr.Text + "-";
                        serialNr.ValidText = serialNr.Text + memoryByteArray2[14].ToString();
                        serialNr.ValidText = serialNr.Text + "-";
                        serialNr.ValidText = serialNr.Text + memoryByteArray2[15].ToString();
                        serialNr.ValidText = serialNr.Text + "-";
                        serialNr.ValidText = serialNr.Text + memoryByteArray2[16].ToString();
                        // Byte 17 gives the channel count. Channel ids run from 1 to this count,
                        // so 0 channels skips the loop.
                        byte numberOfChannel = memoryByteArray2[17].Wert;
                        // The loop runs only while resultValue equals ResultType.Continue,
                        // starting from the zero value set at the top. Any delegate step that
                        // returns something else stops the loop after that channel.
                        for (byte channelId = 1; (channelId <= numberOfChannel) && ((resultValue == ResultType.Continue)); channelId++)
                        {

                            // AddUnit creates the channel entry under this short address, with the
                            // channel id as text, and returns its index in the coupler list.
                            int currentItem = port.AddUnit((byte)(unit.port),(byte) unit.address,channelId.ToString());
                            FoundUnit currentUnit = port.Units[DataType.Couplers][currentItem];
                            // The flag is set before the scan, so the private ScanData and the
                            // later ReadData use the per-channel commands for this entry.
                            currentUnit.multiChannelCommands = true;
                            ScanData(ref currentUnit, connectedUnit,channelId);
                            if (currentUnit.plugAndPlayType.Wert != 0)
                            {
                            
                                // The port's delegates get the channel in order: address occupied,
                                // then pre-found, and after it is filled in and added to unitList,
                                // post-found. If one stops the sequence, the rest are skipped.
                                resultValue = port.DelegateStepChecked(DelegateType.ScanPortAddressOccupied, currentUnit);
                                if (resultValue == ResultType.Continue)
                                {
                                    resultValue = port.DelegateStepChecked(DelegateType.ScanPreControllerFound, currentUnit);
                                    if (resultValue == ResultType.Continue)
                                    {
                                        // Module-wide values come from the parent unit and the
                                        // gateway block. Consumption, device index and module
                                        // count are zeroed, because they describe the module and
                                        // not a channel.
                                        currentUnit.channelIndex.Wert = channelId;
                                        currentUnit.GTIN = page0GTIN;
                                        currentUnit.serial = serialNr;
                                        currentUnit.daliVersion = unit.daliVersion;
                                        currentUnit.currentConsumption = (double)0;
                                        currentUnit.deviceIndex = 0;
                                        currentUnit.devicesInModule = 0;
                                        currentUnit.versionMajor = unit.versionMajor;
                                        currentUnit.versionMinor = unit.versionMinor;
                                        currentUnit.randomAddress = unit.randomAddress;
                                        currentUnit.state = FoundUnit.UnitState.Addressed;
                                        currentUnit.type = description.getUnitType(currentUnit.plugAndPlayType.Wert, page0GTIN, currentUnit.configurationId.Wert);
                                        unitList.Add(currentUnit);
                                        if (resultValue == ResultType.Continue)
                                        {
                                            resultValue = port.DelegateStepChecked(DelegateType.ScanPostControllerFound, currentUnit);
                                        }
                                        // State moves from Addressed to Scanned only after the
                                        // post-found delegate has run.
                                        currentUnit.state = FoundUnit.UnitState.Scanned;

                                    }
                                }
                              }else
                            {

                                // A channel that reports plug-and-play type 0 is removed again by
                                // its index, so no entry is left for an empty channel.
                                port.Units[DataType.Couplers].RemoveAt(currentItem);
                            }
                        }
                    }
                }
                // The unit counts as scanned even when its bank 0 data was too short to parse,
                // because it was read.
                unit.state = FoundUnit.UnitState.Scanned;
            }
            else
                unit.state = FoundUnit.UnitState.Error;

            return (resultValue == ResultType.Continue);
        }

        /// <summary>
        /// Couplers need no group setup here, so no commands are sent and true is returned.
        /// </summary>
        public override bool SetGroups(ref FoundUnit unit, DaliCommunication.DaliUnit_Base connectedUnit)
        {
            return true;
        }
    }



}

namespace DaliMessage
{
    using Common;
    using DaliCommunication;

    #region Messages
    public enum TypeTag
    {
        SearchForBallasts,
        SearchForCouplers
    };

    /// <summary>
    /// A search message: Tag tells which payload data holds. SearchForBallasts comes with
    /// SearchBallastsMessage.Data and SearchForCouplers with SearchCouplersMessage.Data.
    /// </summary>
    public class DaliMessage
    {
        public DaliMessage(TypeTag tag, object data)
        {
            this.tag = tag;
            this.data = data;
        }
        private TypeTag tag;
        /// <summary>
        /// data is public and can be replaced after construction, while tag is fixed by the
        /// constructor.
        /// </summary>
        public object data;

        public TypeTag Tag
        {
            get { return this.tag; }
        }
    }

    /// <summary>
    /// Reports one ballast found during addressing: port, addressing result, short address and
    /// random address, tagged SearchForBallasts.
    /// </summary>
    public class SearchBallastsMessage : DaliMessage
    {
        public SearchBallastsMessage(
            byte port,
            TypeAddressingResult result,
            byte shortAddress,
            uint randomAddress)
            : base(
                TypeTag.SearchForBallasts,
                new Data(port, result, shortAddress, randomAddress))
        {
        }

        public class Data
        {
            public Data(
                byte port,
                TypeAddressingResult result,
                byte shortAddress,
                uint randomAddress)
            {
                this.port = port;
                this.result = result;
                this.shortAddress = shortAddress;
                this.randomAddress = randomAddress;
            }
            public byte port;
            public TypeAddressingResult result;
            public byte shortAddress;
            public uint randomAddress;
        }
    }

    /// <summary>
    /// Same payload layout as SearchBallastsMessage, tagged SearchForCouplers, so readers must cast
    /// data to this nested Data type.
    /// </summary>
    public class SearchCouplersMessage : DaliMessage
    {
        public SearchCouplersMessage(
            byte port,
            TypeAddressingResult result,
            byte shortAddress,
            uint randomAddress)
            : base(
                TypeTag.SearchForCouplers,
                new Data(port, result, shortAddress, randomAddress))
        {
        }

        public class Data
        {
            public Data(
                byte port,
                TypeAddressingResult result,
                byte shortAddress,
                uint randomAddress)
            {
                this.port = port;
                this.result = result;
                this.shortAddress = shortAddress;
                this.randomAddress = randomAddress;
            }
            public byte port;
            public TypeAddressingResult result;
            public byte shortAddress;
            public uint randomAddress;
        }
    }
    #endregion

}
