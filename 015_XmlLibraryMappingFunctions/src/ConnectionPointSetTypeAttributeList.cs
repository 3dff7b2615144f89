/*
 * Attribute set for a ConnectionPointSet element. Id as xs:ID and Name as xs:string are required,
 * Description is optional, and all three have an empty default. The constructor ties each
 * attribute to the owning element passed as parent and lists them in ListOfAttributes in the order
 * Id, Name, Description.
 */
using System.Collections.Generic;


namespace XmlLibraryMappingFunctions
{


  public class ConnectionPointSetTypeAttributeList : XmlLib.AttributeList
  {
    private XmlLib.XmlAttribId _attrId;
    private XmlLib.XmlAttribString _attrName;
    private XmlLib.XmlAttribString _attrDescription;

    public ConnectionPointSetTypeAttributeList(XmlLib.ElementBase parent) 
      : base(parent)
    {
      _attrId = new XmlLib.XmlAttribId(parent, "Id", "", XmlLib.XmlElementUsage.xuRequired, "xs:ID");
      _attrName = new XmlLib.XmlAttribString(parent, "Name", "", XmlLib.XmlElementUsage.xuRequired, "xs:string");
      _attrDescription = new XmlLib.XmlAttribString(parent, "Description", "", XmlLib.XmlElementUsage.xuOptional, "xs:string");

      ListOfAttributes = new List<XmlLib.XmlAttribBase>(3);
      ListOfAttributes.Add(_attrId);
      ListOfAttributes.Add(_attrName);
      ListOfAttributes.Add(_attrDescription);
    }

    /// <summary>
    /// localization: Id 
    /// </summary>
    public XmlLib.XmlAttribId Id
    {
      get { return _attrId; }
      // Replaces only this field and leaves ListOfAttributes untouched, so that list still refers
      // to whatever attribute object it held before.
      set { _attrId = value; }
    }

    /// <summary>
    /// localization: Name 
    /// </summary>
    public XmlLib.XmlAttribString Name
    {
      get { return _attrName; }
      // Same as Id: ListOfAttributes is not updated by this setter.
      set { _attrName = value; }
    }

    /// <summary>
    /// localization: Description 
    /// </summary>
    public XmlLib.XmlAttribString Description
    {
      get { return _attrDescription; }
      set { _attrDescription = value; }
    }
  }
}
