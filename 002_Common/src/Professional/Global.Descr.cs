/*
 * Holds the catalogue of input events, unit kinds and devices that decides which events and
 * actions a bus input supports, and reads it from and writes it to XML. description owns three
 * flat lists. descriptionUnit and descriptionDevice own nested lists of event references and
 * per-channel units, and their ReadXml methods consume their own child elements so a parent loop
 * sees only its direct children. description.ReadXml always ends with CalcData, which overwrites
 * derived fields. Event lookups return indices into Events, which stay meaningful only while that
 * list is not reordered or reloaded.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Xml;

using Common;


#endregion

namespace Professional
{
  /// <summary>
  /// The lists are exposed directly through the properties, so callers can add or remove entries;
  /// Clear and ReadXml empty them in place, which empties them for every holder of a reference.
  /// </summary>
  public class description
  {
    #region Members

    private List<descriptionUnit> units = new List<descriptionUnit>();
    private List<descriptionEvent> events = new List<descriptionEvent>();
    private List<descriptionDevice> devices = new List<descriptionDevice>();

    #endregion

    #region Properties

    public List<descriptionUnit> Units {
      get { return units; }
    }
    public List<descriptionEvent> Events {
      get { return events; }
    }
    public List<descriptionDevice> Devices {
      get { return devices; }
    }

    #endregion

    #region Methods

    /// <summary>
    /// Returns a new list of actions for an event, in a fixed order. GotoAction is added only when
    /// itemindex is not 0, so the first item can never jump. Events without a case, such as
    /// LongPressEnd or None, give an empty list. Example: DoublePress at index 0 gives Off, On,
    /// StoreScene and StoreSetPointValue; at index 2, GotoAction is appended as a fifth entry.
    /// </summary>
    public static List<action.ActionId> getPossibleActions(CouplerEvent parCouplerEvent, int itemindex) {
      List<action.ActionId> lRet = new List<action.ActionId>();

      switch (parCouplerEvent) {
        case CouplerEvent.Value:
          lRet.Add(action.ActionId.GotoLightLevelByCoupler);
          break;
        case CouplerEvent.DoublePress:
          lRet.Add(action.ActionId.Off);
          lRet.Add(action.ActionId.On);
          lRet.Add(action.ActionId.StoreScene);
          lRet.Add(action.ActionId.StoreSetPointValue);
          if (itemindex != 0) {
            lRet.Add(action.ActionId.GotoAction);
          }
          break;
        case CouplerEvent.LongPress:
          lRet.Add(action.ActionId.DimmDown);
          lRet.Add(action.ActionId.DimmUp);
          lRet.Add(action.ActionId.DimmUpDown);
          lRet.Add(action.ActionId.StoreScene);
          break;
        case CouplerEvent.LeftLongPress:
        case CouplerEvent.RightLongPress:
          lRet.Add(action.ActionId.DimmDown);
          lRet.Add(action.ActionId.DimmUp);
          break;
        case CouplerEvent.Movement:
          lRet.Add(action.ActionId.Off);
          lRet.Add(action.ActionId.On);
          lRet.Add(action.ActionId.Relay);
          if (itemindex != 0) {
            lRet.Add(action.ActionId.GotoAction);
          }
          break;
        case CouplerEvent.ShortPress:
        case CouplerEvent.ShortPressUp:
        case CouplerEvent.ShortPressDown:
        case CouplerEvent.Off:
        case CouplerEvent.On:
          lRet.Add(action.ActionId.Off);
          lRet.Add(action.ActionId.On);
          lRet.Add(action.ActionId.Toggle);
          lRet.Add(action.ActionId.Relay);
          if (itemindex != 0) {
            lRet.Add(action.ActionId.GotoAction);
          }
          break;
      }

      return lRet;
    }


    /// <summary>
    /// Static, and reads Global.data.Descr rather than any instance, so it works only once the
    /// global catalogue is loaded. A device found by GTIN wins. A gateway device returns
    /// EBusDaliGateway; otherwise the first unit with the matching plug-and-play type gives the
    /// type, and PushButton turns into Switch when bit 0x0080 of parConfigurationId is set. Unknown
    /// GTINs fall back to the raw plug-and-play code. Any code or device without a match gives
    /// DataType.None.
    /// </summary>
    public static DataType getUnitType(int parPlugAndPlayType, long parGTIN, int parConfigurationId) {
      DataType r_unitType = DataType.None;

      // The GTIN becomes its decimal text without leading zeros, so a device matches only when its
      // GTIN attribute is written the same way.
      int lDeviceIndex = Global.data.Descr.GetDeviceIndex(parGTIN.ToString());
      if (lDeviceIndex != -1) {
        if (Global.data.Descr.Devices[lDeviceIndex].type == DataType.EBusDaliGateway) {
          r_unitType = DataType.EBusDaliGateway;
        } else {
          foreach (descriptionDeviceUnit lDeviceUnit in Global.data.Descr.Devices[lDeviceIndex].Units) {
            if (lDeviceUnit.plugandPlayType == parPlugAndPlayType) {
              r_unitType = lDeviceUnit.unitType;
              break;
            }
          }
          if (r_unitType == DataType.PushButton && (parConfigurationId & 0x0080) == 0x0080) {
            r_unitType = DataType.Switch;
          }
        }
      } else {
        switch (parPlugAndPlayType) {
          case 0x01:
            // After masking, bit 0x8000 takes precedence over 0x0080. Example: 0x0081 stays 0x0081
            // and gives Switch, while 0x8080 gives PushButton because the 0x8000 test comes first.
            parConfigurationId &= 0x80C9;
            if (0x8000 == (parConfigurationId & 0x8000))
              r_unitType = DataType.PushButton;
            else if ((parConfigurationId & 0x0080) == 0x0080)
              r_unitType = DataType.Switch;
            else
              r_unitType = DataType.PushButton;
            break;
          case 0x02:
            r_unitType = DataType.PirSensor;
            break;
          case 0x03:
            r_unitType = DataType.BrightnessSensor;
            break;
          case 0x06:
            r_unitType = DataType.Buzzer;
            break;
          case 0x05:
            r_unitType = DataType.Encoder;
            break;
        }
      }

      return r_unitType;
    }

    /// <summary>
    /// Falls back to the text id EventUnknown when no catalogue event has this coupler event; with
    /// duplicates the first in Events wins.
    /// </summary>
    public string GetTxtIdFromCouplerEvent(CouplerEvent parCouplerEvent) {
      string txtId = "EventUnknown";
      descriptionEvent desc = GetEvent(parCouplerEvent);
      if (desc != null)
        txtId = desc.txtId;
      return txtId;
    }

    /// <summary>
    /// Counts catalogue events whose couplerType equals parType; the result is zero when the
    /// catalogue is empty or not loaded.
    /// </summary>
    public int GetEventCount(DataType parType) {
      int count = 0;
      foreach (descriptionEvent evnt in events) {
        if (evnt.couplerType == parType) {
          count++;
        }
      }
      return count;
    }

    /// <summary>
    /// Inverse of GetTxtIdFromCouplerEvent: an unknown text id gives CouplerEvent.None, and the
    /// comparison is exact and case-sensitive.
    /// </summary>
    public CouplerEvent GetCouplerEventFromTxtId(string parTxtId) {
      CouplerEvent coupEvnt = CouplerEvent.None;
      descriptionEvent desc = GetEventByTxtId(parTxtId);
      if (desc != null)
        coupEvnt = desc.coupEvent;
      return coupEvnt;
    }

    /// <summary>
    /// Fills the fields that ReadXml does not take from the XML. Events listed here get a fixed
    /// evntOel. Other events keep their current value, which is 0 for freshly read ones because
    /// evntOel is neither written nor read. Every device unit's unitType is then recomputed from
    /// plugandPlayType, replacing any Type attribute read from the file; unknown codes become
    /// DataType.None.
    /// </summary>
    public void CalcData() {
      foreach (descriptionEvent evnt in events) {
        switch (evnt.coupEvent) {
          case CouplerEvent.DoublePress:
            evnt.evntOel = 0x0300;
            break;
          case CouplerEvent.LeftLongPress:
            evnt.evntOel = 0x0400;
            break;
          case CouplerEvent.RightLongPress:
            evnt.evntOel = 0x0500;
            break;
          case CouplerEvent.LongPress:
            evnt.evntOel = 0x0200;
            break;
          case CouplerEvent.LongPressEnd:
            evnt.evntOel = 0x0300;
            break;
          case CouplerEvent.ShortPress:
            evnt.evntOel = 0x0300;
            break;
        }
      }

      foreach (descriptionDevice device in Devices) {
        foreach (descriptionDeviceUnit unitDesc in device.Units) {
          switch (unitDesc.plugandPlayType) {
            case 0x01:
              unitDesc.unitType = DataType.PushButton;
              break;
            case 0x02:
              unitDesc.unitType = DataType.PirSensor;
              break;
            case 0x03:
              unitDesc.unitType = DataType.BrightnessSensor;
              break;
            case 0x04:
              unitDesc.unitType = DataType.Slider;
              break;
            case 0x05:
              unitDesc.unitType = DataType.Encoder;
              break;
            case 0x06:
              unitDesc.unitType = DataType.Buzzer;
              break;
            default:
              unitDesc.unitType = DataType.None;
              break;
          }
        }
      }
    }

    /// <summary>
    /// Linear search returning the first event with this coupler event, or null; GetEventIndex runs
    /// the same test but returns the position.
    /// </summary>
    public descriptionEvent GetEvent(CouplerEvent parEvent) {
      descriptionEvent lDescriptionEvent = null;

      foreach (descriptionEvent item in Events) {
        if (item.coupEvent == parEvent) {
          lDescriptionEvent = item;
          break;
        }
      }
      return lDescriptionEvent;
    }

    /// <summary>
    /// Returns the first event whose txtId equals parTxtId by ordinal comparison, or null.
    /// </summary>
    public descriptionEvent GetEventByTxtId(string parTxtId) {
      descriptionEvent lDescriptionEvent = null;

      foreach (descriptionEvent item in Events) {
        if (item.txtId == parTxtId) {
          lDescriptionEvent = item;
          break;
        }
      }
      return lDescriptionEvent;
    }

    /// <summary>
    /// Returns the index of the first matching event, or -1; GetPossibleEvents hands this same
    /// index back to its callers.
    /// </summary>
    private int GetEventIndex(CouplerEvent parEvent) {
      int r_index = -1;
      int index = -1;

      for (index = 0; index < events.Count; index++) {
        if (events[index].coupEvent == parEvent) {
          r_index = index;
          break;
        }
      }

      return r_index;
    }

    /// <summary>
    /// Catalogue-wide search used by GetPossibleEvents when the unit's own event list gives
    /// nothing. Returns, in catalogue order, the indices of events of exactly parType. For
    /// PushButton an event qualifies when its mask is neither 0 nor 0x0080 and all its bits are set
    /// in featureMask. For Switch, only events whose mask is exactly 0x0080 qualify, and any other
    /// type gives an empty list. Example: event mask 0x0006 qualifies with featureMask 0x000E, but
    /// not with 0x000A, which lacks 0x0004.
    /// </summary>
    public List<int> GetPossibleEventsByFeatureMask(DataType parType, int featureMask, string parGTIN, bool parLongPressEnd) {
      List<int> lPossibleEvent = new List<int>();
      int index = 0;
      bool possible = false;

      for (index = 0; index < events.Count; index++) {
        if (parType == events[index].couplerType) {
          possible = false;
          switch (parType) {
            case DataType.PushButton:
              if (events[index].featureMask != 0 && events[index].featureMask != 0x0080)
                possible = (events[index].featureMask & featureMask) == events[index].featureMask;
              break;
            case DataType.Switch:
              possible = events[index].featureMask == 0x0080;
              break;
          }
          if (possible) {
            lPossibleEvent.Add(index);
          }
        }
      }

      return lPossibleEvent;
    }

    /// <summary>
    /// Returns catalogue indices of the events a unit offers. The unit description is found through
    /// the device: first the device unit for this GTIN and type, with Switch falling back to the
    /// GTIN's PushButton unit. Then the unit description for that device unit's type is used, or
    /// else the one for parType itself. Its event references are filtered by feature mask and by
    /// parLongPressEnd. Only if nothing survives for a button with a nonzero mask is the
    /// catalogue-wide search by mask used.
    /// </summary>
    public List<int> GetPossibleEvents(DataType parType, int parFeatureMask, string parGTIN, bool parLongPressEnd) {
      List<int> lPossibleEvent = new List<int>();
      int index;
      descriptionDeviceUnit deviceUnit = null;
      descriptionUnit unitDesc = null;
      bool found;

      if (lPossibleEvent.Count == 0) {
        // A GTIN with no matching device simply finds no device unit, and the lookup continues
        // with parType.
        deviceUnit = GetDeviceUnit(parGTIN, parType);
        if (deviceUnit == null && parType == DataType.Switch)
          deviceUnit = GetDeviceUnit(parGTIN, DataType.PushButton);
        if (deviceUnit != null)
          unitDesc = GetUnit(deviceUnit.unitType);
        if (unitDesc == null)
          unitDesc = GetUnit(parType);

        if (unitDesc != null) {
          foreach (descriptionUnitEvent item in unitDesc.Events) {
            // Unit event references that name no catalogue event are skipped.
            index = GetEventIndex(item.coupEvent);
            found = false;
            if (index != -1) {
              // A zero mask on either side accepts the event; otherwise every bit of the event's
              // mask must be in parFeatureMask. Example: event 0x0003 passes with parFeatureMask
              // 0x0007 and fails with 0x0005.
              if (Events[index].featureMask == 0 || parFeatureMask == 0
                    || ((Events[index].featureMask & parFeatureMask) == Events[index].featureMask)) {
                // parLongPressEnd splits the result: true returns only LongPressEnd events and
                // false returns every other event, so getting both takes two calls.
                if (Events[index].coupEvent == CouplerEvent.LongPressEnd)
                  found = parLongPressEnd;
                else
                  found = !parLongPressEnd;
                if (found == true)
                  lPossibleEvent.Add(index);
              }
            }
          }
        }
      }

      if (lPossibleEvent.Count == 0 && (unit.isButton(parType) && parFeatureMask != 0))
        lPossibleEvent = GetPossibleEventsByFeatureMask(parType, parFeatureMask, parGTIN, parLongPressEnd);

      return lPossibleEvent;
    }

    /// <summary>
    /// Returns the index of the last device with this GTIN, or -1, because the loop does not stop
    /// at a match; GetDeviceUnit searches from the front instead.
    /// </summary>
    public int GetDeviceIndex(string parGTIN) {
      int index = -1, r_found = -1;
      for (index = 0; index < devices.Count; index++) {
        if (parGTIN == devices[index].GTIN) {
          r_found = index;
        }
      }
      return r_found;
    }

    /// <summary>
    /// Same test as GetUnit, but keeps the last matching unit rather than the first, so the two
    /// differ only when Units holds the same type twice.
    /// </summary>
    public descriptionUnit GetUnitDesc(DataType parType) {
      descriptionUnit r_descUnit = null;

      foreach (descriptionUnit item in units) {
        if (item.unitType == parType) {
          r_descUnit = item;
        }
      }

      return r_descUnit;
    }

    /// <summary>
    /// Returns the first unit description of this type, or null.
    /// </summary>
    public descriptionUnit GetUnit(DataType parType) {
      descriptionUnit r_descUnit = null;

      foreach (descriptionUnit item in units) {
        if (item.unitType == parType) {
          r_descUnit = item;
          break;
        }
      }

      return r_descUnit;
    }

    /// <summary>
    /// Searches devices in order and returns the first unit of parUnitType on a device with this
    /// GTIN. If an earlier device with the same GTIN lacks that unit, later ones are still tried.
    /// Returns null when nothing matches.
    /// </summary>
    public descriptionDeviceUnit GetDeviceUnit(string parGTIN, DataType parUnitType) {
      descriptionDeviceUnit lRet = null;

      foreach (descriptionDevice itemDev in devices) {
        if (itemDev.GTIN == parGTIN) {
          foreach (descriptionDeviceUnit item in itemDev.Units) {
            if (item.unitType == parUnitType) {
              lRet = item;
              break;
            }
          }
          if (lRet != null)
            break;
        }
      }

      return lRet;
    }

    /// <summary>
    /// Empties the three lists in place, so references taken from the properties remain the same
    /// objects.
    /// </summary>
    public void Clear() {
      units.Clear();
      events.Clear();
      devices.Clear();
    }

    /// <summary>
    /// Writes three sibling container elements, each item inside its own element. The caller must
    /// open and close the enclosing element, which ReadXml expects to be named Description. evntOel
    /// is not written, since ReadXml recomputes it through CalcData.
    /// </summary>
    public void WriteXml(XmlTextWriterEx writer) {
      writer.WriteStartElement("Events");
      foreach (descriptionEvent item in events) {
        writer.WriteStartElement("Event");
        item.WriteXml(writer);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
      writer.WriteStartElement("Units");
      foreach (descriptionUnit item in units) {
        writer.WriteStartElement("Unit");
        item.WriteXml(writer);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
      writer.WriteStartElement("Devices");
      foreach (descriptionDevice item in devices) {
        writer.WriteStartElement("Device");
        item.WriteXml(writer);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
    }

    /// <summary>
    /// Expects the reader on the Description start element and reads until its end tag or the end
    /// of input. descriptionUnit and descriptionDevice consume their own children, which keeps a
    /// unit's nested Event and a device's nested Unit out of the top-level lists. Container tags
    /// are only passed through. Unknown elements are ignored, but their children are still visited.
    /// </summary>
    public void ReadXml(XmlTextReaderEx reader) {
      bool stop = false;

      Clear();

      // An empty Description element skips the loop and leaves the lists empty, but CalcData still
      // runs.
      stop = reader.IsEmptyElement;
      while (!stop) {
        stop = (reader.Read() == false);
        if (!stop) {
          switch (reader.NodeType) {
            case XmlNodeType.Element:
              switch (reader.Name) {
                case "Devices": break;
                case "Events": break;
                case "Units": break;
                case "Unit":
                  descriptionUnit desUnit = new descriptionUnit();
                  desUnit.ReadXml(reader);
                  units.Add(desUnit);
                  break;
                case "Event":
                  descriptionEvent desEvent = new descriptionEvent();
                  desEvent.ReadXml(reader);
                  events.Add(desEvent);
                  break;
                case "Device":
                  descriptionDevice dev = new descriptionDevice();
                  dev.ReadXml(reader);
                  devices.Add(dev);
                  break;
              }
              break;
            case XmlNodeType.EndElement:
              if (reader.Name == "Description")
                stop = true;
              break;
          }
        }
      }
      // Must run after all lists are read, since it overwrites evntOel and every device unit's
      // unitType.
      CalcData();
    }

    #endregion
  }

  /// <summary>
  /// One kind of unit with the coupler events it can raise, in the order GetPossibleEvents walks
  /// and returns them.
  /// </summary>
  public class descriptionUnit
  {
    #region Members

    public string txtId = "";
    public DataType unitType = DataType.None;
    public bool conditionPossible = false;
    private List<descriptionUnitEvent> events = new List<descriptionUnitEvent>();

    #endregion

    #region Properties

    public List<descriptionUnitEvent> Events {
      get { return events; }
    }

    #endregion

    #region Methods

    public void WriteXml(XmlTextWriterEx writer) {
      writer.WriteAttributeString("Type", unitType.ToString());
      writer.WriteAttributeString("TxtId", txtId);
      writer.WriteAttributeString("ConditionPossible", conditionPossible.ToString());
      writer.WriteStartElement("Events");
      foreach (descriptionUnitEvent item in events) {
        writer.WriteStartElement("Event");
        item.WriteXml(writer);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
    }

    /// <summary>
    /// Attributes are taken before the first Read, because moving the reader leaves the start
    /// element and its attributes. Child Event elements are collected until the Unit end tag; an
    /// empty element ends at once with no events.
    /// </summary>
    public void ReadXml(XmlTextReaderEx reader) {
      bool stop = false;
      reader.ReadAttrString("TxtId", ref txtId, txtId);
      unitType = (DataType)reader.ReadAttrEnum("Type", typeof(DataType), (int)DataType.None);
      conditionPossible = reader.ReadAttrBool("ConditionPossible", conditionPossible);

      // Clearing first means that reading into an existing object replaces its events rather than
      // appending to them.
      Events.Clear();
      stop = reader.IsEmptyElement;
      while (!stop) {
        stop = (reader.Read() == false);
        if (!stop) {
          switch (reader.NodeType) {
            case XmlNodeType.Element:
              switch (reader.Name) {
                case "Events": break;
                case "Event":
                  descriptionUnitEvent desEventUnit = new descriptionUnitEvent();
                  desEventUnit.ReadXml(reader);
                  events.Add(desEventUnit);
                  break;
              }
              break;
            case XmlNodeType.EndElement:
              if (reader.Name == "Unit")
                stop = true;
              break;
          }
        }
      }
    }

    #endregion
  }

  /// <summary>
  /// A unit's reference to a catalogue event, by its CouplerEvent value only.
  /// </summary>
  public class descriptionUnitEvent
  {
    #region Members

    public CouplerEvent coupEvent = 0;

    #endregion

    #region Methods

    public void WriteXml(XmlTextWriterEx writer) {
      writer.WriteAttributeString("CouplerEvent", coupEvent.ToString());
    }

    /// <summary>
    /// Any exception while reading leaves coupEvent at its previous value, which is 0 on a new
    /// object.
    /// </summary>
    public void ReadXml(XmlTextReaderEx reader) {
      try {
        coupEvent = (CouplerEvent)reader.ReadAttrEnum("CouplerEvent", typeof(CouplerEvent), 0);
      } catch { }
    }

    #endregion
  }
  /// <summary>
  /// Catalogue entry for one input event: its text id, the unit type it belongs to, a feature mask
  /// matched against a unit's mask, and evntOel, which CalcData sets.
  /// </summary>
  public class descriptionEvent
  {
    #region Types

    public enum DeviceType
    {
      PushButton = 1,
      PushButtonControl = 2,
      LightSensor = 3,
      PirSensor = 5,
      Slider = 6,
      Encoder = 10,
      Buzzer = 11
    }

    #endregion

    #region Members

    public string txtId = "";
    public DataType couplerType = DataType.None;
    public int evntValue = 0;
    /// <summary>
    /// Not part of the XML; CalcData fills it after each load.
    /// </summary>
    public int evntOel = 0;
    /// <summary>
    /// Bits a unit must have for this event. 0 means no requirement in GetPossibleEvents, while
    /// GetPossibleEventsByFeatureMask never offers a mask of 0 for buttons and accepts only 0x0080
    /// for Switch.
    /// </summary>
    public int featureMask = 0;
    public CouplerEvent coupEvent = 0;

    #endregion

    #region Methods

    public void WriteXml(XmlTextWriterEx writer) {
      writer.WriteAttributeString("CouplerEvent", coupEvent.ToString());
      writer.WriteAttributeString("TxtId", txtId);
      writer.WriteAttributeString("Value", evntValue.ToString());
      writer.WriteAttributeString("FeatureMask", featureMask.ToString());
      writer.WriteAttributeString("CouplerType", couplerType.ToString());
    }

    /// <summary>
    /// Reads in a fixed order inside one try, so an exception keeps the fields read before it and
    /// leaves the rest unchanged; CouplerEvent comes last.
    /// </summary>
    public void ReadXml(XmlTextReaderEx reader) {
      try {
        reader.ReadAttrString("TxtId", ref txtId, txtId);
        reader.ReadAttrInt("Value", ref evntValue, evntValue);
        reader.ReadAttrInt("FeatureMask", ref featureMask, featureMask);
        couplerType = (DataType)reader.ReadAttrEnum("CouplerType", typeof(DataType), (int)DataType.None);
        coupEvent = (CouplerEvent)reader.ReadAttrEnum("CouplerEvent", typeof(CouplerEvent), 0);
      } catch { }
    }

    #endregion
  }
  /// <summary>
  /// A product identified by GTIN, with one descriptionDeviceUnit per input; type EBusDaliGateway
  /// makes getUnitType ignore its units.
  /// </summary>
  public class descriptionDevice
  {
    #region Members

    public string txtId = "";
    public string GTIN = "";
    public bool display = false;
    public bool autoNaming = false;
    public DataType type = DataType.None;
    public bool multiChannel = false;
    private List<descriptionDeviceUnit> units = new List<descriptionDeviceUnit>();

    #endregion

    #region Properties

    public List<descriptionDeviceUnit> Units {
      get { return units; }
    }

    #endregion

    #region Methods

    public void WriteXml(XmlTextWriterEx writer) {
      writer.WriteAttributeString("TxtId", txtId);
      writer.WriteAttributeString("GTIN", GTIN);
      writer.WriteAttributeString("Display", display.ToString());
      writer.WriteAttributeString("AutoNaming", autoNaming.ToString());
      writer.WriteAttributeString("MultiChannel", multiChannel.ToString());
      writer.WriteAttributeString("Type", type.ToString());

      writer.WriteStartElement("Units");
      foreach (descriptionDeviceUnit item in units) {
        writer.WriteStartElement("Unit");
        item.WriteXml(writer);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
    }

    /// <summary>
    /// Follows the same pattern as descriptionUnit.ReadXml: attributes first, then Unit children
    /// until the Device end tag. Each Unit child's ReadXml reads only attributes, so a nested Unit
    /// end tag reaches this loop and is ignored.
    /// </summary>
    public void ReadXml(XmlTextReaderEx reader) {
      bool stop = false;

      reader.ReadAttrString("TxtId", ref txtId, txtId);
      reader.ReadAttrString("GTIN", ref GTIN, GTIN);
      display = reader.ReadAttrBool("Display", display);
      autoNaming = reader.ReadAttrBool("AutoNaming", autoNaming);
      multiChannel = reader.ReadAttrBool("MultiChannel", multiChannel);
      type = (DataType)reader.ReadAttrEnum("Type", typeof(DataType), (int)DataType.None);

      units.Clear();
      stop = reader.IsEmptyElement;
      while (!stop) {
        stop = (reader.Read() == false);
        if (!stop) {
          switch (reader.NodeType) {
            case XmlNodeType.Element:
              switch (reader.Name) {
                case "Units": break;
                case "Unit":
                  descriptionDeviceUnit desEventUnit = new descriptionDeviceUnit();
                  desEventUnit.ReadXml(reader);
                  units.Add(desEventUnit);
                  break;
              }
              break;
            case XmlNodeType.EndElement:
              if (reader.Name == "Device")
                stop = true;
              break;
          }
        }
      }
    }

    #endregion
  }

  /// <summary>
  /// One input of a device. CalcData recomputes unitType from plugandPlayType after every load, so
  /// the Type attribute in the XML has no lasting effect.
  /// </summary>
  public class descriptionDeviceUnit
  {
    #region Members

    public int deviceIndex = -1;
    public int channel = 1;
    public int plugandPlayType = 0;
    public DataType unitType = DataType.None;
    public string postFix = "";
    public string preFix = "";
    public int featureId = 0;

    #endregion

    #region Methods

    /// <summary>
    /// Builds a composite format string with {0} as the slot for a value. Example: with no preFix,
    /// port name "A" and a postFix, the result is the type's resource text, then " A {0} ", then
    /// the postFix resource text. parPortName must not be null. Braces in it or in resource text
    /// would be read as format items if the result is passed to string.Format.
    /// </summary>
    public string GetFormatDescription(string parPortName, DataType parType) {
      string r_formatDescr = "";

      if (preFix.Length != 0) {
        r_formatDescr += Resource.GetString(preFix);
      } else {
        r_formatDescr += Resource.GetString(unit.getTxtIdByType(parType));
      }

      if (parPortName.Length != 0) {
        r_formatDescr += " ";
        r_formatDescr += parPortName;
      }

      r_formatDescr += " {0} ";
      if (postFix.Length != 0) {
        r_formatDescr += Resource.GetString(postFix);
      }

      return r_formatDescr;
    }

    public void WriteXml(XmlTextWriterEx writer) {
      writer.WriteAttributeString("DeviceIndex", deviceIndex.ToString());
      writer.WriteAttributeString("ChannelIndex", channel.ToString());
      writer.WriteAttributeString("PlugAndPlayType", plugandPlayType.ToString());
      writer.WriteAttributeString("PostFix", postFix.ToString());
      writer.WriteAttributeString("PreFix", preFix.ToString());
      writer.WriteAttributeString("Type", unitType.ToString());
      writer.WriteAttributeString("FeatureId", featureId.ToString());
    }

    /// <summary>
    /// As in descriptionEvent.ReadXml, an exception stops reading at that attribute and keeps the
    /// values read before it.
    /// </summary>
    public void ReadXml(XmlTextReaderEx reader) {
      try {
        reader.ReadAttrInt("DeviceIndex", ref deviceIndex, deviceIndex);
        reader.ReadAttrInt("ChannelIndex", ref channel, channel);
        reader.ReadAttrInt("PlugAndPlayType", ref plugandPlayType, plugandPlayType);
        reader.ReadAttrString("PostFix", ref postFix, postFix);
        reader.ReadAttrString("PreFix", ref preFix, preFix);
        unitType = (DataType)reader.ReadAttrEnum("Type", typeof(DataType), (int)DataType.None);
        reader.ReadAttrInt("FeatureId", ref featureId, featureId);
      } catch { }
    }

    #endregion
  }
}
