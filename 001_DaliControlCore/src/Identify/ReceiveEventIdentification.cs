/*
 * Runs an identification session in which the user picks out a DALI device by making it send a
 * sensor event, such as a button press, to the controller. Start opens the session on the
 * controller. StartReceiving subscribes SensorEventHandler and switches event receiving on.
 * StopReceiving and Stop undo these steps in reverse order, and these last three run their
 * controller calls on short worker threads that raise StartStopReceiveThreadFinished when done.
 * Incoming events are filtered by port and allowed event code, then matched by SolrodorId against
 * the current device list, and the match becomes SelectedDevice. Any failure is logged, sometimes
 * shown to the user as a help message, and ends in RaiseAbortEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Log;
using RenteLor;
using DaliControl.Core.Devices;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Repository;

namespace DaliControl.Core.Identify
{
    /// <summary>
    /// Subclasses fill _listOfAllowedEvents in their constructors; the session flag _isStarted, the
    /// device lists, SelectedDevice and the refresh and abort events are inherited.
    /// </summary>
    public class ReceiveEventIdentification : MultiDeviceIdentification, IReceiveEventIdentification
    {
        /// <summary>
        /// Set only after the controller has accepted StartEventReceiving and cleared after
        /// StopEventReceiving, so StartReceiving and StopReceiving each run only in the matching
        /// state.
        /// </summary>
        protected bool _isReceiving = false;
        /// <summary>
        /// Each thread field only keeps the latest worker; every call creates a new thread, and
        /// nothing here joins it.
        /// </summary>
        protected Thread _startEventReceiveThread;
        protected Thread _stopEventReceiveThread;
        protected Thread _stopThread;

        /// <summary>
        /// -1 equals AllowAllSensorEvents, so by default any event in _listOfAllowedEvents is
        /// accepted.
        /// </summary>
        protected int _allowedSensorEvent = -1;       // the device can send any event, we accept what is configured
        /// <summary>
        /// Event codes a subclass accepts; it starts empty, so without additions every event is
        /// rejected.
        /// </summary>
        protected HashSet<int> _listOfAllowedEvents = new HashSet<int>();

        /// <summary>
        /// Volatile because worker threads write it and callers read it through ThreadRunning.
        /// </summary>
        protected volatile bool _threadRunning = false;     // is true as long as a thread is running; 
        /// <summary>
        /// Raised on the worker thread itself, with null event args.
        /// </summary>
        public event EventHandler StartStopReceiveThreadFinished;       // event is raised after the thread is finished

        public IEnumerable<int> ListOfAllowedEvents { get { return _listOfAllowedEvents; } }
        /// <summary>
        /// The setter ignores any value that is neither in _listOfAllowedEvents nor
        /// AllowAllSensorEvents; for example, with the list {3, 5}, setting 4 keeps the previous
        /// value.
        /// </summary>
        public int AllowedSensorEvent
        {
            get { return _allowedSensorEvent; }
            set
            {
                if (_listOfAllowedEvents.Contains(value) || value == AllowAllSensorEvents)
                    _allowedSensorEvent = value;
            }
        }

        /// <summary>
        /// this is the value for AllowedEvent which means that all allowed sensor events are accepted
        /// and not only a specific one
        /// </summary>
        /// <remarks>
        /// the value must be different from those values which are allowed
        /// as sensor event. 
        /// </remarks>
        public int AllowAllSensorEvents { get { return -1; } }
        
        /// <summary>
        /// indicates whether currently a device(s) is put into "receiving mode" or not
        /// </summary>
        public bool IsReceiving { get { return _isReceiving; } }

        /// <summary>
        /// indicates whether currently a thread is running in this class or not.
        /// </summary>
        public bool ThreadRunning { get { return _threadRunning; } }
      
        /// <summary>
        /// checks if the sensor event is one specified in the _listOfAllowedEvents or
        /// the general flag _allowAllSensorEvents is set
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        protected virtual bool IsValidEvent(SensorEvent e)
        {
            // With the -1 wildcard, any listed event passes; otherwise only the one chosen code
            // passes, even if other codes are listed.
            if (_allowedSensorEvent == AllowAllSensorEvents)
                return _listOfAllowedEvents.Contains((int)e);
            else
                return (int)e == _allowedSensorEvent;
        }

        /// <summary>
        /// Ends event receiving before the base abort handling runs. A failure in any step skips
        /// the rest of the try block but is only logged, so base.RaiseAbortEvent always runs.
        /// </summary>
        protected override void RaiseAbortEvent()
        {
            try
            {
                _ISyrovioControllerDevice.Identify.StopEventReceiving();
                _ISyrovioControllerDevice.Identify.SensorEvent -= new SensorEventDelegate(SensorEventHandler);
                _isReceiving = false;

            }
            catch (Exception ex)
            {
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 50u, "ReceiveEventIdentification", ex, "exception caught");
            }
            base.RaiseAbortEvent();

        }

        /// <summary>
        /// Runs for every event the controller reports while this handler is subscribed. A match
        /// sets SelectedDevice and triggers a GUI refresh, and any failure aborts the whole
        /// session.
        /// </summary>
        protected void SensorEventHandler(ISensorEventInfo info)
        {
            Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 58u, "ReceiveEventIdentification", "SensorEventHandler received Port({0}) Id({1}) Adr({2}) Event({3})",
                                    info.Port, info.Id, info.Address, info.Event);

            //if we search on all available ports then no special treatment is necessary
            if (SearchOnAllPorts == SearchOnPort || info.Port==SearchOnPort)
            {
                // This point is reached only by events from the searched port, or from any port
                // when SearchOnPort is the all-ports value.
                if (IsValidEvent(info.Event))
                {
                    try
                    {
                        // FirstOrDefault sets SelectedDevice to null when the id is not in the
                        // current list, which clears any earlier selection.
                        SelectedDevice = CurrentDeviceList.Where(device => (device as DaliDevice).SolrodorId == info.Id).FirstOrDefault();
                        if (SelectedDevice != null)
                        {
                            // The status starts with no error, so the check below sees only what
                            // SetSensorLed writes back into result.
                            ISyrovioSensorStatus result = new SyrovioSensorStatus(info.Id, false, SolrodorSensorError.NoError);
                            _ISyrovioControllerDevice.Identify.SetSensorLed(result);
                            if (result.Error != SolrodorSensorError.NoError)
                            {
                                // The device is marked failed and disabled before the throw, so it
                                // stays marked after the session aborts.
                                SelectedDevice.GetDeviceState().Error_General = true;
                                SelectedDevice.GetDeviceState().Disabled = true;
                                // The exception is thrown so the catch below handles it: it shows
                                // the user message and help id, then aborts.
                                throw new AlnoRa(String.Format("SensorId={0},SolrodorSensorError={1}", result.Id, result.Error.ToString()),
                                            FormatErrorMsg(result.Error), "SolrodorSensorErrorHelpId");
                            }

                            // Clears an error flag left by an earlier failed read of this device.
                            SelectedDevice.GetDeviceState().Error_General = false;
                            //if a device is found, the LED is switched off and the GUI refreshes the devices
                            RaiseRefreshEvent();
                        }


                        //if allowed event and not device in current list, device not found or init wrongly
                        IDevice repositoryDevice = RepositoryService.GetDeviceRepository().Where(dev => (dev as DaliDevice).SolrodorId == info.Id).FirstOrDefault();
                        // This check runs whether or not the device was in the current list. An
                        // allowed event from an id that the repository lacks, or from a device not
                        // marked found, is logged and reported but does not abort.
                        if (repositoryDevice == null || !repositoryDevice.DeviceFound)
                        {
                            Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 100u, "ReceiveEventIdentification", "Unknown Device id ({0}) event({1}) adr({2})",
                                                    info.Id, info.Event, info.Address);
                            CommandManager.Instance.Environment.HelpMessage("Event of unknown or unfound device received", "Internal error", "");
                        }

                    }
                    catch (AlnoRa ex)
                    {
                        Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 110u, "", ex, ex.Message);
                        // Controller-side errors carry user text and a help id, which are shown
                        // before the abort.
                        CommandManager.Instance.Environment.HelpMessage(ex.UserMessage, null, ex.HelpId);
                        RaiseAbortEvent();

                    }
                    catch (Exception ex)
                    {
                        // Any other failure is only logged before the abort.
                        Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 117u, "", ex, ex.Message);
                        RaiseAbortEvent();

                    }
                }
            }
        }

        /// <summary>
        /// Switches the LED of SelectedDevice on or off. It returns false only when that failed,
        /// and by then the failure has been reported and the session aborted. With no selected
        /// device nothing is sent and the result is true.
        /// </summary>
        public bool SetSensorLed(bool on)
        {
            if (SelectedDevice != null)
            {
                try
                {
                    DaliDevice device = SelectedDevice as DaliDevice;
                    // The controller reports failure through result.Error, not by throwing, so the
                    // code checks the error right after the call.
                    ISyrovioSensorStatus result = new SyrovioSensorStatus(device.SolrodorId, on, SolrodorSensorError.NoError);
                    _ISyrovioControllerDevice.Identify.SetSensorLed(result);
                    if (result.Error != SolrodorSensorError.NoError)
                    {
                        // The device is flagged before the throw, so the GUI shows it as failed
                        // after the abort.
                        device.GetDeviceState().Error_General = true;
                        device.GetDeviceState().Disabled = true;
                        throw new AlnoRa(String.Format("SensorId={0},SolrodorSensorError={1}", device.SolrodorId, result.Error.ToString()),
                                    FormatErrorMsg(result.Error), "SolrodorSensorErrorHelpId");
                    }

                    device.GetDeviceState().Error_General = false;
                    RaiseRefreshEvent();
                }
                catch (AlnoRa ex)
                {
                    Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 152u, "", ex, ex.Message);
                    CommandManager.Instance.Environment.HelpMessage(ex.UserMessage, null, ex.HelpId);
                    RaiseAbortEvent();
                    return false;
                }
                catch (Exception ex)
                {
                    Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 160u, "", ex, ex.Message);
                    RaiseAbortEvent();
                    return false;
                }
            }
            return true;

        }

        /// <summary>
        /// Needs a started session that is not yet receiving; in any other state the call does
        /// nothing.
        /// </summary>
        public void StartReceiving()
        {
            if (_isStarted && !_isReceiving)
            {

                // Switches the previous selection's LED off on the calling thread first. If that
                // fails, the session is already aborted, so no thread is started.
                if (!SetSensorLed(false))
                    return;


                // The controller calls run on a new thread so the caller is not blocked;
                // completion is signalled only through StartStopReceiveThreadFinished.
                _startEventReceiveThread = new Thread(new ThreadStart(() =>
                {

                    _threadRunning = true;

                    Thread.CurrentThread.Name = "StartEventReceiveThread";
                    // Clears the selection so that the next matching event decides it afresh.
                    SelectedDevice = null;

                    try       // for finally
                    {
                        try
                        {
                            // The handler is subscribed before receiving starts, so an event that
                            // arrives right after StartEventReceiving still finds it.
                            _ISyrovioControllerDevice.Identify.SensorEvent += SensorEventHandler;
                            _ISyrovioControllerDevice.Identify.StartEventReceiving();
                            // Set only after the controller accepted the request, so a failed
                            // start leaves _isReceiving false.
                            _isReceiving = true;
                            RaiseRefreshEvent();
                        }
                        catch (AlnoRa ex)
                        {
                            Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 195u, "", ex, ex.Message);
                            CommandManager.Instance.Environment.HelpMessage(ex.UserMessage, null, ex.HelpId);
                            RaiseAbortEvent();

                        }
                        catch (Exception ex)
                        {
                            Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 204u, "", ex, ex.Message);
                            RaiseAbortEvent();

                        }
                    }
                    finally     // raise it also if error occured 
                    {
                        // Raised in finally so listeners learn that the thread ended even after an
                        // error. It is raised before _threadRunning is cleared, so a handler that
                        // reads ThreadRunning still sees true.
                        if (StartStopReceiveThreadFinished != null)
                            StartStopReceiveThreadFinished(this, null);
                        _threadRunning = false;
                    }
                }));
                _startEventReceiveThread.Start();


            }
        }

        /// <summary>
        /// Needs a started session that is receiving; it ends receiving on a worker thread in the
        /// reverse order of StartReceiving.
        /// </summary>
        public void StopReceiving(object sender)
        {
            if (_isStarted && _isReceiving)
            {
                _stopEventReceiveThread = new Thread(new ThreadStart(() =>
                {
                    _threadRunning = true;
                    Thread.CurrentThread.Name = "StopEventReceiveThread";

                    try
                    {
                        try
                        {
                            // The controller stops before the handler is unsubscribed, so events
                            // that arrive until then are still handled.
                            _ISyrovioControllerDevice.Identify.StopEventReceiving();
                            _ISyrovioControllerDevice.Identify.SensorEvent -= SensorEventHandler;
                            _isReceiving = false;
                            RaiseRefreshEvent();
                        }
                        catch (AlnoRa ex)
                        {
                            Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 238u, "", ex, ex.Message);
                            CommandManager.Instance.Environment.HelpMessage(ex.UserMessage, null, ex.HelpId);

                            RaiseAbortEvent();

                        }
                        catch (Exception ex)
                        {
                            Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 247u, "", ex, ex.Message);
                            RaiseAbortEvent();

                        }
                    }
                    finally     // make it sure that event handler is raised
                    {
                        // Unlike the start thread, this thread clears _threadRunning before
                        // raising the finished event, so handlers already see false.
                        _threadRunning = false;
                        if (StartStopReceiveThreadFinished != null)
                            StartStopReceiveThreadFinished(this, null);
                    }
                }));
                _stopEventReceiveThread.Start();

                
            }

        }

        /// <summary>
        /// Opens an identification session on the controller. It does nothing when a session is
        /// already open, when the current device list is null or empty, or when no controller is
        /// set.
        /// </summary>
        public override void Start()
        {
            if (!_isStarted &&
                    CurrentDeviceList != null && CurrentDeviceList.Count() > 0 && _ISyrovioControllerDevice != null)
            {

                SelectedDevice = null;
                try
                {

                    // _isStarted is set only if StartIdentify returned without throwing.
                    _ISyrovioControllerDevice.Identify.StartIdentify();
                    _isStarted = true;
                    // A new session starts without receiving, so StartReceiving is the next step.
                    _isReceiving = false;
                    RaiseRefreshEvent();
                }
                catch (AlnoRa ex)
                {
                    Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 282u, "", ex, ex.Message);
                    CommandManager.Instance.Environment.HelpMessage(ex.UserMessage, null, ex.HelpId);
                    RaiseAbortEvent();

                }
                catch (Exception ex)
                {
                    Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 289u, "", ex, ex.Message);
                    RaiseAbortEvent();

                }

            }
        }

        /// <summary>
        /// Closes the session. It switches the LED off on the caller's thread, then on a worker
        /// thread stops receiving if needed and ends identification on the controller.
        /// </summary>
        public override void Stop()
        {
            if (_isStarted)
            {
                SetSensorLed(false);
                _stopThread = new Thread(new ThreadStart(
                () =>
                {
                    _threadRunning = true;
                    try
                    {
                        Thread.CurrentThread.Name = "StopThreadInReceiveEvent";
                        // Receiving is stopped before StopIdentify, the reverse of the order in
                        // which Start and StartReceiving set them up.
                        if (_isReceiving)
                        {
                            _ISyrovioControllerDevice.Identify.StopEventReceiving();
                            _ISyrovioControllerDevice.Identify.SensorEvent -= SensorEventHandler;
                            _isReceiving = false;
                        }

                        // Cleared before StopIdentify, so the session counts as closed even if
                        // that call throws.
                        _isStarted = false;

                        SelectedDevice = null;
                        _ISyrovioControllerDevice.Identify.StopIdentify();

                        RaiseRefreshEvent();
                    }
                    catch (AlnoRa ex)
                    {
                        CommandManager.Instance.Environment.HelpMessage(ex.UserMessage, null, ex.HelpId);
                        Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 324u, "", ex, ex.Message);
                        RaiseAbortEvent();

                    }
                    catch (Exception ex)
                    {
                        Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, "DaliControl.Core\\Identify\\ReceiveEvent.cs", 330u, "", ex, ex.Message);
                        RaiseAbortEvent();

                    }
                    finally
                    {
                        _threadRunning = false;
                        // This thread passes itself as the sender, whereas the other two threads
                        // pass this object.
                        if (StartStopReceiveThreadFinished != null)
                            StartStopReceiveThreadFinished(_stopThread, null);
                    }

                }));

                _stopThread.Start();
            }

        }

    }
}
