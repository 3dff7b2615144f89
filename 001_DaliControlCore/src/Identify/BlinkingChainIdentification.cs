/*
 * Steps a single shared instance through the blinking-chain devices to identify them one at a
 * time. Start first drives every listed device to its identified or unidentified level. A worker
 * thread then picks one device, reads its current level, drives it to the selected option and
 * restores it when the selection moves on. The selection advances on a timer in automatic mode, or
 * through Next and Previous in manual mode. IndexSelected, the option fields and two
 * AutoResetEvents are shared between caller and worker. Stop while automatic only switches to
 * manual; a second Stop ends the run.
 */
using System;
using System.Linq;
using DaliControl.Core.Devices;
using RenteLor;
using System.Threading;

namespace DaliControl.Core.Identify
{
    public class BlinkingChainIdentification : MultiDeviceIdentification, IBlinkingChainIdentification
    {
        #region published values

        /// <summary>
        /// Unidentified and identified devices may take any option except Blink, because their
        /// setters ignore Blink; only the selected device can blink.
        /// </summary>
        private BallastLevelOption _unIdentifiedBallastsLevelOption = BallastLevelOption.Off;
        private BallastLevelOption _selectedBallastLevelOption = BallastLevelOption.Blink;
        private BallastLevelOption _identifiedBallastsLevelOption = BallastLevelOption.Level;

        /// <summary>
        /// Both intervals are held in milliseconds and exposed in whole seconds; BlinkInterval must
        /// not exceed ChangeInterval while the selected option is Blink.
        /// </summary>
        private int _blinkInterval = 2 * 1000;
        private int _changeInterval = 5 * 1000;
        /// <summary>
        /// Step direction for automatic mode; while automatic, Next and Previous set this direction
        /// instead of moving the index.
        /// </summary>
        private bool _autoDirectionForward = true;


        #endregion published values

        #region private values

        /// <summary>
        /// Levels are stored in the range produced by Percent2Dali and exposed in percent through
        /// Dali2Percent; unidentified and selected start at their zero defaults.
        /// </summary>
        private int _levelUnIdentified;
        private int _levelIdentified;
        private int _levelSelected;

        private int _indexSelected = 0;
        /// <summary>
        /// Written by Next, Previous and SetFilteredDeviceList on the caller's thread, and read and
        /// advanced by the worker, so every access goes through a volatile read or write.
        /// </summary>
        private int IndexSelected
        {
            get
            {
                return Thread.VolatileRead(ref _indexSelected);
            }
            set
            {
                Thread.VolatileWrite(ref _indexSelected, value);
            }
        }



        /// <summary>
        /// _stopedEvent is signalled by Stop to end the worker; _selectedChangedEvent is signalled
        /// by Next, Previous and a Start in manual mode. Their positions 0 and 1 in the WaitAny
        /// arrays tell the worker which one fired, and each resets itself after waking one wait.
        /// </summary>
        private AutoResetEvent _stopedEvent = new AutoResetEvent(false);
        private AutoResetEvent _selectedChangedEvent = new AutoResetEvent(false);

        private Thread _thread;

        private bool _isAutomatic;

        #endregion private values

        /// <summary>
        /// Identified devices default to 50 percent; the other levels keep their zero defaults.
        /// </summary>
        private BlinkingChainIdentification()
        {
            this._levelIdentified = Percent2Dali(50);
        }

        /// <summary>
        /// Rebuilding the filtered list can shrink it, so the selection returns to the first
        /// device.
        /// </summary>
        protected override void SetFilteredDeviceList()
        {
            base.SetFilteredDeviceList();
            this.IndexSelected = 0;
        }

        /// <summary>
        /// Leaves automatic mode before the base abort handling runs, so Stop and Start no longer
        /// treat the instance as automatic.
        /// </summary>
        protected override void RaiseAbortEvent()
        {
            this._isAutomatic = false;
            base.RaiseAbortEvent();
        }

        #region properties

        public BallastLevelOption UnIdentifiedBallastsLevelOption
        {
            get
            {
                return _unIdentifiedBallastsLevelOption;
            }
            set
            {
                // Blink is rejected silently here, and the previous option stays.
                if (value != BallastLevelOption.Blink)
                    this._unIdentifiedBallastsLevelOption = value;
            }
        }

        public BallastLevelOption IdentifiedBallastsLevelOption
        {
            get
            {
                return _identifiedBallastsLevelOption;
            }
            set
            {
                if (value != BallastLevelOption.Blink)
                    this._identifiedBallastsLevelOption = value;
            }
        }

        public BallastLevelOption SelectedBallastLevelOption
        {
            get
            {
                return _selectedBallastLevelOption;
            }
            set
            {
                this._selectedBallastLevelOption = value;
            }
        }



        /// <summary>
        /// Each level setter only stores a value while its matching option is Level, so the option
        /// has to be set first; otherwise the call is ignored.
        /// </summary>
        public int LevelSelected
        {
            get
            {
                return Dali2Percent(_levelSelected);
            }
            set
            {
                if (_selectedBallastLevelOption == BallastLevelOption.Level)
                    this._levelSelected = Percent2Dali(value);
            }
        }

        public int LevelIdentified
        {
            get
            {
                return Dali2Percent(_levelIdentified);
            }
            set
            {
                if (_identifiedBallastsLevelOption == BallastLevelOption.Level)
                    this._levelIdentified = Percent2Dali(value);
            }
        }

        public int LevelUnIdentified
        {
            get
            {
                return Dali2Percent(_levelUnIdentified);
            }
            set
            {
                if (_unIdentifiedBallastsLevelOption == BallastLevelOption.Level)
                    this._levelUnIdentified = Percent2Dali(value);
            }
        }



        /// <summary>
        /// in seconds
        /// </summary>
        public int BlinkInterval
        {
            get
            {
                return this._blinkInterval / 1000;
            }
            set
            {
                // Accepted only when the selected option is Blink and the new blink period fits
                // within the change period. With a 5 s change interval, 6 is ignored and 3 is
                // stored as 3000 ms.
                if (value * 1000 <= _changeInterval
                    && _selectedBallastLevelOption == BallastLevelOption.Blink)
                    this._blinkInterval = value * 1000;
            }
        }

        /// <summary>
        /// in seconds
        /// </summary>
        public int ChangeInterval
        {
            get
            {
                return this._changeInterval / 1000;
            }
            set
            {
                // Accepted when it is at least the blink period, or when the selected device is
                // not blinking. With a 2 s blink interval, a value of 1 is rejected only while
                // blinking.
                if (value * 1000 >= this._blinkInterval
                    || _selectedBallastLevelOption != BallastLevelOption.Blink)
                    this._changeInterval = value * 1000;
            }
        }





        public bool IsAutomatic
        {
            get
            {
                return _isAutomatic;
            }
        }

        public bool AutoDirectionForward
        {
            get
            {
                return _autoDirectionForward;
            }
            set
            {
                _autoDirectionForward = value;
            }
        }
        #endregion properties


        #region methods

        /// <summary>
        /// Selector by hand
        /// </summary>
        public void Next()
        {
            // Ignored before Start. In manual mode the index wraps from the last device to 0; in
            // automatic mode only the direction changes, and the worker takes the step itself when
            // woken.
            if (!this._isStarted)
                return;
            if (!this._isAutomatic)
            {
                if (++this.IndexSelected >= this.CurrentDeviceList.Count())
                    this.IndexSelected = 0;
            }
            else
            {
                this._autoDirectionForward = true;
            }

            // Wakes the worker. In manual mode it reselects at the new index; in automatic mode it
            // advances one step in the new direction.
            this._selectedChangedEvent.Set();

        }

        /// <summary>
        /// Selector by hand
        /// </summary>
        public void Previous()
        {
            if (!this._isStarted)
                return;
            if (!this._isAutomatic)
            {
                if (--this.IndexSelected < 0)
                    this.IndexSelected = this.CurrentDeviceList.Count() - 1;
            }
            else
            {
                this._autoDirectionForward = false;
            }

            this._selectedChangedEvent.Set();

        }

        /// <summary>
        /// Start with selector by time
        /// </summary>
        public override void Start()
        {
            // Without devices or a controller nothing can be identified, so a running session is
            // stopped instead.
            if (this.CurrentDeviceList == null || this.CurrentDeviceList.Count() == 0 || this._ISyrovioControllerDevice == null)
            {
                if (this._isStarted)
                    this.Stop();
                return;
            }

            if (this._isStarted && this._isAutomatic)
                return;

            // Already running by hand: switch to automatic and wake the worker, which then
            // advances one step at once.
            if (this._isStarted && !this._isAutomatic)
            {
                this._isAutomatic = true;
                this._selectedChangedEvent.Set();
                return;
            }

            try
            {
                // StartIdentify runs first, so if it throws none of the started flags are set and
                // the catch raises the abort event.
                this._ISyrovioControllerDevice.Identify.StartIdentify();

                this.SetFilteredDeviceList();
                this._isAutomatic = true;
                this._isStarted = true;
                // Signals left from an earlier run are cleared so the new worker does not exit or
                // skip at its first wait.
                _stopedEvent.Reset();
                _selectedChangedEvent.Reset();
                _thread = this.CreateThread();
                _thread.Start();
            }
            catch (AlnoRa e)
            {
                // Errors that carry a user message and help id are shown to the user; every
                // failure raises the abort event.
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\Identify\BlinkingChain.cs", 563, "", e, e.Message);
                CommandInfrastructure.CommandManager.Instance.Environment.HelpMessage(e.UserMessage, null, e.HelpId);
                this.RaiseAbortEvent();
            }
            catch (Exception e)
            {
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\Identify\BlinkingChain.cs", 570, "", e, e.Message);
                this.RaiseAbortEvent();
            }

        }

        /// <summary>
        /// Stop with selector by time
        /// </summary>
        public override void Stop()
        {
            if (!_isStarted)
                return;

            // While automatic, Stop only drops back to manual mode and leaves the worker running
            // on the current device. A second Stop ends the session, which StopAll relies on.
            if (_isAutomatic)
            {
                this._isAutomatic = false;
                return;
            }


            try
            {
                // Clearing _isStarted ends the worker's loops, and the event wakes it from its
                // wait so it restores the last device's level and exits.
                this._isStarted = false;

                this._stopedEvent.Set();
                this.SelectedDevice = null;
                this._ISyrovioControllerDevice.Identify.StopIdentify();
            }
            catch (AlnoRa e)
            {
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\Identify\BlinkingChain.cs", 599, "", e, e.Message);
                CommandInfrastructure.CommandManager.Instance.Environment.HelpMessage(e.UserMessage, null, e.HelpId);
                this.RaiseAbortEvent();
            }
            catch (Exception e)
            {
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\Identify\BlinkingChain.cs", 606, "", e, e.Message);
                this.RaiseAbortEvent();
            }


        }

        #endregion methods

        #region helper methods

        /// <summary>
        /// Turns an option into a bus level for device dd, with -1 meaning leave the level as it is
        /// (Unchanged or an unknown option). Level clamps the user level to the device range: with
        /// min 10 and max 200, 5 gives 10 and 250 gives 200. Blink yields the max level, which is
        /// the starting point before BlinkLoop alternates.
        /// </summary>
        private int GetLevel(DaliDevice dd, BallastLevelOption levelOption, int userLevel)
        {
            switch (levelOption)
            {
                case BallastLevelOption.Unchanged: return -1;

                case BallastLevelOption.Off: return 0;

                case BallastLevelOption.Level:
                    int minLevel = GetMinLevel(dd);
                    int maxLevel = GetMaxLevel(dd);
                    return Math.Min(Math.Max(userLevel, minLevel), maxLevel);

                case BallastLevelOption.MinLevel:
                    return GetMinLevel(dd);

                case BallastLevelOption.MaxLevel:
                case BallastLevelOption.Blink:
                    return GetMaxLevel(dd);

                default:
                    return -1;
            }

        }

        /// <summary>
        /// Alternates dd between its min and max levels every blink period until an event fires or,
        /// in automatic mode, the change period runs out. Returns 0 for stop, 1 for a selection
        /// change and WaitTimeout when it is time to advance. With blink 2000 and change 5000 the
        /// waits are 2000, 2000 and 1000 ms, and the remaining time goes 3000, 1000, then -1000. It
        /// therefore returns after 5000 ms, having made two level changes.
        /// </summary>
        private int BlinkLoop(DaliDevice dd)
        {
            // The device starts at its max level, so the first toggle goes to min.
            bool minimum = true;
            // A local copy counts down the time left on this device; each call starts from the
            // full change period again.
            int changeInterval = this._changeInterval;
            while (true)
            {
                WaitHandle[] waitHandles = { this._stopedEvent, this._selectedChangedEvent };
                int kindOfExit = WaitHandle.WaitAny(waitHandles, Math.Min(this._blinkInterval, changeInterval));
                if (kindOfExit != WaitHandle.WaitTimeout)
                {//stoped or changed
                    return kindOfExit;
                }

                // In manual mode nothing is subtracted, so blinking continues until an event
                // fires.
                if (this._isAutomatic)
                {
                    changeInterval -= this._blinkInterval;
                    if (changeInterval < 0)
                        return WaitHandle.WaitTimeout; //change
                }

                int level = 0;
                if (minimum)
                    level = GetMinLevel(dd);
                else
                    level = GetMaxLevel(dd);
                var ballastStatus = new SyrovioBallastStatus(dd.SolrodorId, level, SolrodorBallastError.NoError);
                _ISyrovioControllerDevice.Identify.SetLevel(ballastStatus);
                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, @"DaliControl.Core\Identify\BlinkingChain.cs", 115, "BlinkingChainIdentification", "SetLevel", ballastStatus);

                // A failed SetLevel marks the device as errored and disabled and throws, which
                // ends the worker through its AlnoRa handler.
                if (ballastStatus.Error != SolrodorBallastError.NoError)
                {
                    dd.GetDeviceState().Error_General = true;
                    dd.GetDeviceState().Disabled = true;
                    throw new AlnoRa("BallastId=" + dd.SolrodorId + ",SolrodorBallastError=" + ballastStatus.Error.ToString(),
                                             FormatErrorMsg(ballastStatus.Error),
                                             "SolrodorBallastErrorHelpId");
                }

                dd.GetDeviceState().Error_General = false;

                minimum = !minimum; ;

            }
        }

        /// <summary>
        /// Restores dd when the selection leaves it. Identified devices get their identified option
        /// and the others their unidentified option. When that option yields -1, the level read
        /// before selection (lastLevel) is written back, and nothing when none was read (-1).
        /// </summary>
        private void SetLastLevel(DaliDevice dd, int lastLevel)
        {
            int level;
            if (dd.Identified)
                level = GetLevel(dd, this._identifiedBallastsLevelOption, this._levelIdentified);
            else
                level = GetLevel(dd, this._unIdentifiedBallastsLevelOption, this._levelUnIdentified);

            // Uses the configured level unless it is the -1 Unchanged sentinel.
            if (level != -1 && level != lastLevel)
                lastLevel = level;
            if (lastLevel == -1)
                return;

            var ballastStatus = new SyrovioBallastStatus(dd.SolrodorId, lastLevel, SolrodorBallastError.NoError);
            _ISyrovioControllerDevice.Identify.SetLevel(ballastStatus);
            Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, @"DaliControl.Core\Identify\BlinkingChain.cs", 157, "BlinkingChainIdentification", "SetLevel", ballastStatus);
            if (ballastStatus.Error != SolrodorBallastError.NoError)
            {
                dd.GetDeviceState().Error_General = true;
                dd.GetDeviceState().Disabled = true;
                throw new AlnoRa("BallastId=" + dd.SolrodorId + ",SolrodorBallastError=" + ballastStatus.Error.ToString(),
                                         FormatErrorMsg(ballastStatus.Error),
                                         "SolrodorBallastErrorHelpId");
            }

            dd.GetDeviceState().Error_General = false;
        }


        /// <summary>
        /// Builds the worker that runs one identification session but does not start it; Start does
        /// that.
        /// </summary>
        private Thread CreateThread()
        {
            var t = new Thread(() =>
            {
                Thread.CurrentThread.Name = "BlinkingChainIdentificationThread";
                // Failures anywhere in the session reach the handlers below. A thread abort ends
                // quietly; other failures are logged and raise the abort event, and AlnoRa
                // also show their help message.
                try
                {
                    if (this.CurrentDeviceList.Count() == 0)
                        return;

                    DaliDevice ballast = null;

                    int idxOld;
                    // First pass: every device is set to its identified or unidentified level,
                    // skipping Unchanged, and the pass stops early if Stop runs meanwhile.
                    for (idxOld = 0; idxOld < this.CurrentDeviceList.Count() && this._isStarted; idxOld++)
                    {
                        ballast = this.CurrentDeviceList.ElementAt(idxOld) as DaliDevice;
                        int level;
                        if (ballast.Identified)
                            level = GetLevel(ballast, this._identifiedBallastsLevelOption, this._levelIdentified);
                        else
                            level = GetLevel(ballast, this._unIdentifiedBallastsLevelOption, this._levelUnIdentified);
                        if (level != -1)
                        {
                            var ballastStatus = new SyrovioBallastStatus(ballast.SolrodorId, level, SolrodorBallastError.NoError);
                            _ISyrovioControllerDevice.Identify.SetLevel(ballastStatus);
                            Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, @"DaliControl.Core\Identify\BlinkingChain.cs", 205, "BlinkingChainIdentification", "SetLevel", ballastStatus);
                            if (ballastStatus.Error != SolrodorBallastError.NoError)
                            {
                                ballast.GetDeviceState().Error_General = true;
                                ballast.GetDeviceState().Disabled = true;
                                throw new AlnoRa("BallastId=" + ballast.SolrodorId + ",SolrodorBallastError=" + ballastStatus.Error.ToString(),
                                                        FormatErrorMsg(ballastStatus.Error),
                                                        "SolrodorBallastErrorHelpId");
                            }

                            ballast.GetDeviceState().Error_General = false;
                        }
                    }

                    //refresh
                    this.RaiseRefreshEvent();

                    // ballast holds the previous selection and actualLevel its level as read
                    // before selection, so each pass of the loop can restore it first.
                    ballast = null;
                    int actualLevel = 0;
                    while (this._isStarted)
                    {

                        if (ballast != null)
                            this.SetLastLevel(ballast, actualLevel);

                        // The list may have changed since the last pass, so an out-of-range index
                        // restarts at 0; an empty list clears the selection and ends the worker.
                        if (this.IndexSelected >= CurrentDeviceList.Count())
                            this.IndexSelected = 0;

                        if (this.CurrentDeviceList.Count() == 0)
                        {
                            this.SelectedDevice = null;
                            return;
                        }


                        ballast = this.CurrentDeviceList.ElementAt(this.IndexSelected) as DaliDevice;
                        this.SelectedDevice = ballast;
                        var selectedLevel = this.GetLevel(ballast, this._selectedBallastLevelOption, this._levelSelected);
                        // For every option except Unchanged, the current level is read before it
                        // is overwritten, so it can be restored later; Unchanged leaves -1.
                        if (this._selectedBallastLevelOption != BallastLevelOption.Unchanged)
                        {
                            var ballastStatus = new SyrovioBallastStatus(ballast.SolrodorId, 0, SolrodorBallastError.NoError);
                            _ISyrovioControllerDevice.Identify.ReadCurrentLevel(ballastStatus);
                            
                            if (ballastStatus.Error != SolrodorBallastError.NoError)
                            {
                                ballast.GetDeviceState().Error_General = true;
                                ballast.GetDeviceState().Disabled = true;

                                throw new AlnoRa("BallastId=" + ballast.SolrodorId + ",SolrodorBallastError=" + ballastStatus.Error.ToString(),
                                                        FormatErrorMsg(ballastStatus.Error),
                                                        "SolrodorBallastErrorHelpId");
                            }

                            ballast.GetDeviceState().Error_General = false;

                            actualLevel = ballastStatus.Level;
                            if (ballastStatus.Error == SolrodorBallastError.NoError)
                            {
                                ballastStatus.Level = selectedLevel;
                                _ISyrovioControllerDevice.Identify.SetLevel(ballastStatus);
                                Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Info, @"DaliControl.Core\Identify\BlinkingChain.cs", 274, "BlinkingChainIdentification", "SetLevel", ballastStatus);
                            }
                        }
                        else
                            actualLevel = -1;

                        int kindOfExit;
                        // Blink alternates inside BlinkLoop. Other options just wait, using the
                        // change period as the timeout when automatic and no timeout by hand.
                        if (this._selectedBallastLevelOption == BallastLevelOption.Blink)
                            kindOfExit = this.BlinkLoop(ballast);
                        else
                        {
                            WaitHandle[] waitHandles = { this._stopedEvent, this._selectedChangedEvent };
                            if (this._isAutomatic)
                                kindOfExit = WaitHandle.WaitAny(waitHandles, this._changeInterval);
                            else
                                kindOfExit = WaitHandle.WaitAny(waitHandles);
                        }

                        switch (kindOfExit)
                        {
                            // Stop: restore the device and end the thread.
                            case 0://_stopedEvent
                                this.SetLastLevel(ballast, actualLevel);
                                return;

                            case WaitHandle.WaitTimeout:
                                break;

                            // By hand, Next or Previous has already moved the index, so the loop
                            // reselects directly; in automatic mode it falls through to a step in
                            // the current direction.
                            case 1://_selectedChangedEvent
                                if (!this._isAutomatic)
                                    continue;
                                break;
                        }

                        // Steps once in the current direction, wrapping at both ends; in manual
                        // mode the index is left as it is.
                        if (this._isAutomatic)
                        {
                            if (this._autoDirectionForward)
                            {
                                if (++this.IndexSelected >= this.CurrentDeviceList.Count())
                                    this.IndexSelected = 0;
                            }
                            else
                            {
                                if (--this.IndexSelected < 0)
                                    this.IndexSelected = this.CurrentDeviceList.Count() - 1;
                            }
                        }


                    }

                    this.RaiseRefreshEvent();
                    
                }
                catch (ThreadAbortException)
                {

                }
                catch (AlnoRa e)
                {
                    Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\Identify\BlinkingChain.cs", 340, "", e, e.Message);
                    CommandInfrastructure.CommandManager.Instance.Environment.HelpMessage(e.UserMessage, null, e.HelpId);
                    this.RaiseAbortEvent();
                }
                catch (Exception e)
                {
                    Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Error, @"DaliControl.Core\Identify\BlinkingChain.cs", 348, "", e, e.Message);
                    this.RaiseAbortEvent();
                }

            }
            );

            return t;
        }
        #endregion helper methods

        #region static methods / singleton


        /// <summary>
        /// Created on first access to Instance.
        /// </summary>
        private static BlinkingChainIdentification _instance;
        public static BlinkingChainIdentification Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BlinkingChainIdentification();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Skipped while running so the worker's list is not replaced under it. The query keeps
        /// only DaliDevices that are enabled and found and whose template allows the blinking-chain
        /// method. Being a deferred LINQ query, it is evaluated each time it is enumerated, not
        /// here.
        /// </summary>
        public static void InitDeviceList()
        {
            if (Instance.IsStarted)
                return;
            Instance._baseDeviceList = from device in Repository.RepositoryService.GetDeviceRepository().Cast<IDevice>()
                                       select new { device, dd = device as DaliDevice } into a
                                       where a.dd != null && !a.dd.Disabled && a.dd.DeviceFound && a.dd.VirtualDeviceTemplate.IdentMethodBlinkingChain
                                       select a.device;
            Instance.SetFilteredDeviceList();
        }



        #endregion static methods / singleton
    }
}
