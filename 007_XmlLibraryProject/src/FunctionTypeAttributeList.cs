/*
 * Holds the three required attributes of a Function element: Id, typed xs:ID, and Name and
 * TemplateId, both xs:string. Each starts with an empty default and is registered in the base
 * attribute list in that order.
 */
using System;
using System.Collections.Generic;
using XmlLib;
namespace XmlLibraryProject
{
	public class FunctionTypeAttributeList : XmlLib.AttributeList
	{
		#region Attribute
		private XmlLib.XmlAttribId _attrId;
		private XmlLib.XmlAttribString _attrName;
		private XmlLib.XmlAttribString _attrTemplateId;
		#endregion

		public FunctionTypeAttributeList(XmlLib.ElementBase parent)
			: base(parent)
		{
			_attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
			_attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "xs:string");
			// TemplateId here is a plain string, whereas FunctionConnection1Type declares its
			// TemplateId as an IDREF.
			_attrTemplateId = new XmlAttribString(parent, "TemplateId", "", XmlElementUsage.xuRequired, "xs:string");
			// The capacity of 3 matches the three attributes added below.
			base.ListOfAttributes = new List<XmlAttribBase>(3);
			base.ListOfAttributes.Add(_attrId);
			base.ListOfAttributes.Add(_attrName);
			base.ListOfAttributes.Add(_attrTemplateId);
		}
		#region Properties
		public XmlLib.XmlAttribId Id
		{
		  get { return _attrId; } 
		  set { _attrId = value; }
		}
		public XmlLib.XmlAttribString Name
		{
		  get { return _attrName; } 
		  set { _attrName = value; }
		}
		public XmlLib.XmlAttribString TemplateId
		{
		  get { return _attrTemplateId; } 
		  set { _attrTemplateId = value; }
		}
		#endregion
	}
}
