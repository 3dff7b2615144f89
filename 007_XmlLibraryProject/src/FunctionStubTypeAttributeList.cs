/*
 * Holds the two required attributes of a FunctionStubType element, added to the base list in this
 * order: Id, typed xs:ID, and StubTemplateId, a plain xs:string rather than an IDREF.
 */
using System;
using System.Collections.Generic;
using XmlLib;
namespace XmlLibraryProject
{
	public class FunctionStubTypeAttributeList : XmlLib.AttributeList
	{
		#region Attribute
		private XmlLib.XmlAttribId _attrId;
		private XmlLib.XmlAttribString _attrStubTemplateId;
		#endregion

		public FunctionStubTypeAttributeList(XmlLib.ElementBase parent)
			: base(parent)
		{
			// Both attributes start with an empty default, and parent, not this list, is passed as
			// the owner.
			_attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			_attrStubTemplateId = new XmlAttribString(parent, "StubTemplateId", "", XmlElementUsage.xuRequired, "xs:string");
			base.ListOfAttributes = new List<XmlAttribBase>(2);
			base.ListOfAttributes.Add(_attrId);
			base.ListOfAttributes.Add(_attrStubTemplateId);
		}
		#region Properties
		public XmlLib.XmlAttribId Id
		{
		  get { return _attrId; } 
		  set { _attrId = value; }
		}
		public XmlLib.XmlAttribString StubTemplateId
		{
		  get { return _attrStubTemplateId; } 
		  set { _attrStubTemplateId = value; }
		}
		#endregion
	}
}
