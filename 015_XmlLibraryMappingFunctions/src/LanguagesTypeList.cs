/*
 * Typed list of LanguagesType elements; creation goes through the base list and results are cast
 * to LanguagesType.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class LanguagesTypeList : CustomListBase
  {
    private readonly CustomListElementInfos _listElementInfo;
    public LanguagesTypeList(string sPrefix,string sElementName,string sNamespaceURI,string sDefaultValue,XmlElementUsage elementUsage,ElementBase parent,int minOccurs,int maxOccurs) : base (parent,minOccurs,maxOccurs)
    {
      // The element description bounds are 0 and 1, so the entry is optional, unlike LanguagesList
      // whose description fixes both bounds at 1.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.LanguagesType,sPrefix,sElementName,sNamespaceURI,typeof(LanguagesType),sDefaultValue,elementUsage,0,1);
      AddElementInfo(_listElementInfo);
    }
    /// <summary>
    /// Reads _list[0] without a count check; when the optional entry is absent there is nothing at
    /// index 0.
    /// </summary>
    public LanguagesType First { get { return (LanguagesType)_list[0]; } }
    public LanguagesType this[int i] { get { return (LanguagesType)_list[i]; } }
    
    public LanguagesType AddNewLanguages()
    {
      return (LanguagesType)AddNewObject(_listElementInfo.ElementName);
    }
        
    public LanguagesType NewLanguages()
    {
      return (LanguagesType)NewObject(_listElementInfo.ElementName);
    }
  } // end of class LanguagesTypeList
} // end of namespace XmlLibraryMappingFunctions
