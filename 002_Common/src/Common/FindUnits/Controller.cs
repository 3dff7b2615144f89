/*
 * Coordinates a unit search over every bus line, with one Port per line. SearchBallasts or
 * SearchCouplers writes a CSV log header, stops any earlier worker threads, clears the assigned
 * flags, prepares the ports and starts each port's search. Each port then reports progress through
 * DelegateStepFunction, which moves the run through its stages: once every port has finished, one
 * scan thread runs the scan on every port, and once every port has scanned, one read thread reads
 * the devices. Finish or Stop ends a run. Merge, Copy and MergeDaliUnit then carry the FoundUnit
 * results into the configuration's unit list.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Text.RegularExpressions;
using DaliCommunication;
using Professional;

using System.IO;

namespace Common.FindUnits
{
    public partial class Controller
    {
        /// <summary>
        /// Holds one Port per bus line, in container order, and PortsFinished, ScanFinished,
        /// PortsCompleted and Units all iterate over this list.
        /// </summary>
        public List<Port> ports;
        /// <summary>
        /// Shared lock object that is handed to ThreadEx.StopThread whenever the scan or read
        /// thread is stopped.
        /// </summary>
        private object Lock = new object();
        private DaliUnit_Base connectedUnit;
	/// <summary>
	/// Backing delegate for the DelegateStep event. Because the add and remove accessors are
	/// Synchronized instance methods, both lock this controller instance.
	/// </summary>
	private	Step delegateStep = null;
	public event Step DelegateStep	
	{
		[MethodImpl(MethodImplOptions.Synchronized)]
		add { delegateStep += value; }
		[MethodImpl(MethodImplOptions.Synchronized)]
		remove { delegateStep -= value; }
	}


        public Professional.Configuration config;
        /// <summary>
        /// Creates one Port for each entry in daliPortContainer and passes the loop counter as its
        /// index. With three lines, ports 0, 1 and 2 are created in that order.
        /// </summary>
        public Controller(DaliUnit_Base connectedUnit, Configuration parConfig)
        {
            this.connectedUnit = connectedUnit;
            config = parConfig;
            ports = new List<Port>();
            for (byte i = 0; i < connectedUnit.daliPortContainer.Count; i++)
            {
                ports.Add(new Port(i, this.connectedUnit, this));
            }

        }
        /// <summary>
        /// Builds a new two-level map on each get, first by DataType and then by port Idx, holding
        /// each port's own ballast and coupler lists. Dictionary.Add throws if two ports report the
        /// same Idx.
        /// </summary>
        public Dictionary<DataType, Dictionary<byte, List<FoundUnit>>> Units
        {
            get
            {
                Dictionary<DataType, Dictionary<byte, List<FoundUnit>>> result = new Dictionary<DataType, Dictionary<byte, List<FoundUnit>>>();
                result.Add(DataType.Ballasts, new Dictionary<byte, List<FoundUnit>>());
                result.Add(DataType.Couplers, new Dictionary<byte, List<FoundUnit>>());

                foreach (Port port in ports)
                {
                    result[DataType.Ballasts].Add(port.Idx, port.Units[DataType.Ballasts]);
                    result[DataType.Couplers].Add(port.Idx, port.Units[DataType.Couplers]);
                }
                return result;
            }
        }

        /// <summary>
        /// Because &amp;&amp; binds tighter than ||, a unit is cleared only when it is a ballast
        /// and Ballasts was asked for, or a coupler and Couplers was asked for. All other units
        /// keep their flag. Clearing the flags lets MergeDaliUnit match them again during this
        /// search.
        /// </summary>
        public void ResetAssigned(DataType type)
        {
            foreach (unit u in config.UnitList.Units)
            {
                if (u.isBallast() && type == DataType.Ballasts || 
                    u.isCoupler() && type == DataType.Couplers)
                    u.assigned = false;
            }
        }


        public void SearchBallasts()
        {
            // The log name is the local timestamp in the form year_month_day-hour_minute_second,
            // followed by "_SyrovioSearchBallasts.csv". It is set even when no log directory is
            // configured.
            FindUnitsGlobals.LogPathName = DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss") + string.Format("_Syrovio{0}.csv", "SearchBallasts");
            if (DaliGlobals.LogPathDirectory.Length > 0)
            {
                // FileMode.Create overwrites any file with the same name. The file gets only the
                // semicolon-separated header row "Time;DALI-Line;Message;".
                using (FileStream LoggingStream = new FileStream(DaliGlobals.LogPathDirectory + FindUnitsGlobals.LogPathName, FileMode.Create))
                {
                    char Delimiter = ';';
                    string LogData = "Time" + Delimiter + "DALI-Line" + Delimiter + "Message" + Delimiter + Environment.NewLine;
                    LoggingStream.Write(Encoding.UTF8.GetBytes(LogData), 0, Encoding.UTF8.GetByteCount(LogData));
                }
            }

            // Stops the worker threads of an earlier run before the ports are reset, so a running
            // scan or read cannot overlap the new search.
            if (scanThread != null)
                ThreadEx.StopThread(ref scanThread, Lock);
            if (readerThread != null)
                ThreadEx.StopThread(ref readerThread, Lock);

            ResetAssigned(DataType.Ballasts);
            Prepare();

            foreach (Port item in ports)
            {
                item.RandomizeCounter = 0;
                // Routes each port's step events into DelegateStepFunction, which moves the run
                // from search to scan, then to read, then to completion.
                item.DelegateStep -= new Step(DelegateStepFunction);
                item.DelegateStep += new Step(DelegateStepFunction);
                item.SearchBallasts();
            }
        }

        public void SearchCouplers()
        {
            if (DaliGlobals.LogPathDirectory.Length > 0)
            {
                // Unlike SearchBallasts, the coupler log name is only set when a log directory is
                // configured.
                FindUnitsGlobals.LogPathName = DateTime.Now.ToString("yyyy_MM_dd-HH_mm_ss") + string.Format("_Syrovio{0}.csv", "SearchCouplers");
                using (FileStream LoggingStream = new FileStream(DaliGlobals.LogPathDirectory + FindUnitsGlobals.LogPathName, FileMode.Create))
                {
                    char Delimiter = ';';
                    string LogData = "Time" + Delimiter + "DALI-Line" + Delimiter + "Message" + Delimiter + Environment.NewLine;
                    LoggingStream.Write(Encoding.UTF8.GetBytes(LogData), 0, Encoding.UTF8.GetByteCount(LogData));
                }
            }

            if (scanThread != null)
                ThreadEx.StopThread(ref scanThread, Lock);
            if (readerThread != null)
                ThreadEx.StopThread(ref readerThread, Lock);

            ResetAssigned(DataType.Couplers);
            Prepare();

            foreach (Port item in ports)
            {
                item.RandomizeCounter = 0;
                item.DelegateStep -= new Step(DelegateStepFunction);
                item.DelegateStep += new Step(DelegateStepFunction);
                item.SearchCouplers();
            }
        }

        /// <summary>
        /// Returns true only when every port is Finished. For example, ports that are true, false
        /// and true give false. With no ports it returns true.
        /// </summary>
        public bool PortsFinished
        {
            get
            {
                bool result = true;
                foreach (Port item in ports)
                {
                    result &= item.Finished;
                }
                return result;
            }
        }

        public bool ScanFinished
        {
            get
            {
                bool result = true;
                foreach (Port item in ports)
                {
                    result &= item.Scanned;
                }
                return result;
            }
        }

        public bool PortsCompleted
        {
            get
            {
                bool result = true;
                foreach (Port item in ports)
                {
                    result &= item.Completed;
                }

                return result;
            }
        }



        /// <summary>
        /// Calls Prepare on each port in turn. An exception ends the loop without being passed on,
        /// so the ports after the failing one are not prepared.
        /// </summary>
        private void Prepare()
        {
            try
            {
                foreach (Port port in ports)
                {
                    port.Prepare();
                }
            }
            catch { }
        }

        private void CleanUp()
        {
            try
            {
                foreach (Port port in ports)
                {
                    port.CleanUp();
                }
            }
            catch { }
        }

        /// <summary>
        /// Removes the step handler once per port. A new delegate for the same method and target
        /// compares equal, so each removal takes away one matching earlier subscription. The ports
        /// are then cleaned up.
        /// </summary>
        public void Finish()
        {
            foreach (Port port in ports)
            {
                port.DelegateStep -= new Step(DelegateStepFunction);
            }
            CleanUp();
        }


        // All Ports have reseived the stop event 
        public void Stop()
        {
            foreach (Port port in ports)
            {
                port.Stop();
            }
            if (scanThread != null)
                ThreadEx.StopThread(ref scanThread, Lock);
            if (readerThread != null)
                ThreadEx.StopThread(ref readerThread, Lock);

            Finish();
        }

        /// <summary>
        /// Returns true only when a new unit object had to be created, and that tells Merge to add
        /// it. When the state is neither Assigned nor DataRead, u stays null and the result is
        /// false. Otherwise the target is taken from assignedUnit, then from a name lookup in this
        /// controller's config, and is created only as a last resort.
        /// </summary>
        private bool Copy(FoundUnit fu, out unit u)
        {
            bool fNewBallast = false;

            // unsassigned units are handled in line "if (u == null) u = new unit();"
            u = null;
            if (fu.state == FoundUnit.UnitState.Assigned || fu.state == FoundUnit.UnitState.DataRead)
            {
                u = fu.assignedUnit;
                if (u == null && config != null)
                    u = config.UnitGet(fu.name);
                
                if (u == null)
                {
                    u = new unit();
                    fNewBallast = true;
                }

                // Clears only the stateSet flag bit and leaves every other state flag as it was.
                u.state = u.state & ~unit.unitState.stateSet;
                u.Address = fu.address;
                u.current = fu.currentConsumption;
                u.deviceType = fu.deviceType.Wert;
                u.name = fu.name;
                u.Port = fu.port;
                u.randomAddress = fu.randomAddress.Text;
                u.type = fu.type;
                u.daliVersion = fu.daliVersion.Wert;
                u.versionMajor = fu.versionMajor;
                u.versionMinor = fu.versionMinor;
                u.serial = fu.serial.Text;
                u.resolution = fu.resolution.Wert;
                u.channel = fu.channelIndex.Wert;

                // The optional values are copied only when the device supplied them, so earlier
                // values on the unit are kept otherwise.
                if (fu.upSwitchOnThreshold.Valid)
                    u.upSwitchOnThreshold = fu.upSwitchOnThreshold.Wert;
                if (fu.upSwitchOffThreshold.Valid)
                    u.upSwitchOffThreshold = fu.upSwitchOffThreshold.Wert;
                if (fu.downSwitchOnThreshold.Valid)
                    u.downSwitchOnThreshold = fu.downSwitchOnThreshold.Wert;
                if (fu.downSwitchOffThreshold.Valid)
                    u.downSwitchOffThreshold = fu.downSwitchOffThreshold.Wert;
                if (fu.errorHoldOffTime.Valid)
                    u.errorHoldOffTime = fu.errorHoldOffTime.Wert;
                if (fu.features.Valid)
                    u.features = fu.features.Wert;
                if (fu.gearType.Valid)
                    u.gearType = fu.gearType.Wert;
                if (fu.switchStatus.Valid)
                    u.switchStatus = fu.switchStatus.Wert;

                if (fu.type == DataType.Ballast)
                {
                    if(fu.physicalMinimumLevel.Valid)
                        u.physMinlevel = fu.physicalMinimumLevel.Wert;
                    if(fu.maxLevel.Valid)
                        u.maxLevel = fu.maxLevel.Wert;
                    if(fu.minLevel.Valid)
                        u.minLevel = fu.minLevel.Wert;
                    if(fu.systemFailureLevel.Valid)
                        u.systemFailureLevel = fu.systemFailureLevel.Wert;
                    if(fu.powerOnLevel.Valid)
                        u.powerOnLevel = fu.powerOnLevel.Wert;
                }
                else
                {
                    // For non-ballast types, -1 in deviceIndex means no index was read, so the
                    // unit keeps its current index.
                    u.GTIN = fu.GTIN.ToString();
                    if (fu.configurationId.Valid)
                        u.configurationId = fu.configurationId.Wert;
                    if (fu.featureId.Valid)
                        u.featureId = fu.featureId.Wert;
                    if (fu.deviceIndex != -1)
                        u.deviceIndex = fu.deviceIndex;
                }
            }
            return fNewBallast;
        }

        /// <summary>
        /// Runs the unit list's Cleanup first, then copies each found unit. Existing units are
        /// updated through the reference Copy found, and only newly created ones are added to
        /// parCfg.
        /// </summary>
        public void Merge(List<FoundUnit> unitList, Configuration parCfg)
        {
            parCfg.UnitList.Cleanup(parCfg);

            Professional.unit u;
            foreach (FoundUnit fu in unitList)
            {
                if (Copy(fu, out u))
                    parCfg.UnitList.Add(parCfg, u);
            }
        }


        public static void MergeDaliUnit(FoundUnit parFu, Configuration parCfg)
        {
            // if units have been connected to addresses before new devices have only the state DataRead.
            // equal devices are recognized and the state is set to Assigned

            if (parFu.state == FoundUnit.UnitState.DataRead && parFu.assignedUnit == null)
            {
                unit u;

                // Finds the first unit in the list that is still unassigned and equal to this
                // device. Setting u.assigned to true keeps that unit from matching a second found
                // device, until ResetAssigned clears it at the next search.
                u = Controller.SearchUnit.Search(parFu, parCfg.UnitList.Units);
                if (u != null)
                {
                    parFu.state = FoundUnit.UnitState.Assigned; 
                    parFu.name = u.name;
                    parFu.assignedUnit = u;
                    u.assigned = true;
                }
            }
        }


        private static class SearchUnit
        {
            private static FoundUnit fu_;
            /// <summary>
            /// Keeps the found unit in a static field so that the Match predicate passed to
            /// List.Find can compare every candidate against it.
            /// </summary>
            public static unit Search(FoundUnit fu, List<unit> units)
            {
                fu_ = fu;
                return units.Find(Match);
            }

            private static bool Match(unit u)
            {
                return !u.assigned && fu_.isEqual(u);
            }
        }


        /// <summary>
        /// Runs on the read thread that ReadData starts. It only reads when no termination was
        /// requested and every port has scanned. Ports are read one after another, and the first
        /// result other than Continue ends the loop.
        /// </summary>
        private void ReadThreadStartFunction(System.Object sender)
        {
            ResultType result = ResultType.Continue;
            bool failed = false;
            try
            {
                ThreadEx t = (ThreadEx)sender;

                if (!t.Terminate && ScanFinished) // the scan Function has finished -> then is it save to readelements.
                {
                    foreach (Port item in ports)
                    {
                        result = item.ReadThreadFunctionUnit();
                        if (result != ResultType.Continue)
                            break;
                    }
                }
            }
            catch
            {
                failed = true;
            }
            finally
            {
                // A port result other than Continue, or an exception, stops the whole search.
                if (failed || result != ResultType.Continue)
                    this.Stop();

                // Stop clears readerThread when it runs on this thread.
                if (readerThread != null)
                    readerThread.Terminate = true;
            }
        }

        /// <summary>
        /// Runs on the scan thread that ScanData starts, once every port reports Finished. Ports
        /// are scanned in sequence, and the first result other than Continue ends the loop.
        /// </summary>
        private void ScanThreadStartFunction(System.Object sender)
        {
            ResultType result = ResultType.Continue;
            bool failed = false;
            try
            {
                ThreadEx t = (ThreadEx)sender;
                if (!t.Terminate && PortsFinished)
                {
                    foreach (Port item in ports)
                    {
                        result = item.ScanThreadFunctionUnit();
                        if (result != ResultType.Continue)
                            break;
                    }
                } 
            }
            catch
            {
                failed = true;
            }
            finally
            {
                if (failed || result != ResultType.Continue)
                    this.Stop();

                if (scanThread != null)
                    scanThread.Terminate = true;
            }
        }
    }
}
