/*
 * Models simulated bus couplers for property grids and device lists, and passes their sensor
 * events on to the rest of the simulator. Each Coupler reads its settings from an XML
 * configuration record and keeps an LED state and a sensor error in memory. It locks with its
 * CouplerDevice's lock object, which CouplerList also uses. Sensor events leave through one static
 * handler and a static FireEvents switch that all couplers share. Setting SensorEvent in a grid
 * calls the handler only when the switch is on and the port is on. CopyAttributes deep-copies a
 * record through an XML text round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Xml;
using System.IO;

using RenteLor;
using XMLSolrodorConfig;

namespace RalleLio.Devices
{
  /// <summary>
  /// Wraps one coupler's XML record, together with an LED state and a sensor error held only in
  /// memory. It belongs to a CouplerDevice and shares that device's lock.
  /// </summary>
  internal class Coupler : IGridViewDeviceData
  {
    /// <summary>
    /// Static, so this one switch enables or disables sensor events for every coupler at once.
    /// </summary>
    static volatile Boolean _fireEvents = false;
    /// <summary>
    /// A single handler shared by all couplers; while it is null, events are dropped.
    /// </summary>
    static SensorEventDelegate _sensorEvent = null;
    /// <summary>
    /// Guards both static fields.
    /// </summary>
    static readonly Object EventLock = new Object();

    private XMLSolrodorConfig.CouplerType _coupler;
    CouplerDevice _couplerDevice;
    Boolean _status;
    SolrodorSensorError _error;

    public Coupler(CouplerDevice couplerDevice, XMLSolrodorConfig.CouplerType couplerType)
    {
      _couplerDevice = couplerDevice;
      _coupler = couplerType;
      _status = false;
      _error = SolrodorSensorError.NoError;
    }

    [LocalizedDisplayName("PropAttr_Id"), LocalizedCategory("PropCat_Attributes")]
    public string Id
    {
      get { return _coupler.Attributes.Id.Value; }
    }
    [LocalizedDisplayName("PropAttr_Name"), LocalizedCategory("PropCat_Attributes")]
    public string Name
    {
      get { return _coupler.Attributes.Name.Value; }
    }
    [LocalizedDisplayName("PropAttr_Type"), LocalizedCategory("PropCat_Attributes")]
    public XmlAttribTypeEnum.TypeEnumeration Type
    {
      get { return _coupler.Attributes.Type.Value; }
    }
    [LocalizedDisplayName("PropAttr_Address"), LocalizedCategory("PropCat_Attributes")]
    public int Address
    {
      get { return _coupler.Attributes.Address.Value; }
    }
    [LocalizedDisplayName("PropAttr_ChannelIndex"), LocalizedCategory("PropCat_Attributes")]
    public int ChannelIndex
    {
      get { return _coupler.Attributes.ChannelIndex.Value; }
    }
    [LocalizedDisplayName("PropAttr_DeviceIndex"), LocalizedCategory("PropCat_Attributes")]
    public int DeviceIndex
    {
      get { return _coupler.Attributes.DeviceIndex.Value; }
    }
    [LocalizedDisplayName("PropAttr_RandomAddress"), LocalizedCategory("PropCat_Attributes")]
    public string RandomAddress
    {
      get { return _coupler.Attributes.RandomAddress.Value; }
    }
    [LocalizedDisplayName("PropAttr_Current"), LocalizedCategory("PropCat_Attributes")]
    public float Current
    {
      get { return _coupler.Attributes.Current.Value; }
    }
    [LocalizedDisplayName("PropAttr_LockTime"), LocalizedCategory("PropCat_Attributes")]
    public int LockTime
    {
      get { return _coupler.Attributes.LockTime.Value; }
    }
    [LocalizedDisplayName("PropAttr_Resolution"), LocalizedCategory("PropCat_Attributes")]
    public int Resolution
    {
      get { return _coupler.Attributes.Resolution.Value; }
    }
    [LocalizedDisplayName("PropAttr_ConfigurationId"), LocalizedCategory("PropCat_Attributes")]
    public int ConfigurationId
    {
      get { return _coupler.Attributes.ConfigurationId.Value; }
    }
    [LocalizedDisplayName("PropAttr_FeatureId"), LocalizedCategory("PropCat_Attributes")]
    public int FeatureId
    {
      get { return _coupler.Attributes.FeatureId.Value; }
    }
    [LocalizedDisplayName("PropAttr_VersionMajor"), LocalizedCategory("PropCat_Version")]
    public int VersionMajor
    {
      get { return _coupler.Attributes.VersionMajor.Value; }
    }
    [LocalizedDisplayName("PropAttr_VersionMinor"), LocalizedCategory("PropCat_Version")]
    public int VersionMinor
    {
      get { return _coupler.Attributes.VersionMinor.Value; }
    }
    [Browsable(false)]
    public int Status
    {
      // Maps the LED flag to a level for the device list: 0 when off, 255 when on.
      get { return (_status == false) ? 0 : 255; }
    }
    [LocalizedDisplayName("PropAttr_CouplerFound"), ReadOnly(false), LocalizedCategory("PropCat_Status")]
    public bool CouplerFound
    {
      get { return _coupler.Attributes.Found.Value; }
      set { _coupler.Attributes.Found.Value = value; }
    }
    [LocalizedDisplayName("PropAttr_Status"), LocalizedCategory("PropCat_Status")]
    public bool LED
    {
      get { return _status; }
      set { _status = value; }
    }
    [Browsable(false)]
    public string Device
    {
      // The label is the device name, a spaced hyphen, then the device ID.
      get { return _couplerDevice.Name + " - " + _couplerDevice.ID; }
    }

    [Browsable(false)]
    public bool Error
    {
      get
      {
        // True for any error value other than NoError; it is read without taking the lock.
        return (_error != SolrodorSensorError.NoError);
      }
    }

    [LocalizedDisplayName("PropAttr_Error"), LocalizedCategory("PropCat_Status")]
    public SolrodorSensorError SensorError
    {
      get
      {
        lock (LockObj)
        {
          return _error;
        }
      }
      set
      {
        lock (LockObj)
        {
          _error = value;
        }
      }
    }

    [LocalizedDisplayName("PropAttr_Enable"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Attributes")]
    public bool Enabled
    {
      get { return _coupler.Attributes.Enabled.Value; }
      set { _coupler.Attributes.Enabled.Value = value; }
    }

    /// <summary>
    /// The owning CouplerDevice's lock, shared by all of that device's couplers and by its
    /// CouplerList.
    /// </summary>
    private Object LockObj
    {
      get { return _couplerDevice.LockObj; }
    }


    // static section ***************************************

    /// <summary>
    /// Global flag for firing events.
    /// </summary>
    [Browsable(false)]
    public static Boolean FireEvents
    {
      get { lock (EventLock) { return _fireEvents; } }
      set { lock (EventLock) { _fireEvents = value; } }
    }

    /// <summary>
    /// Global event delegate.
    /// </summary>
    public static SensorEventDelegate SensorEventDelegate
    {
      get { lock (EventLock) { return _sensorEvent; } }
      set { lock (EventLock) { _sensorEvent = value; } }
    }

    /// <summary>
    /// Raise event is set value.
    /// </summary>
    [RefreshProperties(RefreshProperties.All)]
    public SimulatorSensorEvent SensorEvent
    {
      // Always reads NoEvent, so the grid shows no lasting value. RefreshProperties.All asks the
      // grid to re-read the properties after a set, which returns the field to NoEvent.
      get { return SimulatorSensorEvent.NoEvent; }
      set
      {
        // An event is passed on only when it is not NoEvent, FireEvents is on, a handler is set,
        // and the device's port exists and is On. In every other case the set is dropped without
        // notice.
        if (value != SimulatorSensorEvent.NoEvent && FireEvents)
        {
          // Reads the handler once into a local, so the null check and the call use the same
          // delegate even if another thread replaces it in between.
          SensorEventDelegate _evtDeleg = SensorEventDelegate;
          if (FireEvents && _evtDeleg != null && _couplerDevice != null && _couplerDevice.Port != null && _couplerDevice.Port.Status == SolrodorPortStatus.On)
          {
            lock (LockObj)
            {
              // The handler runs while the coupler device's lock is held, so it must not wait on
              // another thread that needs that lock. It receives the coupler id, the port number,
              // the bus address and the event.
              _evtDeleg(new SensorInfo(Id, _couplerDevice.Port.PortNumber, Address, (RenteLor.SensorEvent)(int)value));
            }
          }
        }
      }
    }

    [Browsable(false)]
    public CouplerDevice Couplerdevice
    {
      get { return _couplerDevice; }
    }

    [Browsable(false)]
    public XMLSolrodorConfig.CouplerType XMLCoupler
    {
      get { return _coupler; }
    }

    /// <summary>
    /// Overwrites this coupler's XML record with a copy of src's through an XML string round trip.
    /// The LED state and the error are not copied, and a null src is ignored. Unlike
    /// Ballast.CopyAttributes, nothing is reset to defaults before the load.
    /// </summary>
    public void CopyAttributes(Coupler src)
    {
      if (object.ReferenceEquals(src, null))
        return;

      // do a deep copy
      StringBuilder strBuilder;
      TextWriter tWriter;
      XmlTextWriter tXmlWriter;
      TextReader tReader;
      XmlTextReader tXmlReader;

      lock (LockObj)
      {
        // add coupler data
        // save the coupler to a string
        strBuilder = new StringBuilder();
        using (tWriter = new StringWriter(strBuilder))
        using (tXmlWriter = new XmlTextWriter(tWriter))
        {
          src._coupler.Save(tXmlWriter);

          using (tReader = new StringReader(strBuilder.ToString()))
          using (tXmlReader = new XmlTextReader(tReader))
          {
            _coupler.Load(tXmlReader);
          }
        }
      }
    }
  } // class Coupler


  /// <summary>
  /// Couplers of one CouplerDevice, keyed by string and looked up by coupler id. Every method locks
  /// on the device's lock object, which must not be null.
  /// </summary>
  internal class CouplerList : Dictionary<string, Coupler>
  {
    CouplerDevice _couplerDevice;

    /// <summary>
    /// Constructor
    /// </summary>
    public CouplerList(CouplerDevice couplerDevice)
    {
      _couplerDevice = couplerDevice;
    }

    // fill the data into gridview
    /// <summary>
    /// FillGridViewDeviceList
    /// </summary>
    /// <param name="devList">devList to fill in</param>
    /// <param name="device">device number (1..n)</param>
    /// <param name="port">port number (1..)</param>
    public void FillGridViewDeviceList(GridViewDeviceList devList, int device, int port)
    {
      lock (_couplerDevice.LockObj)
      {
        foreach (var device2 in this)
        {
          // Appends one row per coupler to devList, tagged dtCouplerDevice.
          devList.Add(new GridViewDevice(device, port, eDeviceType.dtCouplerDevice, device2.Value));
        }
      }
    }

    public Coupler FindCoupler(String id)
    {
      lock (_couplerDevice.LockObj)
      {
        // Returns null for an unknown id.
        return ContainsKey(id) ? this[id] : null;
      }
    }

    public void SetAllDevicesNotFound()
    {
      lock (_couplerDevice.LockObj)
      {
        foreach (var coupler in this)
        {
          // CouplerFound's setter takes no lock of its own, so this loop's lock is what protects
          // the flags while they are cleared.
          coupler.Value.CouplerFound = false;
        }
      }
    }
  } // class CouplerList
} //namespace RalleLio.Devices
