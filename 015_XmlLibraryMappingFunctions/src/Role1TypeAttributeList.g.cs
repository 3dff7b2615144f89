using System.Collections.Generic;
using System.Xml.Schema;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
	[System.CodeDom.Compiler.GeneratedCodeAttribute("classGenerator","1.0.3585.0")]
	public class Role1TypeAttributeList : AttributeList
	{
		XmlAttribId _attrId;
		XmlAttribBoolean _attrMultipleStubUse;
		XmlAttribString _attrName;
		XmlAttribString _attrRoleIdRef;

		public Role1TypeAttributeList(ElementBase parent) : base(parent)
		{
			_attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			_attrMultipleStubUse = new XmlAttribBoolean(parent, "MultipleStubUse", "", XmlElementUsage.xuRequired, "xs:boolean");
			_attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "xs:string");
			_attrRoleIdRef = new XmlAttribString(parent, "RoleIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");
			ListOfAttributes = new List<XmlAttribBase>(4);
			ListOfAttributes.Add(_attrId);
			ListOfAttributes.Add(_attrMultipleStubUse);
			ListOfAttributes.Add(_attrName);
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

		public XmlAttribBoolean MultipleStubUse
		{
			get { return _attrMultipleStubUse; }
			set { _attrMultipleStubUse = value; }
		}

		public XmlAttribString Name
		{
			get { return _attrName; }
			set { _attrName = value; }
		}

		public XmlAttribString RoleIdRef
		{
			get { return _attrRoleIdRef; }
			set { _attrRoleIdRef = value; }
		}

	}
}
