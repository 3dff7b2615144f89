 /*
  * Runs a two-phase search of the lighting bus, first for ballasts and then for couplers, through
  * a controller whose step callbacks are posted as messages onto a named queue. The calling thread
  * drains that queue and feeds each message, one at a time, into a table-driven state machine.
  * Each phase starts a worker thread that calls the controller's search, while a one-second timer
  * posts Timer messages so subscribers of the progress event keep getting updates; a non-OK answer
  * from a subscriber becomes a Cancel transition. When the coupler phase finishes, the found units
  * are merged into a Configuration built from the caller's XmlDocument, and the filtered, expanded
  * result is loaded back into that same document. Initialize must run before
  * SearchDevicesAndReadConfigurationFromDevices, and Terminate closes the queue afterwards.
  */
 using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Runtime.CompilerServices;
using System.Xml;
using Common;
using RenteLor;
using Common.FindUnits;
using Common.Message;

namespace Professional
{
    /// <summary>
    /// One instance drives one search session at a time: Initialize wires up the queue and the
    /// state table, and the busy flag keeps a running search from being re-initialized.
    /// </summary>
    public class SyrovioConfigurationInitialize : ISyrovioConfigurationInitialize
    {
        #region Definitions
        private const int TIMEOUT = 20000;
        /// <summary>
        /// Period in milliseconds of the progress timer; it is also the delay before the first
        /// tick, so the first Timer message arrives about one second after the search starts.
        /// </summary>
        private const int TIMERTICK = 1000;
        /// <summary>
        /// The same name is passed to Queue.Create in Initialize and to Queue.Close in Terminate,
        /// so both calls address one queue.
        /// </summary>
        private const string QUEUE_NAME = "SyrovioConfigurationInitialize.Q_Worker";
        /// <summary>
        /// Total step count shown in the progress text. The ballast phase uses steps 1 to 3
        /// (InitBallast sets 1, StartSearching moves to 2, StartReading to 3), and the coupler
        /// phase uses 4 to 6.
        /// </summary>
        private const int NUMBER_STEPS = 6;
        private const string LOGNAME = "_SyrovioConfigInitialize.log";
        /// <summary>
        /// Timestamp pattern for the log file and the debug project copy; it has no separators that
        /// are illegal in file names.
        /// </summary>
        private const string DATETIME_FORMAT = "yyyy_MM_dd-HH_mm_ss";
        private const bool cancelAllowed = true;
        #endregion

        #region Enums
        /// <summary>
        /// Transition values start at 22 so they can share dictionary keys with DelegateType values
        /// from the controller without colliding: InitBallasts=22, InitCouplers=23, Finalize=24,
        /// Cancel=25, Timer=26, Timeout=27, and NUMBER_OF_TRANSITIONS=28.
        /// </summary>
        private enum Transitions
        {
            InitBallasts = 22,
            InitCouplers,
            Finalize,
            Cancel,
            Timer,
            Timeout,
            NUMBER_OF_TRANSITIONS
        }

        /// <summary>
        /// Selects the current phase; it is mapped to DataType.Ballasts or DataType.Couplers for
        /// controller results, and to a resource key for the progress text.
        /// </summary>
        private enum DeviceType
        {
            Ballasts,
            Couplers
        }

        /// <summary>
        /// Terminate is 28, one past the last Transition, so MapTransitionToString can tell it
        /// apart; Dispatch handles it directly instead of passing it to the state machine.
        /// </summary>
        private enum Ids
        {
            Terminate = 28
        }

        /// <summary>
        /// Each state picks the progress text resource through textId; only Scanning, SearchingFor
        /// and ReadingData have non-empty keys.
        /// </summary>
        private enum State
        {
            None,
            Done,
            Scanning,
            SearchingFor,
            ReadingData,
            Canceled,
            Error,
            NUMBER_STATES
        }
        #endregion

        #region Classes
        /// <summary>
        /// Payload of every queue entry: Id is a DelegateType value from the controller, a
        /// Transitions value, or Ids.Terminate, and Data is the object that came with that event.
        /// </summary>
        public class Message
        {
            #region Fields
            private int m_id;
            private object m_data;
            #endregion

            #region Constructor
            public Message(int id, object data)
            {
                m_id = id;
                m_data = data;
            }
            #endregion
           
            #region Getter
            public int Id
            {
                get { return m_id; }
            }

            public object Data
            {
                get { return m_data; }
            }
            #endregion
        }
        #endregion

        #region Fields
        /// <summary>
        /// Held while the loop end sets m_bCancel and clears the queue, so that step is not
        /// interleaved with other code that takes the same lock.
        /// </summary>
        private object cancelLock = new object();
        /// <summary>
        /// Initialize replaces this with a timestamped name; Log always appends to LogFileDirectory
        /// plus this name.
        /// </summary>
        private string logname = "_SyrovioConfigInitialize.log";
        FileStream logfile = null;
        /// <summary>
        /// Serializes MergeDaliUnit calls, which run on whichever thread the controller uses to
        /// raise its step callback.
        /// </summary>
        object MergeExclusive = new object();
        /// <summary>
        /// Unknown is set by Init at the start of each phase, and Determined is set once reading or
        /// merging begins, so subscribers can tell when current and maximum counts are meaningful.
        /// </summary>
        SyrovioProgressBarStyle style = SyrovioProgressBarStyle.Marquee;
        /// <summary>
        /// Set by the Error action; if it is still set when the search method leaves, its finally
        /// block throws a DaliError exception built from it.
        /// </summary>
        AddressingResultEntry errorData = null;
        /// <summary>
        /// Working Configuration loaded from the caller's document; the controller merges into it
        /// and Finalize writes it back.
        /// </summary>
        Configuration cfg;
        private object workerLock = new object();
        /// <summary>
        /// Set for the duration of a search; Initialize does nothing while it is true.
        /// </summary>
        bool busy = false;	// object is busy
        /// <summary>
        /// Once true, SearchDevicesDelegation answers every controller callback with
        /// ResultType.Cancel.
        /// </summary>
        bool m_bCancel;
        /// <summary>
        /// Ends the main message loop; Dispatch sets it when the queue delivers its Termination
        /// object.
        /// </summary>
        bool m_bTerminate;
        /// <summary>
        /// Set by the Timeout action; the cleanup block turns it into an E_Timeout exception.
        /// </summary>
        bool m_bTimeout;
        XmlDocument config;
        /// <summary>
        /// currentUnit, numberOfUnits and step are passed to subscribers and used in the progress
        /// text; each phase transition resets or advances them.
        /// </summary>
        private int currentUnit;
        private int numberOfUnits;
        private int step;
        /// <summary>
        /// Last FoundUnit seen by Searching; overwritten with null when a message carries data of
        /// another type.
        /// </summary>
        FoundUnit m_foundUnit = null;
        private SyrovioControllerDevice parent;
        private Controller controller;
        private ThreadEx workerThread;
        private Queue queue;
        private DeviceType type;
        private System.Threading.Timer timer;
        private System.Threading.Timer timeout;
        /// <summary>
        /// State table: for each state, a map from message id (DelegateType or Transitions value)
        /// to the action to run and the state to enter.
        /// </summary>
        private Dictionary<State, Dictionary<int, KeyValuePair<Predicate<Object>, State>>> stm;
        /// <summary>
        /// Combined subscribers of the progress event; the synchronized add and remove accessors
        /// change it.
        /// </summary>
        private ProgressInfoDelegate delegation;
        #endregion

        #region Fields (static)
        /// <summary>
        /// Static, so all instances share them; Initialize fills them only while they are empty.
        /// </summary>
        private static Dictionary<State, string> textId = new Dictionary<State, string>();
        private static Dictionary<DeviceType, string> typeId = new Dictionary<DeviceType, string>();
        #endregion

        #region Methods
        private object setStateLock = new object();
        /// <summary>
        /// Starts as Done because only Done, Canceled and Error accept InitBallasts, which is the
        /// first message each search posts.
        /// </summary>
        private State state = State.Done;

        /// <summary>
        /// Builds the full state table. A message id that has no entry for the current state is
        /// logged as an error and ignored, so a new controller event must be added to every state
        /// where it can arrive.
        /// </summary>
        private void InitializeStateMachine()
        {
            stm = new Dictionary<State, Dictionary<int, KeyValuePair<Predicate<Object>, State>>>();
            stm.Add(State.Done, new Dictionary<int, KeyValuePair<Predicate<Object>, State>>());

            Dictionary<int, KeyValuePair<Predicate<Object>, State>> dictDone = stm[State.Done];

            // From Done, InitBallasts and InitCouplers start a phase. InitCouplers is accepted
            // only here, which works because ReadingDone posts it after the ballast phase has
            // already entered Done.
            dictDone.Add((int)Transitions.InitBallasts, new KeyValuePair<Predicate<Object>, State>(InitBallast, State.Scanning));
            dictDone.Add((int)Transitions.InitCouplers, new KeyValuePair<Predicate<Object>, State>(InitCoupler, State.Scanning));
            dictDone.Add((int)Transitions.Finalize, new KeyValuePair<Predicate<Object>, State>(Finalize, State.Done));
            dictDone.Add((int)DelegateType.PortError, new KeyValuePair<Predicate<Object>, State>(Error, State.Error));
            dictDone.Add((int)Transitions.Cancel, new KeyValuePair<Predicate<Object>, State>(Cancel, State.Canceled));

            // Timer ticks in Done still report progress, and a non-OK subscriber answer there
            // still leads to a cancel.
            dictDone.Add((int)Transitions.Timer, new KeyValuePair<Predicate<Object>, State>(TimerScanning, State.Done));
            dictDone.Add((int)Transitions.Timeout, new KeyValuePair<Predicate<Object>, State>(Timeout, State.Error));
            // end state Done

            stm.Add(State.Scanning, new Dictionary<int, KeyValuePair<Predicate<Object>, State>>());

            Dictionary<int, KeyValuePair<Predicate<Object>, State>> dictScanning = stm[State.Scanning];

            // During scanning, each start or address event raises currentUnit by one through
            // NextScanning, as long as the subscriber answers OK.
            dictScanning.Add((int)DelegateType.PortAddressOccupied, new KeyValuePair<Predicate<Object>, State>(NextScanning, State.Scanning));
            dictScanning.Add((int)DelegateType.PostControllerFound, new KeyValuePair<Predicate<Object>, State>(NextScanning, State.Scanning));
            dictScanning.Add((int)DelegateType.ScanUnitData, new KeyValuePair<Predicate<Object>, State>(NextScanning, State.Scanning));
            dictScanning.Add((int)DelegateType.PreControllerFound, new KeyValuePair<Predicate<Object>, State>(NOP, State.Scanning));
            dictScanning.Add((int)DelegateType.PortAddressShared, new KeyValuePair<Predicate<Object>, State>(NOP, State.Scanning));
            dictScanning.Add((int)DelegateType.PortClearOnRandomize, new KeyValuePair<Predicate<Object>, State>(NOP, State.Scanning));
            // The first port that finishes addressing moves the phase into SearchingFor;
            // StartSearching advances the step and restarts the counters.
            dictScanning.Add((int)DelegateType.PortFinished, new KeyValuePair<Predicate<Object>, State>(StartSearching, State.SearchingFor));
            // SearchDone can end a phase straight from Scanning, and ReadingDone then chains to the
            // next phase or to Finalize.
            dictScanning.Add((int)DelegateType.SearchDone, new KeyValuePair<Predicate<Object>, State>(ReadingDone, State.Done));
            dictScanning.Add((int)DelegateType.PortError, new KeyValuePair<Predicate<Object>, State>(Error, State.Error));
            dictScanning.Add((int)Transitions.Cancel, new KeyValuePair<Predicate<Object>, State>(Cancel, State.Canceled));

            dictScanning.Add((int)Transitions.Timer, new KeyValuePair<Predicate<Object>, State>(TimerScanning, State.Scanning));
            dictScanning.Add((int)Transitions.Timeout, new KeyValuePair<Predicate<Object>, State>(Timeout, State.Error));
            // end state Scanning

            stm.Add(State.SearchingFor, new Dictionary<int, KeyValuePair<Predicate<Object>, State>>());

            Dictionary<int, KeyValuePair<Predicate<Object>, State>> dictSearchingFor = stm[State.SearchingFor];
            // Each newly found or newly addressed unit counts one more through NextSearching; the
            // other search events only report progress and remember the unit.
            dictSearchingFor.Add((int)DelegateType.FinishScanUnitData, new KeyValuePair<Predicate<Object>, State>(NextSearching, State.SearchingFor));
            dictSearchingFor.Add((int)DelegateType.ScanPostControllerFound, new KeyValuePair<Predicate<Object>, State>(NextSearching, State.SearchingFor));
            dictSearchingFor.Add((int)DelegateType.ScanPortData, new KeyValuePair<Predicate<Object>, State>(Searching, State.SearchingFor));
            dictSearchingFor.Add((int)DelegateType.StartScanUnitData, new KeyValuePair<Predicate<Object>, State>(Searching, State.SearchingFor));
            dictSearchingFor.Add((int)DelegateType.ScanUnitData, new KeyValuePair<Predicate<Object>, State>(Searching, State.SearchingFor));
            dictSearchingFor.Add((int)DelegateType.ScanPortAddressOccupied, new KeyValuePair<Predicate<Object>, State>(Searching, State.SearchingFor));
            dictSearchingFor.Add((int)DelegateType.ScanPreControllerFound, new KeyValuePair<Predicate<Object>, State>(Searching, State.SearchingFor));
            dictSearchingFor.Add((int)DelegateType.PortFinished, new KeyValuePair<Predicate<Object>, State>(Searching, State.SearchingFor));
            dictSearchingFor.Add((int)DelegateType.PostControllerFound, new KeyValuePair<Predicate<Object>, State>(Searching, State.SearchingFor));
            dictSearchingFor.Add((int)DelegateType.PortAddressOccupied, new KeyValuePair<Predicate<Object>, State>(Searching, State.SearchingFor));
            // The end of the scan on the first port switches to reading, and StartReading sums the
            // units found per key as the progress maximum.
            dictSearchingFor.Add((int)DelegateType.PortScanFinished, new KeyValuePair<Predicate<Object>, State>(StartReading, State.ReadingData));
            dictSearchingFor.Add((int)DelegateType.PreControllerFound, new KeyValuePair<Predicate<Object>, State>(Searching, State.SearchingFor));
            dictSearchingFor.Add((int)DelegateType.PortError, new KeyValuePair<Predicate<Object>, State>(Error, State.Error));
            dictSearchingFor.Add((int)Transitions.Cancel, new KeyValuePair<Predicate<Object>, State>(Cancel, State.Canceled));

            dictSearchingFor.Add((int)Transitions.Timer, new KeyValuePair<Predicate<Object>, State>(TimerScanning, State.SearchingFor));
            dictSearchingFor.Add((int)Transitions.Timeout, new KeyValuePair<Predicate<Object>, State>(Timeout, State.Error));
            // end state SearchingFor

            stm.Add(State.ReadingData, new Dictionary<int, KeyValuePair<Predicate<Object>, State>>());

            Dictionary<int, KeyValuePair<Predicate<Object>, State>> dictReadingData = stm[State.ReadingData];
            // While reading, these two events move to the next unit; the query events only refresh
            // progress in the Determined style.
            dictReadingData.Add((int)DelegateType.FinishReadUnitData, new KeyValuePair<Predicate<Object>, State>(NextReading, State.ReadingData));
            dictReadingData.Add((int)DelegateType.PortScanFinished, new KeyValuePair<Predicate<Object>, State>(Reading, State.ReadingData));
            dictReadingData.Add((int)DelegateType.ReadPortData, new KeyValuePair<Predicate<Object>, State>(Reading, State.ReadingData));
            dictReadingData.Add((int)DelegateType.StartReadUnitData, new KeyValuePair<Predicate<Object>, State>(Reading, State.ReadingData));
            dictReadingData.Add((int)DelegateType.MergeData, new KeyValuePair<Predicate<Object>, State>(Merging, State.ReadingData));
            dictReadingData.Add((int)DelegateType.ReadUnitData, new KeyValuePair<Predicate<Object>, State>(Reading, State.ReadingData));
            dictReadingData.Add((int)DelegateType.PortCompleted, new KeyValuePair<Predicate<Object>, State>(Reading, State.ReadingData));
            // SearchDone ends the reading phase; each MergeData has already been merged inside
            // SearchDevicesDelegation before its message was posted.
            dictReadingData.Add((int)DelegateType.SearchDone, new KeyValuePair<Predicate<Object>, State>(ReadingDone, State.Done));
            dictReadingData.Add((int)DelegateType.PortError, new KeyValuePair<Predicate<Object>, State>(Error, State.Error));
            dictReadingData.Add((int)Transitions.Cancel, new KeyValuePair<Predicate<Object>, State>(Cancel, State.Canceled));

            // Timer ticks in ReadingData use TimerReading, which forces the Determined style even
            // if no read event has arrived yet.
            dictReadingData.Add((int)Transitions.Timer, new KeyValuePair<Predicate<Object>, State>(TimerReading, State.ReadingData));
            dictReadingData.Add((int)Transitions.Timeout, new KeyValuePair<Predicate<Object>, State>(Timeout, State.Error));
            // end state ReadingData

            stm.Add(State.Canceled, new Dictionary<int, KeyValuePair<Predicate<object>, State>>());

            Dictionary<int, KeyValuePair<Predicate<Object>, State>> dictCanceled = stm[State.Canceled];
            // A canceled run can only be left by a new InitBallasts; more Cancel and Timer
            // messages are absorbed with no effect.
            dictCanceled.Add((int)Transitions.InitBallasts, new KeyValuePair<Predicate<Object>, State>(InitBallast, State.Scanning));
            dictCanceled.Add((int)DelegateType.PortError, new KeyValuePair<Predicate<Object>, State>(Error, State.Error));
            dictCanceled.Add((int)Transitions.Cancel, new KeyValuePair<Predicate<Object>, State>(NOP, State.Canceled));
            dictCanceled.Add((int)Transitions.Timer, new KeyValuePair<Predicate<Object>, State>(NOP, State.Canceled));
            // end state Canceled

            stm.Add(State.Error, new Dictionary<int, KeyValuePair<Predicate<object>, State>>());
            Dictionary<int, KeyValuePair<Predicate<Object>, State>> dictError = stm[State.Error];
            // From Error, a SearchDone still completes the phase normally, and PortCompleted is judged by
            // FinishOnError against the port that failed.
            dictError.Add((int)DelegateType.SearchDone, new KeyValuePair<Predicate<object>, State>(ReadingDone, State.Done));
            dictError.Add((int)DelegateType.PortCompleted, new KeyValuePair<Predicate<Object>, State>(FinishOnError, State.Done));
            dictError.Add((int)Transitions.InitBallasts, new KeyValuePair<Predicate<Object>, State>(InitBallast, State.Scanning));
            dictError.Add((int)DelegateType.PortError, new KeyValuePair<Predicate<Object>, State>(NOP, State.Error));
            dictError.Add((int)Transitions.Cancel, new KeyValuePair<Predicate<Object>, State>(NOP, State.Error));
            dictError.Add((int)Transitions.Timer, new KeyValuePair<Predicate<Object>, State>(NOP, State.Error));
            dictError.Add((int)DelegateType.MergeData, new KeyValuePair<Predicate<Object>, State>(NOP, State.Error));
            dictError.Add((int)DelegateType.FinishReadUnitData, new KeyValuePair<Predicate<Object>, State>(NOP, State.Error));
            dictError.Add((int)DelegateType.ReadUnitData, new KeyValuePair<Predicate<Object>, State>(NOP, State.Error));
            // end state Error
        }

        /// <summary>
        /// Under setStateLock, looks up the current state's entry for the transition, switches to
        /// the target state, logs the step (except for Timer ticks), and then runs the action and
        /// returns its result. An unknown transition is logged and returns true. If anything in the
        /// block throws, the exception is caught and the method returns whatever bReturn held at
        /// that moment.
        /// </summary>
        private bool TransiteState(int transition, Object data)
        {
            bool bReturn = true;

            try
            {
                State savedState;

                lock (setStateLock)
                {
                    savedState = state;

                    if (stm[state].ContainsKey(transition))
                    {
                        // The new state is set before the action runs, so the action is fetched
                        // through savedState. Any message an action posts is processed later,
                        // against the new state.
                        state = stm[state][transition].Value;
                        // Timer ticks are not logged, so the log does not get one line per second.
                        if(transition != (int)Transitions.Timer)
                        {
                            if (data != null)
                            {
                                FoundUnit foundUnit = data as FoundUnit;
                                if (foundUnit != null)
                                    Log(String.Format("State ({0}), Trasition ({1}) => new State({2}) Data: {3}\n",
                                       savedState.ToString(), MapTransitionToString(transition), state.ToString(),
                                       foundUnit.Format((type == DeviceType.Ballasts) ? DataType.Ballasts : DataType.Couplers)));
                                else
                                    Log(String.Format("State ({0}), Trasition ({1}) => new State({2}) Data: {3}\n",
                                       savedState.ToString(), MapTransitionToString(transition), state.ToString(), data));
                            }
                            else
                                Log(String.Format("State ({0}), Trasition ({1}) => new State({2})\n",
                                    savedState.ToString(), MapTransitionToString(transition), state.ToString()));
                        }
                        // False means a subscriber answered something other than OK, or
                        // FinishOnError stopped the run; Dispatch then sends a Cancel transition.
                        bReturn = stm[savedState][transition].Key(data);
                    }
                    else
                        Log(String.Format("ERROR: State ({0}), Trasition ({1})\r\n", state.ToString(), MapTransitionToString(transition)));

                }

            }
            catch (Exception)
            {
                Finalize();
            }

            return bReturn;
        }
        #endregion

        #region Action
        /// <summary>
        /// Formats the current state's resource text with the device type name and currentUnit; the
        /// resource strings supply the placeholders.
        /// </summary>
        private string Text
        {
            get
            {
                return String.Format(Resource.GetString(textId[state]), Resource.GetString(typeId[type]), currentUnit);
            }
        }

        /// <summary>
        /// Calls every subscriber with style, current unit, unit count, and a "step of
        /// NUMBER_STEPS" prefix plus Text, with aAskForCancel set to true. It returns OK when there
        /// are no subscribers or when a subscriber throws, so only an explicit non-OK answer can
        /// stop the search.
        /// </summary>
        private ProgressInfoResult Delegation
        {
            get
            {
                ProgressInfoResult result = ProgressInfoResult.Continue;

                try
                {
                    if (delegation != null)
                        result = delegation(style, currentUnit, numberOfUnits,
                            String.Format(Resource.GetString("IDS_Step"), step, NUMBER_STEPS) + ": " + Text, true);
                }
                catch
                {
                }

                return result;
            }
        }
        #endregion

        #region Statemachine:Callback
        /// <summary>
        /// Common start of each phase: it clears the counters and the recorded error, reports the
        /// fresh progress, drops leftover queue messages, and stops a worker thread left from the
        /// previous phase before a new one is started.
        /// </summary>
        private bool Init(Object data)
        {
            // Reset value
            style = SyrovioProgressBarStyle.Marquee;
            currentUnit = 0;
            numberOfUnits = 0;
            errorData = null;

            // Report progress
            ProgressInfoResult progress = this.Delegation;

            // Startup Queue (needed only if Queue may have Messages from a previous Search DALI
            queue.Clear();

            // Stop thread if already running
            if (workerThread != null)
                ThreadEx.StopThread(ref workerThread, workerLock);

            // Always true, so a phase start never triggers a cancel by itself.
            return true;
        }

        /// <summary>
        /// Worker thread body: it runs the blocking controller search, then suspends itself so the
        /// thread stays alive until StopThread ends it.
        /// </summary>
        private void SearchBallasts(Object sender)
        {
            ThreadEx thread = sender as ThreadEx;

            controller.SearchBallasts();

            thread.Suspend();
        }

        /// <summary>
        /// Step 1 of NUMBER_STEPS. The type is set before Init so the first progress text already
        /// names ballasts.
        /// </summary>
        private bool InitBallast(Object data)
        {
            this.step = 1;
            this.type = DeviceType.Ballasts;
            Init(data);
            ThreadEx.StartThread(ref workerThread, new ThreadEx.ThreadStartEx(SearchBallasts));
            workerThread.Name = "SolrodorInterface.SyrovioConfigurationInitialize";

            return true;
        }

        private void SearchCouplers(Object sender)
        {
            ThreadEx thread = sender as ThreadEx;

            controller.SearchCouplers();

            thread.Suspend();
        }

        /// <summary>
        /// Step 4 of NUMBER_STEPS; it mirrors InitBallast for couplers and replaces the ballast
        /// worker thread through Init.
        /// </summary>
        private bool InitCoupler(Object data)
        {
            this.step = 4;
            this.type = DeviceType.Couplers;
            Init(data);
            ThreadEx.StartThread(ref workerThread, new ThreadEx.ThreadStartEx(SearchCouplers));
            workerThread.Name = "SolrodorInterface.SyrovioConfigurationInitialize";

            return true;
        }

        /// <summary>
        /// Posts Ids.Terminate; Dispatch answers it by calling queue.Terminate, and the main loop
        /// stops once the queue's Termination object is read. It does nothing after Terminate has
        /// set the queue to null.
        /// </summary>
        private bool Finalize()
        {
            if (queue != null)
                queue.PostMessage(new Message((int)Ids.Terminate, null));

            return true;
        }
        
        /// <summary>
        /// Final action of a full run. It flags units that were not found, merges both result sets
        /// into cfg, optionally dumps a debug copy, writes cfg through FilterUnits and ExpandUnits
        /// into the caller's XmlDocument, and then ends the message loop.
        /// </summary>
        private bool Finalize(Object data)
        {
            if (parent != null)
            {

                Dictionary<DataType, Dictionary<byte, List<FoundUnit>>>
                    results = controller.Units;

                // Every unassigned unit gets the NotAvailable flag added with |=, except units
                // that are Disabled and carry this GTIN, which is the GTIN whose disabled fill-up
                // entries ExpandUnits creates.
                foreach (unit u in cfg.UnitList.Units)
                    if (!u.assigned)
                        if( (u.state != unit.unitState.Disabled) || (u.GTIN != "4008321957092") )
                        u.state |= unit.unitState.NotAvailable;

                // Ballasts are merged before couplers, one list per byte key, all into the same
                // cfg.
                foreach (KeyValuePair<byte, List<FoundUnit>> kvp in results[DataType.Ballasts])
			        controller.Merge(kvp.Value, cfg);
		        foreach (KeyValuePair<byte, List<FoundUnit>> kvp in results[DataType.Couplers])
			        controller.Merge(kvp.Value, cfg);

                FileStream file = null;

                // The unfiltered copy is written only when a log directory is configured, and any
                // failure while writing it is ignored.
                if (SyrovioControllerDevice.LogFileDirectory.Length != 0)
                {
                    try
                    {
                        // create copy of config before merge (for debugging)
                        file = new FileStream(SyrovioControllerDevice.LogFileDirectory + System.DateTime.Now.ToString(DATETIME_FORMAT)
                            + "_SyrovioUnfiltered.Project.xml", FileMode.Create);
                        cfg.SaveConfigurationNew(file, Configuration.ConfigType.CommonTool, parent.DaliUnit);
                        file.Close();
                    }
                    catch (Exception)
                    {
                        if (file != null)
                            file.Close();
                    }
                }

                try
                {
                    // The configuration goes to memory first and is then loaded into config;
                    // XmlDocument.Load replaces the caller's document contents with the new
                    // result.
                    MemoryStream stream = new MemoryStream();
                    cfg.SaveConfigurationNew(stream, Configuration.ConfigType.CommonTool, parent.DaliUnit,
                        FilterUnits, ExpandUnits);
                    stream.Seek(0, SeekOrigin.Begin);
                    config.Load(stream);
                    stream.Close();
                }
                catch (XmlException)
                {
                }
            }

            // Runs even when parent is null, so the loop still terminates.
            Finalize();

            return true;
        }
        
        private bool NOP(Object data)
        {
            return true;
        }

        /// <summary>
        /// Keeps the failing entry so the search method can raise it at the end, and logs its
        /// result, port and both addresses.
        /// </summary>
        private bool Error(Object data)
        {
            errorData = data as AddressingResultEntry;

            this.Log(String.Format("Error({0}) Port({1}) ShortAddr({2}) RandAddr({3})\n", errorData.result, errorData.port,
                errorData.shortAddress, errorData.randomAddress));

            return true;
        }

        /// <summary>
        /// data is the port byte carried by PortCompleted. If the port matches the recorded error, it
        /// returns false, which makes Dispatch cancel the run. For any other port it reports
        /// progress and continues unless a subscriber answers non-OK.
        /// </summary>
        private bool FinishOnError(Object data)
        {
            if (this.errorData.port == (byte)data)
            {              
                // port may work after error occured
                ProgressInfoResult progress = this.Delegation;
                return false;
            }
            else
            {
                // abort search
                return (this.Delegation == ProgressInfoResult.Continue);
            }
        }

        /// <summary>
        /// Cancelling only ends the message loop; cleanup of the controller, worker and timers
        /// happens in the search method's finally block.
        /// </summary>
        private bool Cancel(Object data)
        {
            Finalize();

            return true;
        }

        /// <summary>
        /// Periodic progress during scanning and searching; a non-OK answer cancels the search.
        /// </summary>
        private bool TimerScanning(Object data)
        {
            return (this.Delegation == ProgressInfoResult.Continue);
        }

        /// <summary>
        /// Reading-phase tick: it switches to the Determined style so the bar shows currentUnit of
        /// numberOfUnits.
        /// </summary>
        private bool TimerReading(Object data)
        {
            // first call signaled by TimerCallback
            this.style = SyrovioProgressBarStyle.Continuous;

            return (this.Delegation == ProgressInfoResult.Continue);
        }

        /// <summary>
        /// Ends the loop and sets m_bTimeout so the cleanup block throws the E_Timeout exception
        /// after stopping everything.
        /// </summary>
        private bool Timeout(Object data)
        {
            Finalize();
            m_bTimeout = true;

            return true;
        }

        /// <summary>
        /// Chains the phases: the end of the ballast phase queues the coupler search, and the end
        /// of the coupler phase queues Finalize. Both are handled from Done, which is already the
        /// current state when this runs.
        /// </summary>
        private bool ReadingDone(Object data)
        {
            if (type == DeviceType.Ballasts)
                queue.PostMessage(new Message((int)Transitions.InitCouplers, null));
            else
                queue.PostMessage(new Message((int)Transitions.Finalize, null));

            return true;
        }

        /// <summary>
        /// Progress report shared by the scanning actions; true means continue.
        /// </summary>
        private bool Scanning(Object data)
        {
            return (this.Delegation == ProgressInfoResult.Continue);
        }

        /// <summary>
        /// Counts a scanned step only when the subscriber lets the search continue. For example,
        /// three InitAddress events all answered OK give currentUnit 3.
        /// </summary>
        private bool NextScanning(Object data)
        {
            bool bContinue = Scanning(data);

            this.currentUnit += (bContinue ? 1 : 0);

            return bContinue;
        }

        /// <summary>
        /// Keeps the last FoundUnit; because of the as-cast, data of another type sets m_foundUnit
        /// to null instead of leaving it unchanged.
        /// </summary>
        private bool Searching(Object data)
        {
            if (data != null)
                m_foundUnit = data as FoundUnit;

            return (this.Delegation == ProgressInfoResult.Continue);
        }

        /// <summary>
        /// Counts the unit before reporting, so the first found unit is shown as 1.
        /// </summary>
        private bool NextSearching(Object data)
        {
            this.currentUnit++;

            return Searching(data);
        }

        /// <summary>
        /// Moves from scanning to searching: step goes from 1 to 2 or from 4 to 5, both counters
        /// restart, and the unit that triggered the switch is counted at once.
        /// </summary>
        private bool StartSearching(Object data)
        {
            step++;
            this.numberOfUnits = 0;
            this.currentUnit = 0;

            return NextSearching(data);
        }

        /// <summary>
        /// Every read event switches the bar to Determined, because numberOfUnits is known once
        /// reading has started.
        /// </summary>
        private bool Reading(Object data)
        {
            this.style = SyrovioProgressBarStyle.Continuous;

            return (this.Delegation == ProgressInfoResult.Continue);
        }
        private bool Merging(Object data)
        {
            return Reading(data);
        }

        /// <summary>
        /// Moves to reading: step goes from 2 to 3 or from 5 to 6, and numberOfUnits becomes the
        /// sum of all found lists for this type. For example, lists of 3 and 2 units give 5.
        /// StartSearching has already reset the sum to 0.
        /// </summary>
        private bool StartReading(Object data)
        {
            DataType mappedType = (type == DeviceType.Ballasts) ? DataType.Ballasts : DataType.Couplers;

            this.currentUnit = 0;
            this.step++;

            foreach (KeyValuePair<byte, List<FoundUnit>> kvp in controller.Units[mappedType])
                this.numberOfUnits += kvp.Value.Count;

            return NextReading(data);
        }

        /// <summary>
        /// Advances to the next unit and reports it, for example "2 of 5" in the Determined style.
        /// </summary>
        private bool NextReading(Object data)
        {
            this.currentUnit++;

            return Reading(data);
        }
        #endregion

        #region ISyrovioConfigurationInitialize implementation
        #region Initialize/Terminate Members
        /// <summary>
        /// Ignored while a search runs. Otherwise it creates an empty timestamped log file when a
        /// log directory is set, stores the parent, creates the queue, connects the text resources,
        /// fills the shared text tables once and builds the state table.
        /// </summary>
        public void Initialize(SyrovioControllerDevice parent)
        {
            if (!busy)
            {
                // Create Logfiles
                if (SyrovioControllerDevice.LogFileDirectory.Length != 0)
                {
                    logname = System.DateTime.Now.ToString(DATETIME_FORMAT) + LOGNAME;
                    logfile = new FileStream(SyrovioControllerDevice.LogFileDirectory + logname, FileMode.Create);
                    logfile.Close();
                    DaliGlobals.LogPathDirectory = SyrovioControllerDevice.LogFileDirectory;
                }

                // Store Parent
                this.parent = parent;

                // Get MessageQueue ready
                queue = Common.Message.Queue.Create(QUEUE_NAME);

                // Connect ResourceProvider
                Resource.Connect("", "ISyrovioInterface.Resource.ISyrovioInterface_Text", "ResText");

                // Dictionary.Add throws on a duplicate key, so the shared tables are filled only
                // while they are empty; a second Initialize or a second instance leaves them as
                // they are.
                if (textId.Count == 0)
                {
                    textId.Add(State.None, "");
                    textId.Add(State.Canceled, "");
                    textId.Add(State.Done, "");
                    textId.Add(State.Error, "");
                    textId.Add(State.Scanning, "IDS_Scanning");
                    textId.Add(State.SearchingFor, "IDS_SearchingFor");
                    textId.Add(State.ReadingData, "IDS_ReadingData");
                }

                if (typeId.Count == 0)
                {
                    typeId.Add(DeviceType.Ballasts, "Ballast");
                    typeId.Add(DeviceType.Couplers, "Coupler");
                }

                InitializeStateMachine();
            }
        }
        #endregion

        /// <summary>
        /// Posts Terminate while the queue still exists, then closes it. Later Finalize calls see a
        /// null queue and do nothing.
        /// </summary>
        public void Terminate()
        {
            // Terminate Message-Thread
            Finalize();

            // Destroy Message-Queue
            Common.Message.Queue.Close(QUEUE_NAME);
            queue = null;
        }

        /*
         * Die Methode InitializeNewDevices muss in der implementierenden Klasse als "leere Methode" implementiert werden.
         */
        public void InitializeNewDevices()
        {
            // is not used

            return;
        }

        /*
         * Die Methode InitializeAllDevices muss in der implementierenden Klasse als "leere Methode" implementiert werden.
         */
        public void InitializeAllDevices()
        {
            // is not used

            return;
        }

        /*
         * Das Event SearchDevicesAndReadConfigurationFromDevicesProgressInfo muss in der implementierenden Klasse als Event zur Verfügung gestellt werden.
         * Die Event-Parameter entnehmen Sie bitte bei Bedarf aus der PDF-Doku.
         * Das Event SearchDevicesAndReadConfigurationFromDevicesProgressInfo ist bei der Methode SearchDevicesAndReadConfigurationFromDevices hinterlegt und
         *  wird bei diversen Methodenaufrufen gefeuert. Bei einem Return-Wert ungleich ProgressInfoResult.Continue wird die Methode SearchDevicesAndReadConfigurationFromDevices
         *  abgebrochen. Das Event hat die folgenden Parameter:
         * (in) SyrovioProgressBarStyle aStyle
         * (in) int aCurrent
         * (in) int aMaximum
         * (in) string aInfo
         * (in) bool aAskForCancel == abfragen, ob der Suchvorgang abgebrochen werden soll
         */
        public event ProgressInfoDelegate SearchDevicesAndReadConfigurationFromDevicesProgressInfo
        {
            // Synchronized accessors lock the instance, so adding and removing subscribers from
            // several threads keeps the delegate chain consistent.
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            add
            {
                this.delegation += value;
            }
            [MethodImplAttribute(MethodImplOptions.Synchronized)]
            remove
            {
                this.delegation -= value;
            }
        }

        /*
         * Die Methode SearchDevicesAndReadConfigurationFromDevices muss in der implementierenden Klasse als Methode zur Verfügung gestellt werden.
         * Die Parameter und Rückgabeobjekte entnehmen Sie bitte bei Bedarf aus der PDF-Doku.
         */
        public void SearchDevicesAndReadConfigurationFromDevices(XmlDocument config)
        {
            // Start-Up
            MemoryStream stream = new MemoryStream();
            try
            {
                // Reset value
                this.step = 0;

                // Store XmlDocument
                this.config = config;

                // Without a parent device there is nothing to search, and a Notconnected exception
                // is raised instead.
                if (parent != null)
                {
                    // First check connection
                    parent.Check();

                    // Instantiate Configuration
                    cfg = new Configuration();
                    // The caller's document is copied through a memory stream into a
                    // Configuration; if that load fails, an empty Configuration is used instead.
                    this.config.Save(stream);
                    stream.Flush();
                    stream.Seek(0, SeekOrigin.Begin);
                    if (!cfg.LoadConfigurationNew(stream, Configuration.ConfigType.CommonTool, parent.DaliUnit))
                        cfg = new Configuration();


                    // Allow this object to operate
                    Log(String.Format("Enter interface\r\n"));
                    // From here on Initialize is blocked, and the cancel, terminate and timeout
                    // flags are reset for this run.
                    busy = true;
                    m_bCancel = false;
                    m_bTerminate = false;
                    m_bTimeout = false;

                    // Create Controller and connect to delegate
                    controller = new Controller(parent.DaliUnit, cfg);
                    // Controller step callbacks arrive through SearchDevicesDelegation, which
                    // turns each into a queue message for the loop below.
                    controller.DelegateStep += new Step(this.SearchDevicesDelegation);

                    // Startup Queue
                    queue.Clear();

                    // The progress timer fires on thread-pool threads; its callback only posts a
                    // message, so all state handling stays on this thread.
                    this.timer = new System.Threading.Timer(
                        new System.Threading.TimerCallback(this.TimerCallback), null, TIMERTICK, TIMERTICK);

                    // disable features only
                    cfg.ProfessionalDisable(parent.DaliUnit);

                    // Starts the run: state Done accepts InitBallasts, which starts the ballast
                    // worker thread.
                    queue.PostMessage(new Message((int)Transitions.InitBallasts, this));

                    try
                    {
                        // Main loop
                        while (!m_bTerminate)
			            {
                            // Message-Loop
                            Object msg = queue.ReadMessage();
                            // Blocks for one message and then drains whatever is already queued,
                            // stopping as soon as a Termination object has been dispatched.
                            Dispatch(msg);
                            msg = queue.PollMessage();
                            while ((msg != null) && (!m_bTerminate))
                            {
                                Dispatch(msg);
                                msg = queue.PollMessage();
                            }
			            }
                    }
                    finally
                    {
                        // After a normal termination, setting m_bCancel makes the controller's
                        // later callbacks return Cancel, and clearing the queue discards their
                        // stale messages.
                        if (m_bTerminate)
                        {
                            lock (cancelLock)
                            {
                                m_bCancel = true;
                                queue.Clear();
                            }
                        }
                        controller.DelegateStep -= this.SearchDevicesDelegation;
                        // The controller and the worker thread are stopped before features are
                        // re-enabled and the timers are disposed.
                        if (controller != null)
                            controller.Stop();
                        if (workerThread != null)
                            ThreadEx.StopThread(ref workerThread, workerLock);

                        // enable features only
                        cfg.ProfessionalEnable(parent.DaliUnit);

                        // Close Timer:
                        timer.Dispose();
                        // The timeout timer is disposed only if one exists.
                        if (timeout != null)
                            timeout.Dispose();

                        // Switch TIMEOUT-exception on
                        if (m_bTimeout)
                            throw new AlnoRa("Search: Timeout time exposed!", Resource.GetString("E_Timeout"), "E_Timeout");
                    }
                    // Reached only when the loop ended without an exception; busy is reset here.
                    busy = false;
                }
                else
                    throw new AlnoRa("Search: No DALI-Professional connected!", Resource.GetString("Notconnected"), "Notconnected");

            }
            catch (AlnoRa ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                stream.Close();
                busy = false;
                // A recorded bus error is raised from the finally block, so it takes the place of
                // any exception already propagating. The port number becomes a letter: 0 gives 'A'
                // and 2 gives 'C'.
                if (errorData != null)
                {
                    string sError = String.Format(Resource.GetString("DaliError"), errorData.result.ToString(), (char)('A' + errorData.port));
                    throw new AlnoRa(sError, String.Format("Error: {0} ({1}: random={2}, short={3}) at port {4}",
                        errorData.result.ToString(), (type == DeviceType.Ballasts) ? "Ballast" : "Coupler",
                        errorData.randomAddress, errorData.shortAddress,(char)('A' + errorData.port)), "DaliError");
                }
            }
        }

        /// <summary>
        /// Turns queue entries into state transitions. A Termination object ends the loop, a
        /// Terminate message asks the queue to terminate, and every other message runs through
        /// TransiteState with a Cancel follow-up when the action returns false.
        /// </summary>
        private void Dispatch(Object msg)
        {
            if (msg.GetType() == typeof(Common.Message.Queue.Termination))
            {
                // From this point onwards any access to stream-object is denied
                m_bTerminate = true;
            }
            else
            {
                // Gilt nur für Nachrichten vom Typ Message
                Message queueMsg = msg as Message;

                // Process message: Translate messages from the controller
                // into transitions in the state-machine
                switch (queueMsg.Id)
                {
                    // Special handling for transition "Terminate":
                    case (int)Ids.Terminate:
                        // Terminate bypasses the state table; the loop ends later, when the queue
                        // yields its Termination object.
                        queue.Terminate();
                        return;

                    default:
                        break;
                }
                // A false action result, from a non-OK subscriber or from FinishOnError, is
                // treated as a cancel request.
                ResultType result = TransiteState(queueMsg.Id, queueMsg.Data) ? ResultType.Continue : ResultType.Cancel;

                // Handle cancel request from user-interface
                if (result == ResultType.Cancel)
                {
                    // The Cancel transition runs with the same data; from Error and Canceled it is
                    // a no-op, and otherwise it posts Terminate.
                    TransiteState((int)Transitions.Cancel, queueMsg.Data);
                    m_bCancel = true;
                }
            }
        }

        /// <summary>
        /// Runs on a timer thread and only posts, so the state machine is touched only by the loop
        /// thread.
        /// </summary>
        private void TimerCallback(object sender)
        {
            this.queue.PostMessage(new Message((int)Transitions.Timer, null));
        }

        private void TimeoutCallback(object sender)
        {
            this.queue.PostMessage(new Message((int)Transitions.Timeout, null));
        }

        /// <summary>
        /// Called by the controller for each step. MergeData units are merged into cfg at once
        /// under MergeExclusive; every event is then queued for the loop. The return value is the
        /// only way the controller learns about a cancel.
        /// </summary>
        private ResultType SearchDevicesDelegation(DelegateType type, object obj)
        {
            // Synchronize MergeData-Request
            switch (type)
            {
                case (DelegateType.MergeData):
                    lock (MergeExclusive)
                    {
                        Controller.MergeDaliUnit(obj as FoundUnit, cfg);
                    }
                    break;

                default:
                    break;
            }
            
            // Add message to be interpreted within the main loop
            this.queue.PostMessage(new Message((int)type, obj));

            return (!m_bCancel) ? ResultType.Continue : ResultType.Cancel;
        }
        #endregion

        #region Filter/Expand-Helper
        /// <summary>
        /// Decides whether a unit goes into the saved configuration, and may change its type on the
        /// way. For three listed GTINs, input types such as Buzzer, Encoder, JogDial, MultiSelect,
        /// Slider and Unknown are dropped and Switch becomes PushButton. One GTIN drops gateway and
        /// Unknown units, another is always dropped, and for any other GTIN a Switch is kept as a
        /// PushButton.
        /// </summary>
        private bool FilterUnits(unit u)
        {
            bool bKeep = true;

            if (u.GTIN == "4008321957085")
            {
                if ((u.type == DataType.EBusDaliGateway) || (u.type == DataType.Unknown))
                    bKeep = false;
            }
            else if ((u.GTIN == "4008321957108") || (u.GTIN == "4008321957115") || (u.GTIN == "4008321957092"))
            {
                if ((u.type == DataType.Buzzer) || (u.type == DataType.Encoder) || (u.type == DataType.JogDial)
                    || (u.type == DataType.MultiSelect) || (u.type == DataType.Slider))
                    bKeep = false;
                else if (u.type == DataType.Switch)
                    u.type = DataType.PushButton;
                else if (u.type == DataType.Unknown)
                    bKeep = false;
            }
            else if (u.GTIN == "4008321957054")
                bKeep = false;
            else if (u.type == DataType.Switch)
                u.type = DataType.PushButton;

            return bKeep;
        }

        /// <summary>
        /// Converters used by ExpandUnits to collect the channels and names already in use.
        /// </summary>
        private int unit2Int(unit u)
        {
            return u.channel;
        }

        private string unit2String(unit u)
        {
            return u.name;
        }

        // Fill up devices with a fixed number of channels by disabled push buttons
        private void ExpandUnits(Configuration parCfg, List<unit> ul)
        {
            // Only units with this GTIN are filled up, to 32 channels; lists with any other GTIN
            // are left unchanged.
            Dictionary<string, int> channelCount = new Dictionary<string, int>();
            channelCount.Add("4008321957092", 32);

            // An empty list has no first unit to copy from, so nothing is added. Otherwise the
            // first unit's GTIN, serial, port and addresses serve as the template for every added
            // entry.
            if (ul.Count == 0)
                return;

            List<string> names = ul.ConvertAll<string>(new Converter<unit, string>(unit2String));
            List<int> channels = ul.ConvertAll<int>(new Converter<unit, int>(unit2Int));
            unit first = ul[0];

            if (!channelCount.ContainsKey(first.GTIN))
                return;

            int maxChannels = channelCount[first.GTIN];
            // Adds units until the list has maxChannels entries. For example, 30 units on channels
            // 1 to 28, 30 and 31 lead to two additions, on channel 29 and then on channel 32.
            for (int i = ul.Count; i < maxChannels; i++)
            {
                unit added = new unit();
                added.type = DataType.PushButton;
                added.GTIN = first.GTIN;
                added.featureId = 0x40000000;
                added.serial = first.serial;

                // take the first free channel
                added.channel = 1;
                // Takes the lowest channel not yet used; adding it to channels keeps the next
                // added unit from taking the same channel.
                while ((added.channel <= maxChannels) && channels.Contains(added.channel))
                    added.channel++;
                channels.Add(added.channel);

                added.Port = first.Port;
                added.Address = first.Address;
                added.randomAddress = first.randomAddress;
                added.state = unit.unitState.Disabled;

                // The name comes from NameCreate given all existing names, and adding each new
                // name to the list keeps later added units from getting the same name.
                string description = Global.data.GetUnitFormatDescription(added.GTIN.ToString(), added.type, added.Port, 1,
                    added.channel, added.deviceIndex);
                added.name = parCfg.NameCreate(DataType.PushButton, description, true, names);
                names.Add(added.name);

                ul.Add(added);
            }
        }
        #endregion

        #region Logging-Helper
        // Remember name of logfile
        private void Log(string str)
        {
            // Logging is active only when a log directory is set. The file is reopened in append
            // mode and closed on every call, so nothing stays open between entries.
            if (SyrovioControllerDevice.LogFileDirectory.Length != 0)
            {
                // Append string to logfile:
                using (logfile = new FileStream(SyrovioControllerDevice.LogFileDirectory + logname, FileMode.Append))
                {
                    // The UTF-8 byte count is computed separately to match the encoded array, because
                    // a character can take more than one byte.
                    logfile.Write(Encoding.UTF8.GetBytes(str), 0, Encoding.UTF8.GetByteCount(str));
                    logfile.Close();
                }
            }
        }

        // Map a transition-number to a string:
        private string MapTransitionToString(int transition)
        {
            // Ids below 22 are printed as DelegateType names, 22 to 27 as Transitions names (25
            // prints Cancel), and 28 or more as Ids names (28 prints Terminate).
            if (transition < (int)Transitions.InitBallasts)
                return String.Format("{0}", (DelegateType)transition);
            else
                if (transition < (int)Ids.Terminate)
                    return String.Format("{0}", (Transitions)transition);
                else
                    return String.Format("{0}", (Ids)transition);
        }
        #endregion
	}
}
