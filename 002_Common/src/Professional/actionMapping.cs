/*
 * Holds one mapping from input devices to lamp groups: the couplers whose events trigger it, the
 * groups of ballasts it drives, and, for each coupler event, the name of an action defined in the
 * Configuration. Groups and actions are stored by name only. Every query (isUnitUsed, GetBallasts,
 * isValid, Format) therefore resolves them against the Configuration passed in, and names that do
 * not resolve are skipped silently. Validity checks delegate to action.isValid for each mapped
 * event and add the regulation settings check only when some mapped action is regulated. Two XML
 * layouts are handled: a Function element (WriteXmlNew/ReadXmlNew) and a layout with Groups,
 * Actions and Couplers wrapper elements ending at ActionMapping (WriteXml/ReadXml). The
 * constructor draws an id from Global.data, so that object must exist before any mapping is
 * created.
 */
using System;
using System.Collections.Generic;
using System.Management;
using System.Text;

namespace Professional
  /// <summary>
  /// class for each action mapping
  /// </summary>
{
  public class actionMapping
  {
    public string name = "";
    public string id = "";

    private professionalRegulation regulationSettings = new professionalRegulation();
    private List<unitInRoomGroup> groups = new List<unitInRoomGroup>();
    private List<descriptionEvent> validEvents = new List<descriptionEvent>();
    private List<unitInRoomAction> actions = new List<unitInRoomAction>();
    private List<unitInRoomCoupler> couplers = new List<unitInRoomCoupler>();

    public string room = "";

    /// <summary>
    /// Default mode for a new mapping; it is stored in XML as the integer value of the enum.
    /// </summary>
    public Modes flag = Modes.DisplayOpen;

    public actionMapping()
    {
      // Gives every new mapping a unique id with the prefix AM; ReadXmlNew later overwrites it
      // with the id stored in the file.
      Global.data.CreateUniqueId(ref id, "AM");
    }

    public professionalRegulation RegulationSettings
    {
      get { return regulationSettings; }
    }

    public List<unitInRoomGroup> Groups
    {
      get { return groups; }
    }

    public List<descriptionEvent> ValidEvents
    {
      get { return validEvents; }
    }

    public List<unitInRoomAction> Actions
    {
      get { return actions; }
    }

    public List<unitInRoomCoupler> Couplers
    {
      get { return couplers; }
    }

    /// <summary>
    /// Matches coupler names case-insensitively and skips null list entries; returns false for an
    /// empty coupler list.
    /// </summary>
    public bool usedByCoupler(string parCoupler)
    {
      bool result = false;
      foreach (unitInRoomCoupler couplerElem in couplers)
      {
        if (couplerElem != null && couplerElem.coupler != null)
        {
          if (string.Compare(couplerElem.coupler.name, parCoupler, true) == 0)
          {
            result = true;
            break;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// True only when groups, couplers and actions are all non-empty and at least one mapped
    /// action's event is one the assigned couplers can produce. Example: a single push button that
    /// yields only press events, with one action mapped to a switch event, gives false.
    /// </summary>
    public bool isUsed(Configuration parConfig)
    {
      List<CouplerEvent> allUsedEvents = null;
      bool result = false;

      if ((Groups.Count != 0) && (Couplers.Count != 0) && (Actions.Count != 0))
      {
        allUsedEvents = GetUsedEvents(parConfig);
        foreach (unitInRoomAction actionElem in Actions)
        {
          if (allUsedEvents.Contains(actionElem.coupEvent))
          {
            result = true;
            break;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// get a list of coupler events that are used by the action mapping
    /// </summary>
    /// <param name="parConfig">the configuration</param>
    /// <returns>list of coupler events</returns>
    public List<CouplerEvent> GetUsedEvents(Configuration parConfig)
    {
      // Collects, without duplicates and in first-seen order, every event that some assigned
      // coupler can raise; couplers with no unit are skipped.
      List<CouplerEvent> result = new List<CouplerEvent>();
      List<int> tmpEvents = new List<int>();
      bool valid = false;
      descriptionEvent tmpEvDescr;

      foreach (unitInRoomCoupler tmpRoomCoupler in Couplers)
      {
        if (tmpRoomCoupler.coupler != null)
        {
          // Candidate event indexes come from the shared description data, keyed by the coupler's
          // type, feature id and GTIN.
          tmpEvents = Global.data.Descr.GetPossibleEvents(tmpRoomCoupler.coupler.type, tmpRoomCoupler.coupler.featureId, tmpRoomCoupler.coupler.GTIN, false);
          foreach (int tmpEventIndex in tmpEvents)
          {
            tmpEvDescr = Global.data.Descr.Events[tmpEventIndex];

            valid = true;
            // A feature id of zero skips all filtering, so every candidate event for that coupler
            // is accepted.
            if (tmpRoomCoupler.coupler.featureId != 0)
            {
              // are all events possible with the coupler features
              if ((tmpRoomCoupler.coupler.featureId & tmpEvDescr.featureMask) != tmpEvDescr.featureMask)
              {
                continue;
              }

              // event doesn't fit to coupler type
              switch (tmpRoomCoupler.coupler.type)
              {
                case DataType.PushButton:
                  if (tmpEvDescr.featureMask == 128/*Switch*/)
                  {
                    valid = false;
                  }
                  else
                  {
                    valid = true;
                  }
                  break;

                case DataType.Switch:
                  if (tmpEvDescr.featureMask == 128/*Switch*/)
                  {
                    valid = true;
                  }
                  else
                  {
                    valid = false;
                  }
                  break;
                default:
                  valid = true;
                  break;
              }
            }

            if (valid)
            {
              if (!result.Contains(tmpEvDescr.coupEvent))
              {
                result.Add(tmpEvDescr.coupEvent);
              }
            }
          }
        }
      }
      return result;
    }

    public bool isUnitUsed(Configuration parConfig, unit parUnit)
    {
      bool result = false;
      Group tmpGroup = null;

      // Couplers count as used when they appear in this mapping's coupler list. Any other unit
      // counts as used when it is a ballast in one of the mapped groups.
      if (parUnit.isCoupler())
      {
        result = this.usedByCoupler(parUnit.name);
      }
      else
      {
        foreach (unitInRoomGroup tmpUsedGroup in groups)
        {
          tmpGroup = parConfig.GroupGet(tmpUsedGroup.name);
          if (tmpGroup != null)
          {
            // The result is overwritten for each group, but the loop stops on the first true, so
            // one matching group is enough.
            result = tmpGroup.BallastInGroup(parUnit.name);
            if (result)
            {
              break;
            }
          }
        }
      }
      return result;
    }

    /// <summary>
    /// is the action mapping regulated
    /// </summary>
    /// <param name="parCfg">configuration</param>
    /// <returns>is regulated</returns>
    public bool isRegulated(Configuration parCfg)
    {
      // Returns true as soon as one mapped action that exists in the configuration is regulated
      // for the event it is mapped to. Actions whose names no longer resolve are ignored.
      List<SyrovioProjectError> errorList = new List<SyrovioProjectError>();
      action tmpProfAction = null;
      bool result = false;

      foreach (unitInRoomAction tmpRoomAction in Actions)
      {
        errorList.Clear();
        tmpProfAction = parCfg.ActionGet(tmpRoomAction.actionName);
        if (tmpProfAction != null)
        {
          if (result = tmpProfAction.isRegulated(tmpRoomAction.coupEvent))
          {
            break;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// check, if the action mapping is valid
    /// </summary>
    /// <param name="errorList">list of errors</param>
    /// <param name="parCfg">configuration</param>
    /// <returns>valid</returns>
    public bool isValid(List<SyrovioProjectError> errorList, Configuration parCfg)
    {
      SyrovioProjectError tmpError = new SyrovioProjectError();
      List<SyrovioProjectError> oneActionErrorList = new List<SyrovioProjectError>();
      bool result = true;
      bool regulated = false;
      // The caller's list is cleared first, so afterwards it holds only this mapping's errors.
      errorList.Clear();

      action tmpProfAction = null;
      foreach (unitInRoomAction tmpRoomAction in Actions)
      {
        oneActionErrorList.Clear();
        // check, if the action used by action mapping is still valid
        tmpProfAction = parCfg.ActionGet(tmpRoomAction.actionName);
        if (tmpProfAction != null)
        {
          // Each action is checked for the event it is bound to; only a NotValid state contributes
          // errors.
          if (tmpProfAction.isValid(oneActionErrorList, tmpRoomAction.coupEvent, ref regulated, parCfg, this) == action.ActionState.NotValid)
          {
            foreach (SyrovioProjectError tmpErr in oneActionErrorList)
            {
              // Errors with the no-valid-action warning code are dropped. They neither enter the
              // list nor make the mapping invalid.
              if (tmpErr.Error != RenteLor.SolrodorProjectError.ActionNotSelected)
              {
                errorList.Add(tmpErr);
                result = false;
              }
            }
          }
        }
      }

      // The regulation settings are checked only when at least one mapped action is regulated.
      // Their errors pass through the same warning filter.
      if (isRegulated(parCfg) && RegulationSettings.isValid(oneActionErrorList, parCfg, this) == action.ActionState.NotValid)
      {
        foreach (SyrovioProjectError tmpErr in oneActionErrorList)
        {
          if (tmpErr.Error != RenteLor.SolrodorProjectError.ActionNotSelected)
          {
            errorList.Add(tmpErr);
            result = false;
          }
        }
      }
      return result;
    }

    /// <summary>
    /// creates a formatted string
    /// </summary>
    /// <param name="parConfig">Professional Configuration</param>
    /// <returns>formatted string</returns>
    public string Format(Configuration parConfig)
    {
      // Builds a multi-line summary: one line per coupler with name, address and port, then one
      // line per mapped action showing the event text followed by either the action's text or its
      // first error.
      string result = "";
      action tmpAction = null;
      string tmpStr;
      List<SyrovioProjectError> errList = new List<SyrovioProjectError>();
      string txtID = "";
      bool regulated = false;

      foreach (unitInRoomCoupler tmpUnitInCoupler in couplers)
      {
        // The newline goes only between entries, so the first coupler line has no leading break.
        if (result.Length != 0)
        {
          result += Environment.NewLine;
        }
        if (tmpUnitInCoupler.coupler != null)
        {
          result += Common.Resource.GetString("Coupler") + ": " + tmpUnitInCoupler.coupler.name;
          result += " (";
          result += Common.Resource.GetString("Address") + ": " + tmpUnitInCoupler.coupler.AddressName();
          result += " - ";
          result += Common.Resource.GetString("Port") + ": " + tmpUnitInCoupler.coupler.PortName();
          result += " )";
        }
      }

      foreach (unitInRoomAction tmpRoomAction in actions)
      {
        tmpStr = "";
        tmpAction = parConfig.ActionGet(tmpRoomAction.actionName);
        if (tmpAction != null)
        {
          // get the txt for the coupler event
          txtID = Global.data.Descr.GetTxtIdFromCouplerEvent(tmpRoomAction.coupEvent);
          tmpStr = Common.Resource.GetString(txtID);
          tmpStr += ": ";
          errList.Clear();
          regulated = false;

          // The first action item must exist. If its action id is None, the action's text is shown
          // without validating; otherwise an invalid action shows its first error instead. This
          // assumes isValid adds at least one error when it returns NotValid.
          if ((tmpAction.items[0].ItemAction != action.ActionId.None)
            && (tmpAction.isValid(errList, tmpRoomAction.coupEvent, ref regulated, parConfig, this) == action.ActionState.NotValid))
          {
            tmpStr += errList[0].Txt;
          }
          else
          {
            txtID = action.getTxtIdFromActionId(tmpAction.items[0].ItemAction);
            tmpStr += Common.Resource.GetString(txtID);
          }
        }

        // Actions missing from the configuration leave tmpStr empty and add no line.
        if (tmpStr.Length != 0)
        {
          // Action lines always begin with a newline, so a mapping without couplers starts with an
          // empty first line.
          result += Environment.NewLine;
          result += tmpStr;
        }
      }
      return result;
    }

    public bool isPirUsed(Configuration parCfg)
    {
      // Needs both an enabled motion-sensor coupler and a Movement action that validates; either
      // alone gives false.
      bool couplerAvailable = false;
      bool result = false;
      bool regulated = false;

      foreach (unitInRoomCoupler coupElem in Couplers)
      {
        if (coupElem.coupler != null && coupElem.coupler.isPir())
        {
          if (coupElem.coupler.state == unit.unitState.Enabled)
          {
            couplerAvailable = true;
            break;
          }
        }
      }


      if (couplerAvailable)
      {
        List<SyrovioProjectError> errorList = new List<SyrovioProjectError>();
        action tmpProfAction = null;
        // search for action and check, if the action is valid
        foreach (unitInRoomAction tmpActionInRoom in Actions)
        {
          // Only actions mapped to the Movement event are considered for the sensor check.
          if (tmpActionInRoom.coupEvent == CouplerEvent.Movement)
          {
            tmpProfAction = parCfg.ActionGet(tmpActionInRoom.actionName);
            if (tmpProfAction != null)
            {
              if (tmpProfAction.isValid(errorList, tmpActionInRoom.coupEvent, ref regulated, parCfg, this) == action.ActionState.Valid)
              {
                result = true;
                break;
              }
            }
          }
        }
      }

      return (couplerAvailable && result);
    }

    public int GroupIndexGet(string parGroup)
    {
      // Exact, case-sensitive name match; returns -1 when the group is not in the mapping.
      int result = -1;

      for (int i = 0; i < groups.Count; i++)
      {
        if (groups[i].name == parGroup)
        {
          result = i;
          break;
        }
      }
      return result;
    }

    public int CouplerIndexGet(string parCoupler)
    {
      // Exact, case-sensitive match on the coupler unit's name; returns -1 when absent.
      int result = -1;

      for (int i = 0; i < couplers.Count; i++)
      {
        if (couplers[i].coupler.name == parCoupler)
        {
          result = i;
          break;
        }
      }
      return result;
    }

    public bool couplerUsed(DataType parType, Configuration parConfig)
    {
      // True when any assigned coupler has the given data type; couplers with no unit are skipped.
      bool result = false;

      foreach (unitInRoomCoupler tmpCoupler in couplers)
      {
        if ((tmpCoupler.coupler != null) && (tmpCoupler.coupler.type == parType))
        {
          result = true;
          break;
        }
      }
      return result;
    }

    public int ActionNameIndexGet(string parAction)
    {
      // Returns the index of the first action with this name, or -1.
      int result = -1;

      for (int i = 0; i < actions.Count; i++)
      {
        if (actions[i].actionName == parAction)
        {
          result = i;
          break;
        }
      }
      return result;
    }

    public int ActionEventIndexGet(CouplerEvent parEvent)
    {
      // Returns the index of the first action bound to this event, or -1; with several actions per
      // event only the first is found.
      int result = -1;

      for (int i = 0; i < actions.Count; i++)
      {
        if (actions[i].coupEvent == parEvent)
        {
          result = i;
          break;
        }
      }
      return result;
    }

    /// <summary>
    /// Adds a group by name unless it is already present, so duplicates are ignored.
    /// </summary>
    public void AddGroup(string parGroup, bool sort)
    {
      int index;
      bool inserted = false;
      unitInRoomGroup tmpUsedGroup = null;

      index = GroupIndexGet(parGroup);
      if (index == -1)
      {
        tmpUsedGroup = new unitInRoomGroup();
        tmpUsedGroup.name = parGroup;

        if (sort)
        {
          // With sort set, the group is inserted before the first name that compares greater,
          // which keeps the order only if the list was already sorted. Example: [A, C] plus B
          // inserts at index 1 to give [A, B, C]; D finds no greater name and is appended.
          for (index = 0; index < groups.Count; index++)
          {
            if (string.Compare(parGroup, groups[index].name) < 0)
            {
              groups.Insert(index, tmpUsedGroup);
              inserted = true;
              break;
            }
          }
        }
        if (!inserted)
        {
          groups.Add(tmpUsedGroup);
        }
      }
    }

    /// <summary>
    /// checks, if the action mapping is connected to the ballast in any group
    /// </summary>
    /// <param name="parConfig">the configuration</param>
    /// <param name="ballast">the ballast</param>
    /// <returns>ballast is connected</returns>
    public bool Connected2Ballast(Configuration parConfig, string ballast)
    {
      // Looks up each mapped group by index in the configuration; groups missing there are
      // skipped, and the first group containing the ballast gives true.
      int i;
      bool result = false;

      foreach (unitInRoomGroup parMapGroup in Groups)
      {
        i = parConfig.GroupIndexGet(parMapGroup.name);
        if (i != -1)
        {
          result = parConfig.GroupList[i].BallastInGroup(ballast);
          if (result)
          {
            break;
          }
        }
      }

      return (result);
    }

    /// <summary>
    /// save action mapping as function element
    /// </summary>
    /// <param name="parConfigType">config type</param>
    /// <param name="writer"></param>
    public void WriteXmlNew(Common.XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig)
    {
      // Each child writes its own element in the order groups, couplers, actions; ReadXmlNew
      // accepts the children in any order.
      writer.WriteStartElement("Function");
      writer.WriteAttributeString("Id", id);
      writer.WriteAttributeString("Name", name);
      // Room, Flag and the regulation settings are written only for the Syrovio config type. The
      // other types carry just Id, Name and the children.
      if (parConfigType == Configuration.ConfigType.Syrovio)
      {
        writer.WriteAttributeString("Room", room);
        writer.WriteAttributeString("Flag", ((int)flag).ToString());
      }
      foreach (unitInRoomGroup tmpGroup in groups)
      {
        tmpGroup.WriteXmlNew(writer, parConfigType, parConfig);
      }
      foreach (unitInRoomCoupler tmpCoupler in couplers)
      {
        tmpCoupler.WriteXmlNew(writer, parConfigType, parConfig);
      }
      foreach (unitInRoomAction tmpAction in actions)
      {
        tmpAction.WriteXmlNew(writer, parConfigType, parConfig, this);
      }
      if (parConfigType == Configuration.ConfigType.Syrovio)
      {
        regulationSettings.WriteXml(writer);
      }
      writer.WriteEndElement();
    }

    /// <summary>
    /// write all action mapping information
    /// </summary>
    /// <param name="writer">writer</param>
    public void WriteXml(Common.XmlTextWriterEx writer)
    {
      // Writes attributes onto an element the caller has already opened, so it must be called
      // before any child content of that element.
      writer.WriteAttributeString("Name", name);
      writer.WriteAttributeString("Room", room);
      writer.WriteAttributeString("Flag", ((int)flag).ToString());

      writer.WriteStartElement("Groups");
      foreach (unitInRoomGroup tmpGroup in groups)
      {
        writer.WriteStartElement("Group");
        tmpGroup.WriteXml(writer);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
      writer.WriteStartElement("Actions");
      foreach (unitInRoomAction tmpAction in actions)
      {
        writer.WriteStartElement("Action");
        tmpAction.WriteXml(writer);
        writer.WriteEndElement();
      }
      writer.WriteEndElement();
      writer.WriteStartElement("Couplers");
      foreach (unitInRoomCoupler tmpCoupler in couplers)
      {
        writer.WriteStartElement("Coupler");
        tmpCoupler.WriteXml(writer);
        writer.WriteEndElement();
      }
      // regulationSettings
      regulationSettings.WriteXml(writer);

      writer.WriteEndElement();
    }

    /// <summary>
    /// read action mapping information
    /// </summary>
    /// <param name="reader">reader</param>
    public void ReadXmlNew(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
    {
      // Starting from the current flag means a missing Flag attribute keeps the existing mode.
      int intValue = (int)flag;
      bool endReached = false;

      reader.ReadAttrString("Id", ref id, id);
      reader.ReadAttrString("Name", ref name, id); // default = id!!! (otherwise is no referenace for the fct in the trigger frame possible)
      if (parConfigType == Configuration.ConfigType.Syrovio)
      {
        reader.ReadAttrString("Room", ref room, room);
        // flag not available in version (<1.4.3)
        try
        {
          reader.ReadAttrInt("Flag", ref intValue, intValue);
          flag = (Modes)intValue;
        }
        catch
        {

        }
      }
      else
      {
        // For non-Syrovio configurations an empty room is replaced by the default room id,
        // because that format stores no room.
        if ((room == null) || (room.Length == 0))
        {
          room = Common.Const.Obvilin_DefaultRoom_Id;
        }
      }

      // The lists are cleared so that reading into an existing mapping replaces its content; the
      // regulation settings are not reset here.
      groups.Clear();
      actions.Clear();
      couplers.Clear();

      // An empty Function element has no end tag, so the loop must not start, or it would read
      // past the element.
      endReached = reader.IsEmptyElement;
      // parse function, groups and coupler
      while (!endReached)
      {
        // Read returning false at the end of the document also ends the loop.
        endReached = (reader.Read() == false);
        if (!endReached)
        {
          unitInRoomGroup group;
          unitInRoomAction action;
          unitInRoomCoupler coupler;

          switch (reader.NodeType)
          {
            case System.Xml.XmlNodeType.Element:
              switch (reader.Name)
              {
                // Each child reader consumes its own element; element names not listed here are
                // passed over.
                case "Group":
                  {
                    group = new unitInRoomGroup();
                    group.ReadXmlNew(reader, parConfigType, parConfig);
                    groups.Add(group);
                    break;
                  }
                case "Action":
                  {
                    action = new unitInRoomAction();
                    action.ReadXmlNew(reader, parConfigType, parConfig, this);
                    actions.Add(action);
                    break;
                  }
                case "Coupler":
                  {
                    coupler = new unitInRoomCoupler();
                    coupler.ReadXmlNew(reader, parConfigType, parConfig);
                    couplers.Add(coupler);
                    break;
                  }
                case "RegulationSettings":
                  {
                    regulationSettings.ReadXml(reader, parConfigType, parConfig);
                    break;
                  }
              }
              break;

            case System.Xml.XmlNodeType.EndElement:
              // Only the Function end tag stops parsing; end tags of nested elements are passed
              // over.
              if (reader.Name == "Function")
              {
                endReached = true;
              }
              break;
          }
        }
      }
    }

    /// <summary>
    /// read action mapping information
    /// </summary>
    /// <param name="reader">reader</param>
    public void ReadXml(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
    {
      // Same parsing scheme as ReadXmlNew, but with the wrapper layout. A missing Name attribute
      // keeps the current name, and Room is read for every config type.
      int intValue = (int)flag;
      bool endReached = false;

      reader.ReadAttrString("Name", ref name, name);
      reader.ReadAttrString("Room", ref room, room);
      try
      {
        reader.ReadAttrInt("Flag", ref intValue, intValue);
        flag = (Modes)intValue;
      }
      catch
      {

      }

      groups.Clear();
      actions.Clear();
      couplers.Clear();

      endReached = reader.IsEmptyElement;
      // parse function, groups and coupler
      while (!endReached)
      {
        endReached = (reader.Read() == false);
        if (!endReached)
        {
          unitInRoomGroup group;
          unitInRoomAction action;
          unitInRoomCoupler coupler;

          switch (reader.NodeType)
          {
            case System.Xml.XmlNodeType.Element:
              switch (reader.Name)
              {
                // Wrapper elements carry no data; their Group, Action and Coupler children are
                // picked up by the cases below.
                case "Groups":
                  {
                    break;
                  }
                case "Couplers":
                  {
                    break;
                  }
                case "Actions":
                  {
                    break;
                  }
                case "Group":
                  {
                    group = new unitInRoomGroup();
                    group.ReadXml(reader);
                    groups.Add(group);
                    break;
                  }
                case "Action":
                  {
                    action = new unitInRoomAction();
                    action.ReadXml(reader);
                    actions.Add(action);
                    break;
                  }
                case "Coupler":
                  {
                    // Couplers need the configuration to resolve their unit, unlike groups and
                    // actions in this layout.
                    coupler = new unitInRoomCoupler();
                    coupler.ReadXml(reader, parConfig);
                    couplers.Add(coupler);
                    break;
                  }
                case "RegulationSettings":
                  {
                    regulationSettings.ReadXml(reader, parConfigType, parConfig);
                    break;
                  }
              }
              break;

            case System.Xml.XmlNodeType.EndElement:
              // Parsing ends at the ActionMapping end tag, the element this layout is nested in.
              if (reader.Name == "ActionMapping")
              {
                endReached = true;
              }
              break;
          }
        }
      }
    }


    /// <summary>
    /// get a list of the used ballasts . NO doublets!!!!
    /// </summary>
    /// <returns>ballast list</returns>
    public List<unit> GetBallasts(Configuration parCfg)
    {
      // Resolves each mapped group and then each ballast name to a unit, in group order. Missing
      // groups or units are skipped, and a unit shared by several groups appears once.
      List<unit> result = new List<unit>();
      Group tmpGroup = null;
      unit actBal = null;

      foreach (unitInRoomGroup tmpUsedGroup in Groups)
      {
        tmpGroup = parCfg.GroupGet(tmpUsedGroup.name);
        if (tmpGroup != null)
        {
          foreach (string tmpUsedBallast in tmpGroup.Ballasts)
          {
            actBal = parCfg.UnitGet(tmpUsedBallast);
            if (actBal != null && !result.Contains(actBal))
            {
              result.Add(actBal);
            }
          }
        }
      }

      return result;
    }

    /// <summary>
    /// get sorted list of used ballasts (no doubles)
    /// </summary>
    /// <param name="parCfg">configuration</param>
    /// <returns>sorted ballast list (ref list)</returns>
    public List<string> GetBallastsEx(Configuration parCfg)
    {
      // Works on ballast names without resolving them to units, so names absent from the
      // configuration still appear; the list is kept sorted case-insensitively.
      List<string> result = new List<string>();
      Group tmpGroup = null;
      bool inserted = false;
      int i;
      
      foreach (unitInRoomGroup tmpUsedGroup in Groups)
      {
        tmpGroup = parCfg.GroupGet(tmpUsedGroup.name);
        if (tmpGroup != null)
        {
          foreach (string tmpUsedBallast in tmpGroup.Ballasts)
          {
            if (!result.Contains(tmpUsedBallast))
            {
              inserted = false;
              for (i = 0; i < result.Count;i++)
              {
                // Inserts before the first name that is equal or greater, ignoring case. Example:
                // [a, c] plus B: B vs a is greater, B vs c is smaller, so B goes to index 1,
                // giving [a, B, c].
                if (string.Compare(tmpUsedBallast, result[i], true) <= 0)
                {
                  result.Insert(i, tmpUsedBallast);
                  inserted = true;
                  break;
                }
              }
              if (!inserted)
              {
                result.Add(tmpUsedBallast);
              }
            }
          }
        }
      }

      return result;
    }
  }
}
