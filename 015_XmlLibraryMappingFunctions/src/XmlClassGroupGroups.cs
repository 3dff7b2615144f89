/*
 * Maps the GroupGroups element and the GroupGroup entries it contains. GroupGroupsType holds only
 * a GroupGroupTypeList. Each GroupGroupType carries a GroupGroupTypeAttributeList of nine
 * attributes and exposes them through its interfaces as strings and one boolean. Nothing here
 * resolves references or caches results, so every property read returns the attribute's current
 * value.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using XmlLib;

namespace XmlLibraryMappingFunctions
{
	/// <summary>
	/// <para>Xml Mapping for </para>
	/// <para>Type Name: GroupGroups_t</para> 
	/// <para>Xml Schema name: GroupGroups_t</para> 
	/// </summary>
	public class GroupGroupsTypeList : CustomListBase
	{

		private readonly CustomListElementInfos _listElementInfo;

		public  GroupGroupsTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			:
			base(parent, minOccurs, maxOccurs)
		{
			// The element info's last two arguments are fixed at 0 and 1, independent of the
			// minOccurs and maxOccurs handed to the base list. The GroupGroup list further down
			// uses 1 and int.MaxValue instead.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.GroupGroupsType, sPrefix, sElementName, sNamespaceURI, typeof(GroupGroupsType), sDefaultValue, elementUsage, 0, 1);
			base.AddElementInfo(_listElementInfo);
		}

		new public GroupGroupsType First
		{
			get
			{
				// The typed wrappers cast entries from the base list. The casts hold as long as
				// entries come from this list's element info, which names GroupGroupsType.
				return (GroupGroupsType)_list[0];
			}
		}

		new  public GroupGroupsType this[int i]
		{
			get
			{
				return (GroupGroupsType)_list[i];
			}
		}

		public GroupGroupsType AddNewGroupGroups()
		{
			// Creates a child through the base list using the registered element name and returns
			// it typed.
			return (GroupGroupsType)base.AddNewObject(_listElementInfo.ElementName);
		}
	
		public GroupGroupsType NewGroupGroups()
		{
			return (GroupGroupsType)(base.NewObject(_listElementInfo.ElementName));
		}

	}

	/// <summary>
	/// <para>Xml Mapping for </para>
	/// <para>Type Name: 'GroupGroups_t'</para> 
	/// </summary>
	public class GroupGroupsType : CustomElementBase
	{

		protected GroupGroupTypeList		  _listGroupGroupType;

		public  GroupGroupsType()
			:
			base("", "GroupGroups", "", ClassNameEnumeration.GroupGroupsType)
		{
			// GroupGroupsType has only this Required child list, and its constructors set no
			// attribute list.
			_listGroupGroupType = new GroupGroupTypeList("", "GroupGroup", "", "", XmlLib.XmlElementUsage.xuRequired, this, 1, 1);

			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listGroupGroupType);
		}

		public GroupGroupsType(ListElementInfos elementInfos)
			:
			base(elementInfos, ClassNameEnumeration.GroupGroupsType)
		{
			// Only this constructor creates the text value, from the element info's default value
			// and usage.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
			_listGroupGroupType = new GroupGroupTypeList("", "GroupGroup", "", "", XmlLib.XmlElementUsage.xuRequired, this, 1, 1);

			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listGroupGroupType);
		}

		// Method new AddNewXxx()
		public GroupGroupType AddNewGroupGroup()
		{
			return _listGroupGroupType.AddNewGroupGroup();
		}


		public GroupGroupTypeList GroupGroup
		{
			get
			{
				return _listGroupGroupType;
			}
		}

		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString)_value;
			}
		}
	}

	/// <summary>
	/// <para>Xml Mapping for </para>
	/// <para>Type Name: GroupGroup_t</para> 
	/// <para>Xml Schema name: GroupGroup_t</para> 
	/// </summary>
	public class GroupGroupTypeList : CustomListBase
	{

		private readonly CustomListElementInfos _listElementInfo;

		public  GroupGroupTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			:
			base(parent, minOccurs, maxOccurs)
		{
			// GroupGroup entries use 1 and int.MaxValue as the fixed last element-info arguments,
			// unlike the 0 and 1 of their container.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.GroupGroupType, sPrefix, sElementName, sNamespaceURI, typeof(GroupGroupType), sDefaultValue, elementUsage, 1, int.MaxValue);
			base.AddElementInfo(_listElementInfo);
		}

		new public GroupGroupType First
		{
			get
			{
				return (GroupGroupType)_list[0];
			}
		}

		new  public GroupGroupType this[int i]
		{
			get
			{
				return (GroupGroupType)_list[i];
			}
		}

		public GroupGroupType AddNewGroupGroup()
		{
			// Creates a child through the base list using the registered element name and returns
			// it typed.
			return (GroupGroupType)base.AddNewObject(_listElementInfo.ElementName);
		}
	
		public GroupGroupType NewGroupGroup()
		{
			return (GroupGroupType)(base.NewObject(_listElementInfo.ElementName));
		}

	}

	/// <summary>
	/// <para>Xml Mapping for </para>
	/// <para>Attribute Element of GroupGroup_t</para> 
	/// </summary>
	public class GroupGroupTypeAttributeList : XmlLib.AttributeList
	{
		private XmlAttribId _attrId;
		private XmlAttribString _attrName;
		private XmlAttribString _attrSymbolId;
		private XmlAttribString _attrSortText;
		private XmlAttribString _attrDescription;
		private XmlAttribString _attrTooltipTitle;
		private XmlAttribString _attrTooltip;
		private XmlAttribString _attrGroupGroupHelpId;
		private XmlAttribBoolean _attrVisibleInAddMenu;

		#region class constructor

		 public GroupGroupTypeAttributeList(XmlLib.ElementBase parent)
			: base(parent)
		{

			// Id is the xs:ID value that references point at. Name, SymbolId and SortText are
			// Required, typed LanguageDependentString_t, and default to empty.
			_attrId	= new XmlAttribId(parent, "Id",	"", XmlLib.XmlElementUsage.xuRequired, "xs:ID");
			_attrName	= new XmlAttribString(parent, "Name",	"", XmlLib.XmlElementUsage.xuRequired, "LanguageDependentString_t");
			_attrSymbolId	= new XmlAttribString(parent, "SymbolId",	"", XmlLib.XmlElementUsage.xuRequired, "LanguageDependentString_t");
			_attrSortText	= new XmlAttribString(parent, "SortText",	"", XmlLib.XmlElementUsage.xuRequired, "LanguageDependentString_t");
			_attrDescription	= new XmlAttribString(parent, "Description",	"", XmlLib.XmlElementUsage.xuOptional, "xs:string");
			// TooltipTitle and Tooltip use usage Default with non-empty default text containing
			// {1} and {0}. ToolTipTitle and ToolTip return whatever value the attribute holds,
			// without further processing.
			_attrTooltipTitle	= new XmlAttribString(parent, "TooltipTitle",	"TooltipTitle {1}", XmlLib.XmlElementUsage.xuOptionalWithDefaultValue, "LanguageDependentString_t");
			_attrTooltip	= new XmlAttribString(parent, "Tooltip",	"Tooltip {0}", XmlLib.XmlElementUsage.xuOptionalWithDefaultValue, "LanguageDependentString_t");
			_attrGroupGroupHelpId	= new XmlAttribString(parent, "GroupGroupHelpId",	"", XmlLib.XmlElementUsage.xuOptional, "xs:string");
			// VisibleInAddMenu is the only boolean attribute, with default text true.
			// VisibleInMenue returns its bool value.
			_attrVisibleInAddMenu	= new XmlAttribBoolean(parent, "VisibleInAddMenu",	"true", XmlLib.XmlElementUsage.xuOptionalWithDefaultValue, "xs:boolean");

			base.ListOfAttributes = new List<XmlAttribBase>(9);
			base.ListOfAttributes.Add(_attrId);
			base.ListOfAttributes.Add(_attrName);
			base.ListOfAttributes.Add(_attrSymbolId);
			base.ListOfAttributes.Add(_attrSortText);
			base.ListOfAttributes.Add(_attrDescription);
			base.ListOfAttributes.Add(_attrTooltipTitle);
			base.ListOfAttributes.Add(_attrTooltip);
			base.ListOfAttributes.Add(_attrGroupGroupHelpId);
			base.ListOfAttributes.Add(_attrVisibleInAddMenu);
		}
		#endregion
	
		#region properties for attributes

		public new XmlAttribId	Id
		{
			get
			{
				return _attrId;
			}
			set
			{
				_attrId = value;
			}
		}
		public new XmlAttribString	Name
		{
			get
			{
				return _attrName;
			}
			set
			{
				_attrName = value;
			}
		}
		public new XmlAttribString	SymbolId
		{
			get
			{
				return _attrSymbolId;
			}
			set
			{
				_attrSymbolId = value;
			}
		}
		public new XmlAttribString	SortText
		{
			get
			{
				return _attrSortText;
			}
			set
			{
				_attrSortText = value;
			}
		}
		public new XmlAttribString	Description
		{
			get
			{
				return _attrDescription;
			}
			set
			{
				_attrDescription = value;
			}
		}
		public new XmlAttribString	TooltipTitle
		{
			get
			{
				return _attrTooltipTitle;
			}
			set
			{
				_attrTooltipTitle = value;
			}
		}
		public new XmlAttribString	Tooltip
		{
			get
			{
				return _attrTooltip;
			}
			set
			{
				_attrTooltip = value;
			}
		}
		public new XmlAttribString	GroupGroupHelpId
		{
			get
			{
				return _attrGroupGroupHelpId;
			}
			set
			{
				_attrGroupGroupHelpId = value;
			}
		}
		public new XmlAttribBoolean	VisibleInAddMenu
		{
			get
			{
				return _attrVisibleInAddMenu;
			}
			set
			{
				_attrVisibleInAddMenu = value;
			}
		}
		#endregion
	}

	/// <summary>
	/// <para>Xml Mapping for </para>
	/// <para>Type Name: 'GroupGroup_t'</para> 
	/// </summary>
	public class GroupGroupType : CustomElementBase, IGroupGroupTemplate, IIdRo, IToolTipInfo
	{
		public  GroupGroupType()
			:
			base("", "GroupGroup", "", ClassNameEnumeration.GroupGroupType)
		{
			// The parameterless constructor builds a GroupGroup element with empty prefix and
			// namespace. It has no child lists, only the attribute list.
			_attributeList = new GroupGroupTypeAttributeList(this);
		}

		public GroupGroupType(ListElementInfos elementInfos)
			:
			base(elementInfos, ClassNameEnumeration.GroupGroupType)
		{
			_attributeList = new GroupGroupTypeAttributeList(this);
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

		}
		
		// Attributes
		#region properties for attribute or text
		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString)_value;
			}
		}

		public new GroupGroupTypeAttributeList Attributes
		{
			get
			{
				return (GroupGroupTypeAttributeList)_attributeList;
			}
			set
			{
				_attributeList = value;
			}
		}
		#endregion

		#region IIdRo Members

		public string Id
		{
			get
			{
				// Each property below reads its attribute on every call, so edits to the attribute
				// list show up at once. Assigning a new list through the Attributes setter changes
				// which list these properties read.
				return Attributes.Id.Value;
			}
		}

		#endregion

		#region IIdStyleSymbolRo Members

		public string SymbolId
		{
			get
			{
				return Attributes.SymbolId.Value;
			}
		}

		#endregion

		#region IIdStyleSortRo Members

		public string SortText
		{
			get
			{
				return Attributes.SortText.Value;
			}
		}

		#endregion

		#region IIdStyleRo Members

		public string Name
		{
			get
			{
				return Attributes.Name.Value;
			}
		}

		#endregion

		#region IToolTipInfo Members

		public string ToolTip
		{
			get
			{
				return Attributes.Tooltip.Value;
			}
		}

		public string ToolTipTitle
		{
			get
			{
				return Attributes.TooltipTitle.Value;
			}
		}

		#endregion

		#region IGroupGroupRo Members

		public string HelpId
		{
			get
			{
				// HelpId and VisibleInMenue read GroupGroupHelpId and VisibleInAddMenu under
				// different names, so a search by attribute name does not find these properties.
				return Attributes.GroupGroupHelpId.Value;
			}
		}

		public bool VisibleInMenue
		{
			get
			{
				return Attributes.VisibleInAddMenu.Value;
			}
		}

		#endregion
	}
}
