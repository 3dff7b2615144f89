/*
 * Maps the Rectangle element to RectangleType, the class that the shape choice list creates for
 * its Rectangle option. Its four required xs:double attributes X, Y, Width and Height sit in a
 * RectangleTypeAttributeList that each constructor builds, and the typed double properties read
 * and write them through Attributes. RectangleTypeList registers one element info that binds the
 * given element name to typeof(RectangleType). It forwards add and create requests to the base by
 * that name and casts what comes back.
 */
using System;
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
	/// <summary>
	/// Referenced class RectangleTypeList.
	/// </summary>
	public class RectangleTypeList: 
		CustomListBase
	{
		/// <summary>
		/// Holds the single registration made by the constructor. AddNewRectangle and NewRectangle
		/// both look up the element by its ElementName.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		public RectangleTypeList(string sPrefix, string sElementName,
			string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,ElementBase parent, 
			int minOccurs, int maxOccurs):
			base(parent, minOccurs, maxOccurs)
		{
			// Bounds 1 and 1 are fixed in the info itself, apart from the minOccurs and maxOccurs
			// that the base receives.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.RectangleType, sPrefix, sElementName,
				sNamespaceURI, typeof(RectangleType), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// The first RectangleTypeList inList.
		/// </summary>
		public RectangleType First
		{
			get
			{
				// There is no count check before index 0, so a caller must know that a rectangle
				// is present.
				return (RectangleType)_list[0];
			}
		}

		/// <summary>
		/// Accessor for the objects in the list.
		/// </summary>
		public RectangleType this[int i]
		{
			get
			{
				return (RectangleType)_list[i];
			}
		}

		/// <summary>
		/// Adds a new RectangleType and returns a reference to it.
		/// </summary>
		public RectangleType AddNewRectangle()
		{
			// The cast relies on the base creating the type registered for this element name.
			return (RectangleType)base.AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Returns a new RectangleType.
		/// </summary>
		public RectangleType NewRectangle()
		{
			// Goes through NewObject, the base's other creation path, with the same element name.
			return (RectangleType)base.NewObject(_listElementInfo.ElementName);
		}
	}

	/// <summary>
	/// Attribute list of the RectangleType class.
	/// </summary>
	public class RectangleTypeAttributeList: AttributeList
	{
		private XmlAttribDouble _attrX;
		private XmlAttribDouble _attrY;
		private XmlAttribDouble _attrWidth;
		private XmlAttribDouble _attrHeight;

		/// <summary>
		/// Initializes a new instance of the RectangleTypeAttributeList class.
		/// </summary>
		public RectangleTypeAttributeList(ElementBase parent): base(parent)
		{
			_attrX = new XmlAttribDouble(parent, "X", "", XmlElementUsage.xuRequired, "xs:double");
			_attrY = new XmlAttribDouble(parent, "Y", "", XmlElementUsage.xuRequired, "xs:double");
			_attrWidth = new XmlAttribDouble(parent, "Width", "", XmlElementUsage.xuRequired, "xs:double");
			_attrHeight = new XmlAttribDouble(parent, "Height", "", XmlElementUsage.xuRequired, "xs:double");

			// Sized for exactly four entries, added as X, Y, Width, Height. All four are required
			// and have no default.
			ListOfAttributes = new List<XmlAttribBase>(4);
			ListOfAttributes.Add(_attrX);
			ListOfAttributes.Add(_attrY);
			ListOfAttributes.Add(_attrWidth);
			ListOfAttributes.Add(_attrHeight);
		}

		public XmlAttribDouble X
		{
			get { return _attrX; }
			// Swapping the field leaves the original object in ListOfAttributes. This applies to
			// every attribute setter here.
			set { _attrX = value; }
		}

		public XmlAttribDouble Y
		{
			get { return _attrY; }
			set { _attrY = value; }
		}

		public XmlAttribDouble Width
		{
			get { return _attrWidth; }
			set { _attrWidth = value; }
		}

		public XmlAttribDouble Height
		{
			get { return _attrHeight; }
			set { _attrHeight = value; }
		}
	}

	/// <summary>
	/// Referenced class RectangleType.
	/// </summary>
	public class RectangleType: CustomElementBase, IRectangle
	{
		/// <summary>
		/// The element name is Rectangle with an empty prefix and namespace. Only the attribute
		/// list is set, and _value is left to the base.
		/// </summary>
		public RectangleType(): base("", "Rectangle", "", ClassNameEnumeration.RectangleType)
		{
			_attributeList = new RectangleTypeAttributeList(this);
		}

		/// <summary>
		/// Initializes a new instance of the RectangleType class.
		/// </summary>
		public RectangleType(ListElementInfos elementInfos):
			base(elementInfos, ClassNameEnumeration.RectangleType)
		{
			_attributeList = new RectangleTypeAttributeList(this);

			// The text value uses schema type Rectangle_t, and its default and usage come from the
			// element infos.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, 
				elementInfos.XmlElementUsage, @"Rectangle_t");
		}

		/// <summary>
		/// Accessor for Value.
		/// </summary>
		public XmlAttribString Value
		{
			get
			{
				return (XmlAttribString)_value;
			}
		}

		/// <summary>
		/// Accessor for the attributes.
		/// </summary>
		public RectangleTypeAttributeList Attributes
		{
			get
			{
				return (RectangleTypeAttributeList)_attributeList;
			}

			set
			{
				_attributeList = value;
			}
		}

		/// <summary>
		/// Accessor for the X attribute.
		/// </summary>
		public double X
		{
			get
			{
				// The double properties reach the current attribute list through Attributes, so a
				// list assigned later is the one they use.
				return Attributes.X.Value;
			}

			set
			{
				Attributes.X.Value = value;
			}
		}

		/// <summary>
		/// Accessor for the Y attribute.
		/// </summary>
		public double Y
		{
			get
			{
				return Attributes.Y.Value;
			}

			set
			{
				Attributes.Y.Value = value;
			}
		}

		/// <summary>
		/// Accessor for the Width attribute.
		/// </summary>
		public double Width
		{
			get
			{
				return Attributes.Width.Value;
			}

			set
			{
				Attributes.Width.Value = value;
			}
		}

		/// <summary>
		/// Accessor for the Height attribute.
		/// </summary>
		public double Height
		{
			get
			{
				return Attributes.Height.Value;
			}

			set
			{
				Attributes.Height.Value = value;
			}
		}
	}
}
