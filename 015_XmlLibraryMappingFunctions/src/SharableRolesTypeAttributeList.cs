/*
 * Defines the two attributes of a SharableRoles element, RoleIdRef and Description, bound to the
 * owning element and kept both in typed fields and, in that order, in ListOfAttributes. RoleIdRef
 * carries the IDREF_t type name but is held as a plain XmlAttribString, unlike the Id attributes
 * in the other lists, which use XmlAttribId.
 */
using System;
using System.Collections.Generic;

using XmlLib;

namespace XmlLibraryMappingFunctions
{
	public class SharableRolesTypeAttributeList : AttributeList
	{
		private XmlAttribString _attrRoleIdRef;
		private XmlAttribString _attrDescription;
		/// <summary>
		/// Initializes a new instance of the <see cref="SharableRolesTypeAttributeList"/> class.
		/// </summary>
		/// <param name="parent">Parent element</param>
		public SharableRolesTypeAttributeList(ElementBase parent): base(parent)
		{
			// create all attributes 
			_attrRoleIdRef = new XmlAttribString(parent, "RoleIdRef", "", (XmlElementUsage)1, "IDREF_t");
			_attrDescription = new XmlAttribString(parent, "Description", "", (XmlElementUsage)0, "xs:string");
			// create the list
			ListOfAttributes = new List<XmlAttribBase>(2);
			ListOfAttributes.Add(_attrRoleIdRef);
			ListOfAttributes.Add(_attrDescription);
		}

		#region Attribute wrapper
		public XmlAttribString RoleIdRef
		{
			get { return _attrRoleIdRef; }
			set { _attrRoleIdRef = value; }
		}
		public XmlAttribString Description
		{
			get { return _attrDescription; }
			set { _attrDescription = value; }
		}
		#endregion
	}
}
