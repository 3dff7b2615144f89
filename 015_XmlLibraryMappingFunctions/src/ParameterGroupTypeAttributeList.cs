/*
 * Attributes of a ParameterGroup element: a required Id, an optional RelativeTo reference to
 * another Id, a Direction and a required Name. Each attribute is bound to the parent element and
 * listed for the shared framework. ParameterGroupType reads their values for its group interface.
 */
namespace XmlLibraryMappingFunctions
{
    using XmlLib;

    #region Global definitions

    #endregion

    #region Class ParameterGroupTypeAttributeList

    /// <summary>
    /// Definition class for ParameterGroupTypeAttributeList.
    /// </summary>
    public class ParameterGroupTypeAttributeList : AttributeList
    {
        #region Member variables

        private XmlAttribId _attrId;
        private XmlAttribRefId _attrRelativeTo;
        private XmlAttribParameterDirection_tEnum _attrDirection;
        private XmlAttribString _attrName;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new Class named ParameterGroupTypeAttributeList
        /// </summary>
        /// <param name="parent">Parent element.</param>
        public ParameterGroupTypeAttributeList(ElementBase parent)
            : base(parent)
        {
            // Id uses XmlAttribId and RelativeTo uses XmlAttribRefId, typed xs:ID and xs:IDREF, so
            // RelativeTo names the Id of another element.
            _attrId = new XmlAttribId(parent, "Id", "",
                XmlElementUsage.xuRequired, "xs:ID");
            _attrRelativeTo = new XmlAttribRefId(parent, "RelativeTo", "",
                XmlElementUsage.xuOptional, "xs:IDREF");
            // Direction defaults to "bottom", which XmlAttribParameterDirection_tEnum converts to
            // bottom for both its starting value and its default. Its usage is recommended rather
            // than required.
            _attrDirection = new XmlAttribParameterDirection_tEnum(parent, "Direction", "bottom",
                XmlElementUsage.xuOptionalWithDefaultValue, "ParameterDirection_t");
            // Name carries the schema type LanguageDependentString_t.
            _attrName = new XmlAttribString(parent, "Name", "",
                XmlElementUsage.xuRequired, "LanguageDependentString_t");

            // Adding attributes to list.
            ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(4);
            // Four adds in this order match the capacity of 4.
            ListOfAttributes.Add(this._attrId);
            ListOfAttributes.Add(this._attrRelativeTo);
            ListOfAttributes.Add(this._attrDirection);
            ListOfAttributes.Add(this._attrName);
        }
        #endregion

        #region Properties

        public XmlAttribId Id
        {
            set { _attrId = value; }
            get { return _attrId; }
        }

        public XmlAttribRefId RelativeTo
        {
            set { _attrRelativeTo = value; }
            get { return _attrRelativeTo; }
        }

        /// <summary>
        /// Replacing Direction through the setter leaves the constructor's object in
        /// ListOfAttributes.
        /// </summary>
        public XmlAttribParameterDirection_tEnum Direction
        {
            set { _attrDirection = value; }
            get { return _attrDirection; }
        }

        public XmlAttribString Name
        {
            set { _attrName = value; }
            get { return _attrName; }
        }
        #endregion

    }
    #endregion

}
