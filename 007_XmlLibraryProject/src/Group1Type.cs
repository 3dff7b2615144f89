/*
 * Models a Group element inside a function stub that carries only a GroupCommonIdRef reference and
 * a text value, with no child lists. It uses the same element name, Group, as GroupType.
 */
using System;

namespace XmlLibraryProject
{
	public class Group1Type : CustomElementBase
	{
		#region Attribute
		#endregion

		public Group1Type() : base("", "Group", "", ClassNameEnumeration.Group1Type)
		{
			_attributeList = new Group1TypeAttributeList(this);
		}

		public Group1Type(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.Group1Type)
		{
			_attributeList = new Group1TypeAttributeList(this);
			// Only this constructor assigns _value.
			_value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}
		#region Properties
		public XmlLib.XmlAttribString Value
		{
		  get { return (XmlLib.XmlAttribString) _value; }
		}
		public Group1TypeAttributeList Attributes
		{
			get { return (Group1TypeAttributeList)_attributeList; }
			set { _attributeList = value; }
		}
		#endregion

	}
}
