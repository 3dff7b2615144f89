/*
 * Element object for a ParameterDefines node that uses the three-attribute list. The parameterless
 * constructor fixes the element name to ParameterDefines with an empty prefix and namespace. The
 * list constructor takes the name and defaults from the list's element infos and also creates the
 * element's own text value. Attributes and Value expose both to callers.
 */
namespace XmlLibraryMappingFunctions
{
    using XmlLib;

    #region Global definitions

    #endregion

    #region Class ParameterDefinesType

    /// <summary>
    /// Definition class for ParameterDefinesType.
    /// </summary>
    public class ParameterDefinesType : CustomElementBase
    {
        #region Constructor for CustomListElementInfos

        /// <summary>
        /// Initializes a new Class named ParameterDefinesType
        /// </summary>
        public ParameterDefinesType()
            : base("", "ParameterDefines", "", ClassNameEnumeration.ParameterDefinesType)
        {
            // Creates and initialize AttributeList.
            _attributeList = new ParameterDefinesTypeAttributeList(this);
        }
        #endregion

        #region Constructor for ListElementInfos
        /// <summary>
        /// Initializes a new Class named ParameterDefinesType. Use this constructor if used in a list.
        /// </summary>
        /// <param name="elementInfos">Element Infos of list.</param>
        public ParameterDefinesType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.ParameterDefinesType)
        {
            // Creates and initialize AttributeList.
            _attributeList = new ParameterDefinesTypeAttributeList(this);
            // Created only here, so Value returns this attribute only for elements built through
            // the list constructor.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue,
                elementInfos.XmlElementUsage, "");
        }
        #endregion

        #region Properties

        /// <summary>
        /// Casts the base field _value, which this class fills only in the list constructor.
        /// </summary>
        public XmlAttribString Value
        {
            get { return ((XmlAttribString)_value); }
        }

        /// <summary>
        /// The setter casts to ParameterDefinesTypeAttributeList, so any other AttributeList type
        /// throws.
        /// </summary>
        public ParameterDefinesTypeAttributeList Attributes
        {
            set { _attributeList = (ParameterDefinesTypeAttributeList)value; }
            get { return (ParameterDefinesTypeAttributeList)_attributeList; }
        }

        #endregion
    }
    #endregion

}
