/*
 * Maps the Shape element. A ShapeType carries one required ShapeType attribute of the ShapeType_t
 * enumeration and a ShapeChoiceTypeList that holds the actual geometry. ShapeTypeList registers
 * one info that binds the element name to typeof(ShapeType) with bounds 1 and 1, and it casts what
 * the base returns. Both ShapeType constructors build the attribute list first and then the choice
 * list, which they register as the element's single child list. A shape's kind is read from
 * Attributes.ShapeType and its geometry from Choice.
 */
using System;
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
	/// <summary>
	/// Referenced class ShapeTypeList.
	/// </summary>
	public class ShapeTypeList: 
		CustomListBase
	{
		private readonly CustomListElementInfos _listElementInfo;

		public ShapeTypeList(string sPrefix, string sElementName,
			string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage,ElementBase parent, 
			int minOccurs, int maxOccurs):
			base(parent, minOccurs, maxOccurs)
		{
			// The info's bounds are fixed at 1 and 1, apart from the minOccurs and maxOccurs
			// passed to the base.
			_listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ShapeType, sPrefix, sElementName,
				sNamespaceURI, typeof(ShapeType), sDefaultValue, elementUsage, 1, 1);
			AddElementInfo(_listElementInfo);
		}

		/// <summary>
		/// The first ShapeTypeList inList.
		/// </summary>
		public ShapeType First
		{
			get
			{
				// Index 0 is read without a count check, so a shape must already be present.
				return (ShapeType)_list[0];
			}
		}

		/// <summary>
		/// Accessor for the objects in the list.
		/// </summary>
		public ShapeType this[int i]
		{
			get
			{
				return (ShapeType)_list[i];
			}
		}

		/// <summary>
		/// Adds a new ShapeType and returns a reference to it.
		/// </summary>
		public ShapeType AddNewShape()
		{
			return (ShapeType)base.AddNewObject(_listElementInfo.ElementName);
		}

		/// <summary>
		/// Returns a new ShapeType.
		/// </summary>
		public ShapeType NewShape()
		{
			return (ShapeType)base.NewObject(_listElementInfo.ElementName);
		}
	}

	/// <summary>
	/// Attribute list of the ShapeType class.
	/// </summary>
	public class ShapeTypeAttributeList: AttributeList
	{
		private XmlAttribShapeType_tEnum _attrShapeType;

		/// <summary>
		/// Initializes a new instance of the ShapeTypeAttributeList class.
		/// </summary>
		public ShapeTypeAttributeList(ElementBase parent): base(parent)
		{
			// The attribute is named ShapeType, is required, has no default, and is typed by the
			// ShapeType_t schema enumeration.
			_attrShapeType = new XmlAttribShapeType_tEnum(parent, "ShapeType", "", XmlElementUsage.xuRequired, @"ShapeType_t");

			// Holds the single attribute, in a list sized for one.
			ListOfAttributes = new List<XmlAttribBase>(1);
			ListOfAttributes.Add(_attrShapeType);
		}

		public XmlAttribShapeType_tEnum ShapeType
		{
			get { return _attrShapeType; }
			// The setter changes only this field; ListOfAttributes keeps the instance that was
			// added in the constructor.
			set { _attrShapeType = value; }
		}
	}

	/// <summary>
	/// Referenced class ShapeType.
	/// </summary>
	public class ShapeType: CustomElementBase
	{
		/// <summary>
		/// Variable containing the list ShapeChoiceTypeList.
		/// </summary>
		private readonly ShapeChoiceTypeList _listShapeChoiceType;

		public ShapeType(): base("", "Shape", "", ClassNameEnumeration.ShapeType)
		{
			// Without element infos, the element name is Shape. The attribute list and the choice
			// list are built, but _value is not.
			_attributeList = new ShapeTypeAttributeList(this);

			// Initialize the list list Choice
			_listShapeChoiceType = new ShapeChoiceTypeList("", @"", this, 0, 1);

			// The choice list, created with an empty prefix and namespace and bounds 0 and 1,
			// becomes the only entry in _alElementList.
			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listShapeChoiceType);
		}

		/// <summary>
		/// Initializes a new instance of the ShapeType class.
		/// </summary>
		public ShapeType(ListElementInfos elementInfos):
			base(elementInfos, ClassNameEnumeration.ShapeType)
		{
			_attributeList = new ShapeTypeAttributeList(this);

			// Only this constructor assigns the text value, which has an empty schema type string
			// and takes its default and usage from the element infos.
			_value = new XmlAttribString(this, "value", elementInfos.DefaultValue, 
				elementInfos.XmlElementUsage, @"");

			// Initialize the list list Choice
			_listShapeChoiceType = new ShapeChoiceTypeList("", @"", this, 0, 1);

			_alElementList = new List<ListBase>(1);
			_alElementList.Add(_listShapeChoiceType);
		}

		/// <summary>
		/// Accessor for the attribute list list Choice containing ShapeChoiceTypeList objects.
		/// </summary>
		public ShapeChoiceTypeList Choice
		{
			get
			{
				// Gives the choice list itself, through which a Point, Rectangle, Polygon, Circle,
				// Ellipse or Line is added or read.
				return _listShapeChoiceType;
			}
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
		public ShapeTypeAttributeList Attributes
		{
			get
			{
				// The cast assumes _attributeList still holds a ShapeTypeAttributeList. Both
				// constructors and the typed setter keep it that way.
				return (ShapeTypeAttributeList)_attributeList;
			}

			set
			{
				_attributeList = value;
			}
		}
	}
}
