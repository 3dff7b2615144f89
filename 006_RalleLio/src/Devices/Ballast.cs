/*
 * Models simulated lamp ballasts so they can be shown and edited in property grids and device
 * lists. Each Ballast reads and writes its settings straight through to an XML configuration
 * record. Its dim level and error exist only in memory. Every access that locks uses the lock
 * object of the owning device port, and BallastList uses that same lock. The level is clamped
 * again whenever it or its limits change. The device type 7 properties are shown or hidden at
 * runtime through PropertyAttributeSetter, which changes Browsable flags by reflection.
 * CopyAttributes deep-copies one ballast's record into another through an XML text round trip.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Xml;
using System.IO;
using RenteLor;


namespace RalleLio.Devices
{
  /// <summary>
  /// Lets a derived class turn a property's Browsable flag on or off at runtime by writing the
  /// private field of the BrowsableAttribute that TypeDescriptor reports for the derived type.
  /// </summary>
  internal class PropertyAttributeSetter
  {
    protected void SetBrowsable(String propName, Boolean value)
    {
      // The lookup uses the runtime type, so the descriptor and its attribute belong to the type,
      // not to one instance. propName must name a public property of that type, or descriptor is
      // null and the next line throws.
      PropertyDescriptor descriptor = TypeDescriptor.GetProperties(GetType())[propName];
      BrowsableAttribute attrib = (BrowsableAttribute)descriptor.Attributes[typeof(BrowsableAttribute)];
      // The field is "browsable" in .NET Framework and the auto-property's backing field in Mono.
      System.Reflection.FieldInfo fieldInfo = attrib.GetType().GetField("browsable",
              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
          ?? attrib.GetType().GetField("<Browsable>k__BackingField",
              System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
      // Overwrites the value stored in the attribute, so a grid that reads the descriptor
      // afterwards shows or hides the property to match.
      fieldInfo.SetValue(attrib, value);
    }
  }

  /// <summary>
  /// Grid-facing view over one ballast's XML record, plus a dim level and an error that are kept
  /// only in memory. All locking goes through the owning port's lock object.
  /// </summary>
  internal class Ballast : PropertyAttributeSetter, IGridViewDeviceData
  {
    /// <summary>
    /// The XML configuration record; nearly every property reads or writes straight through to it.
    /// </summary>
    XMLSolrodorConfig.BallastType _xmlBallast; 
    readonly DevicePort _devicePort;
    /// <summary>
    /// Current dim level; the Status setter always keeps it inside the LevelMin and LevelMax
    /// limits.
    /// </summary>
    private int _level;
    private SolrodorBallastError _error;

    /// <summary>
    /// Constructor
    /// </summary>
    public Ballast(DevicePort devicePort)
    {
      // Starts from a new empty record, with level 0 and no error.
      _devicePort = devicePort;
      _xmlBallast = new XMLSolrodorConfig.BallastType();
      _level = 0;
      _error = SolrodorBallastError.NoError;
    }

    public Ballast(DevicePort devicePort, XMLSolrodorConfig.BallastType b)
    {
      _devicePort = devicePort;
      // Keeps the passed record itself rather than a copy, so a change made through this ballast
      // shows in that record, and a change to the record shows here.
      _xmlBallast = b;
      _error = SolrodorBallastError.NoError;
      _level = 0;
    }

    /// <summary>
    /// Shows the eight device type 7 properties only when the record has at least one DeviceType7
    /// entry. The flags are set per type, not per ballast, so call this for a ballast right before
    /// it is shown; the same call decides what every other ballast shows.
    /// </summary>
    public void SetBrowsability()
    {
      bool pageIsVisible = _xmlBallast.DeviceType7.Count > 0;

      SetBrowsable( "UpSwitchOnThreshold", pageIsVisible);
      SetBrowsable( "UpSwitchOffThreshold", pageIsVisible);
      SetBrowsable( "DownSwitchOffThreshold", pageIsVisible);
      SetBrowsable( "DownSwitchOnThreshold", pageIsVisible);
      SetBrowsable( "ErrorHoldOffTime", pageIsVisible);
      SetBrowsable( "Features", pageIsVisible);
      SetBrowsable( "GearType", pageIsVisible);
      SetBrowsable( "SwitchStatus", pageIsVisible);
    }

    [Browsable(false), ReadOnly(true)]
    public XMLSolrodorConfig.BallastType BallastType
    {
      get 
      {
        return _xmlBallast;
      }
      set
      {
        _xmlBallast = value;
      }
    }

    //  section device types
    [LocalizedDisplayName("PropAttr_GenericDeviceType"), ReadOnly(true), Browsable(true), LocalizedCategory("PropCat_DeviceTypes")]
    public bool GenericDevType
    {
      get { return _xmlBallast.DeviceTypeGeneric.Count > 0; }
    }
    [LocalizedDisplayName("PropAttr_DeviceType0"), ReadOnly(true), Browsable(true), LocalizedCategory("PropCat_DeviceTypes")]
    public bool DevType0
    {
      get { return _xmlBallast.DeviceType0.Count > 0; }
    }
    [LocalizedDisplayName("PropAttr_DeviceType7"), ReadOnly(true), Browsable(true), LocalizedCategory("PropCat_DeviceTypes")]
    public bool DevType7
    {
      get { return _xmlBallast.DeviceType7.Count > 0; }
    }

    [LocalizedDisplayName("PropAttr_D7_UpSwitchOnThreshold"), ReadOnly(true), Browsable(true), LocalizedCategory("PropCat_DeviceType7")]
    public int UpSwitchOnThreshold
    {
      // Each device type 7 getter reads from the first DeviceType7 entry and falls back to 0 when
      // the record has none.
      get { return (_xmlBallast.DeviceType7.Count > 0) ? _xmlBallast.DeviceType7.First.Attributes.UpSwitchOnThreshold.Value : 0; }
    }
    [LocalizedDisplayName("PropAttr_D7_UpSwitchOffThreshold"), ReadOnly(true), Browsable(true), LocalizedCategory("PropCat_DeviceType7")]
    public int UpSwitchOffThreshold
    {
      get { return (_xmlBallast.DeviceType7.Count > 0) ? _xmlBallast.DeviceType7.First.Attributes.UpSwitchOffThreshold.Value : 0; }
    }
    [LocalizedDisplayName("PropAttr_D7_DownSwitchOffThreshold"), ReadOnly(true), Browsable(true), LocalizedCategory("PropCat_DeviceType7")]
    public int DownSwitchOffThreshold
    {
      get { return (_xmlBallast.DeviceType7.Count > 0) ? _xmlBallast.DeviceType7.First.Attributes.DownSwitchOffThreshold.Value : 0; }
    }
    [LocalizedDisplayName("PropAttr_D7_DownSwitchOnThreshold"), ReadOnly(true), Browsable(true), LocalizedCategory("PropCat_DeviceType7")]
    public int DownSwitchOnThreshold
    {
      get { return (_xmlBallast.DeviceType7.Count > 0) ? _xmlBallast.DeviceType7.First.Attributes.DownSwitchOnThreshold.Value : 0; }
    }
    [LocalizedDisplayName("PropAttr_D7_ErrorHoldOffTime"), ReadOnly(true), Browsable(true), LocalizedCategory("PropCat_DeviceType7")]
    public int ErrorHoldOffTime
    {
      get { return (_xmlBallast.DeviceType7.Count > 0) ? _xmlBallast.DeviceType7.First.Attributes.ErrorHoldOffTime.Value : 0; }
    }
    [LocalizedDisplayName("PropAttr_D7_Features"), ReadOnly(true), Browsable(true), LocalizedCategory("PropCat_DeviceType7")]
    public int Features
    {
      get { return (_xmlBallast.DeviceType7.Count > 0) ? _xmlBallast.DeviceType7.First.Attributes.Features.Value : 0; }
    }
    [LocalizedDisplayName("PropAttr_D7_GearType"), ReadOnly(true), Browsable(true), LocalizedCategory("PropCat_DeviceType7")]
    public int GearType
    {
      get { return (_xmlBallast.DeviceType7.Count > 0) ? _xmlBallast.DeviceType7.First.Attributes.GearType.Value : 0; }
    }
    [LocalizedDisplayName("PropAttr_D7_SwitchStatus"), ReadOnly(true), Browsable(true), LocalizedCategory("PropCat_DeviceType7")]
    public int SwitchStatus
    {
      get { return (_xmlBallast.DeviceType7.Count > 0) ? _xmlBallast.DeviceType7.First.Attributes.SwitchStatus.Value : 0; }
    }
    [LocalizedDisplayName("PropAttr_Name"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Attributes")]
    public string Name 
    {
      get { return _xmlBallast.Attributes.Name.Value; }
      set { _xmlBallast.Attributes.Name.Value = value; }
    }
    [LocalizedDisplayName("PropAttr_Address"), ReadOnly(true), Browsable(true), LocalizedCategory("PropCat_Attributes"),
    MinMaxRule(-1, 63)]
    public string Address
    {
      // Read-only here; the stored number is shown as text.
      get { return _xmlBallast.Attributes.Address.Value.ToString(); }
    }

    [LocalizedDisplayName("PropAttr_Id"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Attributes")]
    public string Id 
    {
      get { return _xmlBallast.Attributes.Id.Value; }
    }
    [LocalizedDisplayName("PropAttr_RandomAddress"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Attributes")]
    public string RandomAddress 
    {
      get { return _xmlBallast.Attributes.RandomAddress.Value; }
    }
    [LocalizedDisplayName("PropAttr_SerialNumber"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Attributes")]
    public string SerialNumber 
    {
      get { return _xmlBallast.Attributes.SerialNumber.Value; }
    }
    [LocalizedDisplayName("PropAttr_GTIN"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Attributes")]
    public string Gtin 
    {
      get { return _xmlBallast.Attributes.GTIN.Value; }
    }
    [LocalizedDisplayName("PropAttr_Enable"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Attributes")]
    public bool Enabled
    {
      // Enabled and BallastFound take the port lock, so a single read or write cannot interleave
      // with a list-wide update such as SetAllDevicesNotFound.
      get { lock (LockObj) { return _xmlBallast.Attributes.Enabled.Value; } }
      set { lock (LockObj) { _xmlBallast.Attributes.Enabled.Value = value; } }
    }
    [LocalizedDisplayName("PropAttr_BallastFound"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Status")]
    public bool BallastFound 
    {
      get { lock (LockObj) { return _xmlBallast.Attributes.Found.Value; } }
      set { lock (LockObj) { _xmlBallast.Attributes.Found.Value = value; } }
    }
    [LocalizedDisplayName("PropAttr_Current"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Level")]
    public float Current 
    {
      get { return _xmlBallast.Attributes.Current.Value; }
    }
    [LocalizedDisplayName("PropAttr_LevelMin"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Level"),
    MinMaxRule(0, 255)]
    public int LevelMin 
    {
      get 
      { 
        lock (LockObj) 
        { 
          return _xmlBallast.Attributes.LevelMin.Value;
        } 
      }
      set 
      { 
        lock (LockObj)
        {
          // Saves the current level, changes the limit, then assigns the level back so the Status
          // setter clamps it against the new limits. For example, level 120 with LevelMin raised
          // to 150 switches the lamp off (0). The nested lock taken in Status is re-entrant on the
          // same thread, so it does not block.
          int lamp_state = Status;
          _xmlBallast.Attributes.LevelMin.Value = value;
          Status = lamp_state;
        }
      }
    }
    [LocalizedDisplayName("PropAttr_LevelMax"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Level"),
    MinMaxRule(0, 255)]
    public int LevelMax 
    {
      get 
      { 
        lock (LockObj) 
        { 
          return _xmlBallast.Attributes.LevelMax.Value;
        } 
      }
      set 
      { 
        lock (LockObj)
        {
          // Same re-clamp as LevelMin: a level of 180 with LevelMax lowered to 100 becomes 100.
          int lamp_state = Status;
          _xmlBallast.Attributes.LevelMax.Value = value;
          Status = lamp_state;
        }
      }
    }
    [LocalizedDisplayName("PropAttr_LevelPysMin"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Level"),
    MinMaxRule(1, 254)]
    public int LevelPysMin   
    { 
      get
      {
        return _xmlBallast.Attributes.LevelPhysMin.Value;
      }
    }
    [LocalizedDisplayName("PropAttr_LevelPowerOn"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Level"),
    MinMaxRule(0, 255)]
    public int LevelPowerOn  
    {
      get {return _xmlBallast.Attributes.LevelPowerOn.Value;}
    }
    [LocalizedDisplayName("PropAttr_SystemFailureLevel"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Level"),
    MinMaxRule(0, 255)]
    public int SystemFailureLevel  
    {
      get {return _xmlBallast.Attributes.SystemFailureLevel.Value;}
    }
    [LocalizedDisplayName("PropAttr_VersionMajor"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Version")]
    public int VersionMajor 
    { 
      get { return _xmlBallast.Attributes.VersionMajor.Value; }
    }
    [LocalizedDisplayName("PropAttr_VersionMinor"), ReadOnly(false), Browsable(true), LocalizedCategory("PropCat_Version")]
    public int VersionMinor 
    { 
      get { return _xmlBallast.Attributes.VersionMinor.Value; }
    }
    [LocalizedDisplayName("PropAttr_Status"), Browsable(true), ReadOnly(false), LocalizedCategory("PropCat_Status"),
    MinMaxRule(0, 254)]
    public int Status 
    {
      get 
      { 
        lock (LockObj)
        {
          return _level;
        }
      }
      set 
      { 
        lock (LockObj)
        {
          // A value below LevelMin switches the lamp off to 0; any other value is capped at
          // LevelMax and floored at 0. With LevelMin 80 and LevelMax 200, setting 50 gives 0, 120
          // stays 120, and 230 gives 200.
          _level = (value < LevelMin) ? 0 : Math.Max(0, Math.Min(LevelMax, value));
        }
      }
    }

    [ReadOnly(true), Browsable(false)]
    public string Device 
    {
      get { return "Ballast"; }
    }

    [ReadOnly(true), Browsable(false)]
    public bool Error 
    {
      get 
      { 
        // True for any error value other than NoError; it is read without taking the lock.
        return (_error != SolrodorBallastError.NoError); 
      }
    }

    [LocalizedDisplayName("PropAttr_Error"), Browsable(true), ReadOnly(false), LocalizedCategory("PropCat_Status")]
    public SolrodorBallastError BallastError 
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

    [Browsable(false), ReadOnly(true)]
    private Object LockObj
    {
      // This lock belongs to the device port, so every ballast on the port and the BallastList
      // itself serialize on one lock.
      get { return _devicePort.LockObj; }
    }

    [Browsable(false), ReadOnly(true)]
    public DevicePort Deviceport 
    {
      get { return _devicePort; }
    }

    [Browsable(false), ReadOnly(true)]
    internal XMLSolrodorConfig.BallastType XmlBallast
    {
      get { return _xmlBallast; }
    }

    /// <summary>
    /// Replaces this ballast's XML contents with a copy of src's by writing src's record to an XML
    /// string and loading that string here, so the two records share no objects afterwards. The
    /// level and the error are not copied, and a null src is ignored.
    /// </summary>
    public void CopyAttributes(Ballast src)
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
        // add ballastdata
        // save the ballast to a string
        strBuilder = new StringBuilder();
        using (tWriter = new StringWriter(strBuilder))
        using (tXmlWriter = new XmlTextWriter(tWriter))
        {
          // Serializes the source record into strBuilder; the reader below is then built from the
          // finished string.
          src._xmlBallast.Save(tXmlWriter);
          // Before loading, every child element list is emptied and every attribute with a
          // non-empty default is reset to that default. This way the load starts from a default
          // record rather than from this ballast's previous contents.
          using (tReader = new StringReader(strBuilder.ToString()))
          using (tXmlReader = new XmlTextReader(tReader))
          {
            // set the value to default first
            foreach (var deviceList in _xmlBallast.ElementList)
              deviceList.DeleteAllChildren();

            // An attribute whose default is null or empty keeps its current value until the load
            // sets it.
            foreach (var attrib in _xmlBallast.GenericAttributes.ListOfAttributes)
              if (!String.IsNullOrEmpty(attrib.StringDefaultValue))
                attrib.StringValue = attrib.StringDefaultValue;

            // read back
            _xmlBallast.Load(tXmlReader);
          }
        }
      }
    }

  }

  /// <summary>
  /// Ballasts of one device port, keyed by string; FindBallast treats the key as the ballast id.
  /// Every method locks on the port's lock object.
  /// </summary>
  internal class BallastList : Dictionary<string, Ballast>
  {
    readonly DevicePort _devicePort;

    /// <summary>
    /// Constructor
    /// </summary>
    public BallastList(DevicePort devicePort)
    {
      _devicePort = devicePort;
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
      lock (_devicePort.LockObj)
      {
        foreach (var device2 in this)
        {
          // Appends one row per ballast, tagged dtBallast and labelled with the given device and
          // port numbers; rows already in devList are kept.
          devList.Add(new GridViewDevice(device, port, eDeviceType.dtBallast, device2.Value));
        }
      }
    }



    public Ballast FindBallast(String id)
    {
      // Returns null without locking when the port has no lock object; otherwise it also returns
      // null for an unknown id.
      if (_devicePort.LockObj != null)
      {
        lock (_devicePort.LockObj)
        {
          return ContainsKey(id) ? this[id] : null;
        }
      }
      return null;
    }

    public void SetAllDevicesNotFound()
    {
      // dont do any action when we have no device or lock
      if (_devicePort.LockObj != null)
      {
        lock (_devicePort.LockObj)
        {
          foreach (var ballast in this)
          {
            // Clears the found flag of every ballast, and does nothing when the port has no lock
            // object. BallastFound's setter locks the same object again, which the re-entrant lock
            // allows.
            ballast.Value.BallastFound = false;
          }
        }
      }
    }
  } // class BallastList
} //namespace RalleLio.Devices
