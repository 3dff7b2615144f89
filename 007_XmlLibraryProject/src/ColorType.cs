/*
 * Color element holding the R, G, B and A attributes and a string value; it creates no child
 * element lists.
 */
namespace XmlLibraryProject
{
    public class ColorType : CustomElementBase
    {
        /// <summary>
        /// The parameterless constructor fixes the element name as "Color" with empty prefix and
        /// namespace, and leaves _value unset here.
        /// </summary>
        public ColorType() : base("", "Color", "", ClassNameEnumeration.ColorType)
        {
            _attributeList = new ColorTypeAttributeList(this);
        }
        
        public ColorType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.ColorType)
        {
            _attributeList = new ColorTypeAttributeList(this);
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
        /// The cast holds because only ColorTypeAttributeList instances are stored by these
        /// constructors and this setter.
        /// </summary>
        public ColorTypeAttributeList Attributes
        {
            get
            {
                return (ColorTypeAttributeList)_attributeList;
            }
            set
            {
                _attributeList = value;
            }
        }
    }
}
