/*
 * Circle element carrying the X, Y and Radius attributes and a string value; it creates no child
 * element lists.
 */
namespace XmlLibraryProject
{
    public class CircleType : CustomElementBase
    {
        public CircleType() : base("", "Circle", "", ClassNameEnumeration.CircleType)
        {
            _attributeList = new CircleTypeAttributeList(this);
        }
        
        /// <summary>
        /// Called by CustomListBase.CreateObject; the info supplies the element name plus the
        /// default value and usage that the value attribute starts with.
        /// </summary>
        public CircleType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.CircleType)
        {
            _attributeList = new CircleTypeAttributeList(this);
            _value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue,
            elementInfos.XmlElementUsage, "");
        }
        
        public XmlLib.XmlAttribString Value
        {
            get
            {
                return (XmlLib.XmlAttribString)_value;
            }
        }
        /// <summary>
        /// The getter's cast holds because both constructors and this setter store a
        /// CircleTypeAttributeList.
        /// </summary>
        public CircleTypeAttributeList Attributes
        {
            get
            {
                return (CircleTypeAttributeList)_attributeList;
            }
            set
            {
                _attributeList = value;
            }
        }
    }
}
