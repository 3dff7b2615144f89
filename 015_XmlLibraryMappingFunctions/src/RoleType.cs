/*
 * Models a single Role element that carries the Id, Name, Description and Priority attributes and
 * two child lists, connection points and parameters, and exposes them through IRoleTemplate and
 * IIdRo. Both constructors create the attribute list first, then the two child lists, and register
 * the lists in _alElementList with connection points ahead of parameters. The interface properties
 * read through Attributes to the typed attribute objects. The Parameters and ConnectionPoints
 * arrays are filled lazily from the child lists and cached.
 */
using System.Collections.Generic;

using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class RoleType : CustomElementBase, IRoleTemplate, IIdRo
	{
		protected ConnectionPoint3TypeList				_listConnectionPoint3Type;
		protected Parameter3TypeList					_listParameter3Type;
		/// <summary>
		/// Caches for Parameters and ConnectionPoints; each stays null until its first read.
		/// </summary>
		private IRoleTemplateParameter[] _parameters;
		private IRoleTemplateConnectionPoint[] _connectionPoints;
		/// <summary>
		/// Creates a new instance of the <see cref="RoleType"/> class.
		/// </summary>
		public RoleType() : base("", "Role", "", ClassNameEnumeration.RoleType)
		{
			// Created before the child lists, with this element as parent, so every attribute is
			// tied to this Role.
			_attributeList = new RoleTypeAttributeList(this);
#pragma warning disable
			_listConnectionPoint3Type = new ConnectionPoint3TypeList("", "ConnectionPoint", "", "",  (XmlElementUsage)0, this, 1, 1);
#pragma warning restore
#pragma warning disable
			_listParameter3Type = new Parameter3TypeList("", "Parameter", "", "",  (XmlElementUsage)0, this, 1, 1);
#pragma warning restore
			// we build the list of elements
			_alElementList = new List<ListBase> (2);
			// Connection points are registered ahead of parameters, which fixes their order in
			// _alElementList.
			_alElementList.Add(_listConnectionPoint3Type);
			_alElementList.Add(_listParameter3Type);
		}
		
		/// <summary>
		/// Creates a <see cref="RoleType"/> element.
		/// </summary>
		/// <param name="elementInfos">Contains information about this element like name or namespace. <see cref="ListElementInfos"/></param>
		public	RoleType (ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.RoleType)
		{
			_attributeList = new RoleTypeAttributeList(this);
			// Only this constructor creates _value, from the default and usage carried in
			// elementInfos; the parameterless one does not set it here.
			_value		= new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

#pragma warning disable
			_listConnectionPoint3Type					= new ConnectionPoint3TypeList("",  "ConnectionPoint", "", "",  (XmlElementUsage)0, this, 1, 1);
#pragma warning restore
#pragma warning disable
			_listParameter3Type							= new Parameter3TypeList("",  "Parameter", "", "",  (XmlElementUsage)0, this, 1, 1);
#pragma warning restore

			// we build the list of elements
			_alElementList = new List<ListBase> (2);
			_alElementList.Add(_listConnectionPoint3Type);
			_alElementList.Add(_listParameter3Type);
		}

		/// <summary>
		/// Adds a new <see cref="ConnectionPoint3Type"/> to the <see cref="ConnectionPoint3TypeList"/> list, and returns a reference to it.
		/// </summary>
		/// <returns>The new <see cref="ConnectionPoint3Type"/></returns>
		public ConnectionPoint3Type
		AddNewConnectionPoint()
		{
			return _listConnectionPoint3Type.AddNewConnectionPoint();
		}
		
		/// <summary>
		/// Adds a new <see cref="Parameter3Type"/> to the <see cref="Parameter3TypeList"/> list, and returns a reference to it.
		/// </summary>
		/// <returns>The new <see cref="Parameter3Type"/></returns>
		public Parameter3Type
		AddNewParameter()
		{
			return _listParameter3Type.AddNewParameter();
		}
		
		/// <summary>
		/// Gets the <see cref="ConnectionPoint3Type"/> list.
		/// </summary>
		/// <value>The list of <see cref="ConnectionPoint3Type"/></value>
		public ConnectionPoint3TypeList
		ConnectionPoint
		{
			get {return _listConnectionPoint3Type;}
		}
 		/// <summary>
		/// Gets the <see cref="Parameter3Type"/> list.
		/// </summary>
		/// <value>The list of <see cref="Parameter3Type"/></value>
		public Parameter3TypeList
		Parameter
		{
			get {return _listParameter3Type;}
		}
		/// <summary>Gets the <see cref="XmlAttribString"/></summary>
		/// <value>The value.</value>
		public XmlAttribString Value{
			get {return (XmlAttribString)_value;}
		}
		/// <summary>Gets or sets the <see cref="RoleTypeAttributeList"/> instance of this <see cref="RoleType"/> element.</summary>
		/// <value>Contains all attributes of this element.</value>
		public RoleTypeAttributeList Attributes
		{
			get {return (RoleTypeAttributeList)_attributeList;}
			// Id, Name and Priority read through this property on every call, so assigning a new
			// attribute list changes what they return.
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
		public int Priority
		{
			get
			{
				return this.Attributes.Priority.Value;
			}
		}
		public IRoleTemplateParameter[] Parameters
		{
			get
			{
				if (_parameters != null)
				{
					return _parameters;
				}
				// Sized from Count, then filled in ElementList order; two Parameter children give
				// a length-2 array with the first child at index 0. The foreach casts each entry
				// to IRoleTemplateParameter, so every entry must implement it.
				_parameters = new IRoleTemplateParameter[this.Parameter.Count];
				int i=0;
				foreach (IRoleTemplateParameter param in this.Parameter.ElementList)
				{
					_parameters[i++] = param;
				}
				return _parameters;
			}
		}
		public IRoleTemplateConnectionPoint[] ConnectionPoints
		{
			get
			{
				if (_connectionPoints != null)
				{
					return _connectionPoints;
				}
				// Same lazy fill as Parameters: built once from the current connection points and
				// reused on later reads, even after AddNewConnectionPoint.
				_connectionPoints = new IRoleTemplateConnectionPoint[this.ConnectionPoint.Count];
				int i=0;
				foreach (IRoleTemplateConnectionPoint conpoint in this.ConnectionPoint.ElementList)
				{
					_connectionPoints[i++] = conpoint;
				}
				return _connectionPoints;
			}
		}
	}
}
