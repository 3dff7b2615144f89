/*
 * Group element combining its attribute list with an optional SubGroup child list; the string
 * getters read attribute values, and Groupable and GroupGroup turn the reference attributes into
 * objects through IdDictionary.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
  public class GroupType : CustomElementBase, IGroupTemplate, IGroupTemplateCommon, IToolTipInfo
  {
    protected SubGroupTypeList _listSubGroupType;
    private ISubGroupTemplate[] _listSubGroups; 
    public GroupType() : base ("","Group","",ClassNameEnumeration.GroupType)
    {
      // Both constructors build the same attribute and child lists; only the element-description
      // constructor also creates _value.
      _attributeList = new GroupTypeAttributeList(this);
      _listSubGroupType = new SubGroupTypeList("","SubGroup","","",XmlElementUsage.xuOptional,this,1,1);
      _alElementList = new List<ListBase>(1);
      _alElementList.Add(_listSubGroupType);
    }

    public GroupType(ListElementInfos elementInfos) : base (elementInfos, ClassNameEnumeration.GroupType)
    {
      _attributeList = new GroupTypeAttributeList(this);
      _value = new XmlAttribString(this,"value",elementInfos.DefaultValue,elementInfos.XmlElementUsage,"");
      _listSubGroupType = new SubGroupTypeList("","SubGroup","","",XmlElementUsage.xuOptional,this,1,1);
      _alElementList = new List<ListBase>(1);
      _alElementList.Add(_listSubGroupType);
    }

    public SubGroupType AddNewSubGroup()
    {
      return _listSubGroupType.AddNewSubGroup();
    }

    public SubGroupTypeList SubGroup { get { return _listSubGroupType; } }
    public XmlAttribString Value { get { return (XmlAttribString)_value; } }
    /// <summary>
    /// The getter casts _attributeList, so assigning a different AttributeList subtype makes every
    /// typed getter below throw InvalidCastException.
    /// </summary>
    public GroupTypeAttributeList Attributes {
      get{ return (GroupTypeAttributeList)_attributeList; }
      set{ _attributeList = value; }
    }
    public string SortText{get{return Attributes.SortText.Value;} }
    public string Name{get{return Attributes.Name.Value;} }
    public string Id{get{return Attributes.Id.Value;} }
    public string SymbolId{get{return Attributes.SymbolId.Value;} }

    public bool HasSubgroups {
      get{
        return !(this.SubGroup.Count == 0);
      }
    }
    /// <summary>
    /// Filled once from SubGroup.ElementList, sized by SubGroup.Count, then cached; sub-groups
    /// added afterwards are missing from the returned array.
    /// </summary>
    public ISubGroupTemplate[] SubGroupTemplates{get
      { if(_listSubGroups != null){return _listSubGroups;}
        _listSubGroups = new ISubGroupTemplate[SubGroup.Count];
        int i =0;
        // Each element is cast to ISubGroupTemplate by the foreach, so a non-matching entry throws
        // InvalidCastException here.
        foreach (ISubGroupTemplate  subGroupTemplate in SubGroup.ElementList){
          _listSubGroups[i++]=subGroupTemplate;
        }
        return _listSubGroups;
      }
    }
    /// <summary>
    /// Looks up the object registered under the GroupableIdRef value and casts it to GroupableType;
    /// GroupGroup does the same with GroupGroupIdRef and IGroupGroupTemplate.
    /// </summary>
    public IGroupableTemplate Groupable {get { return (GroupableType)IdDictionary[Attributes.GroupableIdRef.Value];} }
    public IGroupGroupTemplate GroupGroup {get{ return (IGroupGroupTemplate)IdDictionary[Attributes.GroupGroupIdRef.Value];}}
    public string ParameterHelpId { get { return Attributes.ParameterHelpId.Value; } }
    public string GroupHelpId { get { return Attributes.GroupHelpId.Value; } }
    /// <summary>
    /// Exposes the VisibleInAddMenu attribute under the interface name VisibleInMenue.
    /// </summary>
    public bool VisibleInMenue { get { return Attributes.VisibleInAddMenu.Value; } }
    public string ToolTip { get { return Attributes.Tooltip.Value; } }
    public string ToolTipTitle { get { return Attributes.TooltipTitle.Value; } }

  }
  // end of class GroupType
} // end of namespace XmlLibraryMappingFunctions
