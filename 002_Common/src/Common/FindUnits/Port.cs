/*
 * Finds the control gear or couplers on one bus port and reads or scans their data, reporting
 * every step to a caller who can stop the run. SearchBallasts or SearchCouplers picks the unit
 * type, clears the matching list and starts an addressing object whose callbacks are wrapped into
 * messages and raised on a static event. Every Port listens to that event, and each one keeps only
 * the messages for its own port index, turning them into FoundUnit entries and step reports in
 * AddressingHandler. Once the port is finished, ScanThreadFunctionUnit and ReadThreadFunctionUnit
 * walk the same list and read or scan each addressed unit, set names and groups, and set the
 * Scanned and Completed flags. Any step whose callback returns something other than Continue ends
 * the loop in progress.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using Common;
using DaliCommunication;
using DaliMessage;
using DaliInputDevice;

namespace Common.FindUnits
{
    /// <summary>
    /// One instance serves one port index of one connected unit and holds the results of the search
    /// in progress on that port.
    /// </summary>
    public class Port
    {
        /// <summary>
        /// The event is static, so a message raised by any Port reaches the handlers of every
        /// subscribed Port, and each handler filters by port index; EventMsgLock guards
        /// subscribing, unsubscribing and raising.
        /// </summary>
        static public event EventHandler EventMsg;
        static public object EventMsgLock = new object();

        /// <summary>
        /// Maps a message tag to the handler that unpacks its data; the constructor fills it with
        /// the two search tags, and HandleMessages looks it up.
        /// </summary>
        public Dictionary<TypeTag, Predicate<Object>> messageMap = new Dictionary<TypeTag, Predicate<object>>();
        public event Step DelegateStep;
        
        private Addressing2_Ballast addressing_Ballast;
        private Addressing2_Coupler addressing_Coupler;
        /// <summary>
        /// Found units per type; only the list for the current unitType is filled, cleared or
        /// walked during a search.
        /// </summary>
        private Dictionary<Professional.DataType, List<FoundUnit>> units = new Dictionary<Professional.DataType, List<FoundUnit>>();
        /// <summary>
        /// Per-type objects that do the actual data reading, group setting and scanning for a unit
        /// of that type.
        /// </summary>
        private Dictionary<Professional.DataType, DaliControl> data = new Dictionary<Professional.DataType, DaliControl>();
        /// <summary>
        /// The real value comes from the constructor, and it is compared with the port carried in
        /// each incoming message.
        /// </summary>
        private byte idx = 255;
        private int resolvedDoubleAddresses = 0;
        /// <summary>
        /// Set by ErrorDali or ErrorNoDaliVoltage results; while it is set, the read and scan
        /// passes skip all units, and the read pass turns it into a PortError report.
        /// </summary>
        private AddressingResultEntry errorEntry = null;
        /// <summary>
        /// finished goes true on the first Finish result, scanned after a scan pass and completed
        /// after a read pass; PrepareSearch clears all three.
        /// </summary>
        private bool finished = false;
        private bool scanned = false;
        private bool completed = false;

        private DaliCommunication.DaliUnit_Base connectedUnit;
        /// <summary>
        /// Counts calls to Randomize whether or not the sequence was sent; it is only reset through
        /// the public setter.
        /// </summary>
        private int randomizeCounter = 0;
        /// <summary>
        /// The unit type of the search in progress; it selects which list, data object and
        /// addressing object the other methods use.
        /// </summary>
        private Professional.DataType unitType;
        private Controller parent;

        public int RandomizeCounter
        {
            get { return this.randomizeCounter; }
            set { this.randomizeCounter = value; }
        }

        public Professional.DataType SearchType
        {
            get { return this.unitType; }
        }

        public bool Finished
        {
            get { return this.finished; }
        }

        public bool Completed
        {
            get { return this.completed; }
        }

        public bool Scanned
        {
            get { return this.scanned; }
        }

        public Dictionary<Professional.DataType, List<FoundUnit>> Units
        {
            get { return this.units; }
        }

        public byte Idx
        {
            get { return this.idx; }
        }

        /// <summary>
        /// Both addressing objects share the same port element taken from the connected unit's port
        /// container at idx, so ballast and coupler searches run over the same port.
        /// </summary>
        public Port(byte idx, DaliCommunication.DaliUnit_Base connectedUnit, Controller parent)
        {
            this.parent = parent;
            this.connectedUnit = connectedUnit;

            this.messageMap.Add(TypeTag.SearchForBallasts, this.OnSearchBallasts);
            this.messageMap.Add(TypeTag.SearchForCouplers, this.OnSearchCouplers);

            this.data.Add(Professional.DataType.Ballasts, new Ballast());
            this.data.Add(Professional.DataType.Couplers, new Coupler());

            this.units.Add(Professional.DataType.Ballasts, new List<FoundUnit>());
            this.units.Add(Professional.DataType.Couplers, new List<FoundUnit>());

            this.idx = idx;
            DaliCommunication.DaliPort port = (DaliCommunication.DaliPort)this.connectedUnit.daliPortContainer.GetElement(idx);
            this.addressing_Ballast = new Addressing2_Ballast(port);
            this.addressing_Coupler = new Addressing2_Coupler(port);
        }

        /// <summary>
        /// Raises the static event under its lock. An exception thrown by a handler is reported by
        /// the inner catch. An exception that escapes that report reaches the outer catch, which
        /// stops the parent controller unless it is a thread abort.
        /// </summary>
        public void FireEventMsg(DaliMessage.DaliMessage parMsg)
        {
            try
            {
                try
                {
                    lock (EventMsgLock)
                    {
                        if (EventMsg != null)
                            EventMsg(parMsg, new EventArgs());
                    }
                }
                catch (Exception ex)
                {
                    errorOut.Report(ex, errorOut.ShowType.ErrorDebug);
                }
            }
            catch (Exception outerEx)
            {
                // A ThreadAbortException is rethrown at the end of each catch block, so it reaches
                // this handler too and is let through without stopping the parent.
                if (outerEx.GetType() != typeof(ThreadAbortException))
                    this.parent.Stop();
            }
        }

        /// <summary>
        /// Subscribed to EventMsg by PrepareSearch; the predicate's bool result is dropped, and any
        /// exception, including a tag missing from messageMap, is swallowed.
        /// </summary>
        private void HandleMessages(object sender, EventArgs e)
        {
            try
            {
                DaliMessage.DaliMessage msg = sender as DaliMessage.DaliMessage;
                if (msg != null)
                    this.messageMap[msg.Tag](msg.data);
            }
            catch
            {
            }
        }

        private bool OnSearchBallasts(Object sender)
        {
            SearchBallastsMessage.Data msg = sender as SearchBallastsMessage.Data;
            // Messages raised by Ports on other indexes reach every subscriber; returning true
            // here simply ignores them.
            if (idx != msg.port) return true;

            return AddressingHandler(Professional.DataType.Ballasts, msg.port, msg.result, msg.shortAddress, msg.randomAddress);
        }

        private bool OnSearchCouplers(Object sender)
        {
            SearchCouplersMessage.Data msg = sender as SearchCouplersMessage.Data;
            if (idx != msg.port) return true;

            return AddressingHandler(Professional.DataType.Couplers, msg.port, msg.result, msg.shortAddress, msg.randomAddress);
        }

        private int AddUnit(byte parPort, byte parAddress)
        {
            return this.AddUnit(parPort, parAddress, null);
        }

        /// <summary>
        /// Builds an id from type, port, address and optional channel, adds the unit only if the
        /// list does not already hold it, and returns the list index that SearchHelper reports for
        /// it. For example, Ballasts on port 2 with address 5 gives "Ballasts-2-5", or
        /// "Ballasts-2-5-A" with channel "A".
        /// </summary>
        public int AddUnit(byte parPort, byte parAddress, string channel)
        {
            FoundUnit unit = new FoundUnit();
            unit = new FoundUnit();
            unit.address = parAddress;
            unit.port = parPort;
            unit.id = this.unitType.ToString() + "-" + parPort + "-" + parAddress;
            if (channel != null && channel.Length != 0)
                unit.id += "-" + channel;
            unit.state = FoundUnit.UnitState.None;

            // SearchHelper wraps the same list object, so a unit added on the next line is visible
            // to the GetIndex call below.
            SearchHelper tmpUnitList = new SearchHelper(this.units[this.unitType]);
            if (!tmpUnitList.Contains(unit))
                this.units[this.unitType].Add(unit);

            return tmpUnitList.GetIndex(unit);
        }

        /// <summary>
        /// Units with no assigned unit get a default name that avoids every non-empty name already
        /// in the current list; units with an assigned unit take its name only when they have none
        /// of their own.
        /// </summary>
        private void AssignName(ref FoundUnit unit, Professional.Configuration parConfig)
        {
            if (unit.assignedUnit == null)
            {
                List<string> exceptions = new List<string>();
                foreach (FoundUnit foundUnit in this.units[this.unitType])
                    if (foundUnit.name != null && foundUnit.name.Length != 0)
                        exceptions.Add(foundUnit.name);

                unit.SetDefaultName(exceptions, parConfig);
            }
            else if (unit.name == null || unit.name.Length == 0)
            {
                unit.name = unit.assignedUnit.name;
            }
        }

        /// <summary>
        /// Must run before an addressing start: it resets the state flags and any stored error, and
        /// clears only the list of the type just chosen.
        /// </summary>
        private void PrepareSearch()
        {
            this.finished = false;
            this.scanned = false;
            this.completed = false;

            this.errorEntry = null;

            this.units[this.unitType].Clear();

            // Removing first keeps this Port subscribed exactly once, since an earlier
            // subscription of the same method on the same instance compares equal and is removed.
            lock (EventMsgLock)
            {
                if (EventMsg != null)
                    EventMsg -= new EventHandler(this.HandleMessages);
                EventMsg += new EventHandler(this.HandleMessages);
            }
        }

        public void SearchBallasts()
        {
            this.unitType = Professional.DataType.Ballasts;

            PrepareSearch();

            // From here on, results arrive through AddressingBallastsHandler, then FireEventMsg,
            // HandleMessages and OnSearchBallasts, and finally AddressingHandler.
            this.addressing_Ballast.Start(new AddressingResultsEventHandler(this.AddressingBallastsHandler));
        }

        public void SearchCouplers()
        {
            this.unitType = Professional.DataType.Couplers;

            PrepareSearch();

            this.addressing_Coupler.Start(new AddressingResultsEventHandler(this.AddressingCouplersHandler));
        }

        /// <summary>
        /// With no subscriber every step counts as Continue; otherwise the subscriber's answer
        /// decides whether the calling loop or handler goes on.
        /// </summary>
        public ResultType DelegateStepChecked(Common.FindUnits.DelegateType type, Object data)
        {
            ResultType result = ResultType.Continue;
            if (DelegateStep != null)
                result = DelegateStep(type, data);
            return result;
        }

        /// <summary>
        /// Turns one addressing result into units and step reports and returns true when the
        /// caller's answer was Continue. Results for a type other than the current search are
        /// ignored and also return true. Exceptions inside the switch are swallowed, and the result
        /// set so far is returned.
        /// </summary>
        public bool AddressingHandler(Professional.DataType unitType, byte port, TypeAddressingResult daliResult, byte shortAddress, uint randomAddress)
        {
            if (unitType == this.unitType)
            {
                // Splits the low 24 bits into three bytes for the log, for example 0x12ABCD gives
                // 18, 171 and 205 and the text "18-171-205".
                byte a1 = (byte)((randomAddress & 0xff0000) >> 16);
                byte a2 = (byte)((randomAddress & 0x00ff00) >> 8);
                byte a3 = (byte)((randomAddress & 0x0000ff));

                String shortRandomAddress = a1.ToString() + "-" + a2.ToString() + "-" + a3.ToString();
                AddressingResultEntry finishEntry;
                ResultType result = ResultType.Continue;
                this.unitType = unitType;

                try
                {
                    switch (daliResult)
                    {
                        case TypeAddressingResult.See:
                            {
                                DaliGlobals.Logging(port, "DaliResult: {0}, short {1}, random {2}", daliResult, shortAddress, shortRandomAddress);
                                // An address already in use is added to the list like any other
                                // and reported, without setting its state to Addressed.
                                byte realIdx = (byte)AddUnit(port, shortAddress);
                                result = this.DelegateStepChecked(Common.FindUnits.DelegateType.PortAddressOccupied, units[this.unitType][realIdx]);
                            }
                            break;
                        case TypeAddressingResult.SeeMulti:
                        case TypeAddressingResult.MultiAddress:
                            {
                                DaliGlobals.Logging(port, "DaliResult: {0}, short {1}, random {2}", daliResult, shortAddress, shortRandomAddress);
                                // Shared addresses are only counted and reported with the port
                                // index; no unit is added for them.
                                this.resolvedDoubleAddresses++;
                                result = this.DelegateStepChecked(Common.FindUnits.DelegateType.PortAddressShared, this.idx);
                            }
                            break;
                        case TypeAddressingResult.SetAddress:
                        case TypeAddressingResult.FoundAddress:
                            {
                                DaliGlobals.Logging(port, "DaliResult: {0}, short {1}, random {2}", daliResult, shortAddress, shortRandomAddress);
                                // The caller can refuse the unit before it is added; only on
                                // Continue is it listed, set to Addressed (so the read and scan
                                // passes pick it up) and reported again.
                                result = this.DelegateStepChecked(Common.FindUnits.DelegateType.PreControllerFound, null);
                                if (result == ResultType.Continue)
                                {
                                    int realIdx = AddUnit(port, shortAddress);
                                    units[this.unitType][realIdx].state = FoundUnit.UnitState.Addressed;
                                    result = this.DelegateStepChecked(Common.FindUnits.DelegateType.PostControllerFound, this.units[this.unitType][realIdx]);
                                }
                            }
                            break;
                        case TypeAddressingResult.ErrorMultiRandom:
                        case TypeAddressingResult.ErrorMissingDevice:
                        case TypeAddressingResult.ErrorAppearanceDevice:
                            {
                                DaliGlobals.Logging(port, "DaliResult: {0}, short {1}, random {2}", daliResult, shortAddress, shortRandomAddress);
                            }
                            break;
                        case TypeAddressingResult.ErrorDali:
                            {
                                DaliGlobals.Logging(port, "DaliResult: {0}, short {1}, random {2}", daliResult, shortAddress, shortRandomAddress);
                                // Storing the entry makes the later read and scan passes skip
                                // every unit on this port.
                                this.errorEntry = new AddressingResultEntry();
                                this.errorEntry.port = port;
                                this.errorEntry.result = daliResult;
                                this.errorEntry.shortAddress = shortAddress;
                                this.errorEntry.randomAddress = randomAddress;
                            }
                            break;
                        case TypeAddressingResult.ErrorNoDaliVoltage:
                            {
                                DaliGlobals.Logging(port, "DaliResult: {0}, short {1}, random {2}", daliResult, shortAddress, shortRandomAddress);
                                this.errorEntry = new AddressingResultEntry();
                                this.errorEntry.port = port;
                                this.errorEntry.result = daliResult;
                                this.errorEntry.shortAddress = shortAddress;
                                this.errorEntry.randomAddress = randomAddress;
                            }
                            break;
                        case TypeAddressingResult.ErrorTryAgain:
                            {
                                DaliGlobals.Logging(port, "DaliResult: {0}, short {1}, count {2}", daliResult, shortAddress, shortRandomAddress);
                            }
                            break;
                        case TypeAddressingResult.ErrorBrokenBallast:
                            {
                                DaliGlobals.Logging(port, "DaliResult: {0}, short {1}, random {2}", daliResult, shortAddress, shortRandomAddress);
                            }
                            break;
                        case TypeAddressingResult.ErrorMoreThan64Ballast:
                            {
                                DaliGlobals.Logging(port, "DaliResult: {0}, short {1}, random {2}", daliResult, shortAddress, shortRandomAddress);
                            }
                            break;
                        case TypeAddressingResult.ErrorMoreThan64BallastClearShortAddress:
                            {
                                DaliGlobals.Logging(port, "DaliResult: {0}, short {1}, random {2}", daliResult, shortAddress, shortRandomAddress);
                            }
                            break;
                        case TypeAddressingResult.Finish:
                            {
                                DaliGlobals.Logging(port, "DaliResult: {0}, short {1}, random {2}", daliResult, shortAddress, shortRandomAddress);

                                // With a stored error, PortFinished is reported on every Finish
                                // result and the error entry stays in place for
                                // ReadThreadFunctionUnit to report as PortError.
                                if (this.errorEntry != null)
                                {
                                    finishEntry = this.errorEntry;
                                    errorEntry = null;
                                    this.finished = true;
                                    this.errorEntry = finishEntry;
                                    result = this.DelegateStepChecked(Common.FindUnits.DelegateType.PortFinished, this.idx);
                                }
                                else
                                {
                                    // Without an error, only the first Finish after PrepareSearch
                                    // reports PortFinished; repeated Finish results only keep the
                                    // flag set.
                                    bool tmpFinished = this.finished;
                                    this.finished = true;
                                    if (!tmpFinished)
                                        result = this.DelegateStepChecked(Common.FindUnits.DelegateType.PortFinished, this.idx);
                                }
                            }
                            break;
                    }
                }
                catch
                {
                }

                // Any answer other than Continue from the last step report, such as a caller's
                // cancel, becomes false here.
                return result == ResultType.Continue;
            }
            return true;
        }

        /// <summary>
        /// Addressing callbacks become messages on the static event instead of calling
        /// AddressingHandler directly, so they are delivered under EventMsgLock to every listening
        /// Port.
        /// </summary>
        private void AddressingBallastsHandler(byte port, TypeAddressingResult result, byte shortAddress, UInt32 randomAddress)
        {
            this.FireEventMsg(new SearchBallastsMessage(port, result, shortAddress, randomAddress));
        }

        private void AddressingCouplersHandler(byte port, TypeAddressingResult result, byte shortAddress, UInt32 randomAddress)
        {
            this.FireEventMsg(new SearchCouplersMessage(port, result, shortAddress, randomAddress));
        }

        public void StartWorker()
        {
        }

        /// <summary>
        /// Sends the same entry twice in one list to address 254 on this port; a null return from
        /// the send is logged, and any exception is swallowed.
        /// </summary>
        public void CleanUp()
        {
            try
            {
                List<Professional.daliCmdEntry> lst = new List<Professional.daliCmdEntry>();
                lst.Clear();
                lst.Add(new Professional.daliCmdEntry(254, 0xc0, 0x2A, Professional.SendMode.Send2Address, this.idx, false)); // 0x2A = DAPC-Sequence, 
                lst.Add(new Professional.daliCmdEntry(254, 0xc0, 0x2A, Professional.SendMode.Send2Address, this.idx, false)); // 0x2A = DAPC-Sequence

                // The list object is passed as the log argument, so the message shows the list's
                // type name rather than its entries.
                if (Professional.Global.data.SendDaliCmdLst(lst, idx, true, this.connectedUnit) == null) DaliGlobals.LoggingWhere(this.idx, "Command list: {0} couldn't be sent!", lst);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same shape as CleanUp, but with the 0x29 command sent twice; send failures are logged
        /// and exceptions swallowed.
        /// </summary>
        public void Prepare()
        {
            try
            {
                List<Professional.daliCmdEntry> lst = new List<Professional.daliCmdEntry>();
                lst.Clear();
                lst.Add(new Professional.daliCmdEntry(254, 0xc0, 0x29, Professional.SendMode.Send2Address, this.idx, false)); // 0x29 = DAPC-Sykrosequence, 
                lst.Add(new Professional.daliCmdEntry(254, 0xc0, 0x29, Professional.SendMode.Send2Address, this.idx, false)); // 0x29 = DAPC-Sykrosequence

                if (Professional.Global.data.SendDaliCmdLst(lst, idx, true, this.connectedUnit) == null) DaliGlobals.LoggingWhere(this.idx, "Command list: {0} couldn't be sent!", lst);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Unsubscribes this Port, aborts both addressing objects and empties every unit list, so
        /// Units is empty after a stop.
        /// </summary>
        public void Stop()
        {
            lock (EventMsgLock)
            {
                if (EventMsg != null)
                    EventMsg -= new EventHandler(this.HandleMessages);
            }

            this.addressing_Ballast.Abort();
            this.addressing_Coupler.Abort();

            foreach (KeyValuePair<Professional.DataType, List<FoundUnit>> kvp in this.units)
                kvp.Value.Clear();
        }

        /// <summary>
        /// Reads one unit, and only if it is Addressed. The FinishReadUnitData report in finally
        /// always runs and its answer replaces any earlier result, so the caller's reply to that
        /// last step decides whether the outer loop goes on.
        /// </summary>
        private ResultType ReadThreadFunctionUnit(int index)
        {
            ResultType result = ResultType.Continue;

            FoundUnit unit = this.units[this.unitType][index];
            if (unit.state == FoundUnit.UnitState.Addressed)
            {
                try
                {
                    result = this.DelegateStepChecked(Common.FindUnits.DelegateType.StartReadUnitData, unit);
                    if (result == ResultType.Continue)
                    {
                        bool readData = true;
                        try
                        {
                            // When the read fails the unit is marked Error, but naming, group
                            // setting and the ReadUnitData report still run, because the result is
                            // still Continue from StartReadUnitData.
                            readData = this.data[this.unitType].ReadData(ref unit, this.connectedUnit);
                            if (readData)
                            {
                                unit.state = FoundUnit.UnitState.DataRead;
                                result = this.DelegateStepChecked(Common.FindUnits.DelegateType.MergeData, unit);
                            }
                            else
                            {
                                unit.state = FoundUnit.UnitState.Error;
                            }
                            // A non-Continue answer to MergeData skips naming and group setting
                            // for this unit.
                            if (result == ResultType.Continue)
                            {
                                if (this.parent != null)
                                    this.AssignName(ref unit, this.parent.config);
                                this.data[this.unitType].SetGroups(ref unit, this.connectedUnit);
                                result = this.DelegateStepChecked(Common.FindUnits.DelegateType.ReadUnitData, unit);
                            }
                        }
                        catch (KeyNotFoundException)
                        {
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    result = this.DelegateStepChecked(Common.FindUnits.DelegateType.FinishReadUnitData, unit);
                }
            }

            return result;
        }

        /// <summary>
        /// Reads every unit of the current type unless a search error is stored, reporting
        /// ReadPortData before each one. The finally block always marks the port completed, reports
        /// any stored error and logs timing. It reports PortCompleted only if no step asked to
        /// stop.
        /// </summary>
        public ResultType ReadThreadFunctionUnit()
        {
            ResultType result = ResultType.Continue;

            try
            {
                if (this.errorEntry == null)
                {
                    // The Count is checked on each pass, and the loop stops at the first answer
                    // other than Continue.
                    for (int unitIndex = 0; result == ResultType.Continue && unitIndex < this.units[unitType].Count; unitIndex++)
                    {
                        result = this.DelegateStepChecked(Common.FindUnits.DelegateType.ReadPortData, false);
                        try
                        {
                            if (result == ResultType.Continue)
                                result = this.ReadThreadFunctionUnit(unitIndex);
                        }
                        catch
                        {
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // The flags end as completed only, so Finished and Scanned read false after a read
                // pass.
                this.finished = false;
                this.scanned = false;
                this.completed = true;

                // The entry is cleared before the report, so a second read pass neither skips
                // units because of it nor reports it again; the answer to PortError is not used.
                if (errorEntry != null)
                {
                    AddressingResultEntry entry = this.errorEntry;
                    this.errorEntry = null;
                    this.DelegateStepChecked(Common.FindUnits.DelegateType.PortError, entry);
                }

                if (DaliGlobals.LogPathDirectory.Length != 0)
                {
                    // Read performance
                    double tmp = (this.connectedUnit.daliPortContainer.container[this.idx] as DaliCommunication.DaliPort).maxTimeSendSequenceSync;
                    // The division turns the stored value into the seconds per command named in
                    // the message, for example 2,500,000 gives 0.25.
                    DaliGlobals.Logging(this.idx, "Max.Time: {0}[sec/cmd]", tmp / 10000000);
                }

                // PortCompleted is skipped when the caller stopped the pass or when the
                // FinishReadUnitData answer for the last unit was not Continue.
                if (result == ResultType.Continue)
                    result = this.DelegateStepChecked(Common.FindUnits.DelegateType.PortCompleted, this.idx);
            }

            return result;
        }

        /// <summary>
        /// Scans one Addressed unit through the type's data object, which also receives the whole
        /// unit list and this Port. A failed scan marks the unit Error. As with reading, the answer
        /// to FinishScanUnitData in finally becomes the returned result.
        /// </summary>
        private ResultType ScanThreadFunctionUnit(int index)
        {
            ResultType result = ResultType.Continue;

            FoundUnit unit = this.units[this.unitType][index];
            if (unit.state == FoundUnit.UnitState.Addressed)
            {
                try
                {
                    result = this.DelegateStepChecked(Common.FindUnits.DelegateType.StartScanUnitData, unit);
                    if (result == ResultType.Continue)
                    {
                        bool readData = true;
                        try
                        {
                            readData = this.data[this.unitType].ScanData(ref unit, this.units[this.unitType], this.connectedUnit, this);
                            if (!readData)
                                unit.state = FoundUnit.UnitState.Error;
                        }
                        catch (KeyNotFoundException)
                        {
                        }
                    }
                }
                catch
                {
                }
                finally
                {
                    result = this.DelegateStepChecked(Common.FindUnits.DelegateType.FinishScanUnitData, unit);
                }
            }

            return result;
        }

        /// <summary>
        /// Scans each unit of the current type, with a ScanPortData report before each one, and
        /// skips all units when an error is stored. In the finally block it sets Scanned and
        /// reports PortScanFinished only when every answer was Continue.
        /// </summary>
        public ResultType ScanThreadFunctionUnit()
        {
            ResultType result = ResultType.Continue;

            try
            {
                if (this.errorEntry == null)
                {
                    for (int unitIndex = 0; result == ResultType.Continue && unitIndex < this.units[unitType].Count; unitIndex++)
                    {
                        result = this.DelegateStepChecked(Common.FindUnits.DelegateType.ScanPortData, false);
                        try
                        {
                            if (result == ResultType.Continue)
                                result = this.ScanThreadFunctionUnit(unitIndex);
                        }
                        catch
                        {
                        }
                    }
                    // Units left in the Scanned state go back to Addressed, so a following read
                    // pass, which only handles Addressed units, reads them too; units in Error
                    // keep that state.
                    foreach (FoundUnit unit in this.units[this.unitType])
                    {
                        unit.state = unit.state == FoundUnit.UnitState.Scanned ? FoundUnit.UnitState.Addressed : unit.state;
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Unlike the read pass, this does not clear errorEntry, so the stored error still
                // blocks the read pass and is reported there.
                this.finished = false;
                this.scanned = true;
                this.completed = false;

                if (result == ResultType.Continue)
                    result = this.DelegateStepChecked(Common.FindUnits.DelegateType.PortScanFinished, this.idx);
            }

            return result;
        }

        /// <summary>
        /// Sends the random sequence through the addressing object of the current type, with any
        /// type other than Ballasts going to the coupler object, and returns whether it was sent.
        /// </summary>
        public bool Randomize()
        {
            bool result = false;

            this.RandomizeCounter = this.RandomizeCounter + 1;
            if (this.unitType == Professional.DataType.Ballasts)
            {
                result = this.addressing_Ballast.SendRandomSequence();
            }
            else
                result = this.addressing_Coupler.SendRandomSequence();

            return result;
        }

        /// <summary>
        /// Sends five entries to address 254 on this port with both the vendor and address send
        /// modes set; it runs only when the current type's list holds at least one unit.
        /// </summary>
        public void SetSyrovioMode()
        {
            if (this.units[this.unitType].Count == 0) return; // we did not find anything on this port so do not continue !!

            List<Professional.daliCmdEntry> lst = new List<Professional.daliCmdEntry>();
            lst.Clear();
            lst.Add(new Professional.daliCmdEntry(254, 0x4F, Professional.SendMode.Syrovio | Professional.SendMode.Send2Address, this.idx));
            lst.Add(new Professional.daliCmdEntry(254, 0x53, Professional.SendMode.Syrovio | Professional.SendMode.Send2Address, this.idx));
            lst.Add(new Professional.daliCmdEntry(254, 0x52, Professional.SendMode.Syrovio | Professional.SendMode.Send2Address, this.idx));
            lst.Add(new Professional.daliCmdEntry(254, 0x41, Professional.SendMode.Syrovio | Professional.SendMode.Send2Address, this.idx));
            lst.Add(new Professional.daliCmdEntry(254, 0x4D, Professional.SendMode.Syrovio | Professional.SendMode.Send2Address, this.idx));
            // Unlike Prepare and CleanUp, the send result is neither checked nor logged, and
            // exceptions are not caught here.
            Professional.Global.data.SendDaliCmdLst(lst, idx, false, this.connectedUnit);
        }
    }
}
