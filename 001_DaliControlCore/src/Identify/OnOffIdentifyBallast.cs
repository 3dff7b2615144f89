/*
 * Drives on/off identification of a selected lamp ballast through one shared instance. StartBlink
 * starts a background thread that switches the device between its maximum and minimum level. The
 * thread stops when the shared stop event is signaled or when a controller call fails. On and Off
 * first stop any blink and then set one fixed level. Every level change goes through the
 * controller's Identify interface. A reported error marks the device as failed and disabled, shows
 * a help message and raises the abort event. InitDeviceList fills the selectable devices, and any
 * selection change stops blinking.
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
    public class OnOffIdentifyBallast : OnOffIdentfication
    {
        /// <summary>
        /// Created on first access to Instance; the private constructor allows no other way to get
        /// an object.
        /// </summary>
        private static OnOffIdentifyBallast _instance;

        /// <summary>
        /// Starts Adressidentification
        /// </summary>
        public override void StartBlink()
        {
            // Without a selection or a controller there is nothing to drive, so no thread is
            // started and _isBlinking is left as it was.
            if (_selectedDevice == null || this._ISyrovioControllerDevice == null)
                return;

            if (_thread != null && _thread.IsAlive)
                StopBlink();

            _thread = new Thread(
                delegate()
                {
                    Thread.CurrentThread.Name = "OnOffIdentifyBallastThread";
                
                    try
                    {
                        // If the selection is not a DaliDevice, the cast gives null and the loop
                        // never runs, so the thread ends at once.
                        DaliDevice currentDevice = SelectedDevice as DaliDevice;
                        // False on the first pass, so the lamp starts at its maximum level and
                        // then goes max, min, max and so on, once per interval.
                        bool value = false;
                       

                        while (currentDevice != null)
                        {

                            int levelValue = 0;
                            if (value)
                                levelValue = GetMinLevel(currentDevice);
                            else
                                levelValue = GetMaxLevel(currentDevice);

                            // The status is created with Ok and its Error is read back after
                            // SetLevel, so the controller reports failure through this object, not
                            // through a return value.
                            ISyrovioBallastStatus currentDeviceLevel = new SyrovioBallastStatus(currentDevice.SolrodorId,
                                                                              levelValue, SolrodorBallastError.NoError);
                            _ISyrovioControllerDevice.Identify.SetLevel(currentDeviceLevel);
                            Log.Logger.SLogParameters("SetLevel", new object[] { currentDeviceLevel });

                            if (currentDeviceLevel.Error != SolrodorBallastError.NoError)
                            {
                                // The failing ballast is flagged and disabled before the throw, so
                                // when the catch below ends the blink, the device is already out
                                // of use.
                                currentDevice.GetDeviceState().Error_General = true;
                                currentDevice.GetDeviceState().Disabled = true;
                                throw new AlnoRa(string.Format("BallastId={0},SolrodorBallastError={1}", currentDevice.SolrodorId, currentDeviceLevel.Error.ToString()),
                                                                            FormatErrorMsg(currentDeviceLevel.Error),
                                                                            "SolrodorBallastErrorHelpId");
                            }
                           
                            // Clears an error left by an earlier failed attempt and tells
                            // listeners to redraw the device.
                            currentDevice.GetDeviceState().Error_General = false;
                            RaiseRefreshEvent();
                            value = !value;

                            // WaitOne returns true only when _stopedEvent is signaled, and that
                            // ends the loop. A timeout returns false and the next toggle follows.
                            // The interval is read again on each pass, so a new value takes effect
                            // at the next wait. For example, 500 ms gives two level changes a
                            // second.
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
                        // Controller errors reach the user with their help id, and the abort event
                        // ends identification.
                        Log.Logger.SLog(ex.Message, ex);
                        CommandManager.Instance.Environment.HelpMessage(ex.UserMessage, null, ex.HelpId);
                        RaiseAbortEvent();
                    }
                    catch (Exception ex)
                    {
                        // Any other failure is logged, then the abort event is raised.
                        Log.Logger.SLog(ex.Message, ex);  
                        RaiseAbortEvent();
                    }
                    // Reached after the error paths; the stop-event path has already returned with
                    // _isBlinking false.
                    _isBlinking = false;
                });
            // Set before Start, so a thread that fails at once cannot have its false value
            // overwritten afterwards.
            _isBlinking = true;
            _thread.Start();
        }

        /// <summary>
        /// Turns device on
        /// </summary>
        public override void On()
        {
            // Ignored unless a device is selected, a controller is connected and identification
            // has been started.
            if (_selectedDevice == null || this._ISyrovioControllerDevice == null || !_isStarted)
                return;

            // Stops the blink thread first, so it cannot change the level after the fixed level
            // below is set.
            StopBlink();

            try
            {
                DaliDevice currentDevice = _selectedDevice as DaliDevice;

                // Uses the same maximum level as the bright phase of the blink.
                int levelValue = GetMaxLevel(currentDevice);

                ISyrovioBallastStatus currentDeviceLevel = new SyrovioBallastStatus(currentDevice.SolrodorId,
                                                                levelValue, SolrodorBallastError.NoError);
                _ISyrovioControllerDevice.Identify.SetLevel(currentDeviceLevel);
                Log.Logger.SLogParameters("SetLevel", new object[] { currentDeviceLevel });

                if (currentDeviceLevel.Error != SolrodorBallastError.NoError)
                {
                    currentDevice.GetDeviceState().Error_General = true;
                    currentDevice.GetDeviceState().Disabled = true;
                    throw new AlnoRa(string.Format("BallastId={0},SolrodorBallastError={1}", currentDevice.SolrodorId, currentDeviceLevel.Error.ToString()),
                                                                FormatErrorMsg(currentDeviceLevel.Error),
                                                                "SolrodorBallastErrorHelpId");
                }

                // Success clears an earlier error flag and refreshes the view.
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
                // Other failures are only logged here.
                Log.Logger.SLog(ex.Message, ex);  
            }
        }

        /// <summary>
        /// Turns device off
        /// </summary>
        public override void Off()
        {
            if (_selectedDevice == null || this._ISyrovioControllerDevice == null || !_isStarted)
                return;

            StopBlink();

            try
            {
                DaliDevice currentDevice = _selectedDevice as DaliDevice;
                // Off sends level 0, not the GetMinLevel value that the blink alternates with.
                ISyrovioBallastStatus currentDeviceLevel = new SyrovioBallastStatus(currentDevice.SolrodorId,
                                                            0, SolrodorBallastError.NoError);

                _ISyrovioControllerDevice.Identify.SetLevel(currentDeviceLevel);
                Log.Logger.SLogParameters("SetLevel", new object[] { currentDeviceLevel });

                if (currentDeviceLevel.Error != SolrodorBallastError.NoError)
                {
                    currentDevice.GetDeviceState().Error_General = true;
                    currentDevice.GetDeviceState().Disabled = true;
                    throw new AlnoRa(string.Format("BallastId={0},SolrodorBallastError={1}", currentDevice.SolrodorId, currentDeviceLevel.Error.ToString()),
                                                                        FormatErrorMsg(currentDeviceLevel.Error),
                                                                        "SolrodorBallastErrorHelpId");
                }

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
            }
        }

        /// <summary>
        /// Eventhandler for selection change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SelectedChangedHandler(object sender, System.EventArgs e)
        {
            // A running blink belongs to the previous selection, so it is stopped when the
            // selection changes.
            StopBlink();
        }

        /// <summary>
        /// private constructor
        /// </summary>
        private OnOffIdentifyBallast()
            : base()
        {
            // Subscribing once here ties stopping the blink to every selection change for the
            // instance's whole life.
            SelectedChangedEvent += new System.EventHandler(this.SelectedChangedHandler);                
        }

        /// <summary>
        /// Provides instance of identification if no object was created before.
        /// </summary>
        public static OnOffIdentifyBallast Instance
        {
            get
            {
                // Built on first access and reused afterwards.
                if (_instance == null)
                    _instance = new OnOffIdentifyBallast();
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
            // Stores the deferred LINQ query, not a list, so the repository is read again on every
            // enumeration. It keeps only DaliDevices that are enabled and found and whose template
            // allows on/off actuator identification.
            Instance._baseDeviceList =
                RepositoryService.GetDeviceRepository().Cast<IDevice>()
                    .Select(device => new { device, dd = device as DaliDevice })
                    .Where(a => a.dd != null && !a.dd.Disabled && a.dd.DeviceFound && a.dd.VirtualDeviceTemplate.IdentMethodActuatorOnOff)
                    .Select(a => a.device);
            // Listeners are told about the new list first, then the current selection is assigned
            // back through the SelectedDevice setter.
            Instance.RaiseDeviceListChangedEvent();
            Instance.SelectedDevice = Instance.SelectedDevice;
        }
    }
}
