/*
 * Typed list holding the DaliControlTemplates element under a parent. It registers one element
 * info and casts base list items back to DaliControlTemplates in First, the indexer and the
 * factory methods.
 */
namespace XmlLibraryMappingFunctions
{


  public class DaliControlTemplatesList : CustomListBase
  {

    private readonly CustomListElementInfos  _listElementInfo;

    public DaliControlTemplatesList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage, XmlLib.ElementBase parent, int minOccurs, int maxOccurs)
      : base(parent, minOccurs, maxOccurs)
    {
      // Unlike the other lists here, the element info fixes the count at exactly one (min 1, max
      // 1), whatever the caller passes.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.DaliControlTemplates, sPrefix, sElementName, sNamespaceURI, typeof(DaliControlTemplates), sDefaultValue, elementUsage, 1, 1);
      AddElementInfo(_listElementInfo);
    }

    public new DaliControlTemplates First
    {
      get { return ((DaliControlTemplates)_list[0]); }
    }

    public new DaliControlTemplates this[int i]
    {
      get { return ((DaliControlTemplates)_list[i]); }
    }

    public DaliControlTemplates AddNewDaliControlTemplates()
    {
      // If the stored object is of another type, this cast throws InvalidCastException.
      return (DaliControlTemplates)AddNewObject(_listElementInfo.ElementName);
    }

    public DaliControlTemplates NewDaliControlTemplates()
    {
      return ((DaliControlTemplates)NewObject(_listElementInfo.ElementName));
    }

  }

}
