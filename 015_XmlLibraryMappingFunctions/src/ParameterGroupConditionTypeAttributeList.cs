/*
 * Attributes of a ParameterGroupCondition element that points at a class: a required class name, a
 * required assembly path and an optional parameter string. ParameterGroupConditionType reads these
 * three values for its class reference, its ordering and its hash, so their content decides
 * whether two conditions are equal.
 */
namespace XmlLibraryMappingFunctions
{
    using XmlLib;

    #region Global definitions

    #endregion

    #region Class ParameterGroupConditionTypeAttributeList

    /// <summary>
    /// Definition class for ParameterGroupConditionTypeAttributeList.
    /// </summary>
    public class ParameterGroupConditionTypeAttributeList : AttributeList
    {
        #region Member variables

        private XmlAttribString _attrClassName;
        private XmlAttribString _attrAssemblyPath;
        private XmlAttribString _attrParameter;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new Class named ParameterGroupConditionTypeAttributeList
        /// </summary>
        /// <param name="parent">Parent element.</param>
        public ParameterGroupConditionTypeAttributeList(ElementBase parent)
            : base(parent)
        {
            // ClassName and AssemblyPath start empty and carry no schema type name.
            _attrClassName = new XmlAttribString(parent, "ClassName", "",
                XmlElementUsage.xuRequired, "");
            _attrAssemblyPath = new XmlAttribString(parent, "AssemblyPath", "",
                XmlElementUsage.xuRequired, "");
            // Parameter is optional and typed xs:string.
            _attrParameter = new XmlAttribString(parent, "Parameter", "",
                XmlElementUsage.xuOptional, "xs:string");

            // Adding attributes to list.
            ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(3);
            // The insertion order is the order in ListOfAttributes.
            ListOfAttributes.Add(this._attrClassName);
            ListOfAttributes.Add(this._attrAssemblyPath);
            ListOfAttributes.Add(this._attrParameter);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Setters change the field only. ListOfAttributes keeps the object added in the
        /// constructor.
        /// </summary>
        public XmlAttribString ClassName
        {
            set { _attrClassName = value; }
            get { return _attrClassName; }
        }

        public XmlAttribString AssemblyPath
        {
            set { _attrAssemblyPath = value; }
            get { return _attrAssemblyPath; }
        }

        public XmlAttribString Parameter
        {
            set { _attrParameter = value; }
            get { return _attrParameter; }
        }
        #endregion

    }
    #endregion

}
