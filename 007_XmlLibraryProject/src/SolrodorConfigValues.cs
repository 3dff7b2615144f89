/*
 * Maps the SolrodorConfigValues element, a key/value pair carried in two optional string attributes,
 * Key and Value. SolrodorConfigValuesTypeList gives a parent any number of these elements through one
 * element info, whose name feeds the base factory calls. Each SolrodorConfigValuesType builds an
 * attribute list bound to itself. The element has two separate things called value: the Value
 * attribute in the attribute list, and the element's own text value exposed by
 * SolrodorConfigValuesType.Value.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using XmlLib;

namespace XmlLibraryProject
{
	public class SolrodorConfigValuesTypeList : CustomListBase
	{
		#region privates
		private readonly CustomListElementInfos _listElementInfo;
		#endregion privates

		public SolrodorConfigValuesTypeList(String sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			: base(parent, minOccurs, maxOccurs)
		{
			// The bounds are fixed at 0 and Int32.MaxValue, independent of the minOccurs and
			// maxOccurs forwarded to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.SolrodorConfigValuesType, sPrefix, sElementName, sNamespaceURI, typeof(SolrodorConfigValuesType), sDefaultValue, elementUsage, 0, Int32.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		#region public members
		
		/// <summary>
		/// returns first element in list
		/// note: it does not remove the item from the list
		/// </summary>
		public SolrodorConfigValuesType First{
			get{
				// There is no count check, so First on an empty list fails at index 0.
				return (SolrodorConfigValuesType) _list[0];
			}
		}

		public SolrodorConfigValuesType this[int i]{
			get{
				return (SolrodorConfigValuesType) _list[i];
			}
		}

		/// <summary>
		/// Create a new SolrodorConfigValuesType element, append it to the list, and return it
		/// </summary>
		public SolrodorConfigValuesType AddNewSolrodorConfigValues()
		{
			return (SolrodorConfigValuesType) AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Create a new SolrodorConfigValuesType classcontained within this class, NOT appended to the _list
		/// </summary>
		public SolrodorConfigValuesType NewSolrodorConfigValues() {
			return (SolrodorConfigValuesType) NewObject(_listElementInfo.ElementName);
		}

		#endregion public members
	}
	public class SolrodorConfigValuesTypeAttributeList : AttributeList
	{
			#region privates
			private XmlAttribString _attrKey;
			private XmlAttribString _attrValue;
		#endregion privates

		public SolrodorConfigValuesTypeAttributeList(ElementBase parent)
			: base(parent)
		{
			// Key and Value are plain optional xs:string attributes, and nothing here enforces
			// that a Key is unique across sibling elements.
			_attrKey = new XmlAttribString(parent, "Key", "", XmlElementUsage.xuOptional, "xs:string");
			// This attribute is named Value with a capital V and is a separate object from the
			// element text value named value created in SolrodorConfigValuesType.
			_attrValue = new XmlAttribString(parent, "Value", "", XmlElementUsage.xuOptional, "xs:string");

			ListOfAttributes = new List<XmlAttribBase>(2);
			ListOfAttributes.Add(_attrKey);
			ListOfAttributes.Add(_attrValue);
		}
		#region public members

		/// <summary>
		///[<span class='elementNamespace'>xs</span>:<span class='elementName'>string </span>][<span class='elementUsage'>Optional</span>]
		///</summary>
		public XmlAttribString Key{
			get{
				return _attrKey;
			}
			set{
				_attrKey = value;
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
	public class SolrodorConfigValuesType : CustomElementBase
	{
		#region privates
		#endregion privates

		public SolrodorConfigValuesType()
				: base("", "SolrodorConfigValues", "", ClassNameEnumeration.SolrodorConfigValuesType)
		{
			_attributeList = new SolrodorConfigValuesTypeAttributeList(this);
		}

		public SolrodorConfigValuesType(ListElementInfos elementInfos)
				: base(elementInfos, ClassNameEnumeration.SolrodorConfigValuesType)
		{
			_attributeList = new SolrodorConfigValuesTypeAttributeList(this);
			// This is the text value of the element itself, distinct from Attributes.Value; its
			// default and usage come from the element info.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
		}

		#region public members
		/// <summary>
		/// Typesystem type: xs:string
		///</summary>
		public XmlAttribString Value{
			get{
				return (XmlAttribString)_value;
			}
		}

		public SolrodorConfigValuesTypeAttributeList Attributes{
			get{
				// Reach the pair through Attributes.Key and Attributes.Value; this cast holds for
				// anything stored through the setter.
				return (SolrodorConfigValuesTypeAttributeList) _attributeList;
			}
			set{
				_attributeList = value;
			}
		}

		#endregion public members
	}
}
