/*
 * Base of every identification mode: the controller it talks through, the devices it works on
 * (_baseDeviceList, set by the subclass's InitDeviceList) and the selected one, the counts shown in
 * the identification panel, and the events the panel listens to. A selection outside the current
 * device list is dropped. The static helpers give a ballast's level range, convert between percent
 * and DALI arc power levels (logarithmic DALI dimming curve) and word the controller's errors.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.Devices;
using DaliControl.Core.Resources.Identify;
using RenteLor;

namespace DaliControl.Core.Identify
{
    public abstract class IdentificationBase : IIdentificationBase
    {
        protected bool _isStarted;
        protected ISyrovioControllerDevice _ISyrovioControllerDevice;
        protected IDevice _selectedDevice;
        protected IEnumerable<IDevice> _baseDeviceList;

        public event EventHandler DeviceListChangedEvent;
        public event EventHandler SelectedChangedEvent;
        public event EventHandler DisplayNameChangedEvent;
        public event EventHandler AbortErrorEvent;
        public event EventHandler RefreshTreeEvent;

        public virtual IDevice SelectedDevice
        {
            get { return _selectedDevice; }
            set
            {
                if (_selectedDevice != null)
                {
                    _selectedDevice.DisplayNameChanged -= SelectedDevice_DisplayNameChanged;
                }
                _selectedDevice = value != null && CurrentDeviceList != null && CurrentDeviceList.Contains(value) ? value : null;
                if (_selectedDevice != null)
                {
                    _selectedDevice.DisplayNameChanged += SelectedDevice_DisplayNameChanged;
                }
                if (SelectedChangedEvent != null)
                {
                    SelectedChangedEvent(this, EventArgs.Empty);
                }
            }
        }

        private void SelectedDevice_DisplayNameChanged(object sender, EventArgs e)
        {
            if (DisplayNameChangedEvent != null)
            {
                DisplayNameChangedEvent(this, EventArgs.Empty);
            }
        }

        public ISyrovioControllerDevice SyrovioControllerDevice
        {
            get { return _ISyrovioControllerDevice; }
            set { _ISyrovioControllerDevice = value; }
        }

        /// <summary>
        /// The devices the mode works on now; without filters the whole base list.
        /// </summary>
        public virtual IEnumerable<IDevice> CurrentDeviceList
        {
            get { return _baseDeviceList; }
        }

        protected virtual void SetFilteredDeviceList()
        {
        }

        public int IdentifiedDevices
        {
            get { return CountDevices(true); }
        }

        public int UnIdentifiedDevices
        {
            get { return CountDevices(false); }
        }

        protected virtual int CountDevices(bool identified)
        {
            return _baseDeviceList == null ? 0 : _baseDeviceList.Count(d => d.Identified == identified);
        }

        /// <summary>
        /// The controller ports the devices of the base list lie on, in ascending order.
        /// </summary>
        public IEnumerable<int> PortList
        {
            get
            {
                if (_baseDeviceList == null)
                {
                    return Enumerable.Empty<int>();
                }
                return _baseDeviceList.OfType<DaliDevice>().Select(d => d.SolrodorPort).Distinct().OrderBy(p => p).ToList();
            }
        }

        public bool IsStarted
        {
            get { return _isStarted; }
        }

        public abstract void Start();

        public abstract void Stop();

        public void RaiseDeviceListChangedEvent()
        {
            if (DeviceListChangedEvent != null)
            {
                DeviceListChangedEvent(this, EventArgs.Empty);
            }
        }

        protected virtual void RaiseAbortEvent()
        {
            if (AbortErrorEvent != null)
            {
                AbortErrorEvent(this, EventArgs.Empty);
            }
        }

        protected void RaiseRefreshEvent()
        {
            if (RefreshTreeEvent != null)
            {
                RefreshTreeEvent(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Highest level of the ballast: its LevelMax as read from the controller, else 254.
        /// </summary>
        public static int GetMaxLevel(DaliDevice device)
        {
            return GetConfigLevel(device, "LevelMax", 254);
        }

        /// <summary>
        /// Lowest level of the ballast when on: its LevelMin as read from the controller, else 1.
        /// </summary>
        public static int GetMinLevel(DaliDevice device)
        {
            return GetConfigLevel(device, "LevelMin", 1);
        }

        private static int GetConfigLevel(DaliDevice device, string key, int defaultLevel)
        {
            string s;
            int level;
            if (device.SolrodorConfigValues.TryGetValue(key, out s) && int.TryParse(s, out level))
            {
                return level;
            }
            return defaultLevel;
        }

        /// <summary>
        /// 0 percent is level 0 (off); 0.1 to 100 percent map to levels 1 to 254 on the logarithmic
        /// DALI curve, so 50 percent gives 229.
        /// </summary>
        public static int Percent2Dali(int percent)
        {
            if (percent <= 0)
            {
                return 0;
            }
            int level = (int)Math.Round(1 + (Math.Log10(Math.Min(percent, 100)) + 1) * 253 / 3);
            return Math.Max(1, level);
        }

        public static int Dali2Percent(int level)
        {
            if (level <= 0)
            {
                return 0;
            }
            return (int)Math.Round(Math.Pow(10, (Math.Min(level, 254) - 1) * 3.0 / 253 - 1));
        }

        public static string FormatErrorMsg(SolrodorBallastError error)
        {
            return string.Format(IdentificationErrors.BallastError, error);
        }

        public static string FormatErrorMsg(SolrodorSensorError error)
        {
            return string.Format(IdentificationErrors.SensorError, error);
        }
    }
}
