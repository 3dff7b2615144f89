/*
 * Attribute set for the Languages root: an optional Id plus the namespace declaration for the xsi
 * prefix and the xsi schema-location attribute.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class LanguagesAttributeList : AttributeList
  {
    // string attribute
    private XmlAttribNamespaceString _attrxsi;
    private XmlAttribNamespaceString _attrnoNamespaceSchemaLocation;
    private XmlAttribString _attrId;

    public LanguagesAttributeList(ElementBase parent) : base (parent)
    {
      // The first object is the xmlns:xsi declaration itself, built in the XML
      // namespace-declaration namespace; the second is noNamespaceSchemaLocation in the XML Schema
      // instance namespace.
      _attrxsi = new XmlAttribNamespaceString(parent,"xmlns","http://www.w3.org/2000/xmlns/","xsi","",XmlElementUsage.xuOptional,"xs:string");
      _attrnoNamespaceSchemaLocation = new XmlAttribNamespaceString(parent,"xsi","http://www.w3.org/2001/XMLSchema-instance","noNamespaceSchemaLocation","",XmlElementUsage.xuOptional,"xs:string");
      _attrId = new XmlAttribString(parent,"Id","",XmlElementUsage.xuOptional,"ID_t");

      // Id is added first although it is declared last, so the list order differs from the field
      // order.
      ListOfAttributes = new List<XmlAttribBase>(3);
      ListOfAttributes.Add(_attrId);
      ListOfAttributes.Add(_attrxsi);
      ListOfAttributes.Add(_attrnoNamespaceSchemaLocation);
    }
    public XmlAttribNamespaceString xsi {get { return _attrxsi; } set { _attrxsi=value;}}
    public XmlAttribNamespaceString noNamespaceSchemaLocation {get { return _attrnoNamespaceSchemaLocation; } set { _attrnoNamespaceSchemaLocation=value;}}
    public XmlAttribString Id {get { return _attrId; } set { _attrId=value;}}
  } // end of class LanguagesAttributeList
} // end of namespace XmlLibraryMappingFunctions
