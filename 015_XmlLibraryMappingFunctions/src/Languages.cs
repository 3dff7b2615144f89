/*
 * Languages element with the schema-location attribute set and one required Language child list;
 * LanguagesType mirrors it under the same element name with only an Id attribute.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class Languages : CustomElementBase
  {
    protected LanguageTypeList _listLanguageType;
    public Languages() : base ("","Languages","",ClassNameEnumeration.Languages)
    {
      _attributeList = new LanguagesAttributeList(this);
      _listLanguageType = new LanguageTypeList("","Language","","",XmlElementUsage.xuRequired,this,1,1);
      _alElementList = new List<ListBase>(1);
      _alElementList.Add(_listLanguageType);
    }

    public Languages(ListElementInfos elementInfos) : base (elementInfos, ClassNameEnumeration.Languages)
    {
      _attributeList = new LanguagesAttributeList(this);
      // Only this constructor creates _value, with schema type Languages_t and with the default
      // and usage taken from the element description.
      _value = new XmlAttribString(this,"value",elementInfos.DefaultValue,elementInfos.XmlElementUsage,"Languages_t");
      _listLanguageType = new LanguageTypeList("","Language","","",XmlElementUsage.xuRequired,this,1,1);
      _alElementList = new List<ListBase>(1);
      _alElementList.Add(_listLanguageType);
    }

    /// <summary>
    /// Delegates to the Language list, whose element description permits from 1 to int.MaxValue
    /// entries.
    /// </summary>
    public LanguageType AddNewLanguage()
    {
      return _listLanguageType.AddNewLanguage();
    }

    public LanguageTypeList Language { get { return _listLanguageType; } }
    public XmlAttribString Value { get { return (XmlAttribString)_value; } }
    public LanguagesAttributeList Attributes {
      get{ return (LanguagesAttributeList)_attributeList; }
      // The setter accepts any AttributeList; a value that is not a LanguagesAttributeList makes
      // the getter's cast throw.
      set{ _attributeList = value; }
    }
  }
  // end of class Languages
} // end of namespace XmlLibraryMappingFunctions
