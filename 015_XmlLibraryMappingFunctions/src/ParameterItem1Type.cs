/*
 * A ParameterItem element that holds its attributes and a list of Property children, and presents
 * itself through IParameterItem. Both constructors build the attribute list and the property list
 * and register that list in _alElementList. Only the list constructor creates the text value.
 * Interface members read attribute values on each call, resolve the function parameter through
 * IdDictionary, and turn the property list into an array the first time it is requested.
 */
namespace XmlLibraryMappingFunctions
{
    using XmlLib;

    #region Global definitions

    #endregion

    #region Class ParameterItem1Type

    /// <summary>
    /// Definition class for ParameterItem1Type.
    /// </summary>
    public class ParameterItem1Type : CustomElementBase
        , XmlLibraryMappingFunctions.interfaces.IParameterItem
        , IIdRo
    {
        #region Member variables

        protected PropertyTypeList _listPropertyType;
        /// <summary>
        /// Cached array for IParameterItem.Property. It is null until first requested.
        /// </summary>
        private XmlLibraryMappingFunctions.interfaces.IParameterItemProperty[] _listIParameterItemProperty;

        #endregion

        #region Constructor for CustomListElementInfos

        /// <summary>
        /// Initializes a new Class named ParameterItem1Type
        /// </summary>
        public ParameterItem1Type()
            : base("", "ParameterItem", "", ClassNameEnumeration.ParameterItem1Type)
        {
            // Creates and initialize AttributeList.
            _attributeList = new ParameterItem1TypeAttributeList(this);
            // The child element name "Property" must match the XML child elements.
            _listPropertyType = new PropertyTypeList("", "Property", "", "",
                XmlElementUsage.xuOptional, this, 1, 1);

            // Adding lists to list.
            _alElementList = new System.Collections.Generic.List<ListBase>(1);
            // The property list is the only child list, so capacity 1 matches.
            _alElementList.Add(_listPropertyType);
        }
        #endregion

        #region Constructor for ListElementInfos
        /// <summary>
        /// Initializes a new Class named ParameterItem1Type. Use this constructor if used in a list.
        /// </summary>
        /// <param name="elementInfos">Element Infos of list.</param>
        public ParameterItem1Type(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.ParameterItem1Type)
        {
            // Creates and initialize AttributeList.
            _attributeList = new ParameterItem1TypeAttributeList(this);
            // The text value is typed ParameterItem_t and is created only in this constructor.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue,
                elementInfos.XmlElementUsage, "ParameterItem_t");
            _listPropertyType = new PropertyTypeList("", "Property", "", "",
                XmlElementUsage.xuOptional, this, 1, 1);

            // Adding lists to list.
            _alElementList = new System.Collections.Generic.List<ListBase>(1);
            _alElementList.Add(_listPropertyType);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Creates and returns a new PropertyType.
        /// </summary>
        /// <returns>New element of type PropertyType.</returns>
        public PropertyType AddNewProperty()
        {
            // Appends to the property list and returns the new element.
            return _listPropertyType.AddNewProperty();
        }
        #endregion

        #region Properties

        /// <summary>
        /// List of 'Property' elements as 'PropertyTypeList'.
        /// </summary>
        public PropertyTypeList Property
        {
            get { return _listPropertyType; }
        }

        public XmlAttribString Value
        {
            get { return ((XmlAttribString)_value); }
        }

        public ParameterItem1TypeAttributeList Attributes
        {
            set { _attributeList = (ParameterItem1TypeAttributeList)value; }
            get { return (ParameterItem1TypeAttributeList)_attributeList; }
        }

        #endregion

        #region Interface imported by IParameterItem

        public ITemplateParameter FunctionParameter
        {
            get
            {
                // Looks up the element registered under the FunctionParameterIdRef value. The as
                // operator returns null when that element is not an ITemplateParameter.
                return this.IdDictionary[this.Attributes.FunctionParameterIdRef.Value] as ITemplateParameter;
            }
        }

        public string Editor
        {
            get
            {
                // Read from the attribute on each call; it is empty when no Editor was given.
                return this.Attributes.Editor.Value;
            }
        }

        public string RelativeTo
        {
            get
            {
                return this.Attributes.RelativeTo.Value;
            }
        }

        public string Direction
        {
            get
            {
                // Enum ToString gives the member name, for example bottom, which matches the
                // direction's XML text.
                return this.Attributes.Direction.Value.ToString();
            }
        }

        public string Id
        {
            get
            {
                return this.Attributes.Id.Value;
            }
        }

        /// <summary>
        /// Explicit implementation, so it is reached only through IParameterItem. The public
        /// Property member returns the PropertyTypeList instead.
        /// </summary>
        XmlLibraryMappingFunctions.interfaces.IParameterItemProperty[] XmlLibraryMappingFunctions.interfaces.IParameterItem.Property
        {
            get
            {
                // After the first call the cached array is returned as is, so properties added
                // later do not appear in it.
                if (this._listIParameterItemProperty != null)
                {
                    return this._listIParameterItemProperty;
                }
                else
                {
                    // The array size is the property count at the time of the first call.
                    _listIParameterItemProperty = new XmlLibraryMappingFunctions.interfaces.IParameterItemProperty[this._listPropertyType.Count];
                    // The index advances inside the loop body, and each PropertyTypeList entry is
                    // stored in the IParameterItemProperty slot with the same index.
                    for (int i = 0; i < this._listPropertyType.Count; )
                    {
                        _listIParameterItemProperty[i] = this._listPropertyType[i++];
                    }
                    return _listIParameterItemProperty;
                }
            }
        }
        #endregion
    }
    #endregion

}
