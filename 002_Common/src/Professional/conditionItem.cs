/*
 * Represents one condition entry: a type, a coupler unit, and the coupler events for the set and
 * clear state, plus an id with the prefix CI from the shared generator. WriteXml stores the
 * coupler by its id, or an empty string when there is none, together with the type and both events
 * as enum names. ReadXml restores the id and type and resolves the coupler id back to a unit
 * through the Configuration.
 */
using System;

namespace Professional
  /// <summary>
  /// one item of a condition
  /// </summary>
{
  public class conditionItem
  {
    public enum ConditionType
    {
      None = 0,
      Switch
    }

    private ConditionType type = ConditionType.None;
    private unit coupler = null;
    private int stateMask = 0;
    /// <summary>
    /// Both event states default to No until a caller sets them.
    /// </summary>
    private CouplerEvent couplerStateSet = CouplerEvent.No;
    private CouplerEvent couplerStateClear = CouplerEvent.No;

    // id
    private string id = "";
    public string Id
    {
      get { return (id); }
    }

    public conditionItem()
    {
      Global.data.CreateUniqueId(ref id, "CI");
    }

    public ConditionType Type
    {
      get { return type; }
      set { type = value; }
    }
    public unit Coupler
    {
      get { return coupler; }
      set { coupler = value; }
    }
    public int StateMask
    {
      get { return stateMask; }
      set { stateMask = value; }
    }
    public CouplerEvent CouplerStateSet
    {
      get { return couplerStateSet; }
      set { couplerStateSet = value; }
    }
    public CouplerEvent CouplerStateClear
    {
      get { return couplerStateClear; }
      set { couplerStateClear = value; }
    }

    public void WriteXml(Common.XmlTextWriterEx writer, Configuration.ConfigType parConfigType)
    {
      string couplerId = "";
      writer.WriteStartElement("ConditionItem");
      writer.WriteAttributeString("Id", id);
      writer.WriteAttributeString("Type", type.ToString());
      writer.WriteAttributeString("EventStateClear", couplerStateClear.ToString());
      writer.WriteAttributeString("EventStateSet", couplerStateSet.ToString());
      couplerId = "";
      if (coupler != null)
      {
        // Only the coupler's id is saved, so ReadXml must find that unit in the configuration to
        // restore the link.
        couplerId = coupler.id;
      }
      writer.WriteAttributeString("Coupler", couplerId);

      writer.WriteEndElement();
    }


    /// <summary>
    /// read a condition item from the configuration xml file
    /// </summary>
    /// <param name="reader">reader</param>
    public void ReadXml(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
    {
      string couplerId = "";
      reader.ReadAttrString("Id", ref id, id);
      // A missing Type attribute falls back to 0, which is None.
      type = (ConditionType)reader.ReadAttrEnum("Type", typeof(ConditionType), 0);
      couplerStateClear = (CouplerEvent)reader.ReadAttrEnum("EventStateClear", typeof(CouplerEvent), (int)couplerStateClear);
      couplerStateSet = (CouplerEvent)reader.ReadAttrEnum("EventStateSet", typeof(CouplerEvent), (int)couplerStateSet);
      reader.ReadAttrString("Coupler", ref couplerId, couplerId);
      // The coupler is replaced by whatever the configuration returns for the stored id, including
      // for an empty id.
      coupler = parConfig.UnitGetById(couplerId);
    }
  }
}
