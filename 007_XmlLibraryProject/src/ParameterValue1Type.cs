/*
 * Maps a ParameterValue element typed as ParameterValue_t, with optional TemplateId and Value
 * string attributes. ParameterValue1TypeList gives a parent any number of these through one
 * element info, and each ParameterValue1Type builds an attribute list bound to itself.
 * ParameterValueType and ParameterValue2Type map the same element name with the same attributes.
 * The three differ only in class and ClassNameEnumeration value, so the enumeration value, not the
 * XML name, tells them apart.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using XmlLib;

namespace XmlLibraryProject
{
	public class ParameterValue1TypeList : CustomListBase
	{
		#region privates
		private readonly CustomListElementInfos _listElementInfo;
		#endregion privates

		public ParameterValue1TypeList(String sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			: base(parent, minOccurs, maxOccurs)
		{
			// The ClassNameEnumeration value ParameterValue1Type is what separates this element
			// info from the other two ParameterValue lists; the bounds are fixed at 0 and
			// Int32.MaxValue.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterValue1Type, sPrefix, sElementName, sNamespaceURI, typeof(ParameterValue1Type), sDefaultValue, elementUsage, 0, Int32.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		#region public members
		
		/// <summary>
		/// returns first element in list
		/// note: it does not remove the item from the list
		/// </summary>
		public ParameterValue1Type First{
			get{
				// There is no count check before index 0, so an empty list fails here.
				return (ParameterValue1Type) _list[0];
			}
		}

		public ParameterValue1Type this[int i]{
			get{
				return (ParameterValue1Type) _list[i];
			}
		}

		/// <summary>
		/// Create a new ParameterValue1Type element, append it to the list, and return it
		/// </summary>
		public ParameterValue1Type AddNewParameterValue()
		{
			return (ParameterValue1Type) AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Create a new ParameterValue1Type classcontained within this class, NOT appended to the _list
		/// </summary>
		public ParameterValue1Type NewParameterValue() {
			return (ParameterValue1Type) NewObject(_listElementInfo.ElementName);
		}

		#endregion public members
	}
	public class ParameterValue1TypeAttributeList : AttributeList
	{
			#region privates
			private XmlAttribString _attrTemplateId;
			private XmlAttribString _attrValue;
		#endregion privates

		public ParameterValue1TypeAttributeList(ElementBase parent)
			: base(parent)
		{
			// TemplateId and Value are optional xs:string attributes bound to the owning element,
			// and nothing here checks what TemplateId refers to.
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
	public class ParameterValue1Type : CustomElementBase
	{
		#region privates
		#endregion privates

		public ParameterValue1Type()
				: base("", "ParameterValue", "", ClassNameEnumeration.ParameterValue1Type)
		{
			// The element name ParameterValue is shared with the other two ParameterValue classes;
			// ClassNameEnumeration.ParameterValue1Type is the distinguishing argument.
			_attributeList = new ParameterValue1TypeAttributeList(this);
		}

		public ParameterValue1Type(ListElementInfos elementInfos)
				: base(elementInfos, ClassNameEnumeration.ParameterValue1Type)
		{
			_attributeList = new ParameterValue1TypeAttributeList(this);
			// The text value carries ParameterValue_t as its type name and is a different object
			// from the Value attribute in the attribute list.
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

		public ParameterValue1TypeAttributeList Attributes{
			get{
				// The setter accepts only ParameterValue1TypeAttributeList, so values stored
				// through it pass this cast.
				return (ParameterValue1TypeAttributeList) _attributeList;
			}
			set{
				_attributeList = value;
			}
		}

		#endregion public members
	}
}
