using System.Collections.Generic;
using System.Xml.Schema;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("classGenerator","1.0.3585.0")]
	public class RoleMappingTypeAttributeList : AttributeList
	{
		XmlAttribId _attrId;
		XmlAttribString _attrName;
		XmlAttribString _attrDescription;
		XmlAttribString _attrConnectionPointSetIdRef;
		XmlAttribString _attrRoleIdRef;

		public RoleMappingTypeAttributeList(ElementBase parent) : base(parent)
		{
			_attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			_attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "xs:string");
			_attrDescription = new XmlAttribString(parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");
			_attrConnectionPointSetIdRef = new XmlAttribString(parent, "ConnectionPointSetIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");
			_attrRoleIdRef = new XmlAttribString(parent, "RoleIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");
			ListOfAttributes = new List<XmlAttribBase>(5);
			ListOfAttributes.Add(_attrId);
			ListOfAttributes.Add(_attrName);
			ListOfAttributes.Add(_attrDescription);
			ListOfAttributes.Add(_attrConnectionPointSetIdRef);
			ListOfAttributes.Add(_attrRoleIdRef);
		}  
		/// <summary>
		/// accessor methods
		/// </summary>
		public XmlAttribId Id
		{
			get { return _attrId; }
			set { _attrId = value; }
		}

		public XmlAttribString Name
		{
			get { return _attrName; }
			set { _attrName = value; }
		}

		public XmlAttribString Description
		{
			get { return _attrDescription; }
			set { _attrDescription = value; }
		}

		public XmlAttribString ConnectionPointSetIdRef
		{
			get { return _attrConnectionPointSetIdRef; }
			set { _attrConnectionPointSetIdRef = value; }
		}

		public XmlAttribString RoleIdRef
		{
			get { return _attrRoleIdRef; }
			set { _attrRoleIdRef = value; }
		}

	}
}
