/*
 * Holds the attribute set of a FunctionConnectionType element: one required IDREF attribute named
 * IdRef with an empty default, registered as the only entry of the base attribute list.
 */
using System;
using System.Collections.Generic;
using XmlLib;
namespace XmlLibraryProject
{
	public class FunctionConnectionTypeAttributeList : XmlLib.AttributeList
	{
		#region Attribute
		private XmlLib.XmlAttribRefId _attrIdRef;
		#endregion

		public FunctionConnectionTypeAttributeList(XmlLib.ElementBase parent)
			: base(parent)
		{
			_attrIdRef = new XmlAttribRefId(parent, "IdRef", "", XmlElementUsage.xuRequired, "IDREF");
			base.ListOfAttributes = new List<XmlAttribBase>(1);
			base.ListOfAttributes.Add(_attrIdRef);
		}
		#region Properties
		public XmlLib.XmlAttribRefId IdRef
		{
		  get { return _attrIdRef; } 
		  set { _attrIdRef = value; }
		}
		#endregion
	}
}
