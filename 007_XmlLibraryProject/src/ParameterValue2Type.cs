/*
 * Maps a ParameterValue element typed as ParameterValue_t, carrying optional TemplateId and Value
 * string attributes. ParameterValue2TypeList gives a parent any number of these through one
 * element info, and each ParameterValue2Type builds an attribute list bound to itself. It has the
 * same element name and attributes as ParameterValueType and ParameterValue1Type. It differs only
 * in class and in the ClassNameEnumeration value ParameterValue2Type, which is what keeps the
 * three apart.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using XmlLib;

namespace XmlLibraryProject
{
	public class ParameterValue2TypeList : CustomListBase
	{
		#region privates
		private readonly CustomListElementInfos _listElementInfo;
		#endregion privates

		public ParameterValue2TypeList(String sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			: base(parent, minOccurs, maxOccurs)
		{
			// Only ClassNameEnumeration.ParameterValue2Type and typeof(ParameterValue2Type)
			// distinguish this element info from the other ParameterValue lists; the bounds are
			// fixed at 0 and Int32.MaxValue.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterValue2Type, sPrefix, sElementName, sNamespaceURI, typeof(ParameterValue2Type), sDefaultValue, elementUsage, 0, Int32.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		#region public members
		
		/// <summary>
		/// returns first element in list
		/// note: it does not remove the item from the list
		/// </summary>
		public ParameterValue2Type First{
			get{
				// Index 0 is read without a count check, so First fails on an empty list.
				return (ParameterValue2Type) _list[0];
			}
		}

		public ParameterValue2Type this[int i]{
			get{
				return (ParameterValue2Type) _list[i];
			}
		}

		/// <summary>
		/// Create a new ParameterValue2Type element, append it to the list, and return it
		/// </summary>
		public ParameterValue2Type AddNewParameterValue()
		{
			return (ParameterValue2Type) AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Create a new ParameterValue2Type classcontained within this class, NOT appended to the _list
		/// </summary>
		public ParameterValue2Type NewParameterValue() {
			return (ParameterValue2Type) NewObject(_listElementInfo.ElementName);
		}

		#endregion public members
	}
	public class ParameterValue2TypeAttributeList : AttributeList
	{
			#region privates
			private XmlAttribString _attrTemplateId;
			private XmlAttribString _attrValue;
		#endregion privates

		public ParameterValue2TypeAttributeList(ElementBase parent)
			: base(parent)
		{
			// Both attributes are optional xs:string values bound to the owning element;
			// TemplateId is stored as text, with no lookup or validation here.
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
	public class ParameterValue2Type : CustomElementBase
	{
		#region privates
		#endregion privates

		public ParameterValue2Type()
				: base("", "ParameterValue", "", ClassNameEnumeration.ParameterValue2Type)
		{
			// Uses element name ParameterValue, the same as the other two ParameterValue classes,
			// and passes ClassNameEnumeration.ParameterValue2Type to tell it apart.
			_attributeList = new ParameterValue2TypeAttributeList(this);
		}

		public ParameterValue2Type(ListElementInfos elementInfos)
				: base(elementInfos, ClassNameEnumeration.ParameterValue2Type)
		{
			_attributeList = new ParameterValue2TypeAttributeList(this);
			// The text value uses ParameterValue_t as its type name and is separate from the Value
			// attribute reached through Attributes.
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

		public ParameterValue2TypeAttributeList Attributes{
			get{
				// The setter only takes ParameterValue2TypeAttributeList, so values stored through
				// it pass this cast.
				return (ParameterValue2TypeAttributeList) _attributeList;
			}
			set{
				_attributeList = value;
			}
		}

		#endregion public members
	}
}
