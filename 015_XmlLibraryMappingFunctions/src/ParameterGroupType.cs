/*
 * A ParameterGroup element that owns three child lists and presents them through the
 * IParameterGroup interface: parameter items, an optional group condition and dynamic parameter
 * items. Both constructors build the same attribute list and the same three lists, and register
 * the lists in _alElementList so the framework can visit the children. The list constructor also
 * creates the element's text value. Interface members read attribute values on each call, return
 * the first condition or dynamic item or null, and copy the item list into a new array.
 */
namespace XmlLibraryMappingFunctions
{
    using XmlLib;

    #region Global definitions

    #endregion

    #region Class ParameterGroupType

    /// <summary>
    /// Definition class for ParameterGroupType.
    /// </summary>
    public class ParameterGroupType : CustomElementBase, IParameterGroup, IParameterPresentationBaseItemTemplate, IIdRo
    {
        #region Member variables

        protected ParameterItemTypeList _listParameterItemType;
        protected ParameterGroupConditionTypeList _listParameterGroupConditionType;
        protected DynamicParameterItemTypeList _listDynamicParameterItemType;
        /// <summary>
        /// Holds the array built by the last ParItems call. Each call replaces it.
        /// </summary>
        private XmlLibraryMappingFunctions.interfaces.IParameterItem[] _parItems;

        #endregion

        #region Constructor for CustomListElementInfos

        /// <summary>
        /// Initializes a new Class named ParameterGroupType
        /// </summary>
        public ParameterGroupType()
            : base("", "ParameterGroup", "", ClassNameEnumeration.ParameterGroupType)
        {
            // Creates and initialize AttributeList.
            _attributeList = new ParameterGroupTypeAttributeList(this);
            // These child element names must match the XML: ParameterItem, ParameterGroupCondition
            // and DynamicParameterItem.
            _listParameterItemType = new ParameterItemTypeList("", "ParameterItem", "", "",
                XmlElementUsage.xuOptional, this, 1, 1);
            _listParameterGroupConditionType = new ParameterGroupConditionTypeList("", "ParameterGroupCondition", "", "",
                XmlElementUsage.xuOptional, this, 1, 1);
            _listDynamicParameterItemType = new DynamicParameterItemTypeList("", "DynamicParameterItem", "", "",
                XmlElementUsage.xuOptional, this, 1, 1);

            // Adding lists to list.
            _alElementList = new System.Collections.Generic.List<ListBase>(3);
            // The registration order in _alElementList is items, condition, then dynamic items.
            // Both constructors use the same order.
            _alElementList.Add(_listParameterItemType);
            _alElementList.Add(_listParameterGroupConditionType);
            _alElementList.Add(_listDynamicParameterItemType);
        }
        #endregion

        #region Constructor for ListElementInfos
        /// <summary>
        /// Initializes a new Class named ParameterGroupType. Use this constructor if used in a list.
        /// </summary>
        /// <param name="elementInfos">Element Infos of list.</param>
        public ParameterGroupType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.ParameterGroupType)
        {
            // Creates and initialize AttributeList.
            _attributeList = new ParameterGroupTypeAttributeList(this);
            // Only the list constructor creates _value, typed ParameterGroup_t. The rest of this
            // constructor repeats the parameterless one.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue,
                elementInfos.XmlElementUsage, "ParameterGroup_t");
            _listParameterItemType = new ParameterItemTypeList("", "ParameterItem", "", "",
                XmlElementUsage.xuOptional, this, 1, 1);
            _listParameterGroupConditionType = new ParameterGroupConditionTypeList("", "ParameterGroupCondition", "", "",
                XmlElementUsage.xuOptional, this, 1, 1);
            _listDynamicParameterItemType = new DynamicParameterItemTypeList("", "DynamicParameterItem", "", "",
                XmlElementUsage.xuOptional, this, 1, 1);

            // Adding lists to list.
            _alElementList = new System.Collections.Generic.List<ListBase>(3);
            _alElementList.Add(_listParameterItemType);
            _alElementList.Add(_listParameterGroupConditionType);
            _alElementList.Add(_listDynamicParameterItemType);
        }
        #endregion

        #region Methods

        /// <summary>
        /// Creates and returns a new ParameterItemType.
        /// </summary>
        /// <returns>New element of type ParameterItemType.</returns>
        public ParameterItemType AddNewParameterItem()
        {
            // Appends to the item list and returns the new element. The next two Add methods do
            // the same for their own lists.
            return _listParameterItemType.AddNewParameterItem();
        }

        /// <summary>
        /// Creates and returns a new element of type ParameterGroupConditionType.
        /// </summary>
        /// <returns>New element of type ParameterGroupConditionType.</returns>
        public ParameterGroupConditionType AddNewParameterGroupCondition()
        {
            return _listParameterGroupConditionType.AddNewParameterGroupCondition();
        }

        /// <summary>
        /// Creates and returns a new DynamicParameterItemType.
        /// </summary>
        /// <returns>New element of type DynamicParameterItemType.</returns>
        public DynamicParameterItemType AddNewDynamicParameterItem()
        {
            return _listDynamicParameterItemType.AddNewDynamicParameterItem();
        }
        #endregion

        #region Properties

        /// <summary>
        /// List of 'ParameterItem' elements as 'ParameterItemTypeList'.
        /// </summary>
        public ParameterItemTypeList ParameterItem
        {
            get { return _listParameterItemType; }
        }

        /// <summary>
        /// List of 'ParameterGroupCondition' elements as 'ParameterGroupConditionTypeList'.
        /// </summary>
        public ParameterGroupConditionTypeList ParameterGroupCondition
        {
            get { return _listParameterGroupConditionType; }
        }

        /// <summary>
        /// List of 'DynamicParameterItem' elements as 'DynamicParameterItemTypeList'.
        /// </summary>
        public DynamicParameterItemTypeList DynamicParameterItem
        {
            get { return _listDynamicParameterItemType; }
        }

        public XmlAttribString Value
        {
            get { return ((XmlAttribString)_value); }
        }

        public ParameterGroupTypeAttributeList Attributes
        {
            set { _attributeList = (ParameterGroupTypeAttributeList)value; }
            get { return (ParameterGroupTypeAttributeList)_attributeList; }
        }

        #endregion

        #region Interface imported by IParameterGroup

        public string Id
        {
            get
            {
                // Read from the attribute on each call, so changes to the attribute show at once.
                return this.Attributes.Id.Value;
            }
        }

        public string RelativeTo 
        {
            get 
            {
                // Empty when no RelativeTo was given; otherwise it holds the Id of another
                // element.
                return this.Attributes.RelativeTo.Value;
            }
        }

        public string Direction 
        {
            get 
            {
                // Uses the attribute's StringValue from the base rather than the enum value.
                return this.Attributes.Direction.StringValue;
            }
        }

        public IClassReference Condition 
        {
            get 
            {
                // first element if not null
                if (this.ParameterGroupCondition.Count != 0)
                {
                    // Count is checked first because the list holds zero or one condition. With
                    // none, the group has no condition and null is returned.
                    return this.ParameterGroupCondition.First;
                }
                else
                {
                    return null;
                }
            }
        }

        public IClassReference DynamicParameter 
        {
            get 
            {
                // first element if not null
                if (this.DynamicParameterItem.Count != 0)
                {
                    // Same rule for dynamic parameters: the first DynamicParameterItem, or null
                    // when that list is empty.
                    return this.DynamicParameterItem.First;
                }
                else
                {
                    return null;
                }
            }
        }

        public string SizeConstraints 
        {
            get 
            {
                // SizeConstraints, MinimumSize and MaximumSize always return empty strings.
                return "";
            }
        }

        public string MinimumSize 
        {
            get 
            {
                return "";
            }
        }

        public string MaximumSize 
        {
            get 
            {
                return "";
            }
        }

        public XmlLibraryMappingFunctions.interfaces.IParameterItem[] ParItems
        {
            get
            {
                // Builds a new array sized to the item list on each call, so callers get a
                // snapshot of the items as they are at that moment.
                _parItems = new XmlLibraryMappingFunctions.interfaces.IParameterItem[this.ParameterItem.ElementList.Count];
                int i=0;
                foreach (CustomElementBase elem in this.ParameterItem.ElementList)
                {
                    // Each element is cast to IParameterItem. Elements are visited in list order,
                    // so index i follows ElementList order.
                    _parItems[i++] = (XmlLibraryMappingFunctions.interfaces.IParameterItem)elem;
                }
                return _parItems;
            }
        }

        public string Name
        {
            get
            {
                // Taken from the language-dependent Name attribute as its string value.
                return this.Attributes.Name.StringValue;
            }
        }
        #endregion
    }
    #endregion

}
