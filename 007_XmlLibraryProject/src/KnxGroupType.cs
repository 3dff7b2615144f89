/*
 * Maps the KnxGroup element. KnxGroupTypeList holds any number of KnxGroupType children for a
 * parent element. KnxGroupTypeAttributeList carries the optional Id, Name and Address attributes.
 * KnxGroupType joins the two and adds a string text value. A parent builds the list with a prefix,
 * element name and namespace, and the list records one element info whose element name is later
 * passed to the base factory calls. Each KnxGroupType creates its own attribute list, bound to
 * itself, whose attribute objects are registered in ListOfAttributes in the fixed order Id, Name,
 * Address.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using XmlLib;

namespace XmlLibraryProject
{
	public class KnxGroupTypeList : CustomListBase
	{
		#region privates
		/// <summary>
		/// Built once in the constructor and never reassigned; its ElementName is the key that both
		/// factory methods below pass to the base class.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;
		#endregion privates

		public KnxGroupTypeList(String sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			: base(parent, minOccurs, maxOccurs)
		{
			// The occurrence bounds stored in the element info are fixed at 0 and Int32.MaxValue,
			// whatever minOccurs and maxOccurs the caller forwarded to the base constructor.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.KnxGroupType, sPrefix, sElementName, sNamespaceURI, typeof(KnxGroupType), sDefaultValue, elementUsage, 0, Int32.MaxValue);
			AddElementInfo(_listElementInfo);
		}

		#region public members
		
		/// <summary>
		/// returns first element in list
		/// note: it does not remove the item from the list
		/// </summary>
		public KnxGroupType First{
			get{
				// Index 0 is read with no count check, and the cast throws InvalidCastException if
				// the stored object is not a KnxGroupType.
				return (KnxGroupType) _list[0];
			}
		}

		public KnxGroupType this[int i]{
			get{
				return (KnxGroupType) _list[i];
			}
		}

		/// <summary>
		/// Create a new KnxGroupType element, append it to the list, and return it
		/// </summary>
		public KnxGroupType AddNewKnxGroup()
		{
			return (KnxGroupType) AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Create a new KnxGroupType classcontained within this class, NOT appended to the _list
		/// </summary>
		public KnxGroupType NewKnxGroup() {
			return (KnxGroupType) NewObject(_listElementInfo.ElementName);
		}

		#endregion public members
	}
	public class KnxGroupTypeAttributeList : AttributeList
	{
			#region privates
			private XmlAttribId _attrId;
			private XmlAttribString _attrName;
			private XmlAttribUnsignedShort _attrAddress;
		#endregion privates

		public KnxGroupTypeAttributeList(ElementBase parent)
			: base(parent)
		{
			// Each attribute is bound to the owning element (parent), not to this list; the last
			// argument is the schema type name, and the empty third argument sits where _value
			// receives the element info's default value.
			_attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuOptional, "xs:ID");
			_attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuOptional, "xs:string");
			_attrAddress = new XmlAttribUnsignedShort(parent, "Address", "", XmlElementUsage.xuOptional, "xs:unsignedShort");

			// Capacity 3 matches the three attributes, and the order of the Add calls fixes their
			// order in ListOfAttributes.
			ListOfAttributes = new List<XmlAttribBase>(3);
			ListOfAttributes.Add(_attrId);
			ListOfAttributes.Add(_attrName);
			ListOfAttributes.Add(_attrAddress);
		}
		#region public members

		/// <summary>
		///[<span class='elementNamespace'>xs</span>:<span class='elementName'>ID </span>][<span class='elementUsage'>Optional</span>]
		///</summary>
		public XmlAttribId Id{
			get{
				return _attrId;
			}
			set{
				_attrId = value;
			}
		}
		/// <summary>
		///[<span class='elementNamespace'>xs</span>:<span class='elementName'>string </span>][<span class='elementUsage'>Optional</span>]
		///</summary>
		public XmlAttribString Name{
			get{
				return _attrName;
			}
			set{
				_attrName = value;
			}
		}
		/// <summary>
		///[<span class='elementNamespace'>xs</span>:<span class='elementName'>unsignedShort </span>][<span class='elementUsage'>Optional</span>]
		///</summary>
		public XmlAttribUnsignedShort Address{
			get{
				return _attrAddress;
			}
			set{
				_attrAddress = value;
			}
		}
		#endregion public members
	}
/******************************************************************************/
	public class KnxGroupType : CustomElementBase
	{
		#region privates
		#endregion privates

		public KnxGroupType()
				: base("", "KnxGroup", "", ClassNameEnumeration.KnxGroupType)
		{
			// Only the ListElementInfos constructor below assigns _value, so an element built this
			// way keeps whatever _value the base class leaves.
			_attributeList = new KnxGroupTypeAttributeList(this);
		}

		public KnxGroupType(ListElementInfos elementInfos)
				: base(elementInfos, ClassNameEnumeration.KnxGroupType)
		{
			_attributeList = new KnxGroupTypeAttributeList(this);
			// The text value takes its default and usage from the list's element info, and its
			// type-name argument is empty, unlike the Vector_t and ParameterValue_t elements.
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

		public KnxGroupTypeAttributeList Attributes{
			get{
				// The setter accepts only a KnxGroupTypeAttributeList, so values stored through
				// this property pass this cast.
				return (KnxGroupTypeAttributeList) _attributeList;
			}
			set{
				_attributeList = value;
			}
		}

		#endregion public members
	}
}
