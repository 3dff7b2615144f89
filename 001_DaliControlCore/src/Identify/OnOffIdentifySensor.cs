/*
 * Identifies a sensor by switching its LED on and off through one shared instance. The LED belongs
 * to the first child of the selected device, found through IdentifyUtils. StartBlink toggles the
 * LED on a background thread until the shared stop event is signaled or the controller reports an
 * error. On and Off stop any blink and then set the LED once. A reported error flags the child as
 * failed and disabled, shows a help message and raises the abort event. InitDeviceList must run
 * before devices can be chosen.
 */
namespace DaliControl.Core.Identify
{
    using DaliControl.Core.Devices;
    using DaliControl.Core.Repository;
    using DaliControl.Core.CommandInfrastructure;
    using RenteLor;
    using System;
    using System.Linq;
    using System.Threading;

    /// <summary>
    /// This class is used as a provider for OnOff discreet identification.
    /// It represents the backend logic and can be accessed via property
    /// Instance which returns a static instance.
    /// </summary>
    public class OnOffIdentifySensor : OnOffIdentfication
    {
        /// <summary>
        /// Created on first access to Instance and kept for the life of the process.
        /// </summary>
        private static OnOffIdentifySensor _instance;

        /// <summary>
        /// Starts Sensoridentification        
        /// </summary>
        public override void StartBlink()
        {
            // Blinking needs a selection, a controller and a started identification; otherwise
            // nothing happens.
            if (_selectedDevice == null || this._ISyrovioControllerDevice == null || !_isStarted)
                return;

            if (_thread != null && _thread.IsAlive)
                StopBlink();

            _thread = new Thread(
                delegate()
                {
                    Thread.CurrentThread.Name = "OnOffIdentifySensorThread";
                    
                    try
                    {
                        // The LED is driven on the first child of the selection, not on the
                        // selection itself. If there is no child, the loop is skipped and the
                        // thread ends.
                        DaliDevice currentDevice = IdentifyUtils.GetFirstChild(SelectedDevice);
                        // True first, so the LED is switched on at once and then alternates off,
                        // on, off every interval.
                        bool value = true;

                        while (currentDevice != null)
                        {
                            // Created with Ok; SetSensorLed reports a failure by changing this
                            // object's Error, which is checked next.
                            ISyrovioSensorStatus currentSensorValue = new SyrovioSensorStatus(currentDevice.SolrodorId,
                                                                          value, SolrodorSensorError.NoError);

                            _ISyrovioControllerDevice.Identify.SetSensorLed(currentSensorValue);

                            if (currentSensorValue.Error != SolrodorSensorError.NoError)
                            {
                                // The child is marked as failed and disabled before the exception
                                // leaves the loop, so the catch below only has to report it.
                                currentDevice.GetDeviceState().Error_General = true;
                                currentDevice.GetDeviceState().Disabled = true;
                                throw new AlnoRa(string.Format("SensorId={0},SolrodorSensorError={1}", currentDevice.SolrodorId, currentSensorValue.Error.ToString()),
                                                                                FormatErrorMsg(currentSensorValue.Error),
                                                                                "SolrodorSensorErrorHelpId");
                            }
                           
                            // A successful LED change clears any earlier error flag and refreshes
                            // listeners.
                            currentDevice.GetDeviceState().Error_General = false;
                            RaiseRefreshEvent();
                            value = !value;

                            // A signaled stop event makes WaitOne return true and ends the loop. A
                            // timeout after the current _blinkInterval toggles again, and an
                            // interval changed between passes is used at the next wait.
                            _isBlinking = !_stopedEvent.WaitOne(Thread.VolatileRead(ref _blinkInterval));
                            if (!_isBlinking)
                            {
                                return;
                            }
                        }
                    }
                    catch (ThreadAbortException)
                    {
                    }
                    catch (AlnoRa ex)
                    {
                        // Controller errors are logged, shown with their help id, and end
                        // identification through the abort event.
                        Log.Logger.SLog(ex.Message, ex);
                        CommandManager.Instance.Environment.HelpMessage(ex.UserMessage, null, ex.HelpId);
                        RaiseAbortEvent();
                    }
                    catch (Exception ex)
                    {
                        // Unexpected failures are logged and also end identification.
                        Log.Logger.SLog(ex.Message, ex);  
                        RaiseAbortEvent();
                    }
                    // Marks the thread as finished after an error; the stop path has already
                    // returned with the flag false.
                    _isBlinking = false;
                });
            // Set before Start, so a thread that fails immediately cannot have its final false
            // replaced by this true.
            _isBlinking = true;
            _thread.Start();
        }

        /// <summary>
        /// Turns Sensor On
        /// </summary>
        public override void On()
        {
            // Works only with a selection, a controller and an identification session that has
            // been started.
            if (_selectedDevice == null || this._ISyrovioControllerDevice == null || !_isStarted)
                return;

            // Ends any blink first, so the thread cannot switch the LED back after this call.
            StopBlink();

            try
            {
                // If GetFirstChild returns null, reading SolrodorId throws, and the general handler
                // below logs it and raises the abort event.
                DaliDevice currentDevice = IdentifyUtils.GetFirstChild(_selectedDevice);
                ISyrovioSensorStatus currentSensorValue = new SyrovioSensorStatus(currentDevice.SolrodorId,
                                                                              true, SolrodorSensorError.NoError);

                _ISyrovioControllerDevice.Identify.SetSensorLed(currentSensorValue);

                // The same error handling as the blink loop: flag, disable, then report through
                // the catch.
                if (currentSensorValue.Error != SolrodorSensorError.NoError)
                {
                    currentDevice.GetDeviceState().Error_General = true;
                    currentDevice.GetDeviceState().Disabled = true;
                    throw new AlnoRa(string.Format("SensorId={0},SolrodorSensorError={1}", currentDevice.SolrodorId, currentSensorValue.Error.ToString()),
                                                                FormatErrorMsg(currentSensorValue.Error),
                                                                "SolrodorSensorErrorHelpId");
                }

                // Success clears the error flag and refreshes the view.
                currentDevice.GetDeviceState().Error_General = false;
                RaiseRefreshEvent();
            }
            catch (AlnoRa ex)
            {
                Log.Logger.SLog(ex.Message, ex);
                CommandManager.Instance.Environment.HelpMessage(ex.UserMessage, null, ex.HelpId);
                RaiseAbortEvent();
            }
            catch (Exception ex)
            {
                // Any other failure is logged and also ends identification.
                Log.Logger.SLog(ex.Message, ex);  
                RaiseAbortEvent();
            }
        }

        /// <summary>
        /// Turns Sensor Off
        /// </summary>
        public override void Off()
        {
            if (_selectedDevice == null || this._ISyrovioControllerDevice == null || !_isStarted)
                return;

            StopBlink();

            try
            {
                DaliDevice currentDevice = IdentifyUtils.GetFirstChild(_selectedDevice);
                // Off switches the LED off with false on the same first child that On uses.
                ISyrovioSensorStatus currentSensorValue = new SyrovioSensorStatus(currentDevice.SolrodorId,
                                                                              false, SolrodorSensorError.NoError);

                _ISyrovioControllerDevice.Identify.SetSensorLed(currentSensorValue);

                if (currentSensorValue.Error != SolrodorSensorError.NoError)
                {
                    currentDevice.GetDeviceState().Error_General = true;
                    currentDevice.GetDeviceState().Disabled = true;
                    throw new AlnoRa(string.Format("SensorId={0},SolrodorSensorError={1}", currentDevice.SolrodorId, currentSensorValue.Error.ToString()),
                                                                FormatErrorMsg(currentSensorValue.Error),
                                                                "SolrodorSensorErrorHelpId");
                }

                // Clears the error flag after a successful switch-off and refreshes listeners.
                currentDevice.GetDeviceState().Error_General = false;
                RaiseRefreshEvent();
            }
            catch (AlnoRa ex)
            {
                Log.Logger.SLog(ex.Message, ex);
                CommandManager.Instance.Environment.HelpMessage(ex.UserMessage, null, ex.HelpId);
                RaiseAbortEvent();
            }
            catch (Exception ex)
            {
                Log.Logger.SLog(ex.Message, ex);  
                RaiseAbortEvent();
            }
        }

        /// <summary>
        /// Eventhandler for selection change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedChangedHandler(object sender, System.EventArgs e)
        {
            // A new selection means a different sensor, so the LED blink for the old one is
            // stopped.
            StopBlink();
        }

        /// <summary>
        /// private constructor
        /// </summary>
        private OnOffIdentifySensor()
            : base()
        {
            // Registered once for the single instance, so every later selection change stops
            // blinking.
            SelectedChangedEvent += new System.EventHandler(this.SelectedChangedHandler);                
        }

        /// <summary>
        /// Provides instance of identification if no object was created before.
        /// </summary>
        public static OnOffIdentifySensor Instance
        {
            get
            {
                // Built on first access and returned on every later call.
                if (_instance == null)
                    _instance = new OnOffIdentifySensor();
                return _instance;
            }
        }

        /// <summary>
        /// Initialises the provided device list.
        /// The provided device list will be filled with the currently possible Devices
        /// which can work properly on both discrete mode identification
        /// </summary>
        public static void InitDeviceList()
        {
            // Stores a deferred query that re-reads the repository whenever it is enumerated. It
            // keeps enabled, found DaliDevices whose template allows on/off sensor identification.
            Instance._baseDeviceList =
                RepositoryService.GetDeviceRepository().Cast<IDevice>()
                    .Select(device => new { device, dd = device as DaliDevice })
                    .Where(a => a.dd != null && !a.dd.Disabled && a.dd.DeviceFound && a.dd.VirtualDeviceTemplate.IdentMethodSensorsOnOff)
                    .Select(a => a.device);
            Instance.RaiseDeviceListChangedEvent();
            // Assigns the current selection back through the SelectedDevice setter after the list
            // has changed.
            Instance.SelectedDevice = Instance.SelectedDevice;
        }
    }
}
