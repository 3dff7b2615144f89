/*
 * Attributes of a ParameterItem element: required Id, FunctionParameterIdRef and Name, optional
 * Editor and RelativeTo, and a Direction that defaults to bottom. The constructor binds all six to
 * the parent element and lists them for the shared framework. ParameterItem1Type reads these
 * values and uses FunctionParameterIdRef as a key into the element id dictionary to find the
 * function parameter.
 */
namespace XmlLibraryMappingFunctions
{
    using XmlLib;

    #region Global definitions

    #endregion

    #region Class ParameterItem1TypeAttributeList

    /// <summary>
    /// Definition class for ParameterItem1TypeAttributeList.
    /// </summary>
    public class ParameterItem1TypeAttributeList : AttributeList
    {
        #region Member variables

        private XmlAttribId _attrId;
        private XmlAttribString _attrFunctionParameterIdRef;
        private XmlAttribString _attrName;
        private XmlAttribString _attrEditor;
        private XmlAttribRefId _attrRelativeTo;
        private XmlAttribParameterDirection_tEnum _attrDirection;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new Class named ParameterItem1TypeAttributeList
        /// </summary>
        /// <param name="parent">Parent element.</param>
        public ParameterItem1TypeAttributeList(ElementBase parent)
            : base(parent)
        {
            // Id is an XmlAttribId typed xs:ID, so other items and groups can point to it through
            // RelativeTo.
            _attrId = new XmlAttribId(parent, "Id", "",
                XmlElementUsage.xuRequired, "xs:ID");
            // Stored as a plain string typed IDREF_t. ParameterItem1Type resolves it through
            // IdDictionary, not through an XmlAttribRefId.
            _attrFunctionParameterIdRef = new XmlAttribString(parent, "FunctionParameterIdRef", "",
                XmlElementUsage.xuRequired, "IDREF_t");
            _attrName = new XmlAttribString(parent, "Name", "",
                XmlElementUsage.xuRequired, "xs:string");
            // Editor is optional and starts empty.
            _attrEditor = new XmlAttribString(parent, "Editor", "",
                XmlElementUsage.xuOptional, "xs:string");
            // RelativeTo refers to another element's Id, like the attribute of the same name on
            // ParameterGroup.
            _attrRelativeTo = new XmlAttribRefId(parent, "RelativeTo", "",
                XmlElementUsage.xuOptional, "xs:IDREF");
            // "bottom" is converted once in the enum attribute's constructor and becomes both its
            // default and its starting value.
            _attrDirection = new XmlAttribParameterDirection_tEnum(parent, "Direction", "bottom",
                XmlElementUsage.xuOptionalWithDefaultValue, "ParameterDirection_t");

            // Adding attributes to list.
            ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(6);
            // Six adds in this order fill the capacity of 6, and the framework sees the attributes
            // in this order.
            ListOfAttributes.Add(this._attrId);
            ListOfAttributes.Add(this._attrFunctionParameterIdRef);
            ListOfAttributes.Add(this._attrName);
            ListOfAttributes.Add(this._attrEditor);
            ListOfAttributes.Add(this._attrRelativeTo);
            ListOfAttributes.Add(this._attrDirection);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Setters swap only the backing field. The object in ListOfAttributes stays the one
        /// created in the constructor.
        /// </summary>
        public XmlAttribId Id
        {
            set { _attrId = value; }
            get { return _attrId; }
        }

        public XmlAttribString FunctionParameterIdRef
        {
            set { _attrFunctionParameterIdRef = value; }
            get { return _attrFunctionParameterIdRef; }
        }

        public XmlAttribString Name
        {
            set { _attrName = value; }
            get { return _attrName; }
        }

        public XmlAttribString Editor
        {
            set { _attrEditor = value; }
            get { return _attrEditor; }
        }

        public XmlAttribRefId RelativeTo
        {
            set { _attrRelativeTo = value; }
            get { return _attrRelativeTo; }
        }

        public XmlAttribParameterDirection_tEnum Direction
        {
            set { _attrDirection = value; }
            get { return _attrDirection; }
        }
        #endregion

    }
    #endregion

}
