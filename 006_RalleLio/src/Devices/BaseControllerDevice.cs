/*
 * Models one controller device that holds two configurations: a project document, and a real
 * document that is parsed into an array of DevicePort objects. Setting RealProject clears the grid
 * list, rebuilds the ports from the selected device entry and refills the grid, with GUI clear and
 * reload calls on either side. The port array is then searched for ballasts, couplers and coupler
 * devices. The Add methods create missing ports on demand by appending them to the real
 * configuration, and the search merge builds its result this way. Most state is guarded by the
 * single object returned from LockObj, and the interface properties call SetOwner on the GUI
 * updater before handing out their helper objects.
 */
using System;
using System.Linq;
using RalleLio.IntefaceImplementations;
using RenteLor;
using System.ComponentModel;
using System.Xml;

using XMLSolrodorConfig;
using RalleLio.Properties;

namespace RalleLio.Devices
{
    internal abstract class BaseControllerDevice : ISyrovioControllerDevice, IDisposable, IOramControllerProject
    {
        #region variables

        /// <summary>
        /// Minimum size of the port array and the upper bound for the port indexes accepted by
        /// AddPort, AddBallast and AddCouplerDevice; any p of 4 or more is ignored there.
        /// </summary>
        private const int MAXDEVICEPORTS = 4;

        private bool _isDisposed;
        protected int _deviceIndex;
        protected string _id;
        protected string _name;
        /// <summary>
        /// Starts as NotInitialized and becomes Ready only at the end of the RealProject setter, so
        /// PortStatus reports NotInitialized for every line until then.
        /// </summary>
        protected SolrodorControllerDeviceStatus _status = SolrodorControllerDeviceStatus.NotConnected;
        protected SyrovioSupport _syrovioSupport;
        protected SyrovioFirmwareUpdate _syrovioFirmwareUpdate;
        protected SyrovioConfiguration _syrovioConfiguration;
        protected SyrovioConfigurationInitialize _syrovioConfigInit;
        protected SyrovioIdentify _syrovioIdentify;
        /// <summary>
        /// _projectConfig backs Project and _realConfig backs RealProject; both stay null until
        /// their setters run, and until then the getters return null.
        /// </summary>
        protected SolrodorConfig _projectConfig = null;
        protected SolrodorConfig _realConfig = null;
        /// <summary>
        /// Indexed by port number; slots stay null for ports that are absent from the real
        /// configuration.
        /// </summary>
        protected DevicePort[] _devicePorts = null;
        /// <summary>
        /// The entry of _realConfig.Devices selected by _deviceIndex, captured each time
        /// RealProject is set.
        /// </summary>
        protected DevicesType _device;
        /// <summary>
        /// Shared lock for status, id, name, both configurations and the port array, handed out
        /// through LockObj.
        /// </summary>
        protected object _lockObj = new object();

        private readonly GridViewDeviceList _gridViewDeviceList;
        private readonly IGuiUpdater _guiUpdater;

        #endregion

        #region constructor/destructor

        /// <summary>
        /// Creates the helper objects inside the lock, with this device as their owner.
        /// _devicePorts is still null here, so the grid list starts without ports and receives them
        /// later through FillViewDevices. Id and Name start empty, and ControllerDevice overwrites
        /// them after this constructor runs.
        /// </summary>
        protected BaseControllerDevice(int deviceIndex, IGuiUpdater guiUpdater)
        {
            lock (_lockObj)
            {
                _deviceIndex = deviceIndex;
                _syrovioSupport = new SyrovioSupport(this);
                _syrovioFirmwareUpdate = new SyrovioFirmwareUpdate(this);
                _syrovioConfiguration = new SyrovioConfiguration(this);
                _syrovioConfigInit = new SyrovioConfigurationInitialize(this);
                _syrovioIdentify = new SyrovioIdentify(this);
                _gridViewDeviceList = new GridViewDeviceList(this, _devicePorts);


                _guiUpdater = guiUpdater;

                _id = "";
                _name = "";
            }
        }

        /// <summary>
        /// The finalizer runs DisposeCore only when Dispose has not already run it.
        /// </summary>
        ~BaseControllerDevice()
        {
            if (!_isDisposed)
            {
                DisposeCore();
            }
        }

        /// <summary>
        /// Sets the flag and suppresses finalization, so DisposeCore runs at most once per
        /// instance.
        /// </summary>
        public void Dispose()
        {
            if (!_isDisposed)
            {
                DisposeCore();
                _isDisposed = true;
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Override point for derived classes; the base class has nothing to release.
        /// </summary>
        protected virtual void DisposeCore()
        {
        }

        #endregion

        public SyrovioSupport SyrovioSupport
        {
            get { return _syrovioSupport; }
            set { _syrovioSupport = value; }
        }

        public void Open()
        {
        }

        #region ISyrovioControllerDevice Members

        /// <summary>
        /// Reads and writes go through LockObj, so other threads see a consistent value while the
        /// RealProject setter moves it from NotInitialized to Ready.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(false)]
        [LocalizedDisplayName("PropAttr_Status")]
        [LocalizedCategory("PropCat_Status")]
        public SolrodorControllerDeviceStatus Status
        {
            get
            {
                SolrodorControllerDeviceStatus ret;
                lock (LockObj)
                {
                    ret = _status;
                }
                return ret;
            }
            set
            {
                lock (LockObj)
                {
                    _status = value;
                }
            }
        }

        /// <summary>
        /// Counts array slots, null ones included, so a configuration with only two ports still
        /// reports 4.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        [LocalizedDisplayName("PropAttr_PortCount")]
        [LocalizedCategory("PropCat_Attributes")]
        public int PortCount
        {
            get { return _devicePorts != null ? _devicePorts.Length : 0; }
        }

        [LocalizedCategory("PropCat_Status")]
        [ReadOnly(true)]
        [LocalizedDisplayName("PropAttr_DeviceIndex")]
        [Browsable(true)]
        public int DeviceIndex
        {
            get { return _deviceIndex; }
        }

        [LocalizedCategory("PropCat_Attributes")]
        [Browsable(true)]
        [ReadOnly(true)]
        [LocalizedDisplayName("PropAttr_Id")]
        public string Id
        {
            get
            {
                string ret;
                lock (LockObj)
                {
                    ret = _id;
                }
                return ret;
            }
            protected set
            {
                lock (LockObj)
                {
                    _id = value;
                }
            }
        }

        [Browsable(true)]
        [ReadOnly(true)]
        [LocalizedDisplayName("PropAttr_Name")]
        [LocalizedCategory("PropCat_Attributes")]
        public String Name
        {
            get
            {
                String ret;
                lock (LockObj)
                {
                    ret = _name;
                }
                return ret;
            }
            set
            {
                lock (LockObj)
                {
                    _name = value;
                }
            }
        }

        /// <summary>
        /// The getter saves _projectConfig into a new XmlDocument on every call, so edits to the
        /// returned document don't change the stored configuration. The setter loads the given
        /// document's root element into a fresh SolrodorConfig.
        /// </summary>
        [Browsable(false)]
        public XmlDocument Project
        {
            get
            {
                XmlDocument ret;
                lock (LockObj)
                {
                    if (ReferenceEquals(_projectConfig, null))
                    {
                        ret = null;
                    }
                    else
                    {
                        var doc = new XmlDocument();
                        _projectConfig.Save(doc, null);
                        ret = doc;
                    }
                }
                return ret;
            }
            set
            {
                lock (LockObj)
                {
                    _projectConfig = null;
                    _projectConfig = new SolrodorConfig();
                    _projectConfig.Load(value.DocumentElement);
                }
            }
        }

        [Browsable(false)]
        public XmlDocument RealProject
        {
            // Like Project, this returns a newly saved copy on each call, or null before any real
            // configuration has been set.
            get
            {
                XmlDocument ret;
                lock (LockObj)
                {
                    if (_realConfig != null)
                    {
                        var doc = new XmlDocument();
                        _realConfig.Save(doc, null);
                        ret = doc;
                    }
                    else
                    {
                        ret = null;
                    }
                }
                return ret;
            }
            // Clears the GUI list outside the lock. Under the lock it reloads _realConfig,
            // rebuilds the port array and refills the grid. It reloads the GUI list only after the
            // lock is released. Status stays NotInitialized while the ports are rebuilt, so
            // PortStatus callers never see a half-built array.
            set
            {
                if (_guiUpdater != null)
                {
                    _guiUpdater.ClearGuiList();
                }

                lock (LockObj)
                {
                    _gridViewDeviceList.Clear();
                    _realConfig = null;
                    Status = SolrodorControllerDeviceStatus.NotConnected;
                    _realConfig = new SolrodorConfig();
                    _realConfig.Load(value.DocumentElement);
                    _device = _realConfig.Devices[_deviceIndex];

                    // Sizing example: a device with ports 0 and 1 gets 4 slots, with slots 2 and 3
                    // left null, while a device with 6 ports gets 6 slots. Each port goes into the
                    // slot of its PortNumber.
                    if (ReferenceEquals(_realConfig, null) ||
                        ReferenceEquals(_realConfig.Devices, null) ||
                        ReferenceEquals(_realConfig.Devices[_deviceIndex], null) ||
                        ReferenceEquals(_realConfig.Devices[_deviceIndex].Port, null))
                    {
                        _devicePorts = new DevicePort[MAXDEVICEPORTS];
                    }
                    else
                    {
                        _devicePorts = new DevicePort[Math.Max(MAXDEVICEPORTS, _realConfig.Devices[_deviceIndex].Port.Count)];
                    }
                    for (int i = 0; i < _devicePorts.Length; i++)
                    {
                        _devicePorts[i] = null;
                    }
                    for (int i = 0; i < _realConfig.Devices[_deviceIndex].Port.Count; i++)
                    {
                        if (ReferenceEquals(_realConfig, null) ||
                            ReferenceEquals(_realConfig.Devices, null) ||
                            ReferenceEquals(_realConfig.Devices[_deviceIndex], null) ||
                            ReferenceEquals(_realConfig.Devices[_deviceIndex].Port[i], null))
                        {
                            // A null port entry still gets a DevicePort built from its index
                            // alone, so every configured index is filled.
                            _devicePorts[i] = new DevicePort(this, i);
                        }
                        else
                        {
                            _devicePorts[_realConfig.Devices[_deviceIndex].Port[i].Attributes.PortNumber.Value] = new DevicePort(this, _realConfig.Devices[_deviceIndex].Port[i]);
                        }
                    }
                    // Ready is set only after all ports exist, and the grid is then filled from
                    // them.
                    Status = SolrodorControllerDeviceStatus.Connected;
                    FillViewDevices();
                }

                if (_guiUpdater != null)
                {
                    _guiUpdater.ReloadList();
                }
            }
        }

        public SolrodorPortStatus PortStatus(int line)
        {
            if (_guiUpdater != null)
            {
                _guiUpdater.SetOwner();
            }
            if(!ReferenceEquals(_devicePorts,null) && line >= 0 && line < _devicePorts.Length && Status == SolrodorControllerDeviceStatus.Connected)
            {
                var port = _devicePorts[line];
                if(!ReferenceEquals(port,null))
                {
                    return port.Status;
                }
            }
            
            return SolrodorPortStatus.Off;
        }

        /// <summary>
        /// Each helper accessor below first calls SetOwner on the GUI updater when there is one,
        /// then returns the helper created in the constructor.
        /// </summary>
        [Browsable(false)]
        public ISyrovioFirmwareUpdate FirmwareUpdate
        {
            get
            {
                if (_guiUpdater != null)
                {
                    _guiUpdater.SetOwner();
                }
                return _syrovioFirmwareUpdate;
            }
        }
        [Browsable(false)]
        public ISyrovioConfigurationInitialize ConfigurationInitialize
        {
            get
            {
                if (_guiUpdater != null)
                {
                    _guiUpdater.SetOwner();
                }
                return _syrovioConfigInit;
            }
        }
        [Browsable(false)]
        public ISyrovioConfiguration Configuration
        {
            get
            {
                if (_guiUpdater != null)
                {
                    _guiUpdater.SetOwner();
                }
                return _syrovioConfiguration;
            }
        }
        [Browsable(false)]
        public ISyrovioIdentify Identify
        {
            get
            {
                if (_guiUpdater != null)
                {
                    _guiUpdater.SetOwner();
                }
                return _syrovioIdentify;
            }
        }
        [Browsable(false)]
        public ISyrovioSupport Support
        {
            get
            {
                if (_guiUpdater != null)
                {
                    _guiUpdater.SetOwner();
                }
                return _syrovioSupport;
            }
        }


        #endregion

        #region private methods


        /// <summary>
        /// Hands the current ports to the grid list. It is called from the RealProject setter while
        /// that setter holds the same lock, which works because a Monitor lock can be re-entered by
        /// the thread that holds it.
        /// </summary>
        private void FillViewDevices()
        {
            lock (LockObj)
            {
                _gridViewDeviceList.Fill( this, _devicePorts);
            }
        }

        /// <summary>
        /// Does nothing without a GUI updater, as on the temporary devices used by the search
        /// merge.
        /// </summary>
        public void RefreshView()
        {
            if(_guiUpdater != null)
            _guiUpdater.RefreshGrids();
        }

        #endregion

        /// <summary>
        /// Recreates the lock object if the field is null, so callers always get a non-null object
        /// to lock on.
        /// </summary>
        [Browsable(false)]
        public object LockObj
        {
            get
            {
                if (ReferenceEquals(_lockObj, null))
                {
                    _lockObj = new Object();
                }
                return _lockObj;
            }
        }


        [Browsable(false)]
        public GridViewDeviceList GridViewDeviceList
        {
            get { return _gridViewDeviceList; }
        }

        /// <summary>
        /// Scans the grid list in order and returns the view object of the first entry whose type
        /// and id both match, or null.
        /// </summary>
        public object FindDevice(eDeviceType type, string id)
        {
            foreach (GridViewDevice theGridViewDevice in _gridViewDeviceList)
            {
                if (theGridViewDevice.DeviceType() == type && theGridViewDevice.Id == id)
                {
                    return theGridViewDevice.ViewDevice();
                }
            }
            return null;
        }

        /// <summary>
        /// A null or empty id returns null at once. Otherwise the ports are asked in index order
        /// and the first hit wins, so a duplicate id on a later port is never returned.
        /// </summary>
        public Ballast FindBallast(string id)
        {
            if (String.IsNullOrEmpty(id))
            {
                return null;
            }

            if (_devicePorts != null)
            {
                lock (LockObj)
                {
                    for (var i = 0; i < _devicePorts.Length; i++)
                    {
                        var port = _devicePorts[i];
                        if (port != null)
                        {
                            var found = port.FindBallast(id);
                            if (found != null)
                            {
                                return found;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same search as FindBallast, asking each port's FindCoupler.
        /// </summary>
        public Coupler FindCoupler(string id)
        {
            if (String.IsNullOrEmpty(id))
            {
                return null;
            }

            if (_devicePorts != null)
            {
                lock (LockObj)
                {
                    for (var i = 0; i < _devicePorts.Length; i++)
                    {
                        var port = _devicePorts[i];
                        if (port != null)
                        {
                            var found = port.FindCoupler(id);
                            if (found != null)
                            {
                                return found;
                            }
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Forwards to every non-null port; the search merge calls this on its temporary device
        /// before matching entries.
        /// </summary>
        public void SetAllDevicesNotFound()
        {
            if (_devicePorts != null)
            {
                lock (LockObj)
                {
                    for (var i = 0; i < _devicePorts.Length; i++)
                    {
                        var port = _devicePorts[i];
                        if (port != null)
                        {
                            port.SetAllDevicesNotFound();
                        }
                    }
                }
            }
        }

        [Browsable(false)]
        public DevicePort[] DevicePorts { get { return _devicePorts; } }
        /// <summary>
        /// Creates a port only for an empty slot below MAXDEVICEPORTS and keeps an existing
        /// port as it is. The new port is appended to the selected device entry of _realConfig with
        /// PortNumber set to p, so RealProject must have been set first. The added port shows up in
        /// the next RealProject read.
        /// </summary>
        internal void AddPort(int p)
        {
            if (p >= MAXDEVICEPORTS) return;
            lock (LockObj)
            {
                if (_devicePorts == null)
                {
                    _devicePorts = new DevicePort[MAXDEVICEPORTS];
                }
                if (_devicePorts[p] == null)
                {
                    var port = _realConfig.Devices[_deviceIndex].AddNewPort();
                    port.Attributes.PortNumber.Value = p;
                    _devicePorts[p] = new DevicePort(this, port);
                }
            }
        }
        /// <summary>
        /// Ensures the port exists in the same way as AddPort, then lets that port take the
        /// ballast. For p of 4 or more the ballast is not added.
        /// </summary>
        internal void AddBallast(int p, Ballast theControllerBallast)
        {
            if (p >= MAXDEVICEPORTS) return;
            lock (LockObj)
            {
                if (_devicePorts == null)
                {
                    _devicePorts = new DevicePort[MAXDEVICEPORTS];
                }
                if (_devicePorts[p] == null)
                {
                    var port = _realConfig.Devices[_deviceIndex].AddNewPort();
                    port.Attributes.PortNumber.Value = p;
                    _devicePorts[p] = new DevicePort(this, port);
                }
                var devicePort = _devicePorts[p];
                if (devicePort == null) return;
                devicePort.AddBallast(theControllerBallast);
            }
        }

        /// <summary>
        /// Searches the ports in index order for a coupler device with the given id; it needs the
        /// port array to exist, which means RealProject must have been set.
        /// </summary>
        internal CouplerDevice FindCouplerDevice(string id)
        {
            lock (LockObj)
            {
                for (var i = 0; i < _devicePorts.Length; i++)
                {
                    var port = _devicePorts[i];
                    if (port != null)
                    {
                        var foundCouplerDevice = port.FindCouplerDevice(id);
                        if(foundCouplerDevice != null)
                        {
                            return foundCouplerDevice;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Works like AddBallast but returns whatever the port's AddCouplerDevice returns, or null
        /// when p is 4 or more.
        /// </summary>
        internal CouplerDevice AddCouplerDevice(int p, CouplerDevice theControllerCouplerDevice)
        {
            if (p >= MAXDEVICEPORTS) return null;
            lock (LockObj)
            {
                if (_devicePorts == null)
                {
                    _devicePorts = new DevicePort[MAXDEVICEPORTS];
                }
                if (_devicePorts[p] == null)
                {
                    var port = _realConfig.Devices[_deviceIndex].AddNewPort();
                    port.Attributes.PortNumber.Value = p;
                    _devicePorts[p] = new DevicePort(this, port);
                }
                var devicePort = _devicePorts[p];
                return devicePort == null ? null : devicePort.AddCouplerDevice(theControllerCouplerDevice);
            }
        }

        /// <summary>
        /// Returns the Gui of the Device, to display infos on a progress bar
        /// </summary>
        /// <returns></returns>
        public IGuiUpdater GetGui()
        {
            return _guiUpdater;
        }
    }
}
