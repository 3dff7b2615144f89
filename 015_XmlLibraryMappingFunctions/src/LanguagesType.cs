/*
 * LanguagesType element: the same Languages element name and Language child list as Languages, but
 * with only the Id attribute set and its own class enumeration value.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class LanguagesType : CustomElementBase
  {
    protected LanguageTypeList _listLanguageType;
    public LanguagesType() : base ("","Languages","",ClassNameEnumeration.LanguagesType)
    {
      _attributeList = new LanguagesTypeAttributeList(this);
      _listLanguageType = new LanguageTypeList("","Language","","",XmlElementUsage.xuRequired,this,1,1);
      _alElementList = new List<ListBase>(1);
      _alElementList.Add(_listLanguageType);
    }

    public LanguagesType(ListElementInfos elementInfos) : base (elementInfos, ClassNameEnumeration.LanguagesType)
    {
      _attributeList = new LanguagesTypeAttributeList(this);
      // Only this constructor creates _value; its default and usage come from the element
      // description.
      _value = new XmlAttribString(this,"value",elementInfos.DefaultValue,elementInfos.XmlElementUsage,"Languages_t");
      // The child list is required, and its own element description allows 1 to int.MaxValue
      // Language entries.
      _listLanguageType = new LanguageTypeList("","Language","","",XmlElementUsage.xuRequired,this,1,1);
      _alElementList = new List<ListBase>(1);
      _alElementList.Add(_listLanguageType);
    }

    public LanguageType AddNewLanguage()
    {
      return _listLanguageType.AddNewLanguage();
    }

    public LanguageTypeList Language { get { return _listLanguageType; } }
    public XmlAttribString Value { get { return (XmlAttribString)_value; } }
    /// <summary>
    /// The getter casts to LanguagesTypeAttributeList, so assign only that type.
    /// </summary>
    public LanguagesTypeAttributeList Attributes {
      get{ return (LanguagesTypeAttributeList)_attributeList; }
      set{ _attributeList = value; }
    }
  }
  // end of class LanguagesType
} // end of namespace XmlLibraryMappingFunctions
