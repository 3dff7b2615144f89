/*
 * Element for a single ConnectionPoint with no child lists. It carries the
 * ConnectionPointTypeAttributeList and, when built from element infos, a value attribute taken
 * from their default and usage. Attributes hides the base property and casts _attributeList to the
 * typed list.
 */
namespace XmlLibraryMappingFunctions
{
  public class ConnectionPointType : CustomElementBase
  {


    /// <summary> Create a new element </summary>
    public ConnectionPointType() : base("", "ConnectionPoint", "", ClassNameEnumeration.ConnectionPointType)
    {   // Restrictions
      _attributeList = new ConnectionPointTypeAttributeList(this);
    }

    /// <summary> create a element with restrictions as per schema</summary>
    public ConnectionPointType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.ConnectionPointType)
    {
      _attributeList = new ConnectionPointTypeAttributeList(this);
      _value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");


    }


    public XmlLib.XmlAttribString Value
    {
      get { return (XmlLib.XmlAttribString)(_value); }
    }

    public new ConnectionPointTypeAttributeList Attributes
    {
      // Throws InvalidCastException if another attribute list type was stored through the base.
      get { return (ConnectionPointTypeAttributeList)_attributeList; }
      set { _attributeList = value; }
    }
  }

}
