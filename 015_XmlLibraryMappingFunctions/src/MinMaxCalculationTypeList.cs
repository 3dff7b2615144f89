/*
 * Typed list of MinMaxCalculation elements whose creation goes through the base list, with each
 * result cast to MinMaxCalculationType.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class MinMaxCalculationTypeList : CustomListBase
  {
    private readonly CustomListElementInfos _listElementInfo;
    public MinMaxCalculationTypeList(string sPrefix,string sElementName,string sNamespaceURI,string sDefaultValue,XmlElementUsage elementUsage,ElementBase parent,int minOccurs,int maxOccurs) : base (parent,minOccurs,maxOccurs)
    {
      // The element description bounds are 0 and 1, making the entry optional, while the
      // constructor's minOccurs and maxOccurs go only to the base list.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.MinMaxCalculationType,sPrefix,sElementName,sNamespaceURI,typeof(MinMaxCalculationType),sDefaultValue,elementUsage,0,1);
      AddElementInfo(_listElementInfo);
    }
    /// <summary>
    /// Reads _list[0] with no count check; because the entry is optional, check that one exists
    /// first.
    /// </summary>
    public MinMaxCalculationType First { get { return (MinMaxCalculationType)_list[0]; } }
    public MinMaxCalculationType this[int i] { get { return (MinMaxCalculationType)_list[i]; } }
    
    public MinMaxCalculationType AddNewMinMaxCalculation()
    {
      return (MinMaxCalculationType)AddNewObject(_listElementInfo.ElementName);
    }
        
    public MinMaxCalculationType NewMinMaxCalculation()
    {
      return (MinMaxCalculationType)NewObject(_listElementInfo.ElementName);
    }
  } // end of class MinMaxCalculationTypeList
} // end of namespace XmlLibraryMappingFunctions
