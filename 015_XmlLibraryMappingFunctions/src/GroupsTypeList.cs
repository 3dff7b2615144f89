/*
 * Typed list of Groups elements that hands creation to the base list and casts each result to
 * GroupsType.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class GroupsTypeList : CustomListBase
  {
    private readonly CustomListElementInfos _listElementInfo;
    public GroupsTypeList(string sPrefix,string sElementName,string sNamespaceURI,string sDefaultValue,XmlElementUsage elementUsage,ElementBase parent,int minOccurs,int maxOccurs) : base (parent,minOccurs,maxOccurs)
    {
      // The element description fixes the bounds at 0 and 1 and the type at GroupsType, whatever
      // minOccurs and maxOccurs the caller passed to the base list.
      _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.GroupsType,sPrefix,sElementName,sNamespaceURI,typeof(GroupsType),sDefaultValue,elementUsage,0,1);
      AddElementInfo(_listElementInfo);
    }
    /// <summary>
    /// Reads _list[0] with no count check, so call it only after an element exists.
    /// </summary>
    public GroupsType First { get { return (GroupsType)_list[0]; } }
    public GroupsType this[int i] { get { return (GroupsType)_list[i]; } }
    
    public GroupsType AddNewGroups()
    {
      return (GroupsType)AddNewObject(_listElementInfo.ElementName);
    }
        
    public GroupsType NewGroups()
    {
      return (GroupsType)NewObject(_listElementInfo.ElementName);
    }
  } // end of class GroupsTypeList
} // end of namespace XmlLibraryMappingFunctions
