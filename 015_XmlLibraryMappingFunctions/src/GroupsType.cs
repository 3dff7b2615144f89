/*
 * Groups element that owns exactly one required list of Group children and also exposes them as a
 * cached array of IGroupTemplate.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class GroupsType : CustomElementBase, IGroupsTemplate
  {
    protected GroupTypeList _listGroupType;
    private IGroupTemplate[] _listIGroupTemplate; 
    public GroupsType() : base ("","Groups","",ClassNameEnumeration.GroupsType)
    {
      _listGroupType = new GroupTypeList("","Group","","",XmlElementUsage.xuRequired,this,1,1);
      _alElementList = new List<ListBase>(1);
      _alElementList.Add(_listGroupType);
    }

    public GroupsType(ListElementInfos elementInfos) : base (elementInfos, ClassNameEnumeration.GroupsType)
    {
      // Only this constructor creates _value, taking its default and usage from the element
      // description the list supplied.
      _value = new XmlAttribString(this,"value",elementInfos.DefaultValue,elementInfos.XmlElementUsage,"");
      _listGroupType = new GroupTypeList("","Group","","",XmlElementUsage.xuRequired,this,1,1);
      _alElementList = new List<ListBase>(1);
      _alElementList.Add(_listGroupType);
    }

    public GroupType AddNewGroup()
    {
      return _listGroupType.AddNewGroup();
    }

    public GroupTypeList Group { get { return _listGroupType; } }
    public XmlAttribString Value { get { return (XmlAttribString)_value; } }
    /// <summary>
    /// Built once on first read and then returned as is; groups added later through AddNewGroup do
    /// not appear, so read it only after the group list is complete.
    /// </summary>
    public IGroupTemplate[] GroupTemplates{ 
      get{
      if(_listIGroupTemplate != null){
        return _listIGroupTemplate;}
      _listIGroupTemplate = new IGroupTemplate[_listGroupType.Count];
      for(int i=0;i<_listGroupType.Count;i++){
        _listIGroupTemplate[i]=_listGroupType[i];
      }
      return _listIGroupTemplate;
      }
    }
  }
  // end of class GroupsType
} // end of namespace XmlLibraryMappingFunctions
