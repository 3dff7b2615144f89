/*
 * Attribute set for a ConnectionPoint element with five attributes, all with an empty default. Id
 * (xs:ID), Name and ComObjectIdRef are required, Description is optional, and
 * ConnectionPointSetCPIdRef is required with type IDREF_t. The constructor ties each attribute to
 * the owning element given as parent and adds them to ListOfAttributes in declaration order. The
 * properties hand out the attribute objects themselves, so changes made through them affect the
 * objects this list holds.
 */
using System.Collections.Generic;


namespace XmlLibraryMappingFunctions
{


  public class ConnectionPointTypeAttributeList : XmlLib.AttributeList
  {
    private XmlLib.XmlAttribId _attrId;
    private XmlLib.XmlAttribString _attrName;
    private XmlLib.XmlAttribString _attrDescription;
    private XmlLib.XmlAttribString _attrComObjectIdRef;
    private XmlLib.XmlAttribString _attrConnectionPointSetCPIdRef;

    public ConnectionPointTypeAttributeList(XmlLib.ElementBase parent) 
      : base(parent)
    {
      _attrId = new XmlLib.XmlAttribId(parent, "Id", "", XmlLib.XmlElementUsage.xuRequired, "xs:ID");
      _attrName = new XmlLib.XmlAttribString(parent, "Name", "", XmlLib.XmlElementUsage.xuRequired, "xs:string");
      _attrDescription = new XmlLib.XmlAttribString(parent, "Description", "", XmlLib.XmlElementUsage.xuOptional, "xs:string");
      // ComObjectIdRef is the only attribute here created with an empty type string.
      _attrComObjectIdRef = new XmlLib.XmlAttribString(parent, "ComObjectIdRef", "", XmlLib.XmlElementUsage.xuRequired, "");
      // Uses the type name IDREF_t rather than an xs: type.
      _attrConnectionPointSetCPIdRef = new XmlLib.XmlAttribString(parent, "ConnectionPointSetCPIdRef", "", XmlLib.XmlElementUsage.xuRequired, "IDREF_t");

      // Capacity 5 matches the five attributes added below.
      ListOfAttributes = new List<XmlLib.XmlAttribBase>(5);
      ListOfAttributes.Add(_attrId);
      ListOfAttributes.Add(_attrName);
      ListOfAttributes.Add(_attrDescription);
      ListOfAttributes.Add(_attrComObjectIdRef);
      ListOfAttributes.Add(_attrConnectionPointSetCPIdRef);
    }

    /// <summary>
    /// localization: Id 
    /// </summary>
    public XmlLib.XmlAttribId Id
    {
      get { return _attrId; }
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

    /// <summary>
    /// localization: ComObjectIdRef 
    /// </summary>
    public XmlLib.XmlAttribString ComObjectIdRef
    {
      get { return _attrComObjectIdRef; }
      // Replaces only the field; ListOfAttributes is not updated.
      set { _attrComObjectIdRef = value; }
    }

    /// <summary>
    /// localization: ConnectionPointSetCPIdRef 
    /// </summary>
    public XmlLib.XmlAttribString ConnectionPointSetCPIdRef
    {
      get { return _attrConnectionPointSetCPIdRef; }
      set { _attrConnectionPointSetCPIdRef = value; }
    }
  }
}
