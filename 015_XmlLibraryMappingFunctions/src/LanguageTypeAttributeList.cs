/*
 * Attribute set for a Language element: the required LanguageId string and an optional
 * LastModified typed as xs:dateTime.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class LanguageTypeAttributeList : AttributeList
  {
    private XmlAttribString _attrLanguageId;
    private XmlAttribDateTime _attrLastModified;

    public LanguageTypeAttributeList(ElementBase parent) : base (parent)
    {
      _attrLanguageId = new XmlAttribString(parent,"LanguageId","",XmlElementUsage.xuRequired,"xs:string");
      // LastModified is optional and uses the date-time attribute class rather than a string.
      _attrLastModified = new XmlAttribDateTime(parent,"LastModified","",XmlElementUsage.xuOptional,"xs:dateTime");

      // The list order is LanguageId then LastModified, matching the field order.
      ListOfAttributes = new List<XmlAttribBase>(2);
      ListOfAttributes.Add(_attrLanguageId);
      ListOfAttributes.Add(_attrLastModified);
    }
    /// <summary>
    /// Setters replace only the field, not the entry in ListOfAttributes.
    /// </summary>
    public XmlAttribString LanguageId {get { return _attrLanguageId; } set { _attrLanguageId=value;}}
    public XmlAttribDateTime LastModified {get { return _attrLastModified; } set { _attrLastModified=value;}}
  } // end of class LanguageTypeAttributeList
} // end of namespace XmlLibraryMappingFunctions
