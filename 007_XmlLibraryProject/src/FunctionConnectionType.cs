/*
 * Models a FunctionConnection element with no child lists, only an IdRef attribute and a text
 * value. It uses the same element name as FunctionConnection1Type but has a different class tag
 * and attribute set.
 */
using System;

namespace XmlLibraryProject
{
	public class FunctionConnectionType : CustomElementBase
	{
		#region Attribute
		#endregion

		public FunctionConnectionType() : base("", "FunctionConnection", "", ClassNameEnumeration.FunctionConnectionType)
		{
			_attributeList = new FunctionConnectionTypeAttributeList(this);
		}

		public FunctionConnectionType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.FunctionConnectionType)
		{
			_attributeList = new FunctionConnectionTypeAttributeList(this);
			// Only this constructor creates _value, taking its default and usage from
			// elementInfos.
			_value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}
		#region Properties
		public XmlLib.XmlAttribString Value
		{
		  get { return (XmlLib.XmlAttribString) _value; }
		}
		public FunctionConnectionTypeAttributeList Attributes
		{
			get { return (FunctionConnectionTypeAttributeList)_attributeList; }
			set { _attributeList = value; }
		}
		#endregion

	}
}
