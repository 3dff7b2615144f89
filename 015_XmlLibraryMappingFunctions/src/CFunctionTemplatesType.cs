/*
 * Maps the function template part of the library in the same shape as the groups: an optional
 * FunctionTemplates container holding one or more FunctionTemplate elements. The list classes
 * register the element type they create and cast stored items back to it. FunctionTemplatesType
 * exposes its child list directly and also as an IFunctionTemplate array that is built once, on
 * first read. FunctionTemplateTypeAttributeList defines the eleven attributes of a template, among
 * them the required IDREF_t attribute FunctionTemplateGroupIdRef.
 */
using System;
using System.Collections.Generic;

using Log;
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    /// <summary>
    /// Collection of FunctionTemplates.
    /// </summary>
    public class FunctionTemplatesTypeList : CustomListBase
    {
        /// <summary>
        /// The element kind this list accepts; its ElementName is the key for creation calls.
        /// </summary>
        private readonly CustomListElementInfos _listElementInfo;

        /// <summary>
        /// Creates a new FunctionTemplatesTypeList instance.
        /// </summary>
        /// <param name="sPrefix">Prefix of this XML element.</param>
        /// <param name="sElementName">Name of this XML element.</param>
        /// <param name="sNamespaceURI">Namespace of this XML element.</param>
        /// <param name="sDefaultValue">Default value of this XML element.</param>
        /// <param name="elementUsage">Required status of this XML element.</param>
        /// <param name="parent">Reference to parent CustomElementBase instance.</param>
        /// <param name="minOccurs">Minimum number of occurrences.</param>
        /// <param name="maxOccurs">Maximum number of occurrences.</param>
        public FunctionTemplatesTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // specify infos about element type that can be added to this list
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.FunctionTemplatesType, sPrefix, sElementName, sNamespaceURI, typeof(FunctionTemplatesType), sDefaultValue, elementUsage, 0, 1);
            // The element info uses a fixed occurrence range of 0 to 1; the minOccurs and
            // maxOccurs arguments are passed only to the base constructor.
            AddElementInfo(_listElementInfo);
        }

        /// <summary>
        /// Gets the first FunctionTemplates in the list.
        /// </summary>
        public FunctionTemplatesType First
        {
            // Reads index 0 directly; check the count first when the container may be absent.
            get { return (FunctionTemplatesType)_list[0]; }
        }

        /// <summary>
        /// Indexer providing access to FunctionTemplates in the list.
        /// </summary>
        /// <param name="i">Index of item to return.</param>
        /// <returns>FunctionTemplatesType instance refferenced by index.</returns>
        public FunctionTemplatesType this[int i]
        {
            // Casts by index to the registered type; valid indexes run from 0 to count minus one.
            get { return (FunctionTemplatesType)_list[i]; }
        }

        /// <summary>
        /// Creates a new FunctionTemplatesType instance and add it to the end of the list.
        /// </summary>
        /// <returns>Reference to new created FunctionTemplatesType instance.</returns>
        public FunctionTemplatesType AddNewFunctionTemplates()
        {
            // Creates and appends through the base under the registered name, then casts the
            // result to FunctionTemplatesType.
            return (FunctionTemplatesType)AddNewObject(_listElementInfo.ElementName);
        }

        /// <summary>
        /// Creates a new FunctionTemplatesType instance without adding it to the list.
        /// <para>Use Add() method to add created element in to the list.</para>
        /// </summary>
        /// <returns>Reference to new created FunctionTemplatesType instance.</returns>
        public FunctionTemplatesType NewFunctionTemplates()
        {
            // The same name-based creation, through NewObject, cast to the registered type.
            return (FunctionTemplatesType)NewObject(_listElementInfo.ElementName);
        }
    }

    /// <summary>
    /// C# class for XML element FunctionTemplates.<br/>
    /// XML schema documentation: Function templates.
    /// </summary>
    public class FunctionTemplatesType : CustomElementBase, IFunctionTemplates
    {
        /* element variables */
        protected FunctionTemplateTypeList _listFunctionTemplateType;

        /// <summary>
        /// Interface-view cache: it is null until FunctionTemplates is first read and is then kept
        /// for the object's lifetime.
        /// </summary>
        private IFunctionTemplate[] _listIFunctionTemplate;

        /// <summary>
        /// Parameterless constructor: one required template child list and no value attribute.
        /// </summary>
        public FunctionTemplatesType() : base("", "FunctionTemplates", "", ClassNameEnumeration.FunctionTemplatesType)
        {
            /* Initializing variables of this element */

            _listFunctionTemplateType = new FunctionTemplateTypeList("", "FunctionTemplate", "", "", XmlElementUsage.xuRequired, this, 1, 1);

            /* Add variables to list */
            _alElementList = new List<ListBase>(1);

            // The template list is the only child list, hence the capacity of 1.
            _alElementList.Add(_listFunctionTemplateType);
        }

        /// <summary>
        /// List-info constructor: it also creates the text value from the info's default value and
        /// usage, with an empty type name.
        /// </summary>
        public FunctionTemplatesType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.FunctionTemplatesType)
        {
            /* Value */
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");

            /* Initializing variables of this element */
            _listFunctionTemplateType = new FunctionTemplateTypeList("", "FunctionTemplate", "", "", XmlElementUsage.xuRequired, this, 1, 1);

            /* Add variables to list */
            _alElementList = new List<ListBase>(1);
            _alElementList.Add(_listFunctionTemplateType);
        }

        /// <summary>
        /// Creates a new XML object of FunctionTemplateType.
        /// </summary>
        /// <returns>New XML object of FunctionTemplateType.</returns>
        public FunctionTemplateType AddNewFunctionTemplate()
        {
            // Appends through the child list; a FunctionTemplates array that was already read will
            // not include the new template.
            return _listFunctionTemplateType.AddNewFunctionTemplate();
        }

        /// <summary>
        /// Get the sub element FunctionTemplate.
        /// </summary>
        public FunctionTemplateTypeList FunctionTemplate
        {
            get
            {
                // Live list: unlike the cached interface array, it reflects additions made after
                // the first read.
                return _listFunctionTemplateType;
            }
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

        #region IFunctionTemplates

        /// <summary>
        /// The first read copies the templates into a new array and caches it; later reads return
        /// that array unchanged. For example, two templates give a two-element array, and a third
        /// template added afterwards is visible through FunctionTemplate but not here. An empty
        /// list gives a zero-length array.
        /// </summary>
        public IFunctionTemplate[] FunctionTemplates
        {
            get
            {
                if (_listIFunctionTemplate != null)
                {
                    return _listIFunctionTemplate;
                }

                _listIFunctionTemplate = new IFunctionTemplate[_listFunctionTemplateType.Count];

                for (int i = 0; i < _listFunctionTemplateType.Count; i++)
                {
                    // The assignment relies on FunctionTemplateType being an IFunctionTemplate,
                    // and the array keeps list order.
                    _listIFunctionTemplate[i] = _listFunctionTemplateType[i];
                }

                return _listIFunctionTemplate;
            }
        }
        #endregion
    }
    /// <summary>
    /// Collection of FunctionTemplateType.
    /// </summary>
    public class FunctionTemplateTypeList : CustomListBase
    {
        /// <summary>
        /// Registered element kind for template children; its ElementName keys the creation calls
        /// below.
        /// </summary>
        private readonly CustomListElementInfos _listElementInfo;

        /// <summary>
        /// Creates a new FunctionTemplateTypeList instance.
        /// </summary>
        /// <param name="sPrefix">Prefix of this XML element.</param>
        /// <param name="sElementName">Name of this XML element.</param>
        /// <param name="sNamespaceURI">Namespace of this XML element.</param>
        /// <param name="sDefaultValue">Default value of this XML element.</param>
        /// <param name="elementUsage">Required status of this XML element.</param>
        /// <param name="parent">Reference to parent CustomElementBase instance.</param>
        /// <param name="minOccurs">Minimum number of occurrences.</param>
        /// <param name="maxOccurs">Maximum number of occurrences.</param>
        public FunctionTemplateTypeList(string sPrefix, string sElementName, string sNamespaceURI, string sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs)
        {
            // specify infos about element type that can be added to this list
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.FunctionTemplateType, sPrefix, sElementName, sNamespaceURI, typeof(FunctionTemplateType), sDefaultValue, elementUsage, 1, int.MaxValue);
            // The element info range runs from 1 to int.MaxValue, so one or more templates; the
            // minOccurs and maxOccurs arguments reach only the base constructor.
            AddElementInfo(_listElementInfo);
        }

        /// <summary>
        /// Gets the first FunctionTemplateType in the list.
        /// </summary>
        public FunctionTemplateType First
        {
            // Index 0 is read directly, so check the count first.
            get { return (FunctionTemplateType)_list[0]; }
        }

        /// <summary>
        /// Indexer providing access to FunctionTemplateType in the list.
        /// </summary>
        /// <param name="i">Index of item to return.</param>
        /// <returns>FunctionTemplateType instance refferenced by index.</returns>
        public FunctionTemplateType this[int i]
        {
            // Casts the stored item by index; indexes run from 0 to count minus one.
            get { return (FunctionTemplateType)_list[i]; }
        }

        /// <summary>
        /// Creates a new FunctionTemplateType instance and add it to the end of the list.
        /// </summary>
        /// <returns>Reference to new created FunctionTemplateType instance.</returns>
        public FunctionTemplateType AddNewFunctionTemplate()
        {
            // Creates and appends a template under the registered name, cast to
            // FunctionTemplateType.
            return (FunctionTemplateType)AddNewObject(_listElementInfo.ElementName);
        }

        /// <summary>
        /// Creates a new FunctionTemplateType instance without adding it to the list.
        /// <para>Use Add() method to add created element in to the list.</para>
        /// </summary>
        /// <returns>Reference to new created FunctionTemplateType instance.</returns>
        public FunctionTemplateType NewFunctionTemplate()
        {
            // Creates through NewObject under the registered name, cast to FunctionTemplateType.
            return (FunctionTemplateType)NewObject(_listElementInfo.ElementName);
        }
    }

    /// <summary>
    /// C# class for XML attributes of FunctionTemplateTypeAttributeList.<br/>
    /// XML schema documentation: Attributes of <see cref="FunctionTemplateType"/> element.
    /// </summary>
    public class FunctionTemplateTypeAttributeList : AttributeList
    {
        /// <summary>
        /// One field per attribute for typed access; the constructor also puts these same instances
        /// in ListOfAttributes, in field order.
        /// </summary>
        private XmlAttribId _attrId;
        private XmlAttribString _attrName;
        private XmlAttribString _attrSymbolId;
        private XmlAttribString _attrSortText;
        private XmlAttribString _attrDescription;
        private XmlAttribString _attrFunctionTemplateGroupIdRef;
        private XmlAttribString _attrParameterHelpId;
        private XmlAttribString _attrFunctionHelpId;
        private XmlAttribString _attrTooltipTitle;
        private XmlAttribString _attrTooltip;
        private XmlAttribBoolean _attrVisibleInAddMenu;

        /// <summary>
        /// Creates a new FunctionTemplateTypeAttributeList instance.
        /// </summary>
        /// <param name="parent">Reference to parent CustomElementBase instance.</param>
        public FunctionTemplateTypeAttributeList(ElementBase parent)
            : base(parent)
        {
            // Id (xs:ID), Name, SymbolId and SortText are required with empty defaults; here
            // SymbolId precedes SortText, the reverse of the group attribute order.
            _attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
            _attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
            _attrSymbolId = new XmlAttribString(parent, "SymbolId", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
            _attrSortText = new XmlAttribString(parent, "SortText", "", XmlElementUsage.xuRequired, "LanguageDependentString_t");
            _attrDescription = new XmlAttribString(parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");
            // A required IDREF_t reference held as a plain string attribute; nothing in this class
            // checks that its value matches an existing Id.
            _attrFunctionTemplateGroupIdRef = new XmlAttribString(parent, "FunctionTemplateGroupIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");
            // The two help ids are optional xs:string attributes with empty defaults.
            _attrParameterHelpId = new XmlAttribString(parent, "ParameterHelpId", "", XmlElementUsage.xuOptional, "xs:string");
            _attrFunctionHelpId = new XmlAttribString(parent, "FunctionHelpId", "", XmlElementUsage.xuOptional, "xs:string");
            // The tooltip attributes use the same non-empty defaults and OptionalWithDefault usage
            // as on template groups.
            _attrTooltipTitle = new XmlAttribString(parent, "TooltipTitle", "TooltipTitle {1}", XmlElementUsage.xuOptionalWithDefaultValue, "LanguageDependentString_t");
            _attrTooltip = new XmlAttribString(parent, "Tooltip", "Tooltip {0}", XmlElementUsage.xuOptionalWithDefaultValue, "LanguageDependentString_t");
            // The only boolean attribute; its default is the string "true" and it is declared
            // OptionalWithDefault.
            _attrVisibleInAddMenu = new XmlAttribBoolean(parent, "VisibleInAddMenu", "true", XmlElementUsage.xuOptionalWithDefaultValue, "xs:boolean");

            // Capacity 11 equals the attribute count, and the add order below fixes the attribute
            // order in ListOfAttributes.
            ListOfAttributes = new List<XmlAttribBase>(11);
            ListOfAttributes.Add(_attrId);
            ListOfAttributes.Add(_attrName);
            ListOfAttributes.Add(_attrSymbolId);
            ListOfAttributes.Add(_attrSortText);
            ListOfAttributes.Add(_attrDescription);
            ListOfAttributes.Add(_attrFunctionTemplateGroupIdRef);
            ListOfAttributes.Add(_attrParameterHelpId);
            ListOfAttributes.Add(_attrFunctionHelpId);
            ListOfAttributes.Add(_attrTooltipTitle);
            ListOfAttributes.Add(_attrTooltip);
            ListOfAttributes.Add(_attrVisibleInAddMenu);
        }

        /// <summary>
        /// Setters replace only the field, while ListOfAttributes keeps the constructor's instance;
        /// this holds for every attribute property here.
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

        public XmlAttribString SymbolId
        {
            get { return this._attrSymbolId; }
            set { this._attrSymbolId = value; }
        }

        public XmlAttribString SortText
        {
            get { return this._attrSortText; }
            set { this._attrSortText = value; }
        }

        public XmlAttribString Description
        {
            get { return this._attrDescription; }
            set { this._attrDescription = value; }
        }

        /// <summary>
        /// Typed as XmlAttribString rather than an id type, so its value is read and written as a
        /// plain string.
        /// </summary>
        public XmlAttribString FunctionTemplateGroupIdRef
        {
            get { return this._attrFunctionTemplateGroupIdRef; }
            set { this._attrFunctionTemplateGroupIdRef = value; }
        }

        public XmlAttribString ParameterHelpId
        {
            get { return this._attrParameterHelpId; }
            set { this._attrParameterHelpId = value; }
        }

        public XmlAttribString FunctionHelpId
        {
            get { return this._attrFunctionHelpId; }
            set { this._attrFunctionHelpId = value; }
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

        /// <summary>
        /// Typed XmlAttribBoolean, the only attribute here that is neither a string nor the Id.
        /// </summary>
        public XmlAttribBoolean VisibleInAddMenu
        {
            get { return _attrVisibleInAddMenu; }
            set { _attrVisibleInAddMenu = value; }
        }

    }
}
