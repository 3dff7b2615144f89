/*
 * Building element with the attributes from BuildingTypeAttributeList and a string value; it
 * creates no child element lists.
 */
namespace XmlLibraryProject
{
    public class BuildingType : CustomElementBase
    {
        /// <summary>
        /// Builds a standalone Building with empty prefix and namespace, and unlike the other
        /// constructor it does not create _value.
        /// </summary>
        public BuildingType() : base("", "Building", "", ClassNameEnumeration.BuildingType)
        {
            _attributeList = new BuildingTypeAttributeList(this);
        }
        
        public BuildingType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.BuildingType)
        {
            _attributeList = new BuildingTypeAttributeList(this);
            _value = new XmlLib.XmlAttribString(this, "value", elementInfos.DefaultValue,
            elementInfos.XmlElementUsage, "");
        }
        
        /// <summary>
        /// The cast returns what the info-based constructor stored, because the parameterless
        /// constructor leaves _value as the base set it.
        /// </summary>
        public XmlLib.XmlAttribString Value
        {
            get
            {
                return (XmlLib.XmlAttribString)_value;
            }
        }
        public BuildingTypeAttributeList Attributes
        {
            get
            {
                return (BuildingTypeAttributeList)_attributeList;
            }
            set
            {
                _attributeList = value;
            }
        }
    }
}
