/*
 * Holds a list of condition items and an id with the prefix CN drawn from the shared generator at
 * construction. AddCondition acts only for Switch couplers: the first time a given switch is
 * added, it appends two Switch items for it, one for the Off state and one for the On state.
 * Repeated switches and other coupler types are ignored. The writer emits a Condition element only
 * for the Syrovio config type. The reader replaces the items with the ConditionItem children it
 * finds before the Condition end tag.
 */
using System;
using System.Collections.Generic;

namespace Professional
  /// <summary>
  /// condition with its items
  /// </summary>
{
  public class condition
  {
    // id
    private string id = "";
    public List<conditionItem> condItems = new List<conditionItem>();

    public string Id
    {
      get { return (id); }
    }

    /// <summary>
    /// constructor
    /// </summary>
    public condition()
    {
      Global.data.CreateUniqueId(ref id, "CN");
    }

    public void AddCondition(unit parCoupler, CouplerEvent parEvent)
    {
      bool found = false;
      conditionItem tmpCondItem;

      if (parCoupler.type == DataType.Switch)
      {
        foreach (conditionItem tmpItem in condItems)
        {
          // Couplers are compared by reference, so the same switch must be passed as the same unit
          // object to be recognised.
          if ((tmpItem.Type == conditionItem.ConditionType.Switch) && (tmpItem.Coupler == parCoupler))
          {
            found = true;
            break;
          }
        }
        if (!found)
        {
          tmpCondItem = new conditionItem();
          tmpCondItem.Coupler = parCoupler;
          tmpCondItem.Type = conditionItem.ConditionType.Switch;
          tmpCondItem.CouplerStateSet = CouplerEvent.Off;
          condItems.Add(tmpCondItem);

          tmpCondItem = new conditionItem();
          tmpCondItem.Coupler = parCoupler;
          tmpCondItem.Type = conditionItem.ConditionType.Switch;
          tmpCondItem.CouplerStateSet = CouplerEvent.On;
          condItems.Add(tmpCondItem);
        }
      }
    }

    /// <summary>
    /// clear all information inside
    /// </summary>
    public void Clear()
    {
      condItems.Clear();
    }

    /// <summary>
    /// write condition information
    /// </summary>
    /// <param name="writer">writer</param>
    public void WriteXml(Common.XmlTextWriterEx writer, Configuration.ConfigType parConfigType, Configuration parConfig)
    {
      // For other config types nothing is written, so conditions exist only in Syrovio files.
      if (parConfigType == Configuration.ConfigType.Syrovio)
      {
        writer.WriteStartElement("Condition");
        writer.WriteAttributeString("Id", id);
        foreach (conditionItem tmpItem in condItems)
        {
          tmpItem.WriteXml(writer, parConfigType);
        }
        writer.WriteEndElement();
      }
    }


    /// <summary>
    /// read condition information
    /// </summary>
    /// <param name="reader">reader</param>
    public void ReadXml(Common.XmlTextReaderEx reader, Configuration.ConfigType parConfigType, Configuration parConfig)
    {
      bool endReached = false;
      conditionItem actItem;

      // The id from the file replaces the one made in the constructor; a missing attribute keeps
      // it.
      reader.ReadAttrString("Id", ref id, id);
      // An empty Condition element has no children and no end tag, so the loop is skipped.
      endReached = reader.IsEmptyElement;

      condItems.Clear();
      // parse condition items
      while (!endReached)
      {
        endReached = (reader.Read() == false);
        if (!endReached)
        {
          switch (reader.NodeType)
          {
            case System.Xml.XmlNodeType.Element:
              switch (reader.Name)
              {
                case "Items":
                  break;

                case "ConditionItem":
                  {
                    actItem = new conditionItem();
                    actItem.ReadXml(reader, parConfigType, parConfig);

                    condItems.Add(actItem);
                    break;
                  }
              }
              break;

            case System.Xml.XmlNodeType.EndElement:
              // The loop ends at the Condition end tag, so the reader is left on that end tag.
              if (reader.Name == "Condition")
              {
                endReached = true;
              }
              break;
          }
        }
      }
    }
  }
}
