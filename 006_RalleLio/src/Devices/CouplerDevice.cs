/*
 * Wraps one coupler-device element of the XML configuration and keeps a CouplerList of Coupler
 * objects built from that element's Coupler children, so the XML and the object list grow
 * together. ID, Name and Enabled read and write the XML attributes directly. Every list operation
 * locks the object handed out by the owning DevicePort, which is the controller's lock object, so
 * the whole controller tree shares one monitor. Because C# locks are re-entrant, a DevicePort that
 * already holds that lock can call in here without blocking.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Xml;
using XmlLib;

namespace RalleLio.Devices
{
    /// <summary>
    /// CouplerDevice holds the CouplerList and all ist sub objects.
    /// </summary>
    class CouplerDevice
    {
        private CouplerList             _couplerList;
        /// <summary>
        /// Backing XML element. All attribute properties read and write it directly, so there is no
        /// second copy of these values to keep in step.
        /// </summary>
        private XMLSolrodorConfig.CouplerDeviceType              _xmlCouplerDevice;
        private DevicePort              _devicePort;

        public CouplerDevice(DevicePort devicePort)
        {
            _devicePort = devicePort;
            _xmlCouplerDevice = new XMLSolrodorConfig.CouplerDeviceType();
            _couplerList      = new CouplerList(this);
        }

        public CouplerDevice(DevicePort devicePort, XMLSolrodorConfig.CouplerDeviceType xmlCouplerDevice)
        {
            _devicePort       = devicePort;
            _xmlCouplerDevice = xmlCouplerDevice;
            _couplerList      = new CouplerList(this);

            // Each Coupler child becomes a Coupler keyed by its Id attribute, in document order.
            for(int i = 0; i < _xmlCouplerDevice.Coupler.Count; i++)
            {
                XMLSolrodorConfig.CouplerType xmlCoupler = _xmlCouplerDevice.Coupler[i];
                _couplerList.Add(xmlCoupler.Attributes.Id.Value, new Coupler(this, xmlCoupler));
            }
        }

        [Browsable(false)]
        public Object LockObj { get { return _devicePort.LockObj;}}

        [Category("Attributes")]
        public String ID
        {
            get { return _xmlCouplerDevice.Attributes.Id.Value; }
            set { _xmlCouplerDevice.Attributes.Id.Value = value; }
        }

        public String Name 
        {
            get { return _xmlCouplerDevice.Attributes.Name.Value; }
            set { _xmlCouplerDevice.Attributes.Name.Value = value; }
        }

        /// <summary>
        /// Read-only here: the serial number and GTIN come only from the XML element, whether it
        /// was loaded or created by DevicePort.AddCouplerDevice.
        /// </summary>
        public String SerialNumber 
        { 
            get { return _xmlCouplerDevice.Attributes.SerialNumber.Value; }
        }

        public String GTIN 
        {
            get { return _xmlCouplerDevice.Attributes.GTIN.Value; }
        }

        public bool Enabled
        {
            get { return _xmlCouplerDevice.Attributes.Enabled.Value; }
            set { _xmlCouplerDevice.Attributes.Enabled.Value = value; }
        }

        public DevicePort Port
        {
            get{return _devicePort;}
        }

        public void FillGridViewDeviceList(GridViewDeviceList devList, int Device, int Port)
        {
            lock(LockObj)
            {
                _couplerList.FillGridViewDeviceList(devList, Device, Port);
            }
        }

        public Coupler FindCoupler(String Id)
        {
            lock(LockObj)
            {
                return (Object.ReferenceEquals(_couplerList, null)) ? null : _couplerList.FindCoupler(Id);
            }
        }

        public void SetAllDevicesNotFound()
        {
            lock(LockObj)
            {
                _couplerList.SetAllDevicesNotFound();
            }
        }

        /// <summary>
        /// Gets a reference to the CouplerList. This object holds all couplers.
        /// </summary>
        public CouplerList CouplerList{get{return _couplerList;}}

        /// <summary>
        /// Copies a coupler into this device and returns the copy. If the Id is already present,
        /// the existing Coupler is returned instead, so a second call for a coupler with Id "7"
        /// adds nothing. Returns null when the port has no controller lock.
        /// </summary>
        internal Coupler AddCoupler(Coupler controllercoupler)
        {
            if (LockObj != null)
            {
                lock(LockObj)
                {
                    if (_couplerList.ContainsKey(controllercoupler.Id))
                    {
                        // die Coupler gibt es schon, also zurckgeben
                        return _couplerList[controllercoupler.Id];
                    }

                    // The source's XML is written out as text and later read back into a fresh
                    // child element, so this device gets its own XML element rather than sharing
                    // the source's.
                    StringBuilder xmlText = new StringBuilder();
                    TextWriter wtex = new StringWriter(xmlText);
                    XmlTextWriter wt = new XmlTextWriter(wtex);

                    controllercoupler.XMLCoupler.Save(wt);

                    // The new element is created under this device's XML before it is loaded, so
                    // it is already part of the configuration when the Coupler wraps it.
                    XMLSolrodorConfig.CouplerType newCoupler = _xmlCouplerDevice.AddNewCoupler();

                    TextReader rtex = new StringReader(xmlText.ToString());
                    XmlTextReader tr = new XmlTextReader(rtex);
                    newCoupler.Load(tr);

                    Coupler coupler = new Coupler (this, newCoupler);
                    _couplerList.Add(newCoupler.Attributes.Id.Value, coupler);
                    return coupler;
                }
            }
            return null;
        }
    }
}
