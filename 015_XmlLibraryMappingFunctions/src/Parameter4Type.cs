/*
 * Models a Parameter element that carries only an Id and a ConnectionPointSetParameterIdRef, with
 * no child elements. Parameter4TypeList is the repeating container bound to Parameter4Type.
 * Parameter4Type installs the two-attribute list in both constructors and exposes that list and
 * its value through cast properties.
 */
using System; // Need for exception handling & Int16
using System.Collections.Generic; // Need for List class
using XmlLib;

namespace XmlLibraryMappingFunctions {
    /// <summary>
    /// Definition of one item of custom list.
    /// Element list will defined in scheme file and will created via command "StartupList".
    /// </summary>
    public class Parameter4TypeList : CustomListBase {
        private readonly CustomListElementInfos _listElementInfo;

        public Parameter4TypeList(string sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs) {
            // The element description always uses bounds 0 and Int32.MaxValue; the caller's
            // minOccurs and maxOccurs go only to the base list.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.Parameter4Type, sPrefix, sElementName, sNamespaceURI, typeof(Parameter4Type), sDefaultValue, elementUsage, 0, Int32.MaxValue);
            AddElementInfo(_listElementInfo);
        }

        #region Properties

        public Parameter4Type First {
            // Reads index 0 directly, so at least one item must be present.
            get { return (Parameter4Type)_list[0]; }
        }

        public Parameter4Type this[int i] {
            get { return (Parameter4Type)_list[i]; }
        }

        #endregion

        #region Methods

        public Parameter4Type AddNewParameter() {
            // The stored ElementName selects the element for the base call, and the result is cast
            // to Parameter4Type.
            return (Parameter4Type)AddNewObject(_listElementInfo.ElementName);
        }

        public Parameter4Type NewParameter() {
            return (Parameter4Type)NewObject(_listElementInfo.ElementName);
        }

        #endregion
    } // End of class

    /// <summary>
    /// Definition of custom attribute list.
    /// Attributes are defined in Scheme file and will created via command "StartupSingle" or "StartupList".
    /// </summary>
    public class Parameter4TypeAttributeList : AttributeList {
        // XmlAttribConnectionPointSetParameterIdRef 
        private XmlAttribId _attrId;
        private XmlAttribString _attrConnectionPointSetParameterIdRef;

        public Parameter4TypeAttributeList(ElementBase parent)
            : base(parent) {
            _attrId = new XmlAttribId(parent, "Id", "",  XmlElementUsage.xuRequired,"xs:ID");
            // Both attributes are required. The reference is a plain XmlAttribString with schema
            // type IDREF_t, while Id uses XmlAttribId with xs:ID.
            _attrConnectionPointSetParameterIdRef = new XmlAttribString(parent, "ConnectionPointSetParameterIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");

            // Make a list of all valid attribute of this element.
            ListOfAttributes = new List<XmlAttribBase>(2);
            ListOfAttributes.Add(_attrId);
            ListOfAttributes.Add(_attrConnectionPointSetParameterIdRef);
        }

        public XmlAttribId Id {
            // The setters replace only the backing field, not the entry held in ListOfAttributes.
            get { return _attrId; }
            set { _attrId = value; }
        }
        public XmlAttribString ConnectionPointSetParameterIdRef {
            get { return _attrConnectionPointSetParameterIdRef; }
            set { _attrConnectionPointSetParameterIdRef = value; }
        }
    } // End of class

    public class Parameter4Type : CustomElementBase {
        #region Constructor

        public Parameter4Type()
            : base("", "Parameter", "", ClassNameEnumeration.Parameter4Type) {
            // The parameterless constructor sets only the attribute list; _value is assigned only
            // in the constructor below.
            _attributeList = new Parameter4TypeAttributeList(this);
        }

        public Parameter4Type(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.Parameter4Type) {
            _attributeList = new Parameter4TypeAttributeList(this);
            // The value takes the element's default value and usage, with the schema type
            // ParameterValue_t.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ParameterValue_t");
        }

        #endregion

        #region Properties

        public XmlAttribString Value {
            get { return (XmlAttribString)_value; }
        }


        public Parameter4TypeAttributeList Attributes {
            // The getter casts to Parameter4TypeAttributeList, so assigning another AttributeList
            // subtype makes later reads throw InvalidCastException.
            get { return (Parameter4TypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
        #endregion
    }
}
