/*
 * Maps the Line element, a string text value with four optional double attributes X1, Y1, Y2 and
 * X2. LineTypeList registers one element info for its parent and passes the element name to the
 * base factory methods. Each LineType builds its own LineTypeAttributeList bound to itself. The
 * element info allows exactly one occurrence, so a parent describes a single Line child.
 */
using System;
using System.Collections.Generic;
using System.Xml.XPath;
using XmlLib;

namespace XmlLibraryProject
{
	public class LineTypeList : CustomListBase
	{
		#region privates
		private readonly CustomListElementInfos _listElementInfo;
		#endregion privates

		public LineTypeList(String sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
			: base(parent, minOccurs, maxOccurs)
		{
			// The bounds are fixed at 1 and 1 in the element info, independent of the minOccurs
			// and maxOccurs passed to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.LineType, sPrefix, sElementName, sNamespaceURI, typeof(LineType), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo(_listElementInfo);
		}

		#region public members
		
		/// <summary>
		/// returns first element in list
		/// note: it does not remove the item from the list
		/// </summary>
		public LineType First{
			get{
				// Reads index 0 with no count check, so First and this[0] return the same entry.
				return (LineType) _list[0];
			}
		}

		public LineType this[int i]{
			get{
				return (LineType) _list[i];
			}
		}

		/// <summary>
		/// Create a new LineType element, append it to the list, and return it
		/// </summary>
		public LineType AddNewLine()
		{
			return (LineType) AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Create a new LineType classcontained within this class, NOT appended to the _list
		/// </summary>
		public LineType NewLine() {
			return (LineType) NewObject(_listElementInfo.ElementName);
		}

		#endregion public members
	}
	public class LineTypeAttributeList : AttributeList
	{
			#region privates
			private XmlAttribDouble _attrX1;
			private XmlAttribDouble _attrY1;
			private XmlAttribDouble _attrY2;
			private XmlAttribDouble _attrX2;
		#endregion privates

		public LineTypeAttributeList(ElementBase parent)
			: base(parent)
		{
			// Attributes are constructed in the order X1, Y1, Y2, X2, and the Add calls below keep
			// that order, so ListOfAttributes holds Y2 before X2.
			_attrX1 = new XmlAttribDouble(parent, "X1", "", XmlElementUsage.xuOptional, "xs:double");
			_attrY1 = new XmlAttribDouble(parent, "Y1", "", XmlElementUsage.xuOptional, "xs:double");
			_attrY2 = new XmlAttribDouble(parent, "Y2", "", XmlElementUsage.xuOptional, "xs:double");
			_attrX2 = new XmlAttribDouble(parent, "X2", "", XmlElementUsage.xuOptional, "xs:double");

			// Capacity 4 matches the four coordinates, each of which is bound to the owning
			// LineType through parent.
			ListOfAttributes = new List<XmlAttribBase>(4);
			ListOfAttributes.Add(_attrX1);
			ListOfAttributes.Add(_attrY1);
			ListOfAttributes.Add(_attrY2);
			ListOfAttributes.Add(_attrX2);
		}
		#region public members

		/// <summary>
		///[<span class='elementNamespace'>xs</span>:<span class='elementName'>double </span>][<span class='elementUsage'>Optional</span>]
		///</summary>
		public XmlAttribDouble X1{
			get{
				return _attrX1;
			}
			set{
				_attrX1 = value;
			}
		}
		/// <summary>
		///[<span class='elementNamespace'>xs</span>:<span class='elementName'>double </span>][<span class='elementUsage'>Optional</span>]
		///</summary>
		public XmlAttribDouble Y1{
			get{
				return _attrY1;
			}
			set{
				_attrY1 = value;
			}
		}
		/// <summary>
		///[<span class='elementNamespace'>xs</span>:<span class='elementName'>double </span>][<span class='elementUsage'>Optional</span>]
		///</summary>
		public XmlAttribDouble Y2{
			get{
				return _attrY2;
			}
			set{
				_attrY2 = value;
			}
		}
		/// <summary>
		///[<span class='elementNamespace'>xs</span>:<span class='elementName'>double </span>][<span class='elementUsage'>Optional</span>]
		///</summary>
		public XmlAttribDouble X2{
			get{
				return _attrX2;
			}
			set{
				_attrX2 = value;
			}
		}
		#endregion public members
	}
/******************************************************************************/
	public class LineType : CustomElementBase
	{
		#region privates
		#endregion privates

		public LineType()
				: base("", "Line", "", ClassNameEnumeration.LineType)
		{
			// Sets only the attribute list; _value is assigned only by the constructor taking
			// ListElementInfos.
			_attributeList = new LineTypeAttributeList(this);
		}

		public LineType(ListElementInfos elementInfos)
				: base(elementInfos, ClassNameEnumeration.LineType)
		{
			_attributeList = new LineTypeAttributeList(this);
			// The text value is named value and has an empty type name; its default and usage come
			// from the element info built by LineTypeList.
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

		public LineTypeAttributeList Attributes{
			get{
				// The setter only accepts LineTypeAttributeList, so values stored through it pass
				// this cast.
				return (LineTypeAttributeList) _attributeList;
			}
			set{
				_attributeList = value;
			}
		}

		#endregion public members
	}
}
