/*
 * Holds the single attribute of a Group1Type element, so such a group carries only a reference.
 * That attribute is the required IDREF GroupCommonIdRef with an empty default, the only entry of
 * the base attribute list.
 */
using System;
using System.Collections.Generic;
using XmlLib;
namespace XmlLibraryProject
{
	public class Group1TypeAttributeList : XmlLib.AttributeList
	{
		#region Attribute
		private XmlLib.XmlAttribRefId _attrGroupCommonIdRef;
		#endregion

		public Group1TypeAttributeList(XmlLib.ElementBase parent)
			: base(parent)
		{
			_attrGroupCommonIdRef = new XmlAttribRefId(parent, "GroupCommonIdRef", "", XmlElementUsage.xuRequired, "IDREF");
			base.ListOfAttributes = new List<XmlAttribBase>(1);
			base.ListOfAttributes.Add(_attrGroupCommonIdRef);
		}
		#region Properties
		public XmlLib.XmlAttribRefId GroupCommonIdRef
		{
		  get { return _attrGroupCommonIdRef; } 
		  set { _attrGroupCommonIdRef = value; }
		}
		#endregion
	}
}
