/*
 * Models a Parameter element whose attributes are a required Id, Name and ParameterTypeIdRef and
 * an optional Description, with no child elements. Parameter2TypeList is the repeating container:
 * it registers one element description for Parameter2Type and returns typed items from the base
 * list. Parameter2Type installs its attribute list in both constructors and exposes that list and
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
    public class Parameter2TypeList : CustomListBase {
        private readonly CustomListElementInfos _listElementInfo;

        public Parameter2TypeList(string sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs) {
            // The element description always uses bounds 0 and Int32.MaxValue; the caller's
            // minOccurs and maxOccurs go only to the base list.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.Parameter2Type, sPrefix, sElementName, sNamespaceURI, typeof(Parameter2Type), sDefaultValue, elementUsage, 0, Int32.MaxValue);
            AddElementInfo(_listElementInfo);
        }

        #region Properties

        public Parameter2Type First {
            // Reads index 0 directly, so at least one item must be present.
            get { return (Parameter2Type)_list[0]; }
        }

        public Parameter2Type this[int i] {
            get { return (Parameter2Type)_list[i]; }
        }

        #endregion

        #region Methods

        public Parameter2Type AddNewParameter() {
            // The stored ElementName selects the element for the base call, and the result is cast
            // to Parameter2Type.
            return (Parameter2Type)AddNewObject(_listElementInfo.ElementName);
        }

        public Parameter2Type NewParameter() {
            return (Parameter2Type)NewObject(_listElementInfo.ElementName);
        }

        #endregion
    } // End of class

    /// <summary>
    /// Definition of custom attribute list.
    /// Attributes are defined in Scheme file and will created via command "StartupSingle" or "StartupList".
    /// </summary>
    public class Parameter2TypeAttributeList : AttributeList {
        // XmlAttribParameter 
        private XmlAttribId _attrId;
        private XmlAttribString _attrName;
        private XmlAttribString _attrParameterTypeIdRef;
        private XmlAttribString _attrDescription;

        public Parameter2TypeAttributeList(ElementBase parent)
            : base(parent) {
            _attrId = new XmlAttribId(parent, "Id", "",  XmlElementUsage.xuRequired,"xs:ID");
            _attrName = new XmlAttribString(parent, "Name", "",  XmlElementUsage.xuRequired, "xs:string");
            // ParameterTypeIdRef is a plain XmlAttribString carrying schema type IDREF_t, unlike
            // Id, which uses XmlAttribId with xs:ID.
            _attrParameterTypeIdRef = new XmlAttribString(parent, "ParameterTypeIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");
            _attrDescription = new XmlAttribString(parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");

            // Make a list of all valid attribute of this element.
            ListOfAttributes = new List<XmlAttribBase>(4);
            // The capacity of 4 matches the four attributes, registered in the order Id, Name,
            // ParameterTypeIdRef, Description.
            ListOfAttributes.Add(_attrId);
            ListOfAttributes.Add(_attrName);
            ListOfAttributes.Add(_attrParameterTypeIdRef);
            ListOfAttributes.Add(_attrDescription);
        }

        public XmlAttribId Id {
            // The setters replace only the backing field; ListOfAttributes keeps the instance
            // added in the constructor.
            get { return _attrId; }
            set { _attrId = value; }
        }
        public XmlAttribString Name {
            get { return _attrName; }
            set { _attrName = value; }
        }
        public XmlAttribString ParameterTypeIdRef {
            get { return _attrParameterTypeIdRef; }
            set { _attrParameterTypeIdRef = value; }
        }
        public XmlAttribString Description {
            get { return _attrDescription; }
            set { _attrDescription = value; }
        }
    } // End of class

    public class Parameter2Type : CustomElementBase, ICPSParameterTemplate {
        #region Constructor

        public Parameter2Type()
            : base("", "Parameter", "", ClassNameEnumeration.Parameter2Type) {
            // The parameterless constructor sets only the attribute list; _value is assigned only
            // in the constructor below.
            _attributeList = new Parameter2TypeAttributeList(this);
        }

        public Parameter2Type(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.Parameter2Type) {
            _attributeList = new Parameter2TypeAttributeList(this);
            // The value takes the element's default value and usage, with the schema type
            // ParameterValue_t.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ParameterValue_t");

        }

        #endregion

        #region Properties

        public XmlAttribString Value {
            get { return (XmlAttribString)_value; }
        }


        public Parameter2TypeAttributeList Attributes {
            // The getter casts to Parameter2TypeAttributeList, so assigning another AttributeList
            // subtype makes later reads throw InvalidCastException.
            get { return (Parameter2TypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
        #endregion

        #region ICPSParameterTemplate Members

        public string Id {
            get { return Attributes.Id.Value; }
        }

        public string Name {
            get { return Attributes.Name.Value; }
        }

        public IParameterTypeDefinition ParamterType {
            get { return (IParameterTypeDefinition)IdDictionary[Attributes.ParameterTypeIdRef.Value]; }
        }

        #endregion
    }
}
