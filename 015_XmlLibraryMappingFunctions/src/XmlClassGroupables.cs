/*
 * Maps the Groupables element, which contains Groupable entries. Each Groupable names a common
 * connection point set by id and lists further connection point sets by reference. GroupablesType
 * owns one GroupableTypeList, and each GroupableType owns its attribute list plus a
 * ConnectionPointSet1TypeList whose entries carry IdRef attributes. Read-only properties turn
 * these into interface arrays, resolving id references through IdDictionary. Both array properties
 * build their result on first read and keep it, so the child lists and the id entries must be in
 * place before that first read.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using XmlLib;

namespace XmlLibraryMappingFunctions
{
	/// <summary>
	/// <para>Xml Mapping for </para>
	/// <para>Type Name: Groupables_t</para> 
	/// <para>Xml Schema name: Groupables_t</para> 
	/// </summary>
	public class GroupablesTypeList : CustomListBase
	{

		private readonly CustomListElementInfos _listElementInfo;

		public  GroupablesTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			:
			base(parent, minOccurs, maxOccurs)
		{
			// The element info's last two arguments are fixed at 0 and 1 here, against 1 and
			// int.MaxValue for Groupable further down. They do not depend on the minOccurs and
			// maxOccurs passed to the base list.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.GroupablesType, sPrefix, sElementName, sNamespaceURI, typeof(GroupablesType), sDefaultValue, elementUsage, 0, 1);
			base.AddElementInfo(_listElementInfo);
		}

		new public GroupablesType First
		{
			get
			{
				return (GroupablesType)_list[0];
			}
		}

		new  public GroupablesType this[int i]
		{
			get
			{
				return (GroupablesType)_list[i];
			}
		}

		public GroupablesType AddNewGroupables()
		{
			return (GroupablesType)base.AddNewObject(_listElementInfo.ElementName);
		}
	
		public GroupablesType NewGroupables()
		{
			return (GroupablesType)(base.NewObject(_listElementInfo.ElementName));
		}

	}

	/// <summary>
	/// <para>Xml Mapping for </para>
	/// <para>Type Name: 'Groupables_t'</para> 
	/// </summary>
	public class GroupablesType : CustomElementBase, IGroupablesTemplate
	{

		protected GroupableTypeList		  _listGroupableType;
		/// <summary>
		/// Cache for the Groupables property; it stays null until the first read.
		/// </summary>
		private IGroupableTemplate[]		  _listIGroupable = null;

		public  GroupablesType()
			:
			base("", "Groupables", "", ClassNameEnumeration.GroupablesType)
		{
			// The Groupable child list is marked Required with bounds 1 and 1, and it is the only
			// list registered in _alElementList.
			_listGroupableType = new GroupableTypeList("", "Groupable", "", "", XmlLib.XmlElementUsage.xuRequired, this, 1, 1);

			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listGroupableType);
		}

		public GroupablesType(ListElementInfos elementInfos)
			:
			base(elementInfos, ClassNameEnumeration.GroupablesType)
		{
			// Only this constructor creates the text value, from the element info's default value
			// and usage.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
			_listGroupableType = new GroupableTypeList("", "Groupable", "", "", XmlLib.XmlElementUsage.xuRequired, this, 1, 1);

			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listGroupableType);
		}

		// Method new AddNewXxx()
		public GroupableType AddNewGroupable()
		{
			return _listGroupableType.AddNewGroupable();
		}


		public GroupableTypeList Groupable
		{
			get
			{
				return _listGroupableType;
			}
		}

		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString)_value;
			}
		}

		#region IGroupablesRo Members

		public IGroupableTemplate[] Groupables
		{
			get
			{
				if(_listIGroupable!=null)
				{
					return _listIGroupable;
				}
	
				// The array is copied by index through the typed indexer, so each entry must be a
				// GroupableType. Two Groupable children give an array of length 2. An empty list
				// yields an empty cached array, not null.
				_listIGroupable = new IGroupableTemplate [_listGroupableType.Count];
				for(int i=0; i<_listGroupableType.Count; i++)
				{
					_listIGroupable[i] = _listGroupableType[i];
				}
				return _listIGroupable;
			}
		}
		#endregion
	}

	/// <summary>
	/// <para>Xml Mapping for </para>
	/// <para>Xml Schema name: Groupable1_t</para> 
	/// </summary>
	public class GroupableTypeList : CustomListBase
	{

		private readonly CustomListElementInfos _listElementInfo;

		public  GroupableTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlLib.XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			:
			base(parent, minOccurs, maxOccurs)
		{
			// The element info's last two arguments are fixed at 1 and int.MaxValue, whatever
			// bounds the owning element passes in.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.GroupableType, sPrefix, sElementName, sNamespaceURI, typeof(GroupableType), sDefaultValue, elementUsage, 1, int.MaxValue);
			base.AddElementInfo(_listElementInfo);
		}

		new public GroupableType First
		{
			get
			{
				return (GroupableType)_list[0];
			}
		}

		new public GroupableType this[int i]
		{
			get
			{
				return (GroupableType)_list[i];
			}
		}

		public GroupableType AddNewGroupable()
		{
			return (GroupableType)base.AddNewObject(_listElementInfo.ElementName);
		}
	
		public GroupableType NewGroupable()
		{
			return (GroupableType)(base.NewObject(_listElementInfo.ElementName));
		}

	}

	/// <summary>
	/// <para>Xml Mapping for </para>
	/// <para>Attribute Element of Groupable_t</para> 
	/// </summary>
	public class GroupableTypeAttributeList : XmlLib.AttributeList
	{
		private XmlAttribId _attrId;
		private XmlAttribString _attrName;
		private XmlAttribString _attrDescription;
		private XmlAttribString _attrCommonConnectionPointSet;
		private XmlAttribString _attrTooltip;

		#region class constructor

		 public GroupableTypeAttributeList(XmlLib.ElementBase parent)
			: base(parent)
		{

			// Id is typed xs:ID, and CommonConnectionPointSet is typed IDREF_t. The latter holds
			// the Id of another element, which GroupableType.CommonConnectionPointSet resolves
			// through IdDictionary.
			_attrId	= new XmlAttribId(parent, "Id",	"", XmlLib.XmlElementUsage.xuRequired, "xs:ID");
			_attrName	= new XmlAttribString(parent, "Name",	"", XmlLib.XmlElementUsage.xuRequired, "xs:string");
			_attrDescription	= new XmlAttribString(parent, "Description",	"", XmlLib.XmlElementUsage.xuOptional, "xs:string");
			_attrCommonConnectionPointSet	= new XmlAttribString(parent, "CommonConnectionPointSet",	"", XmlLib.XmlElementUsage.xuRequired, "IDREF_t");
			// Tooltip is the only attribute with usage Default and a non-empty default text, {0}.
			// The other attributes default to empty.
			_attrTooltip	= new XmlAttribString(parent, "Tooltip",	"{0}", XmlLib.XmlElementUsage.xuOptionalWithDefaultValue, "LanguageDependentString_t");

			base.ListOfAttributes = new List<XmlAttribBase>(5);
			base.ListOfAttributes.Add(_attrId);
			base.ListOfAttributes.Add(_attrName);
			base.ListOfAttributes.Add(_attrDescription);
			base.ListOfAttributes.Add(_attrCommonConnectionPointSet);
			base.ListOfAttributes.Add(_attrTooltip);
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
		public new XmlAttribString	CommonConnectionPointSet
		{
			get
			{
				return _attrCommonConnectionPointSet;
			}
			set
			{
				_attrCommonConnectionPointSet = value;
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
		#endregion
	}

	/// <summary>
	/// <para>Xml Mapping for </para>
	/// <para>Type Name: 'Groupable1_t'</para> 
	/// </summary>
	public class GroupableType : CustomElementBase, IGroupableTemplate, IIdRo
	{

		protected ConnectionPointSet1TypeList _listConnectionPointSet1Type;
		/// <summary>
		/// Cache for ConnectableConnectionPointSets. It holds the resolved target elements, not the
		/// ConnectionPointSet children themselves.
		/// </summary>
		private IConnectionPointSetTemplate[] _groupables = null;

		public  GroupableType()
			:
			base("", "Groupable", "", ClassNameEnumeration.GroupableType)
		{
			_attributeList = new GroupableTypeAttributeList(this);
			// The ConnectionPointSet child list is Required with bounds 1 and 1, as passed here.
			_listConnectionPointSet1Type = new ConnectionPointSet1TypeList("", "ConnectionPointSet", "", "", XmlLib.XmlElementUsage.xuRequired, this, 1, 1);

			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listConnectionPointSet1Type);
		}

		public GroupableType(ListElementInfos elementInfos)
			:
			base(elementInfos, ClassNameEnumeration.GroupableType)
		{
			_attributeList = new GroupableTypeAttributeList(this);
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
			_listConnectionPointSet1Type = new ConnectionPointSet1TypeList("", "ConnectionPointSet", "", "", XmlLib.XmlElementUsage.xuRequired, this, 1, 1);

			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listConnectionPointSet1Type);
		}

		// Method new AddNewXxx()
		public ConnectionPointSet1Type AddNewConnectionPointSet()
		{
			return _listConnectionPointSet1Type.AddNewConnectionPointSet();
		}

		#region properties for list of childelements (ConnectionPointSet)
		public ConnectionPointSet1TypeList ConnectionPointSet
		{
			get
			{
				return _listConnectionPointSet1Type;
			}
		}

		#endregion

		#region properties for attribute or text
		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString)_value;
			}
		}

		public new GroupableTypeAttributeList Attributes
		{
			get
			{
				return (GroupableTypeAttributeList)_attributeList;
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
				return Attributes.Id.Value;
			}
		}

		#endregion

		#region IIdNamedRo Members

		public string Name
		{
			get
			{
				return Attributes.Name.Value;
			}
		}
		#endregion

		public IConnectionPointSetTemplate CommonConnectionPointSet
		{
			get
			{
				// The target is resolved again on every read, keyed by the
				// CommonConnectionPointSet attribute. The entry found must implement
				// IConnectionPointSetTemplate, or the cast throws.
				return (IConnectionPointSetTemplate)IdDictionary[Attributes.CommonConnectionPointSet.Value];
			}
		}

		public IConnectionPointSetTemplate[] ConnectableConnectionPointSets
		{
			get
			{
				if(_groupables!=null)
				{
					return _groupables;
				}
				// Each ConnectionPointSet child holds only an IdRef, and the loop replaces it with
				// the element that id names. For children referencing ids A and B, the result
				// holds the elements registered under A and B, in child order. Resolution happens
				// only on the first read, so ids registered or changed later are not picked up.
				_groupables = new IConnectionPointSetTemplate [ConnectionPointSet.Count];
				int i=0;
				foreach(ConnectionPointSet1Type connectionPointSet1Type in ConnectionPointSet.ElementList)
				{
					// The foreach casts each child to ConnectionPointSet1Type to reach its IdRef
					// attribute, and the dictionary entry must implement
					// IConnectionPointSetTemplate.
					_groupables[i] = (IConnectionPointSetTemplate)IdDictionary[connectionPointSet1Type.Attributes.IdRef.Value];
					i++;
				}

				return _groupables;
			}
		}

		public string ToolTip
		{
			get
			{
				return Attributes.Tooltip.Value;
			}
		}
	}
}
