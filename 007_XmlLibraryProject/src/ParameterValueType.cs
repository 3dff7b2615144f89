/*
 * Maps a ParameterValue element typed as ParameterValue_t, with optional TemplateId and Value
 * string attributes. ParameterValueTypeList gives a parent any number of these through one element
 * info whose name feeds the base factory calls. Each ParameterValueType builds an attribute list
 * bound to itself. ParameterValue1Type and ParameterValue2Type share the element name and
 * attributes and differ only in class and ClassNameEnumeration value, so that value decides which
 * class an element info stands for.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using XmlLib;

namespace XmlLibraryProject
{
	public class ParameterValueTypeList : CustomListBase
	{
		#region privates
		private readonly CustomListElementInfos _listElementInfo;
		#endregion privates

		public ParameterValueTypeList(String sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			: base(parent, minOccurs, maxOccurs)
		{
			// The ClassNameEnumeration value ParameterValueType and typeof(ParameterValueType) set
			// this list apart from the numbered variants; the bounds are fixed at 0 and
			// Int32.MaxValue.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterValueType, sPrefix, sElementName, sNamespaceURI, typeof(ParameterValueType), sDefaultValue, elementUsage, 0, Int32.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		#region public members
		
		/// <summary>
		/// returns first element in list
		/// note: it does not remove the item from the list
		/// </summary>
		public ParameterValueType First{
			get{
				// There is no count check before reading index 0, so an empty list fails here.
				return (ParameterValueType) _list[0];
			}
		}

		public ParameterValueType this[int i]{
			get{
				return (ParameterValueType) _list[i];
			}
		}

		/// <summary>
		/// Create a new ParameterValueType element, append it to the list, and return it
		/// </summary>
		public ParameterValueType AddNewParameterValue()
		{
			return (ParameterValueType) AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Create a new ParameterValueType classcontained within this class, NOT appended to the _list
		/// </summary>
		public ParameterValueType NewParameterValue() {
			return (ParameterValueType) NewObject(_listElementInfo.ElementName);
		}

		#endregion public members
	}
	public class ParameterValueTypeAttributeList : AttributeList
	{
			#region privates
			private XmlAttribString _attrTemplateId;
			private XmlAttribString _attrValue;
		#endregion privates

		public ParameterValueTypeAttributeList(ElementBase parent)
			: base(parent)
		{
			// TemplateId and Value are optional xs:string attributes bound to the owning element,
			// and TemplateId is kept as plain text.
			_attrTemplateId = new XmlAttribString(parent, "TemplateId", "", XmlElementUsage.xuOptional, "xs:string");
			_attrValue = new XmlAttribString(parent, "Value", "", XmlElementUsage.xuOptional, "xs:string");

			ListOfAttributes = new List<XmlAttribBase>(2);
			ListOfAttributes.Add(_attrTemplateId);
			ListOfAttributes.Add(_attrValue);
		}
		#region public members

		/// <summary>
		///[<span class='elementNamespace'>xs</span>:<span class='elementName'>string </span>][<span class='elementUsage'>Optional</span>]
		///</summary>
		public XmlAttribString TemplateId{
			get{
				return _attrTemplateId;
			}
			set{
				_attrTemplateId = value;
			}
		}
		/// <summary>
		///[<span class='elementNamespace'>xs</span>:<span class='elementName'>string </span>][<span class='elementUsage'>Optional</span>]
		///</summary>
		public XmlAttribString Value{
			get{
				return _attrValue;
			}
			set{
				_attrValue = value;
			}
		}
		#endregion public members
	}
/******************************************************************************/
	public class ParameterValueType : CustomElementBase
	{
		#region privates
		#endregion privates

		public ParameterValueType()
				: base("", "ParameterValue", "", ClassNameEnumeration.ParameterValueType)
		{
			// The element name ParameterValue is shared with the numbered variants, and
			// ClassNameEnumeration.ParameterValueType marks this class.
			_attributeList = new ParameterValueTypeAttributeList(this);
		}

		public ParameterValueType(ListElementInfos elementInfos)
				: base(elementInfos, ClassNameEnumeration.ParameterValueType)
		{
			_attributeList = new ParameterValueTypeAttributeList(this);
			// The text value is typed ParameterValue_t and is a different object from
			// Attributes.Value, although both are called value.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ParameterValue_t");
		}

		#region public members
		/// <summary>
		/// Typesystem type: ParameterValue_t
		///</summary>
		public XmlAttribString Value{
			get{
				return (XmlAttribString)_value;
			}
		}

		public ParameterValueTypeAttributeList Attributes{
			get{
				// The setter accepts only ParameterValueTypeAttributeList, so values stored
				// through it pass this cast.
				return (ParameterValueTypeAttributeList) _attributeList;
			}
			set{
				_attributeList = value;
			}
		}

		#endregion public members
	}
}
