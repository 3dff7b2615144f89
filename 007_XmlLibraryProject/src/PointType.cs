/*
 * A standalone point element named Point whose data is only its X and Y attributes, built from
 * PointTypeAttributeList rather than the polygon vertex variant.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class PointType : CustomElementBase
    {
        #region Constructors

        public PointType()
            : base("", "Point", "", ClassNameEnumeration.PointType)
        {
            _attributeList = new PointTypeAttributeList(this);
        }

        public PointType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.PointType)
        {
            _attributeList = new PointTypeAttributeList(this);
            // _value is created only here, from elementInfos' default value and usage; the
            // parameterless constructor leaves it unassigned.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
        }

        #endregion Constructors


        #region AttributesProperties

        public XmlAttribString Value
        {
            get { return (XmlAttribString)_value; }
        }
        public PointTypeAttributeList Attributes
        {
            get { return (PointTypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
        #endregion AttributesProperties
    }
}
