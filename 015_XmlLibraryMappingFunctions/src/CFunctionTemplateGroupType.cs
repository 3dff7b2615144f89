/*
 * Maps the function template group part of the library: an optional FunctionTemplateGroups
 * container element holding one or more FunctionTemplateGroup elements, each of which carries only
 * attributes. The two list classes wrap the base list: each registers the element type it creates
 * and casts stored items back to that type. FunctionTemplateGroupsType exposes its group list
 * directly and also as an IFunctionTemplateGroup array built on first read.
 * FunctionTemplateGroupType answers its interface properties by reading the Value of the matching
 * attribute object in its FunctionTemplateGroupTypeAttributeList.
 */
using System;
using System.Collections.Generic;
using Log;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    /// <summary>
    /// Collection of FunctionTemplateGroups.
    /// </summary>
    public class FunctionTemplateGroupsTypeList : CustomListBase
    {
        /// <summary>
        /// Describes the only element kind this list accepts; its ElementName is the key passed to
        /// the base create calls.
        /// </summary>
        private readonly CustomListElementInfos _listElementInfo;

        /// <summary>
        /// Creates a new FunctionTemplateGroupsTypeList instance.
        /// </summary>
        /// <param name="sPrefix">Prefix of this XML element.</param>
        /// <param name="sElementName">Name of this XML element.</param>
        /// <param name="sNamespaceURI">Namespace of this XML element.</param>
        /// <param name="sDefaultValue">Default value of this XML element.</param>
        /// <param name="elementUsage">Required status of this XML element.</param>
        /// <param name="parent">Reference to parent CustomElementBase instance.</param>
        /// <param name="minOccurs">Minimum number of occurrences.</param>
        /// <param name="maxOccurs">Maximum number of occurrences.</param>
        public FunctionTemplateGroupsTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // specify infos about element type that can be added to this list
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.FunctionTemplateGroupsType, sPrefix, sElementName, sNamespaceURI, typeof(FunctionTemplateGroupsType), sDefaultValue, elementUsage, 0, 1);
            // Registers the element info with the base list. The info uses a fixed occurrence
            // range of 0 to 1, while the minOccurs and maxOccurs arguments go only to the base
            // constructor.
            AddElementInfo(_listElementInfo);
        }

        /// <summary>
        /// Gets the first FunctionTemplateGroups in the list.
        /// </summary>
        public FunctionTemplateGroupsType First
        {
            // Reads index 0 directly, so callers check the count before using First on a list that
            // may hold no container.
            get { return (FunctionTemplateGroupsType)_list[0]; }
        }

        /// <summary>
        /// Indexer providing access to FunctionTemplateGroups in the list.
        /// </summary>
        /// <param name="i">Index of item to return.</param>
        /// <returns>FunctionTemplateGroupsType instance refferenced by index.</returns>
        public FunctionTemplateGroupsType this[int i]
        {
            // Casts the stored item to the registered type; valid indexes run from 0 to count
            // minus one.
            get { return (FunctionTemplateGroupsType)_list[i]; }
        }

        /// <summary>
        /// Creates a new FunctionTemplateGroupsType instance and add it to the end of the list.
        /// </summary>
        /// <returns>Reference to new created FunctionTemplateGroupsType instance.</returns>
        public FunctionTemplateGroupsType AddNewFunctionTemplateGroups()
        {
            // Asks the base to create and append an element under the registered name, then casts
            // the result to the concrete type registered for that name.
            return (FunctionTemplateGroupsType)AddNewObject(_listElementInfo.ElementName);
        }

        /// <summary>
        /// Creates a new FunctionTemplateGroupsType instance without adding it to the list.
        /// <para>Use Add() method to add created element in to the list.</para>
        /// </summary>
        /// <returns>Reference to new created FunctionTemplateGroupsType instance.</returns>
        public FunctionTemplateGroupsType NewFunctionTemplateGroups()
        {
            // Creates through the base NewObject call with the same registered name and casts the
            // result to the registered type.
            return (FunctionTemplateGroupsType)NewObject(_listElementInfo.ElementName);
        }
    }

    /// <summary>
    /// C# class for XML element FunctionTemplateGroups.<br/>
    /// XML schema documentation: Function template groups.
    /// </summary>
    public class FunctionTemplateGroupsType : CustomElementBase, IFunctionTemplateGroups
    {
        /* element variables */
        protected FunctionTemplateGroupTypeList _listFunctionTemplateGroupType;

        /// <summary>
        /// Cache for the interface view; it stays null until FunctionTemplateGroups is first read
        /// and is not rebuilt afterwards.
        /// </summary>
        private IFunctionTemplateGroup[] _listIFunctionTemplateGroup;

        /// <summary>
        /// Parameterless constructor: it builds the required group child list but no value
        /// attribute.
        /// </summary>
        public FunctionTemplateGroupsType() : base("", "FunctionTemplateGroups", "", ClassNameEnumeration.FunctionTemplateGroupsType)
        {
            /* Initializing variables of this element */

            _listFunctionTemplateGroupType = new FunctionTemplateGroupTypeList("", "FunctionTemplateGroup", "", "", XmlElementUsage.xuRequired, this, 1, 1);

            /* Add variables to list */
            _alElementList = new List<ListBase>(1);

            // The group list is the single entry in _alElementList, which matches the capacity of
            // 1.
            _alElementList.Add(_listFunctionTemplateGroupType);
        }

        /// <summary>
        /// List-info constructor: it also creates the element's text value from the info's default
        /// value and usage, with an empty type name.
        /// </summary>
        public FunctionTemplateGroupsType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.FunctionTemplateGroupsType)
        {
            /* Value */
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

            /* Initializing variables of this element */
            _listFunctionTemplateGroupType = new FunctionTemplateGroupTypeList("", "FunctionTemplateGroup", "", "", XmlElementUsage.xuRequired, this, 1, 1);

            /* Add variables to list */
            _alElementList = new List<ListBase>(1);
            _alElementList.Add(_listFunctionTemplateGroupType);
        }

        /// <summary>
        /// Creates a new XML object of FunctionTemplateGroupType.
        /// </summary>
        /// <returns>New XML object of FunctionTemplateGroupType.</returns>
        public FunctionTemplateGroupType AddNewFunctionTemplateGroup()
        {
            // Appends through the child list, so the new group gets the list's registered element
            // name; a FunctionTemplateGroups array that was already read does not include it.
            return _listFunctionTemplateGroupType.AddNewFunctionTemplateGroup();
        }

        /// <summary>
        /// Get the sub element FunctionTemplateGroup.
        /// </summary>
        public FunctionTemplateGroupTypeList FunctionTemplateGroup
        {
            get
            {
                // Returns the live list, so groups added through it appear here but not in an
                // already built FunctionTemplateGroups array.
                return _listFunctionTemplateGroupType;
            }
        }

        /// <summary>
        /// Get the attribute value.
        /// </summary>
        public XmlAttribString Value
        {
            get
            {
                // Cast of the base value field; only the list-info constructor stores an
                // XmlAttribString there.
                return (XmlAttribString)_value;
            }
        }

        #region IFunctionTemplateGroups

        /// <summary>
        /// Builds the interface view lazily: the first read copies every group from the list into a
        /// new array, and later reads return that same array. For example, with three groups the
        /// first read yields a three-element array, and after a fourth group is added, later reads
        /// still yield three. An empty list yields a zero-length array, not null.
        /// </summary>
        public IFunctionTemplateGroup[] FunctionTemplateGroups
        {
            get
            {
                if (_listIFunctionTemplateGroup != null)
                {
                    return _listIFunctionTemplateGroup;
                }

                // The array length is taken from the list count at the first read; each item
                // converts implicitly because FunctionTemplateGroupType implements
                // IFunctionTemplateGroup.
                _listIFunctionTemplateGroup = new IFunctionTemplateGroup[_listFunctionTemplateGroupType.Count];

                for (int i = 0; i < _listFunctionTemplateGroupType.Count; i++)
                {
                    _listIFunctionTemplateGroup[i] = _listFunctionTemplateGroupType[i];
                }

                return _listIFunctionTemplateGroup;
            }
        }
        #endregion
    }
    /// <summary>
    /// Collection of FunctionTemplateGroups.
    /// </summary>
    public class FunctionTemplateGroupTypeList : CustomListBase
    {
        /// <summary>
        /// Same role as in the container list: it records the registered element kind and the name
        /// key used for creation.
        /// </summary>
        private readonly CustomListElementInfos _listElementInfo;

        /// <summary>
        /// Creates a new FunctionTemplateGroupTypeList instance.
        /// </summary>
        /// <param name="sPrefix">Prefix of this XML element.</param>
        /// <param name="sElementName">Name of this XML element.</param>
        /// <param name="sNamespaceURI">Namespace of this XML element.</param>
        /// <param name="sDefaultValue">Default value of this XML element.</param>
        /// <param name="elementUsage">Required status of this XML element.</param>
        /// <param name="parent">Reference to parent CustomElementBase instance.</param>
        /// <param name="minOccurs">Minimum number of occurrences.</param>
        /// <param name="maxOccurs">Maximum number of occurrences.</param>
        public FunctionTemplateGroupTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // specify infos about element type that can be added to this list
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.FunctionTemplateGroupType, sPrefix, sElementName, sNamespaceURI, typeof(FunctionTemplateGroupType), sDefaultValue, elementUsage, 1, int.MaxValue);
            // The element info uses a fixed range of 1 up to int.MaxValue, so one or more groups;
            // the minOccurs and maxOccurs arguments reach only the base constructor.
            AddElementInfo(_listElementInfo);
        }

        /// <summary>
        /// Gets the first FunctionTemplateGroup in the list.
        /// </summary>
        public FunctionTemplateGroupType First
        {
            // Index 0 is read directly; check the count before using First on a list that may be
            // empty.
            get { return (FunctionTemplateGroupType)_list[0]; }
        }

        /// <summary>
        /// Indexer providing access to FunctionTemplateGroup in the list.
        /// </summary>
        /// <param name="i">Index of item to return.</param>
        /// <returns>FunctionTemplateGroupType instance refferenced by index.</returns>
        public FunctionTemplateGroupType this[int i]
        {
            get { return (FunctionTemplateGroupType)_list[i]; }
        }

        /// <summary>
        /// Creates a new FunctionTemplateGroupType instance and add it to the end of the list.
        /// </summary>
        /// <returns>Reference to new created FunctionTemplateGroupType instance.</returns>
        public FunctionTemplateGroupType AddNewFunctionTemplateGroup()
        {
            // Creates and appends a group under the registered name, which the container passes as
            // FunctionTemplateGroup, then casts it to FunctionTemplateGroupType.
            return (FunctionTemplateGroupType)AddNewObject(_listElementInfo.ElementName);
        }

        /// <summary>
        /// Creates a new FunctionTemplateGroupType instance without adding it to the list.
        /// <para>Use Add() method to add created element in to the list.</para>
        /// </summary>
        /// <returns>Reference to new created FunctionTemplateGroupType instance.</returns>
        public FunctionTemplateGroupType NewFunctionTemplateGroup()
        {
            // Creates through NewObject under the same registered name, cast to
            // FunctionTemplateGroupType.
            return (FunctionTemplateGroupType)NewObject(_listElementInfo.ElementName);
        }
    }

    /// <summary>
    /// C# class for XML attributes of FunctionTemplateGroupTypeAttributeList.<br/>
    /// XML schema documentation: Attributes of <see cref="FunctionTemplateGroupType"/> element.<br/>
    /// A function template group is used to logically combine several function templates.<br/>
    /// A function template group is displayed in the Function Browser at the top level.<br/>
    /// This means that nested groups are not supported.
    /// </summary>
    public class FunctionTemplateGroupTypeAttributeList : AttributeList
    {
        /// <summary>
        /// Each attribute is held in its own field for typed access; the constructor also places
        /// these same instances in ListOfAttributes.
        /// </summary>
        private XmlAttribId _attrId;
        private XmlAttribString _attrName;
        private XmlAttribString _attrSortText;
        private XmlAttribString _attrSymbolId;
        private XmlAttribString _attrDescription;
        private XmlAttribString _attrTooltipTitle;
        private XmlAttribString _attrTooltip;

        /// <summary>
        /// Creates a new FunctionTemplateGroupTypeAttributeList instance.
        /// </summary>
        /// <param name="parent">Reference to parent CustomElementBase instance.</param>
        public FunctionTemplateGroupTypeAttributeList(ElementBase parent)
            : base(parent)
        {
            // Id is the only attribute built as XmlAttribId and is typed xs:ID. Name, SortText and
            // SymbolId are also required and have empty defaults.
            _attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
            _attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
            _attrSortText = new XmlAttribString(parent, "SortText", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
            _attrSymbolId = new XmlAttribString(parent, "SymbolId", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
            // Description is optional, has an empty default and uses the plain xs:string type,
            // unlike the language-dependent strings around it.
            _attrDescription = new XmlAttribString(parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");
            // The two tooltip attributes are the only ones with non-empty defaults and are
            // declared OptionalWithDefault; their default strings are passed through verbatim.
            _attrTooltipTitle = new XmlAttribString(parent, "TooltipTitle", "TooltipTitle {1}", XmlElementUsage.xuOptionalWithDefaultValue, "LanguageDependentString_t");
            _attrTooltip = new XmlAttribString(parent, "Tooltip", "Tooltip {0}", XmlElementUsage.xuOptionalWithDefaultValue, "LanguageDependentString_t");

            // Capacity 7 equals the number of attributes, and the add order below fixes their
            // order in ListOfAttributes.
            ListOfAttributes = new List<XmlAttribBase>(7);
            ListOfAttributes.Add(_attrId);
            ListOfAttributes.Add(_attrName);
            ListOfAttributes.Add(_attrSortText);
            ListOfAttributes.Add(_attrSymbolId);
            ListOfAttributes.Add(_attrDescription);
            ListOfAttributes.Add(_attrTooltipTitle);
            ListOfAttributes.Add(_attrTooltip);
        }

        /// <summary>
        /// The setter replaces only the field; ListOfAttributes still holds the instance added in
        /// the constructor. The same holds for every setter in this class.
        /// </summary>
        public XmlAttribId Id
        {
            get { return this._attrId; }
            set { this._attrId = value; }
        }

        public XmlAttribString Name
        {
            get { return this._attrName; }
            set { this._attrName = value; }
        }

        public XmlAttribString SortText
        {
            get { return this._attrSortText; }
            set { this._attrSortText = value; }
        }

        public XmlAttribString SymbolId
        {
            get { return this._attrSymbolId; }
            set { this._attrSymbolId = value; }
        }

        public XmlAttribString Description
        {
            get { return this._attrDescription; }
            set { this._attrDescription = value; }
        }

        public XmlAttribString TooltipTitle
        {
            get { return this._attrTooltipTitle; }
            set { this._attrTooltipTitle = value; }
        }

        public XmlAttribString Tooltip
        {
            get { return this._attrTooltip; }
            set { this._attrTooltip = value; }
        }
    }

    /// <summary>
    /// C# class for XML element FunctionTemplateGroup.<br/>
    /// XML schema documentation: Function template group.
    /// </summary>
    public class FunctionTemplateGroupType : CustomElementBase, IFunctionTemplateGroup, IIdRo, IToolTipInfo
    {
        /// <summary>
        /// Group elements have no child element lists, so only the attribute list is set up here,
        /// with no value attribute.
        /// </summary>
        public FunctionTemplateGroupType() : base("", "FunctionTemplateGroup", "", ClassNameEnumeration.FunctionTemplateGroupType)
        {
            _attributeList = new FunctionTemplateGroupTypeAttributeList(this);
        }

        /// <summary>
        /// List-info constructor, used when a list creates the group; it adds the text value built
        /// from the info's default value and usage.
        /// </summary>
        public FunctionTemplateGroupType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.FunctionTemplateGroupType)
        {
            _attributeList = new FunctionTemplateGroupTypeAttributeList(this);

            /* Value */
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
        }

        /// <summary>
        /// Get the attribute value.
        /// </summary>
        public XmlAttribString Value
        {
            get
            {
                return (XmlAttribString)_value;
            }
        }

        /// <summary>
        /// Get the attributes.
        /// </summary>
        public new FunctionTemplateGroupTypeAttributeList Attributes
        {
            get
            {
                // The cast holds as long as the field contains a
                // FunctionTemplateGroupTypeAttributeList, which both constructors and the typed
                // setter assign.
                return (FunctionTemplateGroupTypeAttributeList)_attributeList;
            }
            set
            {
                _attributeList = value;
            }
        }

        #region IFunctionTemplateGroup
        /// <summary>
        /// Gets the function template group's id.<br/>
        /// This id must be unique within "raildata-xml_1102_2".
        /// </summary>
        public string Id
        {
            get
            {
                // Each interface property reads through Attributes at call time, so replacing the
                // attribute list or one of its attribute objects changes what the property
                // returns.
                return Attributes.Id.Value;
            }
        }

        /// <summary>
        /// Gets function template group's readable name.
        /// </summary>
        public string Name
        {
            get
            {
                return Attributes.Name.Value;
            }
        }

        /// <summary>
        /// Gets function template group's sort text which determines the sort order in the function browser.
        /// </summary>
        public string SortText
        {
            get
            {
                // SortText is returned as stored; this class does not sort anything itself.
                return Attributes.SortText.Value;
            }
        }

        /// <summary>
        /// SymbolID for a function template group. Depending on its config, a symbol may be
        /// displayed in the function browser preffering this id.
        /// </summary>
        public string SymbolId
        {
            get
            {
                return Attributes.SymbolId.Value;
            }
        }

        /// <summary>
        /// Gets function template group's tooltip text.
        /// </summary>
        public string ToolTip
        {
            get
            {
                // ToolTip maps to the attribute named Tooltip; the capitalisation differs between
                // the interface name and the XML name.
                return Attributes.Tooltip.Value;
            }
        }

        /// <summary>
        /// Gets function template group's tooltip title.
        /// </summary>
        public string ToolTipTitle
        {
            get
            {
                // ToolTipTitle likewise reads the TooltipTitle attribute.
                return Attributes.TooltipTitle.Value;
            }
        }
        #endregion

    }

}
