/*
 * Typed list of Language elements; creation goes through the base list and results are cast to
 * LanguageType.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class LanguageTypeList : CustomListBase
  {
    private readonly CustomListElementInfos _listElementInfo;
    public LanguageTypeList(string sPrefix,string sElementName,string sNamespaceURI,string sDefaultValue,XmlElementUsage elementUsage,ElementBase parent,int minOccurs,int maxOccurs) : base (parent,minOccurs,maxOccurs)
    {
      // The element description allows 1 to int.MaxValue Language entries, separate from the
      // minOccurs and maxOccurs the caller passes to the base.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.LanguageType,sPrefix,sElementName,sNamespaceURI,typeof(LanguageType),sDefaultValue,elementUsage,1,int.MaxValue);
      AddElementInfo(_listElementInfo);
    }
    /// <summary>
    /// No count check; index 0 must exist before First or the indexer is read.
    /// </summary>
    public LanguageType First { get { return (LanguageType)_list[0]; } }
    public LanguageType this[int i] { get { return (LanguageType)_list[i]; } }
    
    public LanguageType AddNewLanguage()
    {
      return (LanguageType)AddNewObject(_listElementInfo.ElementName);
    }
        
    public LanguageType NewLanguage()
    {
      return (LanguageType)NewObject(_listElementInfo.ElementName);
    }
  } // end of class LanguageTypeList
} // end of namespace XmlLibraryMappingFunctions
