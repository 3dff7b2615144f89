/*
 * Element for one Connection with no child elements. It exposes its attributes through
 * ConnectionTypeAttributeList and reads Id and Name as plain strings for IIdRo. Only the
 * constructor that takes element infos creates the value attribute, from their default value and
 * usage.
 */
namespace XmlLibraryMappingFunctions
{
  public class ConnectionType : CustomElementBase, IFunctionTemplateConnection, IIdRo
  {


    /// <summary> Create a new element </summary>
    public ConnectionType() : base("", "Connection", "", ClassNameEnumeration.ConnectionType)
    {   // Restrictions
      _attributeList = new ConnectionTypeAttributeList(this);
    }

    /// <summary> create a element with restrictions as per schema</summary>
    public ConnectionType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.ConnectionType)
    {
      _attributeList = new ConnectionTypeAttributeList(this);
      _value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");


    }


    public XmlLib.XmlAttribString Value
    {
      get { return (XmlLib.XmlAttribString)(_value); }
    }

    public new ConnectionTypeAttributeList Attributes
    {
      get { return (ConnectionTypeAttributeList)_attributeList; }
      set { _attributeList = value; }
    }

    #region IIdRo Members

    /// <summary>
    /// localization: Id 
    /// </summary>
    public string Id
    {
      // Goes through Attributes on each call, so it throws InvalidCastException if _attributeList
      // was replaced by another attribute list type.
      get { return Attributes.Id.Value; }
    }

    /// <summary>
    /// localization: Name 
    /// </summary>
    public string Name
    {
      get { return Attributes.Name.Value; }
    }

    #endregion
  }

}
