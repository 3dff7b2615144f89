/*
 * Maps the LabelOffset element, a Vector_t text value with optional double X and Y attributes.
 * LabelOffsetTypeList registers one element info for a parent and hands its element name to the
 * base factory methods, which yield LabelOffsetType objects. Each LabelOffsetType builds a
 * LabelOffsetTypeAttributeList bound to itself. Unlike the unbounded lists nearby, the element
 * info here allows exactly one occurrence.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using XmlLib;

namespace XmlLibraryProject
{
	public class LabelOffsetTypeList : CustomListBase
	{
		#region privates
		private readonly CustomListElementInfos _listElementInfo;
		#endregion privates

		public LabelOffsetTypeList(String sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			: base(parent, minOccurs, maxOccurs)
		{
			// The element info is fixed at minimum 1 and maximum 1, independent of the minOccurs
			// and maxOccurs forwarded to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.LabelOffsetType, sPrefix, sElementName, sNamespaceURI, typeof(LabelOffsetType), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo(_listElementInfo);
		}

		#region public members
		
		/// <summary>
		/// returns first element in list
		/// note: it does not remove the item from the list
		/// </summary>
		public LabelOffsetType First{
			get{
				// With one occurrence allowed, First and this[0] reach the same element, and
				// neither checks the count before indexing.
				return (LabelOffsetType) _list[0];
			}
		}

		public LabelOffsetType this[int i]{
			get{
				return (LabelOffsetType) _list[i];
			}
		}

		/// <summary>
		/// Create a new LabelOffsetType element, append it to the list, and return it
		/// </summary>
		public LabelOffsetType AddNewLabelOffset()
		{
			// The cast assumes the base returns a LabelOffsetType for this element name, and it
			// throws InvalidCastException otherwise.
			return (LabelOffsetType) AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Create a new LabelOffsetType classcontained within this class, NOT appended to the _list
		/// </summary>
		public LabelOffsetType NewLabelOffset() {
			return (LabelOffsetType) NewObject(_listElementInfo.ElementName);
		}

		#endregion public members
	}
	public class LabelOffsetTypeAttributeList : AttributeList
	{
			#region privates
			private XmlAttribDouble _attrX;
			private XmlAttribDouble _attrY;
		#endregion privates

		public LabelOffsetTypeAttributeList(ElementBase parent)
			: base(parent)
		{
			// Both coordinates are optional doubles bound to the owning element, so a LabelOffset
			// may carry X, Y, both or neither.
			_attrX = new XmlAttribDouble(parent, "X", "", XmlElementUsage.xuOptional, "xs:double");
			_attrY = new XmlAttribDouble(parent, "Y", "", XmlElementUsage.xuOptional, "xs:double");

			ListOfAttributes = new List<XmlAttribBase>(2);
			ListOfAttributes.Add(_attrX);
			ListOfAttributes.Add(_attrY);
		}
		#region public members

		/// <summary>
		///[<span class='elementNamespace'>xs</span>:<span class='elementName'>double </span>][<span class='elementUsage'>Optional</span>]
		///</summary>
		public XmlAttribDouble X{
			get{
				return _attrX;
			}
			set{
				_attrX = value;
			}
		}
		/// <summary>
		///[<span class='elementNamespace'>xs</span>:<span class='elementName'>double </span>][<span class='elementUsage'>Optional</span>]
		///</summary>
		public XmlAttribDouble Y{
			get{
				return _attrY;
			}
			set{
				_attrY = value;
			}
		}
		#endregion public members
	}
/******************************************************************************/
	public class LabelOffsetType : CustomElementBase
	{
		#region privates
		#endregion privates

		public LabelOffsetType()
				: base("", "LabelOffset", "", ClassNameEnumeration.LabelOffsetType)
		{
			// Uses the fixed element name LabelOffset with an empty prefix and namespace, and
			// leaves _value to the base.
			_attributeList = new LabelOffsetTypeAttributeList(this);
		}

		public LabelOffsetType(ListElementInfos elementInfos)
				: base(elementInfos, ClassNameEnumeration.LabelOffsetType)
		{
			_attributeList = new LabelOffsetTypeAttributeList(this);
			// Vector_t is passed as the type name of the text value, and the default and usage
			// come from the list's element info.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "Vector_t");
		}

		#region public members
		/// <summary>
		/// Typesystem type: Vector_t
		///</summary>
		public XmlAttribString Value{
			get{
				return (XmlAttribString)_value;
			}
		}

		public LabelOffsetTypeAttributeList Attributes{
			get{
				// Casts whatever _attributeList holds; values assigned through the setter are
				// always LabelOffsetTypeAttributeList.
				return (LabelOffsetTypeAttributeList) _attributeList;
			}
			set{
				_attributeList = value;
			}
		}

		#endregion public members
	}
}
