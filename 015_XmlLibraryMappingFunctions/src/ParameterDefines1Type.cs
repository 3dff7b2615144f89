/*
 * Describes one ParameterDefines XML element. It carries a required parameter type reference, a
 * required connection point set parameter reference, and an optional value or enum value id.
 * ParameterDefines1TypeAttributeList builds the four string attributes against the owning element
 * and registers them in ListOfAttributes, which the shared framework reads and writes in that
 * order. ParameterDefines1Type creates that attribute list in both constructors. Only the list
 * constructor also builds the element's own text value from the list's default value and usage.
 */
namespace XmlLibraryMappingFunctions
{
    using XmlLib;

    #region Global definitions

    #endregion

    #region Class ParameterDefines1TypeAttributeList

    /// <summary>
    /// Definition class for ParameterDefines1TypeAttributeList.
    /// </summary>
    public class ParameterDefines1TypeAttributeList : AttributeList
    {
        #region Member variables

        private XmlAttribString _attrParameterTypeIdRef;
        private XmlAttribString _attrConnectionPointSetParameterIdRef;
        private XmlAttribString _attrValue;
        private XmlAttribString _attrParameterEnumValueId;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new Class named ParameterDefines1TypeAttributeList
        /// </summary>
        /// <param name="parent">Parent element.</param>
        public ParameterDefines1TypeAttributeList(ElementBase parent)
            : base(parent)
        {
            // Each attribute is bound to the parent element, not to this list, and starts with an
            // empty default. The fourth argument sets its usage: the first two are required and
            // the last two optional. The last argument gives its schema type name, which is empty
            // for ParameterTypeIdRef.
            _attrParameterTypeIdRef = new XmlAttribString(parent, "ParameterTypeIdRef", "",
                XmlElementUsage.xuRequired, "");
            _attrConnectionPointSetParameterIdRef = new XmlAttribString(parent, "ConnectionPointSetParameterIdRef", "",
                XmlElementUsage.xuRequired, "IDREF_t");
            _attrValue = new XmlAttribString(parent, "Value", "",
                XmlElementUsage.xuOptional, "xs:string");
            _attrParameterEnumValueId = new XmlAttribString(parent, "ParameterEnumValueId", "",
                XmlElementUsage.xuOptional, "IDREF_t");

            // Adding attributes to list.
            ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(4);
            // The order of the adds sets the order in ListOfAttributes, and the capacity of 4
            // matches the four adds.
            ListOfAttributes.Add(this._attrParameterTypeIdRef);
            ListOfAttributes.Add(this._attrConnectionPointSetParameterIdRef);
            ListOfAttributes.Add(this._attrValue);
            ListOfAttributes.Add(this._attrParameterEnumValueId);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Setters replace only the backing field. ListOfAttributes still holds the object added in
        /// the constructor, so a replacement assigned here is not the object in that list.
        /// </summary>
        public XmlAttribString ParameterTypeIdRef
        {
            set { _attrParameterTypeIdRef = value; }
            get { return _attrParameterTypeIdRef; }
        }

        public XmlAttribString ConnectionPointSetParameterIdRef
        {
            set { _attrConnectionPointSetParameterIdRef = value; }
            get { return _attrConnectionPointSetParameterIdRef; }
        }

        public XmlAttribString Value
        {
            set { _attrValue = value; }
            get { return _attrValue; }
        }

        public XmlAttribString ParameterEnumValueId
        {
            set { _attrParameterEnumValueId = value; }
            get { return _attrParameterEnumValueId; }
        }

        #endregion
    }
    #endregion

    #region Class ParameterDefines1Type

    /// <summary>
    /// Definition class for ParameterDefines1Type.
    /// </summary>
    public class ParameterDefines1Type : CustomElementBase
    {
        #region Constructor for CustomListElementInfos

        /// <summary>
        /// Initializes a new Class named ParameterDefines1Type
        /// </summary>
        public ParameterDefines1Type()
            : base("", "ParameterDefines", "", ClassNameEnumeration.ParameterDefines1Type)
        {
            // Creates and initialize AttributeList.
            _attributeList = new ParameterDefines1TypeAttributeList(this);
        }
        #endregion

        #region Constructor for ListElementInfos
        /// <summary>
        /// Initializes a new Class named ParameterDefines1Type. Use this constructor if used in a list.
        /// </summary>
        /// <param name="elementInfos">Element Infos of list.</param>
        public ParameterDefines1Type(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.ParameterDefines1Type)
        {
            // Creates and initialize AttributeList.
            _attributeList = new ParameterDefines1TypeAttributeList(this);
            // Only this constructor creates _value, using the default value and usage from the
            // list's element infos. The parameterless constructor sets no _value in this class.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue,
                elementInfos.XmlElementUsage, "");
        }
        #endregion

        #region Properties

        /// <summary>
        /// Casts the base field _value. The cast holds for elements built by the list constructor,
        /// which stores an XmlAttribString there.
        /// </summary>
        public XmlAttribString Value
        {
            get { return ((XmlAttribString)_value); }
        }

        /// <summary>
        /// The setter casts its argument, so assigning an AttributeList of any other type throws
        /// InvalidCastException.
        /// </summary>
        public ParameterDefines1TypeAttributeList Attributes
        {
            set { _attributeList = (ParameterDefines1TypeAttributeList)value; }
            get { return (ParameterDefines1TypeAttributeList)_attributeList; }
        }
        #endregion

    }
	#endregion

}
