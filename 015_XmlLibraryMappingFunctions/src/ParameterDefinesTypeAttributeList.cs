/*
 * Attribute set for the ParameterDefines element in its three-attribute form: a required parameter
 * type reference, an optional value and an optional enum value id. The constructor binds each
 * attribute to the parent element and lists them in ListOfAttributes for the shared framework. The
 * properties expose the attribute objects themselves, not their string values.
 */
namespace XmlLibraryMappingFunctions
{
    using XmlLib;

    #region Global definitions

    #endregion

    #region Class ParameterDefinesTypeAttributeList

    /// <summary>
    /// Definition class for ParameterDefinesTypeAttributeList.
    /// </summary>
    public class ParameterDefinesTypeAttributeList : AttributeList
    {
        #region Member variables

        private XmlAttribString _attrParameterTypeIdRef;
        private XmlAttribString _attrValue;
        private XmlAttribString _attrParameterEnumValueId;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new Class named ParameterDefinesTypeAttributeList
        /// </summary>
        /// <param name="parent">Parent element.</param>
        public ParameterDefinesTypeAttributeList(ElementBase parent)
            : base(parent)
        {
            // ParameterTypeIdRef carries no schema type name, while ParameterEnumValueId is typed
            // IDREF_t. All three start with an empty default.
            _attrParameterTypeIdRef = new XmlAttribString(parent, "ParameterTypeIdRef", "",
                XmlElementUsage.xuRequired, "");
            _attrValue = new XmlAttribString(parent, "Value", "",
                XmlElementUsage.xuOptional, "xs:string");
            _attrParameterEnumValueId = new XmlAttribString(parent, "ParameterEnumValueId", "",
                XmlElementUsage.xuOptional, "IDREF_t");

            // Adding attributes to list.
            ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(3);
            // The listing order fixes the order the framework sees, and capacity 3 matches the
            // three adds.
            ListOfAttributes.Add(this._attrParameterTypeIdRef);
            ListOfAttributes.Add(this._attrValue);
            ListOfAttributes.Add(this._attrParameterEnumValueId);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Assigning through a setter swaps the field only. The list built in the constructor keeps
        /// the original attribute object.
        /// </summary>
        public XmlAttribString ParameterTypeIdRef
        {
            set { _attrParameterTypeIdRef = value; }
            get { return _attrParameterTypeIdRef; }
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

}
