/*
 * Base for finding one physical device in a candidate list by halving the list. Part of the list
 * is lit, the installer reports whether the wanted device is on or off, and the index window
 * shrinks until one entry remains. Start lights the lower half, and each IsOn or IsOff answer
 * moves _firstIndex, _middleIndex and _lastIndex and has a worker thread from the subclass switch
 * the next ranges. The range fields are written before each thread starts and read by it, and
 * every new switch aborts the previous thread first. A single remaining entry becomes
 * SelectedDevice, and an empty window ends with a not-found message and the abort event.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using DaliControl.Core.CommandInfrastructure;
using RenteLor;
using DaliControl.Core.Devices;
using DaliControl.Core.Resources.Identify;

namespace DaliControl.Core.Identify
{
    public abstract class BinarySearchIdentfication : MultiDeviceIdentification, IBinarySearchIdentfication
    {
        /// <summary>
        /// Inclusive index ranges for the next worker thread. A range whose last index is below its
        /// first, such as 0 to -1, switches nothing.
        /// </summary>
        protected int _firstOn;
        protected int _lastOn;
        protected int _firstOff;
        protected int _lastOff;
        /// <summary>
        /// Current candidate window and its split point; indices from _firstIndex up to
        /// _middleIndex are the lit half.
        /// </summary>
        protected int _firstIndex;
        protected int _lastIndex;
        protected int _middleIndex;

        protected Thread _thread;

        protected abstract Thread CreateThread();

        /// <summary>
        /// While a search runs the filtered list is left as it is, so the stored indices keep
        /// pointing at the same devices.
        /// </summary>
        protected override void SetFilteredDeviceList()
        {
            if (!_isStarted)
                base.SetFilteredDeviceList();
        }

        /// <summary>
        /// Switch off GLs from FirstOff to LastOff
        /// </summary>
        /// <param name="firstOff"></param>
        /// <param name="lastOff"></param>
        protected virtual void SwitchRangeOff(int firstOff, int lastOff)
        {
            SwitchRange(0, -1, firstOff, lastOff);
        }

        /// <summary>
        /// Switch on GLs from FirstOn to LastOn
        /// </summary>
        /// <param name="firstOn"></param>
        /// <param name="lastOn"></param>
        protected virtual void SwitchRangeOn(int firstOn, int lastOn)
        {
            SwitchRange(firstOn, lastOn, 0, -1);
        }

        /// <summary>
        /// Switch on GLs from FirstOn to LastOn and off GLs from FirstOff to LastOff
        /// </summary>
        /// <param name="firstOn"></param>
        /// <param name="lastOn"></param>
        /// <param name="firstOff"></param>
        /// <param name="lastOff"></param>
        protected virtual void SwitchRange(int firstOn, int lastOn, int firstOff, int lastOff)
        {
            // The running worker is aborted and waited on for up to five seconds before the range
            // fields are overwritten. A failed join is only logged.
            if (_thread != null)
            {
                _thread.Abort();
                if (!_thread.Join(5000))
                    Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Identify\\BinarySearch.cs", 62, "BinarySearch", "Thread join failed, thread still running!");
            }

            _firstOn = firstOn;
            _lastOn = lastOn;
            _firstOff = firstOff;
            _lastOff = lastOff;
            _thread = CreateThread(); // Identify Ballast or Sensor
            _thread.Start();
        }
        private EventHandler OnOffFinishedEventHandler;
        public event EventHandler OnOffFinishedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { OnOffFinishedEventHandler += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { OnOffFinishedEventHandler -= value; }
        }
        /// <summary>
        /// Raised by the worker after both switching loops finish, with null event args.
        /// </summary>
        protected void RaiseOnOffFinishedEvent()
        {
            if (OnOffFinishedEventHandler != null)
                OnOffFinishedEventHandler(this, null);
        }

        #region IBallastIdentification Members

        public override void Start()
        {
            // Does nothing when a search is already running, when there are no candidates, or when
            // there is no controller device.
            if (_isStarted || CurrentDeviceList == null || CurrentDeviceList.Count() == 0 || _ISyrovioControllerDevice == null)
                return;
            try
            {
                _ISyrovioControllerDevice.Identify.StartIdentify();
                // Called before _isStarted is set, so the list is still rebuilt here and then held
                // for the rest of the search.
                SetFilteredDeviceList();

                _isStarted = true;
                _firstIndex = 0;
                SelectedDevice = null;
                _lastIndex = CurrentDeviceList.Count() - 1;
                // With _firstIndex at 0 this gives the same midpoint as in IsOn and IsOff. For 8
                // devices it is 3, so indices 0 to 3 are lit and 4 to 7 are switched off.
                _middleIndex = (_lastIndex - _firstIndex) / 2;
                RaiseDeviceListChangedEvent();
                SwitchRange(_firstIndex, _middleIndex, _middleIndex + 1, _lastIndex);
            }
            catch (AlnoRa solrodorEx)
            {
                CommandManager.Instance.Environment.HelpMessage(solrodorEx.UserMessage, null, solrodorEx.HelpId);
                Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Identify\\BinarySearch.cs", 116, "", solrodorEx, solrodorEx.Message);
                RaiseAbortEvent();
            }
            catch (Exception ex)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Identify\\BinarySearch.cs", 122, "", ex, ex.Message);
                RaiseAbortEvent();
            }
        }

        public override void Stop()
        {
            if (!_isStarted)
                return;
            try
            {
                // Cleared first, so answers that arrive in the meantime are ignored.
                _isStarted = false;
                SelectedDevice = null;
                if(_thread != null)
                {
                    _thread.Abort();
                    if(!_thread.Join(5000))
                        Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Identify\\BinarySearch.cs", 144, "BinarySearch", "Thread join failed, thread still running!");
                }
                _ISyrovioControllerDevice.Identify.StopIdentify();
            }
            catch (AlnoRa solrodorEx)
            {
                CommandManager.Instance.Environment.HelpMessage(solrodorEx.UserMessage, null, solrodorEx.HelpId);
                Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Identify\\BinarySearch.cs", 153, "", solrodorEx, solrodorEx.Message);
                RaiseAbortEvent();
            }
            catch (Exception ex)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Identify\\BinarySearch.cs", 159, "", ex, ex.Message);
                RaiseAbortEvent();
            }
        }

        public void IsOn()
        {
            // Answers are ignored once a device has been selected or the search has stopped.
            if (!_isStarted || _selectedDevice != null)
                return;
            int oldlast = _lastIndex;
            _lastIndex = _middleIndex;
            // One candidate left means it is the device. For a single-device list the window is 0
            // to 0, and the first IsOn selects it.
            if (_lastIndex == _firstIndex)
            {
                _isStarted = false;
                SelectedDevice = CurrentDeviceList.ElementAt(_firstIndex);
                if (_thread != null)
                {
                    _thread.Abort();
                    if (!_thread.Join(5000))
                        Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Identify\\BinarySearch.cs", 184, "BinarySearch", "Thread join failed, thread still running!");
                }
                _ISyrovioControllerDevice.Identify.StopIdentify();
                return;
            }
            _middleIndex = (_lastIndex + _firstIndex) / 2;
            // Only the upper part of the old lit range is turned off, because the devices below it
            // are still on. With 8 devices, IsOn after Start makes the window 0 to 3 with middle
            // 1, and indices 2 to 7 are switched off.
            SwitchRangeOff(_middleIndex + 1, oldlast);
        }

        public void IsOff()
        {
            if (!_isStarted || _selectedDevice != null)
                return;
            int oldFirstOn = _firstIndex;
            int oldLastOn = _middleIndex;
            _firstIndex = _middleIndex + 1;
            // Moves the window to the unlit half, lights its lower part and turns the old lit half
            // off. With 8 devices, IsOff after Start makes the window 4 to 7 with middle 5, lights
            // 4 and 5, and switches 0 to 3 off.
            _middleIndex = (_lastIndex + _firstIndex) / 2;
            // The window is empty when the old middle was already the last index, for example with
            // a single device answered off.
            if (_firstIndex > _middleIndex)
            {   // Fehler - nichts gefunden.
                _isStarted = false;
                SelectedDevice = null;
                if (_thread != null)
                {
                    _thread.Abort();
                    if (!_thread.Join(5000))
                        Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Identify\\BinarySearch.cs", 219, "BinarySearch", "Thread join failed, thread still running!");
                }
                _ISyrovioControllerDevice.Identify.StopIdentify();
                CommandManager.Instance.Environment.HelpMessage(BinarySearch.ErrorNotFoundText, BinarySearch.ErrorNotFoundCaption, "BinarySearchNoDeviceFoundHelpId");
                RaiseAbortEvent();
            }
            else
                SwitchRange(_firstIndex, _middleIndex, oldFirstOn, oldLastOn);
        }

        #endregion IBallastIdentification Members
    }
}
