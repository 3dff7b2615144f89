/*
 * A polygon vertex element named Point whose data lives entirely in its X and Y attributes; it has
 * no child lists.
 */
using XmlLib;

namespace XmlLibraryProject
{
    public class Point1Type : CustomElementBase
    {
        #region Constructors

        public Point1Type()
            : base("", "Point", "", ClassNameEnumeration.Point1Type)
        {
            _attributeList = new Point1TypeAttributeList(this);
        }

        public Point1Type(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.Point1Type)
        {
            _attributeList = new Point1TypeAttributeList(this);
            // Only this constructor creates _value, from the default and usage in elementInfos;
            // the parameterless constructor does not assign _value.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
        }

        #endregion Constructors


        #region AttributesProperties

        public XmlAttribString Value
        {
            get { return (XmlAttribString)_value; }
        }
        public Point1TypeAttributeList Attributes
        {
            get { return (Point1TypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
        #endregion AttributesProperties
    }
}
