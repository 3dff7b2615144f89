/*
 * Attribute set for a Connection element: required Id (xs:ID), required Name (xs:string) and
 * optional Description (xs:string), each tied to the owning element given as parent and each with
 * an empty default. They are added to ListOfAttributes in that order, and the properties return
 * the same attribute objects the list holds until a setter swaps one.
 */
using System.Collections.Generic;


namespace XmlLibraryMappingFunctions
{


  public class ConnectionTypeAttributeList : XmlLib.AttributeList
  {
    private XmlLib.XmlAttribId _attrId;
    private XmlLib.XmlAttribString _attrName;
    private XmlLib.XmlAttribString _attrDescription;

    public ConnectionTypeAttributeList(XmlLib.ElementBase parent) 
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
      // A new attribute assigned here is not put into ListOfAttributes.
      set { _attrId = value; }
    }

    /// <summary>
    /// localization: Name 
    /// </summary>
    public XmlLib.XmlAttribString Name
    {
      get { return _attrName; }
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
