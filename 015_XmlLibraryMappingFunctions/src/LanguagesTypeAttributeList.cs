/*
 * Attribute set for LanguagesType holding only the optional Id, typed ID_t, registered as the
 * single ListOfAttributes entry.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class LanguagesTypeAttributeList : AttributeList
  {
    // string attribute
    private XmlAttribString _attrId;

    public LanguagesTypeAttributeList(ElementBase parent) : base (parent)
    {
      _attrId = new XmlAttribString(parent,"Id","",XmlElementUsage.xuOptional,"ID_t");

      ListOfAttributes = new List<XmlAttribBase>(1);
      ListOfAttributes.Add(_attrId);
    }
    /// <summary>
    /// Replacing Id here leaves the original object in ListOfAttributes.
    /// </summary>
    public XmlAttribString Id {get { return _attrId; } set { _attrId=value;}}
  } // end of class LanguagesTypeAttributeList
} // end of namespace XmlLibraryMappingFunctions
