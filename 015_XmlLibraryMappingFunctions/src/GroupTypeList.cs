/*
 * Typed list of Group elements; creation goes through the base list and each result is cast to
 * GroupType.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class GroupTypeList : CustomListBase
  {
    private readonly CustomListElementInfos _listElementInfo;
    public GroupTypeList(string sPrefix,string sElementName,string sNamespaceURI,string sDefaultValue,XmlElementUsage elementUsage,ElementBase parent,int minOccurs,int maxOccurs) : base (parent,minOccurs,maxOccurs)
    {
      // The element description allows from 1 to int.MaxValue Group entries, independent of the
      // minOccurs and maxOccurs given to the base constructor.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.GroupType,sPrefix,sElementName,sNamespaceURI,typeof(GroupType),sDefaultValue,elementUsage,1,int.MaxValue);
      AddElementInfo(_listElementInfo);
    }
    public GroupType First { get { return (GroupType)_list[0]; } }
    /// <summary>
    /// The index goes straight to _list with a cast; an out-of-range index is not checked here.
    /// </summary>
    public GroupType this[int i] { get { return (GroupType)_list[i]; } }
    
    public GroupType AddNewGroup()
    {
      return (GroupType)AddNewObject(_listElementInfo.ElementName);
    }
        
    public GroupType NewGroup()
    {
      return (GroupType)NewObject(_listElementInfo.ElementName);
    }
  } // end of class GroupTypeList
} // end of namespace XmlLibraryMappingFunctions
