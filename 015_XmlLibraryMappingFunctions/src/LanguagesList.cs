/*
 * Typed list of Languages elements; creation goes through the base list and results are cast to
 * Languages.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class LanguagesList : CustomListBase
  {
    private readonly CustomListElementInfos _listElementInfo;
    public LanguagesList(string sPrefix,string sElementName,string sNamespaceURI,string sDefaultValue,XmlElementUsage elementUsage,ElementBase parent,int minOccurs,int maxOccurs) : base (parent,minOccurs,maxOccurs)
    {
      // Unlike LanguagesTypeList, the element description here fixes both bounds at 1, so exactly
      // one Languages entry is described regardless of the constructor's bounds.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.Languages,sPrefix,sElementName,sNamespaceURI,typeof(Languages),sDefaultValue,elementUsage,1,1);
      AddElementInfo(_listElementInfo);
    }
    /// <summary>
    /// No count check, so call this only once the single entry exists.
    /// </summary>
    public Languages First { get { return (Languages)_list[0]; } }
    public Languages this[int i] { get { return (Languages)_list[i]; } }
    
    public Languages AddNewLanguages()
    {
      return (Languages)AddNewObject(_listElementInfo.ElementName);
    }
        
    public Languages NewLanguages()
    {
      return (Languages)NewObject(_listElementInfo.ElementName);
    }
  } // end of class LanguagesList
} // end of namespace XmlLibraryMappingFunctions
