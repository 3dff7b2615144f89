/*
 * Models a Roles element that holds one list of Role children and exposes it both as the typed
 * RoleTypeList and, for IRolesTemplate, as an IRoleTemplate array. Both constructors build that
 * child list and register it in _alElementList as the element's only child list. The element-info
 * constructor also creates a string value attribute from the supplied default and usage. The Roles
 * array is filled lazily from the child list and then cached.
 */
using System.Collections.Generic;
using XmlLib;


namespace XmlLibraryMappingFunctions
{
	public class RolesType : CustomElementBase, IRolesTemplate
	{
		protected RoleTypeList							_listRoleType;
		/// <summary>
		/// Cache for Roles, null until the first read.
		/// </summary>
		private IRoleTemplate[] _listIRoleTemplate;
		/// <summary>
		/// Creates a new instance of the <see cref="RolesType"/> class.
		/// </summary>
		public RolesType() : base("", "Roles", "", ClassNameEnumeration.RolesType)
		{
			_listRoleType = new RoleTypeList("", "Role", "", "",  (XmlElementUsage)1, this, 1, 1);
			// we build the list of elements
			_alElementList = new List<ListBase> (1);
			_alElementList.Add(_listRoleType);
		}
		
		/// <summary>
		/// Creates a <see cref="RolesType"/> element.
		/// </summary>
		/// <param name="elementInfos">Contains information about this element like name or namespace. <see cref="ListElementInfos"/></param>
		public	RolesType (ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.RolesType)
		{
			_value		= new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

			_listRoleType							= new RoleTypeList("",  "Role", "", "",  (XmlElementUsage)1, this, 1, 1);

			// we build the list of elements
			_alElementList = new List<ListBase> (1);
			_alElementList.Add(_listRoleType);
		}

		/// <summary>
		/// Adds a new <see cref="RoleType"/> to the <see cref="RoleTypeList"/> list, and returns a reference to it.
		/// </summary>
		/// <returns>The new <see cref="RoleType"/></returns>
		public RoleType
		AddNewRole()
		{
			return _listRoleType.AddNewRole();
		}
		
		/// <summary>
		/// Gets the <see cref="RoleType"/> list.
		/// </summary>
		/// <value>The list of <see cref="RoleType"/></value>
		public RoleTypeList
		Role
		{
			get {return _listRoleType;}
		}
		/// <summary>Gets the <see cref="XmlAttribString"/></summary>
		/// <value>The value.</value>
		public XmlAttribString Value{
			get {return (XmlAttribString)_value;}
		}

		public IRoleTemplate[] Roles
		{
			get 
			{
				if (_listIRoleTemplate != null && _listIRoleTemplate.Length == _listRoleType.Count)
				{
					return _listIRoleTemplate;
				}
				// Built from the list as it stands at the read and rebuilt whenever the number
				// of roles has changed since, for example after AddNewRole is called.
				_listIRoleTemplate = new IRoleTemplate[_listRoleType.Count];
				for (int j=0;j<_listRoleType.Count;j++)
				{
					_listIRoleTemplate[j] = _listRoleType[j];
				}
				return _listIRoleTemplate;
			}
		}
	}
}
