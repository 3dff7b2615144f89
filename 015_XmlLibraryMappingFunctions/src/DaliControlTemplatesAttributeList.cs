/*
 * Attribute set for the DaliControlTemplates element, made of two optional namespace attributes
 * with empty defaults. The first is the xsi prefix declaration in the xmlns namespace, and the
 * second is noNamespaceSchemaLocation in the XML Schema instance namespace. The constructor ties
 * both to the owning element given as parent and lists them in that order, declaration first.
 */
using System.Collections.Generic;


namespace XmlLibraryMappingFunctions
{


  public class DaliControlTemplatesAttributeList : XmlLib.AttributeList
  {
    private XmlLib.XmlAttribNamespaceString _attrxsi;
    private XmlLib.XmlAttribNamespaceString _attrnoNamespaceSchemaLocation;

    public DaliControlTemplatesAttributeList(XmlLib.ElementBase parent) 
      : base(parent)
    {
      _attrxsi = new XmlLib.XmlAttribNamespaceString(parent, "xmlns", "http://www.w3.org/2000/xmlns/", "xsi", "", XmlLib.XmlElementUsage.xuOptional, "xs:string");
      // In XML Schema, noNamespaceSchemaLocation points a reader at the schema for elements that
      // have no namespace.
      _attrnoNamespaceSchemaLocation = new XmlLib.XmlAttribNamespaceString(parent, "xsi", "http://www.w3.org/2001/XMLSchema-instance", "noNamespaceSchemaLocation", "", XmlLib.XmlElementUsage.xuOptional, "xs:string");

      ListOfAttributes = new List<XmlLib.XmlAttribBase>(2);
      ListOfAttributes.Add(_attrxsi);
      ListOfAttributes.Add(_attrnoNamespaceSchemaLocation);
    }

    /// <summary>
    /// localization: xsi 
    /// </summary>
    public XmlLib.XmlAttribNamespaceString xsi
    {
      get { return _attrxsi; }
      set { _attrxsi = value; }
    }

    /// <summary>
    /// localization: noNamespaceSchemaLocation 
    /// </summary>
    public XmlLib.XmlAttribNamespaceString noNamespaceSchemaLocation
    {
      get { return _attrnoNamespaceSchemaLocation; }
      set { _attrnoNamespaceSchemaLocation = value; }
    }
  }
}
