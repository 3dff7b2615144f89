/*
 * Models a plan element's shared visual data as an XML element with one attribute set and four
 * child lists: colour, shape, label offset and placement. Both constructors build the same child
 * lists and register them in _alElementList in one fixed order, which is how these children become
 * part of the element. Callers add children through the AddNew methods, which forward to the
 * matching list, and read them through the list properties. Only the constructor that takes
 * element infos also creates the text value.
 */
using System.Collections.Generic;
using XmlLib;

namespace XmlLibraryProject
{
    public class PlanElemntCommonType : CustomElementBase
    {
        #region Declaration
        /// <summary>
        /// Each child list is created once in the constructor and never replaced, so the properties
        /// below always hand out these same instances.
        /// </summary>
        protected ColorTypeList _listColorType;
        protected ShapeTypeList _listShapeType;
        protected LabelOffsetTypeList _listLabelOffsetType;
        protected PlacementTypeList _listPlacementType;
        #endregion Declaration
        #region Constructors

        /// <summary>
        /// PlanElemntCommonType
        /// </summary>
        public PlanElemntCommonType()
            : base("", "PlanElemntCommon", "", ClassNameEnumeration.PlanElemntCommonType)
        {
            _attributeList = new PlanElemntCommonTypeAttributeList(this);

            // Color is the only optional child; Shape, LabelOffset and Placement are required, and
            // every list is given bounds of 1..1.
            _listColorType = new ColorTypeList("", "Color", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listShapeType = new ShapeTypeList("", "Shape", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _listLabelOffsetType = new LabelOffsetTypeList("", "LabelOffset", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _listPlacementType = new PlacementTypeList("", "Placement", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            // Capacity 4 matches the four lists added below; a list created but not added here
            // would not be part of _alElementList.
            _alElementList = new List<ListBase>(4);
            _alElementList.Add(_listColorType);
            _alElementList.Add(_listShapeType);
            _alElementList.Add(_listLabelOffsetType);
            _alElementList.Add(_listPlacementType);
        }

        public PlanElemntCommonType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.PlanElemntCommonType)
        {
            _attributeList = new PlanElemntCommonTypeAttributeList(this);
            // _value is assigned only in this constructor, from the default value and usage
            // carried by elementInfos; the parameterless constructor does not assign it.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

            _listColorType = new ColorTypeList("", "Color", "", "", XmlElementUsage.xuOptional, this, 1, 1);
            _listShapeType = new ShapeTypeList("", "Shape", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _listLabelOffsetType = new LabelOffsetTypeList("", "LabelOffset", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _listPlacementType = new PlacementTypeList("", "Placement", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _alElementList = new List<ListBase>(4);
            _alElementList.Add(_listColorType);
            _alElementList.Add(_listShapeType);
            _alElementList.Add(_listLabelOffsetType);
            _alElementList.Add(_listPlacementType);
        }
        #endregion Constructors

        #region ListElementMethods

        /// <summary>
        /// Each AddNew method only forwards to the matching list and returns the child that list
        /// creates.
        /// </summary>
        public ColorType AddNewColor()
        {
            return _listColorType.AddNewColor();
        }

        public ShapeType AddNewShape()
        {
            return _listShapeType.AddNewShape();
        }

        public LabelOffsetType AddNewLabelOffset()
        {
            return _listLabelOffsetType.AddNewLabelOffset();
        }

        public PlacementType AddNewPlacement()
        {
            return _listPlacementType.AddNewPlacement();
        }

        #endregion ListElementMethods

        #region ListElementPropery
        public ColorTypeList Color
        {
            get { return _listColorType; }
        }
        public ShapeTypeList Shape
        {
            get { return _listShapeType; }
        }
        public LabelOffsetTypeList LabelOffset
        {
            get { return _listLabelOffsetType; }
        }
        public PlacementTypeList Placement
        {
            get { return _listPlacementType; }
        }
        #endregion ListElementPropery

        #region AttributesProperties

        public XmlAttribString Value
        {
            get { return (XmlAttribString)_value; }
        }
        public PlanElemntCommonTypeAttributeList Attributes
        {
            get { return (PlanElemntCommonTypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
        #endregion AttributesProperties
    }
}
