/*
 * Models a Stub element with nine attributes and three child lists (connection links, roles and
 * stub visibilities) and exposes them through IFunctionTemplateStub, IIdRo and IToolTipInfo. Both
 * constructors create the attribute list, then the three lists, and register the lists in
 * _alElementList in that order. The element-info constructor also builds the value attribute.
 * Identity, count and tooltip properties read the attribute objects on every call, the Roles and
 * ConnectionLink arrays are filled lazily and cached, and the visibility is taken from the first
 * list entry.
 */
using System.Collections.Generic;

using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class Stub1Type : CustomElementBase, IFunctionTemplateStub, IIdRo, IToolTipInfo
	{
		protected ConnectionLinkTypeList				_listConnectionLinkType;
		protected Role1TypeList							_listRole1Type;
		protected StubVisibility1TypeList				_listStubVisibility1Type;
		private IFunctionTemplateRole[] _roles;
		/// <summary>
		/// Caches for Roles and the interface's ConnectionLink array; each is null until its first
		/// read.
		/// </summary>
		private IFunctionTemplateConnectionLink[] _connectionLinks;
		/// <summary>
		/// Creates a new instance of the <see cref="Stub1Type"/> class.
		/// </summary>
		public Stub1Type() : base("", "Stub", "", ClassNameEnumeration.Stub1Type)
		{
			// The attribute list is created first, with this element as parent, so the properties
			// below can read it.
			_attributeList = new Stub1TypeAttributeList(this);
#pragma warning disable
			_listConnectionLinkType = new ConnectionLinkTypeList("", "ConnectionLink", "", "",  (XmlElementUsage)0, this, 1, 1);
#pragma warning restore
#pragma warning disable
			_listRole1Type = new Role1TypeList("", "Role", "", "",  (XmlElementUsage)0, this, 1, 1);
#pragma warning restore
#pragma warning disable
			_listStubVisibility1Type = new StubVisibility1TypeList("", "StubVisibility", "", "",  (XmlElementUsage)1, this, 1, 1);
#pragma warning restore
			// we build the list of elements
			_alElementList = new List<ListBase> (3);
			// Registration order puts connection links first, then roles, then visibilities in
			// _alElementList.
			_alElementList.Add(_listConnectionLinkType);
			_alElementList.Add(_listRole1Type);
			_alElementList.Add(_listStubVisibility1Type);
		}
		
		/// <summary>
		/// Creates a <see cref="Stub1Type"/> element.
		/// </summary>
		/// <param name="elementInfos">Contains information about this element like name or namespace. <see cref="ListElementInfos"/></param>
		public	Stub1Type (ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.Stub1Type)
		{
			_attributeList = new Stub1TypeAttributeList(this);
			// Only this constructor creates _value, from the default and usage in elementInfos.
			_value		= new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

#pragma warning disable
			_listConnectionLinkType					= new ConnectionLinkTypeList("",  "ConnectionLink", "", "",  (XmlElementUsage)0, this, 1, 1);
#pragma warning restore
#pragma warning disable
			_listRole1Type							= new Role1TypeList("",  "Role", "", "",  (XmlElementUsage)0, this, 1, 1);
#pragma warning restore
#pragma warning disable
			_listStubVisibility1Type					= new StubVisibility1TypeList("",  "StubVisibility", "", "",  (XmlElementUsage)1, this, 1, 1);
#pragma warning restore

			// we build the list of elements
			_alElementList = new List<ListBase> (3);
			_alElementList.Add(_listConnectionLinkType);
			_alElementList.Add(_listRole1Type);
			_alElementList.Add(_listStubVisibility1Type);
		}

		/// <summary>
		/// Adds a new <see cref="ConnectionLinkType"/> to the <see cref="ConnectionLinkTypeList"/> list, and returns a reference to it.
		/// </summary>
		/// <returns>The new <see cref="ConnectionLinkType"/></returns>
		public ConnectionLinkType
		AddNewConnectionLink()
		{
			return _listConnectionLinkType.AddNewConnectionLink();
		}
		
		/// <summary>
		/// Adds a new <see cref="Role1Type"/> to the <see cref="Role1TypeList"/> list, and returns a reference to it.
		/// </summary>
		/// <returns>The new <see cref="Role1Type"/></returns>
		public Role1Type
		AddNewRole()
		{
			return _listRole1Type.AddNewRole();
		}
		
		/// <summary>
		/// Adds a new <see cref="StubVisibility1Type"/> to the <see cref="StubVisibility1TypeList"/> list, and returns a reference to it.
		/// </summary>
		/// <returns>The new <see cref="StubVisibility1Type"/></returns>
		public StubVisibility1Type
		AddNewStubVisibility()
		{
			return _listStubVisibility1Type.AddNewStubVisibility();
		}
		
		/// <summary>
		/// Gets the <see cref="ConnectionLinkType"/> list.
		/// </summary>
		/// <value>The list of <see cref="ConnectionLinkType"/></value>
		public ConnectionLinkTypeList
		ConnectionLink
		{
			get {return _listConnectionLinkType;}
		}
 		/// <summary>
		/// Gets the <see cref="Role1Type"/> list.
		/// </summary>
		/// <value>The list of <see cref="Role1Type"/></value>
		public Role1TypeList
		Role
		{
			get {return _listRole1Type;}
		}
 		/// <summary>
		/// Gets the <see cref="StubVisibility1Type"/> list.
		/// </summary>
		/// <value>The list of <see cref="StubVisibility1Type"/></value>
		public StubVisibility1TypeList
		StubVisibility
		{
			get {return _listStubVisibility1Type;}
		}
		/// <summary>Gets the <see cref="XmlAttribString"/></summary>
		/// <value>The value.</value>
		public XmlAttribString Value{
			get {return (XmlAttribString)_value;}
		}
		/// <summary>Gets or sets the <see cref="Stub1TypeAttributeList"/> instance of this <see cref="Stub1Type"/> element.</summary>
		/// <value>Contains all attributes of this element.</value>
		public Stub1TypeAttributeList Attributes
		{
			get {return (Stub1TypeAttributeList)_attributeList;}
			// Every identity, count and tooltip property below goes through this getter, so
			// replacing the attribute list changes all of them at once.
			set { _attributeList = value; }
		}
		public string Id
		{
			get
			{
				return this.Attributes.Id.Value;
			}
		}
		public string Name
		{
			get
			{
				return this.Attributes.Name.Value;
			}
		}
		public string SortText
		{
			get
			{
				return this.Attributes.SortText.Value;
			}
		}
		public string SymbolId
		{
			get
			{
				return this.Attributes.SymbolId.Value;
			}
		}
		public int MinConnections
		{
			get
			{
				return this.Attributes.MinConnections.Value;
			}
		}
		public int MaxConnections
		{
			get
			{
				return this.Attributes.MaxConnections.Value;
			}
		}
		public IFunctionTemplateRole[] Roles
		{
			get
			{
				if (_roles != null && _roles.Length == this.Role.Count)
				{
					return _roles;
				}
				// Sized from Role.Count, filled in ElementList order, then kept. It is rebuilt when
				// Role.Count no longer matches its length, so a role added by AddNewRole appears on
				// the next read. The foreach casts each entry to IFunctionTemplateRole, so every entry
				// must implement it.
				_roles = new IFunctionTemplateRole[this.Role.Count];
				int i=0;
				foreach (IFunctionTemplateRole innerRole in this.Role.ElementList)
				{
					_roles[i++] = innerRole;
				}
				return _roles;
			}
		}
		/// <summary>
		/// Implemented explicitly because the public ConnectionLink property already returns the
		/// typed list; callers reach this array only through an IFunctionTemplateStub reference.
		/// </summary>
		IFunctionTemplateConnectionLink[] IFunctionTemplateStub.ConnectionLink
		{
			get
			{
				if (_connectionLinks != null)
				{
					return _connectionLinks;
				}
				_connectionLinks = new IFunctionTemplateConnectionLink[this.ConnectionLink.Count];
				int i=0;
				foreach (IFunctionTemplateConnectionLink link in this.ConnectionLink.ElementList)
				{
					_connectionLinks[i++] = link;
				}
				return _connectionLinks;
			}
		}
		/// <summary>
		/// Also explicit, since the public StubVisibility returns the typed list. An empty list
		/// gives null. Otherwise only the first visibility is returned whatever the count, so three
		/// entries yield the one at index 0.
		/// </summary>
		IClassReference IFunctionTemplateStub.StubVisibility
		{
			get
			{
				if (this.StubVisibility.Count == 0)
				{
					return null;
				}
				return this.StubVisibility.First;
			}
		}
		public string ToolTip
		{
			get
			{
				// The IToolTipInfo members map to the Tooltip and TooltipTitle attributes, whose
				// constructor defaults are the only non-empty ones in the attribute list.
				return this.Attributes.Tooltip.Value;
			}
		}
		public string ToolTipTitle
		{
			get
			{
				return this.Attributes.TooltipTitle.Value;
			}
		}
	}
}
