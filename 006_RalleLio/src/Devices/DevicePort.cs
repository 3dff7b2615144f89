/*
 * Models one port of a controller. It owns the port's XML element, the ballasts and coupler
 * devices built from it, and a port status held only in memory. Loading from XML fills both
 * collections from the element's children. Adding a device first writes a new child element and
 * then wraps it, so the XML and the collections stay in step. All work is guarded by the
 * controller's lock object, and each guarded method does nothing, or returns null, when the port
 * has no controller.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using XmlLib;
using RenteLor;

namespace RalleLio.Devices
{
    /// <summary>
    ///  A DevicePort is a logical entity of a SystemDevice.
    ///  Within the DevicePort all devices are grouped through the XMLSolrodorConfig.CouplerDeviceList and XMLSolrodorConfig.BallastList objects.
    /// </summary>
    class DevicePort
    {
        /// <summary>
        /// May be null. Then LockObj is null, and every method that checks it does nothing or
        /// returns null.
        /// </summary>
        private BaseControllerDevice        _controller;
        private XMLSolrodorConfig.PortType      _xmlPort;
        private BallastList                 _ballastList;
        private CouplerDeviceList           _couplerDeviceList;
        /// <summary>
        /// Kept only in this field, not in _xmlPort.
        /// </summary>
        private SolrodorPortStatus               _solrodorPortStatus;

        /// <summary>
        /// Initializes a newly created DevicePort instance
        /// 
        /// To add Couplers, XMLSolrodorConfig.CouplerDeviceList and XMLSolrodorConfig.BallastList objects
        /// </summary>
        /// <param name="device">Pointer to the Device</param>
        /// <param name="portNumber">Port Number that should be assigned to this DevicePort</param>
        public DevicePort(BaseControllerDevice device, Int32 portNumber) 
        {
            // A fresh XML element holding just the port number. Both collections start empty, and
            // the status stays asPortUnknown until a caller sets it.
            _xmlPort = new XMLSolrodorConfig.PortType();
            _controller = device;
            _xmlPort.Attributes.PortNumber.Value      = portNumber;
            _ballastList = new BallastList(this);
            _couplerDeviceList = new CouplerDeviceList(this);
            _solrodorPortStatus = SolrodorPortStatus.Off;
        }

        /// <summary>
        /// Initializes a newly created DevicePort instance
        /// 
        /// </summary>
        /// <param name="device">Pointer to the Device</param>
        /// <param name="xmlPort">XML port element from the configuration. Used to point to the PortNumber.</param>
        public DevicePort(BaseControllerDevice device, XMLSolrodorConfig.PortType xmlPort) 
        {
            _solrodorPortStatus = SolrodorPortStatus.Off;
            _xmlPort = xmlPort;
            _controller = device;
            _ballastList = new BallastList(this);

            // Ballasts are built before coupler devices, each keyed by its Id attribute.
            for (int i = 0; i < xmlPort.Ballast.Count; i++)
            {
                XMLSolrodorConfig.BallastType xmlBallast = xmlPort.Ballast[i];
                _ballastList.Add(xmlBallast.Attributes.Id.Value, new Ballast(this, xmlBallast));
            }

            _couplerDeviceList = new CouplerDeviceList(this);

            // Coupler devices go into a Dictionary, so two children with the same Id make Add
            // throw ArgumentException and the port is not constructed.
            for (int i = 0; i < xmlPort.CouplerDevice.Count; i++)
            {
                XMLSolrodorConfig.CouplerDeviceType xmlCouplerDevice = xmlPort.CouplerDevice[i];
                _couplerDeviceList.Add(xmlCouplerDevice.Attributes.Id.Value, new CouplerDevice(this, xmlCouplerDevice));
            }

            // A port loaded from configuration is marked enabled only after both collections were
            // built without an exception.
            _solrodorPortStatus = SolrodorPortStatus.On;
        }

        /// <summary>
        /// Gets a eher the sync object for the systemdevoce
        /// </summary>
        [Browsable(false)]
        public Object LockObj { get { return (_controller != null) ? _controller.LockObj : null; } }

        /// <summary>
        /// Gets the port number of the DevicePort
        /// </summary>
        [LocalizedCategory("PropCat_Attributes")]
        [Browsable(true)]
        [LocalizedDisplayName("PropAttr_PortNumber")]
        public Int32 PortNumber
        {
            get { return _xmlPort.Attributes.PortNumber.Value; }
        }

        [LocalizedCategory("PropCat_Status")]
        [LocalizedDisplayName("PropAttr_Status")]
        [Browsable(true)]
        public SolrodorPortStatus Status
        {
            get
            {
                // Status reads and writes take the controller lock so they cannot interleave with
                // list changes made under the same lock.
                if (LockObj != null)
                lock(LockObj)
                {
                    return _solrodorPortStatus;
                }
                return _solrodorPortStatus;
            }
            set
            {
                if (LockObj != null)
                lock(LockObj)
                {
                    _solrodorPortStatus = value;
                }
            }
        }

        /// <summary>
        /// A pointer to the system device.
        /// </summary>
        [Browsable(false)]
        public BaseControllerDevice ControllerDevice { get { return _controller; } }

        public void FillGridViewDeviceList(GridViewDeviceList devList, int device, int port)
        {
            // Coupler devices are added before ballasts, so a port's couplers appear first in the
            // grid. The nested lists lock the same object again, which re-enters the monitor this
            // thread already holds.
            if (LockObj != null)
            lock(LockObj)
            {
                _couplerDeviceList.FillGridViewDeviceList(devList, device, port);
                _ballastList.FillGridViewDeviceList(devList, device, port);
            }
        }

        public Coupler FindCoupler(String id)
        {
            if (LockObj != null)
            {
                lock(LockObj)
                {
                    return _couplerDeviceList.FindCoupler(id);
                }
            }
            else return null;
        }

        public Ballast FindBallast(String id)
        {
            if (LockObj != null)
            {
                lock(LockObj)
                {
                    return _ballastList.FindBallast(id);
                }
            }
            else return null;
        }

        public void SetAllDevicesNotFound()
        {
            if (LockObj != null)
            {
                lock(LockObj)
                {
                    _ballastList.SetAllDevicesNotFound();
                    _couplerDeviceList.SetAllDevicesNotFound();
                }
            }
        }
        #region Properties
        /// <summary>
        /// Gets a reference to the ballast list object. This object holds all ballasts.
        /// </summary>
        [Browsable(false)]
        public BallastList Ballasts{get{return _ballastList;}}

        /// <summary>
        /// Gets a reference to the CouplerDeviceList. This object holds all couplers.
        /// </summary>
        [Browsable(false)]
        public CouplerDeviceList CouplerDevices { get { return _couplerDeviceList; } }
        #endregion
        #region internal Methods
        /// <summary>
        /// Copies a ballast onto this port by the same XML round trip as CouplerDevice.AddCoupler.
        /// The source element is written to text, a new Ballast child is added to this port's XML,
        /// and the text is loaded into it. Unlike AddCoupler, it returns nothing and does not look
        /// the Id up first.
        /// </summary>
        internal void AddBallast(Ballast theControllerBallast)
        {
            if (LockObj != null)
            {
                lock(LockObj)
                {
                    StringBuilder xmlText = new StringBuilder();
                    using (TextWriter wtex = new StringWriter(xmlText))
                    {
                        using (XmlTextWriter wt = new XmlTextWriter(wtex))
                        {
                            theControllerBallast.XmlBallast.Save(wt);

                            XMLSolrodorConfig.BallastType newBallast = _xmlPort.AddNewBallast();

                            using (TextReader rtex = new StringReader(xmlText.ToString()))
                            {
                                using (XmlTextReader tr = new XmlTextReader(rtex))
                                {
                                    newBallast.Load(tr);
                                }
                            }

                            _ballastList.Add(newBallast.Attributes.Id.Value, new Ballast (this, newBallast));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets a caller check for an existing device before calling AddCouplerDevice, whose
        /// Dictionary.Add throws on a repeated Id.
        /// </summary>
        internal CouplerDevice FindCouplerDevice(String id)
        {
            if (LockObj != null)
            {
                lock(LockObj)
                {
                    if (_couplerDeviceList.ContainsKey(id))
                        return _couplerDeviceList[id];
                    else
                        return null;
                }
            }
            else return null;
        }

        /// <summary>
        /// Creates a new coupler-device element on this port and returns the device that wraps it.
        /// Only the five attributes of the given device are copied: Id, Name, GTIN, serial number
        /// and Enabled. The source's couplers are not copied here; they go in one by one through
        /// AddCoupler on the returned device. Returns null when the port has no controller.
        /// </summary>
        internal CouplerDevice AddCouplerDevice(CouplerDevice theControllerCouplerDevice)
        {
            if (LockObj != null)
            {
                lock(LockObj)
                {
                    XMLSolrodorConfig.CouplerDeviceType newCouplerDevice = _xmlPort.AddNewCouplerDevice();
                    newCouplerDevice.Attributes.Id.Value = theControllerCouplerDevice.ID;
                    newCouplerDevice.Attributes.Name.Value = theControllerCouplerDevice.Name;
                    newCouplerDevice.Attributes.GTIN.Value = theControllerCouplerDevice.GTIN;
                    newCouplerDevice.Attributes.SerialNumber.Value = theControllerCouplerDevice.SerialNumber;
                    newCouplerDevice.Attributes.Enabled.Value = theControllerCouplerDevice.Enabled;

                    CouplerDevice device = new CouplerDevice(this, newCouplerDevice);
                    // Keyed by the copied Id, so FindCouplerDevice finds the new device under the
                    // source device's ID.
                    _couplerDeviceList.Add(newCouplerDevice.Attributes.Id.Value, device);
                    return device;
                }
            }
            return null;
        }

        #endregion
    }
}
