/*
 * Reads a found ballast's settings over the bus into a FoundUnit and writes a group marker that
 * records whether the unit is assigned. ReadData builds lists of daliCmdEntry queries, each
 * pairing Global.data.DlgValueSet with the unit field that should receive the reply, and sends
 * them in batches through Global.data.SendDaliCmdLst; a failed send is only logged and reading
 * goes on. Later steps depend on earlier replies: the device type decides whether the extra
 * threshold queries run, the version chooses between a 15-byte block read and a vendor-command
 * serial read, and the packed fade byte and group bits are decoded once the sends are done.
 * SetGroups writes the marker chosen by unit.state, and ScanData does no work.
 */
using System;
using System.Windows.Forms;
using Professional;
using DaliCommunication;
using Common;

namespace Common.FindUnits
{
    /// <summary>
    /// Ballast handler for the DaliControl base; all bus traffic goes through
    /// Global.data.SendDaliCmdLst on the unit's own port.
    /// </summary>
    public class Ballast : DaliControl
    {
        /// <summary>
        /// Fills the fields of unit in place and always returns true, even when sends fail, so
        /// callers cannot use the result to detect a failed read; connectedUnit is only passed on
        /// to every send.
        /// </summary>
        public override bool ReadData(ref FoundUnit unit, DaliUnit_Base connectedUnit)
        {
            // Holds up to 15 bytes at indexes 0..14 from the block read below; byte 0 is also the
            // last index to read.
            byte[] readBack = new byte[15];

            // Receives one packed reply that is split into fadeTime and fadeRate after all sends
            // have run.
            ValidUInt16 twoBytes = new ValidUInt16();
            System.Collections.Generic.List<daliCmdEntry> cmdLst = new System.Collections.Generic.List<daliCmdEntry>();

            unit.currentConsumption = 2;
            
            int i;

            // The type and the empty random address are set before any query, so a unit whose
            // queries all fail still comes back as a ballast with a blank address.
            unit.type = DataType.Ballast;
            unit.randomAddress.Text = "";

            /// Read data
            /// 
            cmdLst.Clear();
            // Reset before the query so the value checked below comes from this read and not from
            // an earlier one.
            unit.deviceType.Wert = 0;
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)153, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.deviceType));
            
            // Starts at 0, so unless the reply sets it above zero the version check further down
            // takes the vendor-command branch.
            unit.daliVersion.Wert = 0;
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)151, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.daliVersion));
            
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)160, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.actualLevel));

            // A null result means the list could not be sent; the failure is logged and the fields
            // keep whatever they held before.
            if (Professional.Global.data.SendDaliCmdLst(cmdLst, (int)(byte)unit.port, true, connectedUnit) == null)
            {
               DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
            }
            
            // Only a valid reply of 7 triggers the extra queries; any other type, or no valid
            // reply, skips straight to the common reads.
            if (unit.deviceType.Valid)
            {
                switch (unit.deviceType.Wert)
                {
                    case 7:
                        cmdLst.Clear();
                        // Each extra query is preceded by a SendMode.None entry carrying 193 and
                        // the device type, repeated before every query rather than once per list,
                        // so each query directly follows its own prefix entry.
                        cmdLst.Add(new daliCmdEntry((byte)193, (byte)unit.deviceType.Wert, SendMode.None, (byte)unit.port));
                        cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)242, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.upSwitchOnThreshold));
                        cmdLst.Add(new daliCmdEntry((byte)193, (byte)unit.deviceType.Wert, SendMode.None, (byte)unit.port));
                        cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)243, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.upSwitchOffThreshold));
                        // The extra queries go out in four batches of two, each batch checked and
                        // logged on failure the same way.
                        if (Professional.Global.data.SendDaliCmdLst(cmdLst, (int)(byte)unit.port, true, connectedUnit) == null)
                        {
                            DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
                        }
                        cmdLst.Clear();
                        cmdLst.Add(new daliCmdEntry((byte)193, (byte)unit.deviceType.Wert, SendMode.None, (byte)unit.port));
                        cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)244, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.downSwitchOnThreshold));
                        cmdLst.Add(new daliCmdEntry((byte)193, (byte)unit.deviceType.Wert, SendMode.None, (byte)unit.port));
                        cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)245, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.downSwitchOffThreshold));
                        if (Professional.Global.data.SendDaliCmdLst(cmdLst, (int)(byte)unit.port, true, connectedUnit) == null)
                        {
                            DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
                        }
                        cmdLst.Clear();
                        cmdLst.Add(new daliCmdEntry((byte)193, (byte)unit.deviceType.Wert, SendMode.None, (byte)unit.port));
                        cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)246, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.errorHoldOffTime)); 
                        cmdLst.Add(new daliCmdEntry((byte)193, (byte)unit.deviceType.Wert, SendMode.None, (byte)unit.port));
                        cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)240, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.features));
                        if (Professional.Global.data.SendDaliCmdLst(cmdLst, (int)(byte)unit.port, true, connectedUnit) == null)
                        {
                            DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
                        }
                        cmdLst.Clear();
                        cmdLst.Add(new daliCmdEntry((byte)193, (byte)unit.deviceType.Wert, SendMode.None, (byte)unit.port));
                        cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)247, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.gearType));
                        cmdLst.Add(new daliCmdEntry((byte)193, (byte)unit.deviceType.Wert, SendMode.None, (byte)unit.port));
                        cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)241, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.switchStatus));
                        if (Professional.Global.data.SendDaliCmdLst(cmdLst, (int)(byte)unit.port, true, connectedUnit) == null)
                        {
                            DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
                        }
                        break;
                }
            }

            cmdLst.Clear();
            // Zeroed first, so if no reply fills it both fadeTime and fadeRate end up 0.
            twoBytes.ValidWert = 0;
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)165, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), twoBytes));

            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)154, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.physicalMinimumLevel));
            
            // ValueShift8 is set only for the groupHigh reply; the bit tests further down read
            // groupHigh.Wert against the group indexes.
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)193, SendMode.Send2Address | SendMode.ValueShift8, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.groupHigh));
            
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)192, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.groupLow));
            if (Professional.Global.data.SendDaliCmdLst(cmdLst, (int)(byte)unit.port, true, connectedUnit) == null)
            {
                DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
            }

            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)162, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.minLevel));
            
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)161, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.maxLevel));
            
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)163, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.powerOnLevel));
            if (Professional.Global.data.SendDaliCmdLst(cmdLst, (int)(byte)unit.port, true, connectedUnit) == null)
            {
                DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
            }
            
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)164, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.systemFailureLevel));

            /// Read Random Address
            unit.randomAddress.ValidText = "";
            // Three replies are assembled into one randomAddress: the first entry has no ValueAdd,
            // so it starts the value, the next two have ValueAdd and append, and ValueAddSep on
            // the first two puts a separator between the three parts.
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)194, SendMode.Send2Address | SendMode.ValueAddSep, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.randomAddress));
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)195, SendMode.Send2Address | SendMode.ValueAdd | SendMode.ValueAddSep, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.randomAddress));
            cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)196, SendMode.Send2Address | SendMode.ValueAdd, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.randomAddress));
            if (Professional.Global.data.SendDaliCmdLst(cmdLst, (int)(byte)unit.port, true, connectedUnit) == null)
            {
                DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
            }

            // Splits the packed byte into its two nibbles; for 0x73, (0x73 & 0xF0) >> 4 gives
            // fadeTime 7 and 0x73 & 0x0F gives fadeRate 3.
            unit.fadeTime = (twoBytes.Wert & 0xF0) >> 4;
            unit.fadeRate = (twoBytes.Wert & 0x0F);

            // Tests bit groupAssigned of groupHigh.Wert and, when set, queues 112 plus that index
            // twice in a row; with an index of 3 the mask is 8 and the command byte is 115.
            // SetGroups writes the same index with base 96.
            if ((unit.groupHigh.Wert & (1 << DaliGlobals.groupAssigned)) != 0)
            {
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(112 + DaliGlobals.groupAssigned), SendMode.Send2Address, (byte)unit.port));
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(112 + DaliGlobals.groupAssigned), SendMode.Send2Address, (byte)unit.port));
            }
            // The same check and doubled command for the groupNotAssigned index.
            if ((unit.groupHigh.Wert & (1 << DaliGlobals.groupNotAssigned)) != 0)
            {
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(112 + DaliGlobals.groupNotAssigned), SendMode.Send2Address, (byte)unit.port));
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(112 + DaliGlobals.groupNotAssigned), SendMode.Send2Address, (byte)unit.port));
            }
            if (Professional.Global.data.SendDaliCmdLst(cmdLst, (int)(byte)unit.port, true, connectedUnit) == null)
            {
                DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
            }
            
            // Two SendMode.None entries with first bytes 163 and 195 and a second byte of 0, with
            // no reply handler.
            cmdLst.Add(new daliCmdEntry((byte)163, (byte)0, SendMode.None, (byte)unit.port));
            cmdLst.Add(new daliCmdEntry((byte)195, (byte)0, SendMode.None, (byte)unit.port));
            if (Professional.Global.data.SendDaliCmdLst(cmdLst, (int)(byte)unit.port, true, connectedUnit) == null)
            {
                DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
            }

            readBack[0] = 0x00;
            // A version above zero selects the block read; zero selects the vendor-command read.
            if (unit.daliVersion.Wert > 0)
            {
                ValidByte data01;

                // Reads one byte per send with query 197, at most 15 times, stopping early once
                // the length given in the first byte is reached.
                for (i = 0; i <= 14; i++)
                {
                    cmdLst.Clear();

                    data01 = new ValidByte();
                    // A fresh zeroed holder each pass, so a byte that no reply fills is stored as
                    // 0.
                    data01.ValidWert = 0;
                    cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)197, SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), data01));
                    if (Professional.Global.data.SendDaliCmdLst(cmdLst, (int)(byte)unit.port, true, connectedUnit) == null)
                    {
                        DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
                    }

                    readBack[i] = data01.Wert;
                    // readBack[0] acts as the last index to read: with 14 the loop reads i = 0..14
                    // (15 bytes), and with 0 it stops right after the first byte.
                    if (readBack[0] <= (byte)i)
                    {
                        break;
                    }
                }
                // At least 0x0e is needed so that indexes 9 to 14 were read; a shorter block
                // leaves version, serial and GTIN untouched.
                if (readBack[0] >= 0x0e)
                {
                    unit.versionMajor = readBack[9];
                    unit.versionMinor = readBack[10];

                    // Serial is the four bytes 11..14 in decimal joined by "-", so bytes 1, 2, 3,
                    // 4 give "1-2-3-4".
                    unit.serial.ValidText = readBack[11].ToString();
                    unit.serial.ValidText = unit.serial.Text + "-";
                    unit.serial.ValidText = unit.serial.Text + readBack[12].ToString();
                    unit.serial.ValidText = unit.serial.Text + "-";
                    unit.serial.ValidText = unit.serial.Text + readBack[13].ToString();
                    unit.serial.ValidText = unit.serial.Text + "-";
                    unit.serial.ValidText = unit.serial.Text + readBack[14].ToString();

                    /// GTIN
                    unit.GTIN = 0;
                    // Builds GTIN big-endian from bytes 3..8, shifting left 8 bits before each
                    // add; bytes 0,0,0,0,1,2 give (1 << 8) + 2 = 258.
                    for (i = 3; i <= 8; i++)
                    {
                        unit.GTIN = unit.GTIN << 8;
                        unit.GTIN += readBack[i];
                    }
                }
            }
            else
            {
                bool isEm01 = false;
                ValidByte data1;
                ValidByte data2;
                data1 = new ValidByte();
                data2 = new ValidByte();

                data1.ValidWert = 0;
                data2.ValidWert = 0;

                cmdLst.Clear();
                // Vendor command 4 is sent to the unit; a reply of 0xFF is the only case that
                // leads to the serial read below.
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)4, SendMode.SyrovioCmd | SendMode.Send2Address, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), data1));
                if (Professional.Global.data.SendDaliCmdLst(cmdLst, (int)(byte)unit.port, true, connectedUnit) == null)
                {
                    DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
                }
                
                isEm01 = data1.Wert == 0xFF;

                if (isEm01)
                {
                    // Cleared first because every entry below appends to serial with ValueAdd.
                    unit.serial.ValidText = "";

                    cmdLst.Clear();
                    // Eight queries, vendor commands 8 to 15, each appending one part to serial;
                    // only i = 15 omits ValueAddSep, so eight parts end up with seven separators
                    // between them.
                    for (i = 8; i < 16; i++)
                    {
                        SendMode isEnd01;

                        isEnd01 = SendMode.SyrovioCmd | SendMode.Send2Address | SendMode.ValueAdd;
                        if (i != 15)
                        {
                            isEnd01 |= SendMode.ValueAddSep;
                        }
                        cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)i, isEnd01, (byte)unit.port, new DaliSequenceReplyEventHandler(Professional.Global.data.DlgValueSet), unit.serial));
                    }
                    if (Professional.Global.data.SendDaliCmdLst(cmdLst, (int)(byte)unit.port, true, connectedUnit) == null)
                    {
                        DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// Does no work for ballasts and always returns true.
        /// </summary>
        public override bool ScanData(ref FoundUnit unit, System.Collections.Generic.List<FoundUnit> unitList, DaliUnit_Base connectedUnit, Port port)
        {
            return true;
        }

        /// <summary>
        /// Writes exactly one of the two group markers based on unit.state and always returns true;
        /// a failed send is only logged.
        /// </summary>
        public override bool SetGroups(ref FoundUnit unit, DaliUnit_Base connectedUnit)
        {
            System.Collections.Generic.List<daliCmdEntry> cmdLst = new System.Collections.Generic.List<daliCmdEntry>();

            cmdLst.Clear();
            // Only the Assigned state selects the assigned group; every other state selects the
            // not-assigned group.
            if (unit.state == FoundUnit.UnitState.Assigned)
            {
                // Base 96 plus the group index, queued twice back to back; with an index of 3 the
                // command byte is 99.
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(96 + DaliGlobals.groupAssigned), SendMode.Send2Address, (byte)unit.port));
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(96 + DaliGlobals.groupAssigned), SendMode.Send2Address, (byte)unit.port));
            }
            else
            {
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(96 + DaliGlobals.groupNotAssigned), SendMode.Send2Address, (byte)unit.port));
                cmdLst.Add(new daliCmdEntry((byte)unit.address, (byte)(96 + DaliGlobals.groupNotAssigned), SendMode.Send2Address, (byte)unit.port));
            }
            if (Professional.Global.data.SendDaliCmdLst(cmdLst, (int)(byte)unit.port, true, connectedUnit) == null)
            {
                DaliGlobals.LoggingWhere((byte)unit.port, "Command list: {0} couldn't be sent!", cmdLst);
            }
            return true;
        }
    }
}
