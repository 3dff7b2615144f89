/*
 * Wraps the XML element named Rectangle as Rectangle1Type. Its four required xs:double attributes
 * X, Y, Width and Height live in a Rectangle1TypeAttributeList, and plain double properties read
 * and write them. Rectangle1TypeList holds such elements for a parent element. Its constructor
 * registers one element info that ties the element name to typeof(Rectangle1Type), and its add and
 * create methods pass that name to the base and cast the result back. Each Rectangle1Type builds
 * its own attribute list in both constructors, so the double properties work however the object
 * was made.
 */
using System;
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
	/// <summary>
	/// Referenced class Rectangle1TypeList.
	/// </summary>
	public class Rectangle1TypeList: 
		CustomListBase
	{
		/// <summary>
		/// Built once in the constructor. Its ElementName is the key that every add or create call
		/// hands to the base class.
		/// </summary>
		private readonly CustomListElementInfos _listElementInfo;

		public Rectangle1TypeList(string sPrefix, string sElementName,
			string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,ElementBase parent, 
			int minOccurs, int maxOccurs):
			base(parent, minOccurs, maxOccurs)
		{
			// The info sets its own occurrence bounds to 1 and 1. The minOccurs and maxOccurs
			// passed to this constructor go only to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.Rectangle1Type, sPrefix, sElementName,
				sNamespaceURI, typeof(Rectangle1Type), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// The first Rectangle1TypeList inList.
		/// </summary>
		public Rectangle1Type First
		{
			get
			{
				// Reads position 0 with no count check, so the list must already hold an element.
				return (Rectangle1Type)_list[0];
			}
		}

		/// <summary>
		/// Accessor for the objects in the list.
		/// </summary>
		public Rectangle1Type this[int i]
		{
			get
			{
				return (Rectangle1Type)_list[i];
			}
		}

		/// <summary>
		/// Adds a new Rectangle1Type and returns a reference to it.
		/// </summary>
		public Rectangle1Type AddNewRectangle()
		{
			// The base returns a general object. The cast assumes the base built the type
			// registered under this name; if it did not, an InvalidCastException is raised here.
			return (Rectangle1Type)base.AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Returns a new Rectangle1Type.
		/// </summary>
		public Rectangle1Type NewRectangle()
		{
			// Takes the base's NewObject path instead of AddNewObject, but uses the same
			// registered element name.
			return (Rectangle1Type)base.NewObject(_listElementInfo.ElementName);
		}
	}

	/// <summary>
	/// Attribute list of the Rectangle1Type class.
	/// </summary>
	public class Rectangle1TypeAttributeList: AttributeList
	{
		private XmlAttribDouble _attrX;
		private XmlAttribDouble _attrY;
		private XmlAttribDouble _attrWidth;
		private XmlAttribDouble _attrHeight;

		/// <summary>
		/// Initializes a new instance of the Rectangle1TypeAttributeList class.
		/// </summary>
		public Rectangle1TypeAttributeList(ElementBase parent): base(parent)
		{
			_attrX = new XmlAttribDouble(parent, "X", "", XmlElementUsage.xuRequired, "xs:double");
			_attrY = new XmlAttribDouble(parent, "Y", "", XmlElementUsage.xuRequired, "xs:double");
			_attrWidth = new XmlAttribDouble(parent, "Width", "", XmlElementUsage.xuRequired, "xs:double");
			_attrHeight = new XmlAttribDouble(parent, "Height", "", XmlElementUsage.xuRequired, "xs:double");

			// The capacity of 4 matches the four attributes, which are stored in the order X, Y,
			// Width, Height.
			ListOfAttributes = new List<XmlAttribBase>(4);
			ListOfAttributes.Add(_attrX);
			ListOfAttributes.Add(_attrY);
			ListOfAttributes.Add(_attrWidth);
			ListOfAttributes.Add(_attrHeight);
		}

		public XmlAttribDouble X
		{
			get { return _attrX; }
			// The setter replaces only this field. ListOfAttributes keeps the object that was
			// added in the constructor, and the same holds for Y, Width and Height.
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
	/// Referenced class Rectangle1Type.
	/// </summary>
	public class Rectangle1Type: CustomElementBase, IRectangle
	{
		/// <summary>
		/// Used without element infos. It gives element name Rectangle with an empty prefix and
		/// namespace, and only the attribute list is assigned here, not _value.
		/// </summary>
		public Rectangle1Type(): base("", "Rectangle", "", ClassNameEnumeration.Rectangle1Type)
		{
			_attributeList = new Rectangle1TypeAttributeList(this);
		}

		/// <summary>
		/// Initializes a new instance of the Rectangle1Type class.
		/// </summary>
		public Rectangle1Type(ListElementInfos elementInfos):
			base(elementInfos, ClassNameEnumeration.Rectangle1Type)
		{
			_attributeList = new Rectangle1TypeAttributeList(this);

			// The element's text value is typed Rectangle_t and takes its default and usage from
			// the element infos.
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
		public Rectangle1TypeAttributeList Attributes
		{
			get
			{
				return (Rectangle1TypeAttributeList)_attributeList;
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
				// Each double property goes through Attributes, so it reads whichever attribute
				// list is current, including one assigned through the Attributes setter.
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
