/*
 * Holds the attribute set of a FunctionConnection1Type element: one required IDREF attribute named
 * TemplateId with an empty default, added as the only entry of the base attribute list.
 */
using System;
using System.Collections.Generic;
using XmlLib;
namespace XmlLibraryProject
{
	public class FunctionConnection1TypeAttributeList : XmlLib.AttributeList
	{
		#region Attribute
		private XmlLib.XmlAttribRefId _attrTemplateId;
		#endregion

		public FunctionConnection1TypeAttributeList(XmlLib.ElementBase parent)
			: base(parent)
		{
			// Passes parent, the owning element, as the owner, not this attribute list.
			_attrTemplateId = new XmlAttribRefId(parent, "TemplateId", "", XmlElementUsage.xuRequired, "IDREF");
			base.ListOfAttributes = new List<XmlAttribBase>(1);
			base.ListOfAttributes.Add(_attrTemplateId);
		}
		#region Properties
		public XmlLib.XmlAttribRefId TemplateId
		{
		  get { return _attrTemplateId; } 
		  set { _attrTemplateId = value; }
		}
		#endregion
	}
}
