/*
 * Runs sensor and lamp identification for a controller's bus unit. While event receiving is on,
 * coupler signals from every port and addresses found by a periodic selection check become sensor
 * events, and other calls read or set sensor LEDs and lamp levels. ReceiveDaliItem and the timer
 * callback enqueue events through AddSensorEvent into a lock-guarded queue; a worker thread
 * started in the constructor dequeues them and raises SensorEvent outside the lock. Every public
 * operation returns silently until Initialize supplies a parent. StopEventReceiving undoes
 * StartEventReceiving's subscriptions, coupler settings and timer, and Terminate stops the worker
 * and releases the LED list.
 */
namespace Professional
{
    using System;
    using System.Threading;
    using Common;
    using System.Collections;
    using System.Collections.Generic;
    using DaliCommunication;
    using RenteLor;
    
    public class SyrovioIdentify: ISyrovioIdentify
    {
        /// <summary>
        /// Period of the identify timer in milliseconds; the first tick fires at once because
        /// TimerStart uses a due time of 0.
        /// </summary>
        private const int timerIdentifyTick = 800;
        
        private SyrovioControllerDevice parent = null;
        /// <summary>
        /// Kept so StopEventReceiving can remove the same delegate instance that was added;
        /// StartEventReceiving replaces it on each call, so each start must be followed by a stop
        /// before the next start.
        /// </summary>
        private ReceiveDaliItemEventHandler eventHandler = null;
        
        /// <summary>
        /// Event, dass Sensorevents behandeln kann
        /// </summary>
        private SensorEventDelegate sensorEventHandler;
        /// <summary>
        /// Add and remove are synchronized on the instance, so subscribers can change from any
        /// thread while sensorEventHandler is replaced by a newly combined delegate.
        /// </summary>
        public event SensorEventDelegate SensorEvent {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                sensorEventHandler = ((SensorEventDelegate)(System.Delegate.Combine(sensorEventHandler, value)));
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                sensorEventHandler = ((SensorEventDelegate)(System.Delegate.Remove(sensorEventHandler, value)));
            }
        }
        
        /// <summary>
        /// Sensorereignisqueue
        /// </summary>
        public Queue sensorEventQueue = new Queue();
        /// <summary>
        /// Lock and monitor object for sensorEventQueue: every queue access holds it, and
        /// AddSensorEvent pulses it to wake the worker waiting in ThreadSndSensorEvent.
        /// </summary>
        public object sensorEventQueueLocker = new object();
        
        /// <summary>
        /// Thread, der die SensorEvents ausliest.
        /// </summary>
        private ThreadEx thread_SndSensorInfo = null;
        
        /// <summary>
        /// Switches coupler LEDs; its daliUnit is set from parent before first use, and it is
        /// disposed in Terminate.
        /// </summary>
        private couplerLedList ledList = new couplerLedList();
        
        /// <summary>
        /// Time of the last IdentifyInit or completed CheckPhysicalSelection; DateTime.MinValue
        /// means no selection is running, which makes TimerIdentify start one.
        /// </summary>
        private DateTime startPhysicalSelection = DateTime.MinValue;
        private System.Threading.Timer timerIdentify = null;
        
        /// <summary>
        /// If starting the worker throws, the error is swallowed and thread_SndSensorInfo may stay
        /// null, so no events are delivered.
        /// </summary>
        public SyrovioIdentify() {
            try {
                ThreadEx.StartThread(ref thread_SndSensorInfo, new ThreadEx.ThreadStartEx(this.ThreadSndSensorEvent));
                thread_SndSensorInfo.Name = "SolrodorInterface.SyrovioIdentify";
            } catch {
            }
        }
        
        public void Terminate()
        {
            try
            {
                // Passes sensorEventQueueLocker, the object the worker blocks on in Monitor.Wait;
                // the LED list is disposed only after the stop call returns.
                ThreadEx.StopThread(ref thread_SndSensorInfo, this.sensorEventQueueLocker);
                this.ledList.Dispose();
            }
            catch
            {
            }
        }
        
        
        /// <summary>
        /// Initialisierung.
        /// </summary>
        /// <param name="parParent"></param>
        public void Initialize(SyrovioControllerDevice parParent) {
            this.parent = parParent;
        }
        
        /// <summary>
        /// Thread zum Schicken von SensorEvents an die Anwendung.
        /// </summary>
        private void ThreadSndSensorEvent(object sender)
        {
            // Each call delivers at most one event. It blocks while the queue is empty and no
            // termination is requested; Monitor.Wait releases the lock so AddSensorEvent can
            // enqueue. It then takes the oldest item.
            try {
                SensorEventInfo sensorEventInfo = null;
                ThreadEx threadEx = ((ThreadEx)(sender));
                
                lock (sensorEventQueueLocker)
                {
                    while ((sensorEventQueue.Count == 0) 
                              && !threadEx.Terminate)
                    {
                        System.Threading.Monitor.Wait(this.sensorEventQueueLocker);
                    }
                    
                    if (sensorEventQueue.Count != 0)
                        sensorEventInfo = ((SensorEventInfo)(sensorEventQueue.Dequeue()));
                }
                
                // The subscriber is called after leaving the lock, so a slow handler does not
                // block producers. An event dequeued while termination is pending is dropped, and
                // exceptions thrown by handlers are swallowed.
                if ((sensorEventInfo != null) 
                            && !threadEx.Terminate 
                            && (sensorEventHandler != null))
                {
                    try
                    {
                        sensorEventHandler.Invoke(sensorEventInfo);
                    }
                    catch
                    {
                    }
                }
            } catch {
            }
        }
        
        /// <summary>
        /// Converts by member name with Enum.Parse, ignoring case, so SensorEvent needs members
        /// named like the four handled CouplerEvent values; for example, CouplerEvent.LongPress
        /// gives the text LongPress and thus SensorEvent.LongPress. Every other value, and a failed
        /// parse, yields 0.
        /// </summary>
        private RenteLor.SensorEvent CouplerEvent2SensorEvent(CouplerEvent parCe) {
            RenteLor.SensorEvent sensorEvent = 0;
            try {
                switch (parCe) {
                    case CouplerEvent.ShortPress:
                    case CouplerEvent.LongPress:
                    case CouplerEvent.DoublePress:
                    case Professional.CouplerEvent.Movement:
                        sensorEvent = (RenteLor.SensorEvent)Enum.Parse(typeof(RenteLor.SensorEvent), parCe.ToString(), true);
                        break;
                    default:
                        break;
                }
            } catch {
            }
            return sensorEvent;
        }
        
        /// <summary>
        /// Called for each received bus item, and only while the unit is online; only coupler
        /// signals are used. The coupler is found by the item's address, port and channel, and
        /// thirdByte is decoded with CouplerEventGet. A non-None result is queued with the
        /// coupler's address, port and id; a decoded value outside the four mapped ones is still
        /// queued, with Event 0. Items from unknown couplers are ignored.
        /// </summary>
        public void ReceiveDaliItem(DaliItem daliItem) {
            if ((parent != null) 
                        && parent.DaliUnit.IsOnline())
            {
                unit unitCu = null;
                SensorEventInfo item = null;
                CouplerEvent ce = CouplerEvent.None;
                
                switch (daliItem.cmdNr) {
                    case TypeCmdNr.Cmd_CouplerSignal:
                        // Signal dekodieren
                        unitCu = parent.Cfg.CouplerGetByAddress(
                                daliItem.cmdAdressValue, 
                                daliItem.port,
                                daliItem.channel);
                        
                        if (unitCu != null) {
                            ce = Global.data.CouplerEventGet(unitCu, daliItem.thirdByte);
                            if (ce != CouplerEvent.None) {
                                item = new SensorEventInfo();
                                item.Event = this.CouplerEvent2SensorEvent(ce);
                                item.Address = unitCu.Address;
                                item.Port = unitCu.Port;
                                item.Id = unitCu.id;
                            
                                this.AddSensorEvent(item);
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }
        
        /// <summary>
        /// Nächstes SensorEvent hinzufügen.
        /// </summary>
        /// <param name="parSensorEvent">Sensorereignis</param>
        private void AddSensorEvent(SensorEventInfo parSensorEvent)
        {
            // PulseAll under the lock wakes the waiting worker; without it an event would sit in
            // the queue until some later pulse.
            lock (sensorEventQueueLocker)
            {
                sensorEventQueue.Enqueue(parSensorEvent);
                System.Threading.Monitor.PulseAll(sensorEventQueueLocker);
            }
        }
        
        /// <summary>
        /// Finds the coupler that switches the sensor with device.Id; GetSwitchingCoupler may
        /// change sm from its default displayValue. The coupler's serial, port and address, cast to
        /// byte, select the LED, which is turned on or off according to device.LED. An unknown id
        /// does nothing, and every error is swallowed.
        /// </summary>
        public void SetSensorLed(ISyrovioSensorStatus device) {
            try {
                unit cu = null;
                
                couplerLed.switchMode sm = couplerLed.switchMode.displayValue;
                
                if (parent != null) {
                    parent.Check();
                    
                    // Set lazily so LED calls work even if StartEventReceiving has not run yet.
                    if (this.ledList.daliUnit == null) {
                        this.ledList.daliUnit = parent.DaliUnit;
                    }
                    
                    cu = parent.Cfg.GetSwitchingCoupler(device.Id, ref sm);
                    
                    if (cu != null) {
                        if (device.LED) {
                            ledList.LedOn(cu.serial, (byte)cu.Port, (byte)cu.Address, sm);
                        } else {
                            ledList.LedOff(cu.serial, (byte)cu.Port, (byte)cu.Address, sm);
                        }
                    }
                }
            } catch {
            }
        }
        
        /// <summary>
        /// Writes the LED state read from the bus into device.LED; on any error the device is left
        /// unchanged.
        /// </summary>
        public void ReadSensorLed(ISyrovioSensorStatus device) {
            try {
                if (parent != null) {
                    parent.Check();
                    device.LED = parent.Cfg.CouplerLedGet(device.Id, parent.DaliUnit);
                }
            } catch {
            }
        }
        
        /// <summary>
        /// den Identifikation-Empfang ausschalten.
        /// </summary>
        /// <remarks>
        /// den Event vom Spy-Modus wird ausgeschaltet.
        /// </remarks>
        public void StopEventReceiving() {
            // Undoes StartEventReceiving in reverse. Spy mode is turned off and the handler
            // removed from every port first, so no more signals arrive. Each coupler is then
            // restored in its own try, so one failure does not skip the rest. Next the timer is
            // stopped, so no tick starts a new selection check, and finally the identify sequence
            // is terminated on every port.
            try {
                if (parent != null) {
                    parent.Check();
                    parent.DaliUnit.daliUnitProperties.SpyOff();
                    foreach (DaliPort item in parent.DaliUnit.daliPortContainer.container) {
                        item.OnReceiveDaliItem -= this.eventHandler;
                    }
                    
                    foreach (unit unitCu in parent.Cfg.unitList.Units) {
                        try {
                            parent.Cfg.CouplerSetAfterIdentify(unitCu, parent.DaliUnit);
                        } catch {
                        }
                    }
                    
                    // Timer beenden
                    this.TimerStop();
                    
                    this.IdentifyTerminate();
                }
            } catch {
            }
        }
        
        /// <summary>
        /// den Identifikation-Empfang einschalten.
        /// </summary>
        /// <remarks>
        /// den Spy-Modus einschalten.
        /// </remarks>
        public void StartEventReceiving() {
            // Sets up in this order: the LED list unit, then a fresh handler subscribed on every
            // port with signal-only spy mode. Next, two identical entries are sent per port with
            // twice set; this loop is bounded by the port container's count. Then each coupler is
            // prepared, skipping failures, the identify sequence runs on every port, and last the
            // timer starts, whose first tick runs at once.
            try {
                if (parent != null) {
                    parent.Check();
                    this.ledList.daliUnit = parent.DaliUnit;
                    
                    eventHandler = new ReceiveDaliItemEventHandler(this.ReceiveDaliItem);
                    parent.DaliUnit.daliUnitProperties.SpyOnlySignal();
                    foreach (DaliPort item in parent.DaliUnit.daliPortContainer.container) {
                        item.OnReceiveDaliItem += eventHandler;
                    }
                    
                    daliCmdEntry dce;
                    List<daliCmdEntry> lstDlcmd = new List<daliCmdEntry>();
                    
                    // Abfragezyklus auf maximal für Kuppler stellen
                    for (int port = 0; port < parent.DaliUnit.daliPortContainer.Count; ++port) {
                        lstDlcmd.Clear();
                        
                        lstDlcmd.Add(dce = new daliCmdEntry(
                                        (byte)254,
                                        (byte)192,
                                        (byte)42,
                                        SendMode.Send2Address,
                                        (byte)port,
                                        true));
                        
                        lstDlcmd.Add(dce = new daliCmdEntry(
                                        (byte)254,
                                        (byte)192,
                                        (byte)42,
                                        SendMode.Send2Address,
                                        (byte)port,
                                        true));
                        
                        Global.data.SendDaliCmdLst(lstDlcmd, port, true, parent.DaliUnit);
                    }
                    
                    foreach (unit unitCu in parent.Cfg.unitList.Units) {
                        try {
                            parent.Cfg.CouplerSet4Identify(unitCu, parent.DaliUnit);
                        } catch {
                        }
                    }
                    
                    this.IdentifyInit();
                    
                    // Timer starten
                    this.TimerStart();
                }
            } catch {
            }
        }
        
        #region Timer
        private void TimerStart() {
            // Stopping first keeps only one timer alive; calling TimerStart repeatedly restarts
            // the cycle instead of adding timers.
            this.TimerStop();
            
            this.timerIdentify = new System.Threading.Timer(
                        new TimerCallback(this.TimerIdentify), 
                        null, 
                        0, 
                        SyrovioIdentify.timerIdentifyTick);
        }
        
        private void TimerStop() {
            // Does nothing when no timer exists; the field is cleared so the next start creates a
            // fresh timer.
            if (this.timerIdentify != null) {
                this.timerIdentify.Dispose();
                this.timerIdentify = null;
            }
        }
        #endregion Timer
        
        /// <summary>
        /// Stores the bus level of the lamp with device.Id in device.Level; errors leave the device
        /// unchanged.
        /// </summary>
        public void ReadCurrentLevel(ISyrovioBallastStatus device) {
            try {
                if (parent != null) {
                    parent.Check();
                    device.Level = parent.Cfg.BallastLevelGet(device.Id, parent.DaliUnit);
                }
            } catch {
            }
        }
        
        /// <summary>
        /// Sends device.Level to the lamp with device.Id; failures are swallowed, so the caller
        /// gets no indication.
        /// </summary>
        public void SetLevel(ISyrovioBallastStatus device) {
            try {
                if (parent != null) {
                    parent.Check();
                    parent.Cfg.BallastLevelSet(device.Id, device.Level, parent.DaliUnit);
                }
            } catch {
            }
        }
        
        /// <summary>
        /// Sends the ballast identify commands on every port, then calls ProfessionalDisable;
        /// StopIdentify calls ProfessionalEnable to undo that second step.
        /// </summary>
        public void StartIdentify() {
            try {
                if (parent != null) {
                    parent.Check();
                    
                    this.IdentifyInitBallasts();
                    
                    parent.Cfg.ProfessionalDisable(parent.DaliUnit);
                }
            } catch {
            }
        }
        
        public void StopIdentify() {
            try {
                if (parent != null) {
                    parent.Check();
                    parent.Cfg.ProfessionalEnable(parent.DaliUnit);
                }
            } catch {
            }
        }
        
        #region Identify Ballasts
        /// <summary>
        /// For each of Const.Port_Amount ports, sends one list of three two-byte entries, the last
        /// two identical; parent must be set, which StartIdentify has already checked.
        /// </summary>
        private void IdentifyInitBallasts() {
            try {
                daliCmdEntry dce;
                List<daliCmdEntry> lstDlcmd = new List<daliCmdEntry>();
                
                for (int port = 0; port < Const.Port_Amount; ++port) {
                    lstDlcmd.Clear();
                    
                    lstDlcmd.Add(dce = new daliCmdEntry(
                        (byte)163,
                        (byte)1,
                        SendMode.None,
                        (byte)port));
                    
                    lstDlcmd.Add(dce = new daliCmdEntry(
                        (byte)254,
                        (byte)46,
                        SendMode.Send2Address,
                        (byte)port));
                    
                    lstDlcmd.Add(dce = new daliCmdEntry(
                        (byte)254,
                        (byte)46,
                        SendMode.Send2Address,
                        (byte)port));
                    
                    Global.data.SendDaliCmdLst(lstDlcmd, port, true, parent.DaliUnit);
                }
            } catch {
            }
        }
        #endregion
        
        /// <summary>
        /// Sends three three-byte entries to each port, the first two identical, then stamps
        /// startPhysicalSelection with the current time so the 13-minute test in TimerIdentify
        /// starts counting from here.
        /// </summary>
        private void IdentifyInit() {
            try {
                daliCmdEntry dce;
                List<daliCmdEntry> lstDlcmd = new List<daliCmdEntry>();
                
                for (int port = 0; port < Const.Port_Amount; ++port) {
                    lstDlcmd.Clear();
                    
                    lstDlcmd.Add(dce = new daliCmdEntry(
                        (byte)165,
                        (byte)0xff,
                        (byte)0x00,
                        SendMode.None,
                        (byte)port));
                    
                    lstDlcmd.Add(dce = new daliCmdEntry(
                        (byte)165,
                        (byte)0xff,
                        (byte)0x00,
                        SendMode.None,
                        (byte)port));
                    
                    lstDlcmd.Add(dce = new daliCmdEntry(
                        (byte)189,
                        (byte)0xff,
                        (byte)0x00,
                        SendMode.None,
                        (byte)port));
                    
                    Global.data.SendDaliCmdLst(lstDlcmd, port, true, parent.DaliUnit);
                }
                
                this.startPhysicalSelection = DateTime.Now;
            } catch {
            }
        }
        
        /// <summary>
        /// Sends the single entry marked Terminate to each port and resets startPhysicalSelection
        /// to MinValue, the state meaning no selection is running.
        /// </summary>
        private void IdentifyTerminate() {
            try {
                daliCmdEntry dce;
                List<daliCmdEntry> lstDlcmd = new List<daliCmdEntry>();
                
                for (int port = 0; port < Const.Port_Amount; ++port) {
                    lstDlcmd.Clear();
                    
                    lstDlcmd.Add(dce = new daliCmdEntry(		// Terminate
                        (byte)161,
                        (byte)0xff,
                        (byte)0x00,
                        SendMode.None,
                        (byte)port));
                    
                    Global.data.SendDaliCmdLst(lstDlcmd, port, true, parent.DaliUnit);
                }
                
                startPhysicalSelection = DateTime.MinValue;
            } catch {
            }
        }
        
        /// <summary>
        /// Runs on each timer tick. For each port, newAdr is reset to 0xffff and invalid, then
        /// passed as the reply tag of a query whose answer is stored through
        /// Global.data.DlgValueSet. The check below sees only a reply already stored when
        /// SendDaliCmdLst returns.
        /// </summary>
        private void CheckPhysicalSelection() {
            try {
                daliCmdEntry dce;
                List<daliCmdEntry> lstDlcmd = new List<daliCmdEntry>();
                ValidUInt16 newAdr = new ValidUInt16();
                
                for (int port = 0; port < Const.Port_Amount; ++port) {
                    lstDlcmd.Clear();
                    
                    newAdr.Wert = 0xffff;
                    newAdr.Valid = false;
                    
                    lstDlcmd.Add(dce = new daliCmdEntry(
                        (byte)187,
                        (byte)0xff,
                        (byte)0x00,
                        SendMode.ValueAdd,
                        (byte)port,
                        new DaliSequenceReplyEventHandler(Global.data.DlgValueSet),
                        newAdr));
                    
                    Global.data.SendDaliCmdLst(lstDlcmd, port, true, parent.DaliUnit);
                    
                    // A valid reply other than 0xffff is shifted right by one to give the address;
                    // for example, a reply of 0x0A gives address 5. A coupler at that address on
                    // this port, channel 0, is reported as a Movement event. The follow-up entry
                    // is sent whether or not a coupler matched.
                    if ((newAdr.Valid == true) 
                                && (newAdr.Wert != 0xffff)) {
                        // Adresse gültig
                        newAdr.Wert >>= 1;
                        lstDlcmd.Clear();
                        
                        unit unitCu = parent.Cfg.CouplerGetByAddress(newAdr.Wert, port, 0);
                        if (unitCu != null) {
                            // AN der anderen als der eigentlichen Adresse gefunden -> Event
                            
                            SensorEventInfo item = new SensorEventInfo();
                            
                            item.Event = RenteLor.SensorEvent.Movement;
                            item.Address = unitCu.Address;
                            item.Port = unitCu.Port;
                            item.Id = unitCu.id;
                            
                            AddSensorEvent(item);
                        }
                        
                        lstDlcmd.Add(dce = new daliCmdEntry(
                            (byte)189,
                            (byte)0xff,
                            (byte)0x00,
                            SendMode.None,
                            (byte)port));
                        
                        Global.data.SendDaliCmdLst(lstDlcmd, port, true, parent.DaliUnit);
                    }
                }
                
                // Refreshed after every completed check, so during normal ticks the 13-minute test
                // in TimerIdentify stays false; an exception before this line leaves the old stamp
                // in place.
                startPhysicalSelection = DateTime.Now;
            } catch {
            }
        }
        
        private void TimerIdentify(object sender) {
            try {
                // With startPhysicalSelection at MinValue, after IdentifyTerminate or before any
                // IdentifyInit, the difference is huge and IdentifyInit runs. Otherwise it runs
                // only once more than 13 minutes have passed since the last stamp. The selection
                // check follows on every tick.
                if ((DateTime.Now - startPhysicalSelection).TotalMinutes > 13) {
                    this.IdentifyInit();
                }
                
                this.CheckPhysicalSelection();
            } catch {
            }
        }
    }
}
