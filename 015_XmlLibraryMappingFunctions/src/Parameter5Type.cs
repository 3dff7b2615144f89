/*
 * Models a Parameter element that links two other elements by ID reference through
 * RoleParameterIdRef and FunctionParameterIdRef, both required. Unlike the other Parameter
 * variants, it has no Id attribute of its own. Parameter5TypeList is the repeating container bound
 * to Parameter5Type. Parameter5Type installs the attribute list in both constructors and exposes
 * that list and its value through cast properties.
 */
using System; // Need for exception handling & Int16
using System.Collections.Generic; // Need for List class
using XmlLib;

namespace XmlLibraryMappingFunctions {
    /// <summary>
    /// Definition of one item of custom list.
    /// Element list will defined in scheme file and will created via command "StartupList".
    /// </summary>
    public class Parameter5TypeList : CustomListBase {
        private readonly CustomListElementInfos _listElementInfo;

        public Parameter5TypeList(string sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs) {
            // The element description always uses bounds 0 and Int32.MaxValue; the caller's
            // minOccurs and maxOccurs go only to the base list.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.Parameter5Type, sPrefix, sElementName, sNamespaceURI, typeof(Parameter5Type), sDefaultValue, elementUsage, 0, Int32.MaxValue);
            AddElementInfo(_listElementInfo);
        }

        #region Properties

        public Parameter5Type First {
            // Reads index 0 directly, so at least one item must be present.
            get { return (Parameter5Type)_list[0]; }
        }

        public Parameter5Type this[int i] {
            get { return (Parameter5Type)_list[i]; }
        }

        #endregion

        #region Methods

        public Parameter5Type AddNewParameter() {
            // The stored ElementName selects the element for the base call, and the result is cast
            // to Parameter5Type.
            return (Parameter5Type)AddNewObject(_listElementInfo.ElementName);
        }

        public Parameter5Type NewParameter() {
            return (Parameter5Type)NewObject(_listElementInfo.ElementName);
        }

        #endregion
    } // End of class

    /// <summary>
    /// Definition of custom attribute list.
    /// Attributes are defined in Scheme file and will created via command "StartupSingle" or "StartupList".
    /// </summary>
    public class Parameter5TypeAttributeList : AttributeList {
        // XmlAttribFunctionParameterIdRef 
        private XmlAttribString _attrRoleParameterIdRef;
        private XmlAttribString _attrFunctionParameterIdRef;

        public Parameter5TypeAttributeList(ElementBase parent)
            : base(parent) {
            // Both references are plain string attributes with schema type IDREF_t, starting
            // empty, and are registered in the order role, then function.
            _attrRoleParameterIdRef = new XmlAttribString(parent, "RoleParameterIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");
            _attrFunctionParameterIdRef = new XmlAttribString(parent, "FunctionParameterIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");

            // Make a list of all valid attribute of this element.
            ListOfAttributes = new List<XmlAttribBase>(2);
            ListOfAttributes.Add(_attrRoleParameterIdRef);
            ListOfAttributes.Add(_attrFunctionParameterIdRef);
        }

        /// <summary>
        /// The setters replace only the backing field, not the entry held in ListOfAttributes.
        /// </summary>
        public XmlAttribString RoleParameterIdRef {
            get { return _attrRoleParameterIdRef; }
            set { _attrRoleParameterIdRef = value; }
        }
        public XmlAttribString FunctionParameterIdRef {
            get { return _attrFunctionParameterIdRef; }
            set { _attrFunctionParameterIdRef = value; }
        }
    } // End of class

    public class Parameter5Type : CustomElementBase {
        #region Constructor

        public Parameter5Type()
            : base("", "Parameter", "", ClassNameEnumeration.Parameter5Type) {
            // The parameterless constructor sets only the attribute list; _value is assigned only
            // in the constructor below.
            _attributeList = new Parameter5TypeAttributeList(this);
        }

        public Parameter5Type(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.Parameter5Type) {
            _attributeList = new Parameter5TypeAttributeList(this);
            // The value takes the element's default value and usage, with the schema type
            // ParameterValue_t.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ParameterValue_t");
        }

        #endregion

        #region Properties

        public XmlAttribString Value {
            get { return (XmlAttribString)_value; }
        }


        public Parameter5TypeAttributeList Attributes {
            // The getter casts to Parameter5TypeAttributeList, so assigning another AttributeList
            // subtype makes later reads throw InvalidCastException.
            get { return (Parameter5TypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
        #endregion
    }

}
