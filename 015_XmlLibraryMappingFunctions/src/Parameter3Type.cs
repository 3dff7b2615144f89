/*
 * Models a Parameter element with a required Id, Name and ParameterTypeIdRef and no child
 * elements. It exposes these through ICPSParameterTemplate and IIdRo as read-only strings plus a
 * resolved parameter type. Parameter3TypeList is the typed repeating container, and Parameter3Type
 * builds the attribute list in both constructors. ParamterType turns the stored IDREF into an
 * object by looking it up in IdDictionary, so its result depends on what IdDictionary holds for
 * that key when it is read.
 */
using System; // Need for exception handling & Int16
using System.Collections.Generic; // Need for List class
using XmlLib;

namespace XmlLibraryMappingFunctions {
    /// <summary>
    /// Definition of one item of custom list.
    /// Element list will defined in scheme file and will created via command "StartupList".
    /// </summary>
    public class Parameter3TypeList : CustomListBase {
        private readonly CustomListElementInfos _listElementInfo;

        public Parameter3TypeList(string sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs) {
            // The element description always uses bounds 0 and Int32.MaxValue; the caller's
            // minOccurs and maxOccurs go only to the base list.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.Parameter3Type, sPrefix, sElementName, sNamespaceURI, typeof(Parameter3Type), sDefaultValue, elementUsage, 0, Int32.MaxValue);
            AddElementInfo(_listElementInfo);
        }

        #region Properties

        public Parameter3Type First {
            // Reads index 0 directly, so at least one item must be present.
            get { return (Parameter3Type)_list[0]; }
        }

        public Parameter3Type this[int i] {
            get { return (Parameter3Type)_list[i]; }
        }

        #endregion

        #region Methods

        public Parameter3Type AddNewParameter() {
            // The stored ElementName selects the element for the base call, and the result is cast
            // to Parameter3Type.
            return (Parameter3Type)AddNewObject(_listElementInfo.ElementName);
        }

        public Parameter3Type NewParameter() {
            return (Parameter3Type)NewObject(_listElementInfo.ElementName);
        }

        #endregion
    } // End of class

    /// <summary>
    /// Definition of custom attribute list.
    /// Attributes are defined in Scheme file and will created via command "StartupSingle" or "StartupList".
    /// </summary>
    public class Parameter3TypeAttributeList : AttributeList {
        // XmlAttribParameter 
        private XmlAttribId _attrId;
        private XmlAttribString _attrName;
        private XmlAttribString _attrParameterTypeIdRef;

        public Parameter3TypeAttributeList(ElementBase parent)
            : base(parent) {
            _attrId = new XmlAttribId(parent, "Id", "",  XmlElementUsage.xuRequired,"xs:ID");
            _attrName = new XmlAttribString(parent, "Name", "",  XmlElementUsage.xuRequired, "xs:string");
            // ParameterTypeIdRef is the key that ParamterType later uses in IdDictionary; it is a
            // plain string attribute with schema type IDREF_t.
            _attrParameterTypeIdRef = new XmlAttribString(parent, "ParameterTypeIdRef", "", XmlElementUsage.xuRequired, "IDREF_t");

            // Make a list of all valid attribute of this element.
            ListOfAttributes = new List<XmlAttribBase>(3);
            ListOfAttributes.Add(_attrId);
            ListOfAttributes.Add(_attrName);
            ListOfAttributes.Add(_attrParameterTypeIdRef);
        }

        public XmlAttribId Id {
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
    } // End of class

    public class Parameter3Type : CustomElementBase, ICPSParameterTemplate, IIdRo {
        #region Constructor

        public Parameter3Type()
            : base("", "Parameter", "", ClassNameEnumeration.Parameter3Type) {
            // The parameterless constructor sets only the attribute list; _value is assigned only
            // in the constructor below, with schema type ParameterValue_t.
            _attributeList = new Parameter3TypeAttributeList(this);
        }

        public Parameter3Type(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.Parameter3Type) {
            _attributeList = new Parameter3TypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ParameterValue_t");
        }

        #endregion

        #region Properties

        public XmlAttribString Value {
            get { return (XmlAttribString)_value; }
        }


        public Parameter3TypeAttributeList Attributes {
            // The getter casts to Parameter3TypeAttributeList, and Id, Name and ParamterType all
            // read through it, so the setter must receive that type.
            get { return (Parameter3TypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
        #endregion

        #region ICPSParameterTemplate Members

        /// <summary>
        /// Id and Name read the attribute objects on every call, so they reflect values set after
        /// construction.
        /// </summary>
        public string Id {
            get { return Attributes.Id.Value; }
        }

        public string Name {
            get { return Attributes.Name.Value; }
        }

        public IParameterTypeDefinition ParamterType {
            // Reads ParameterTypeIdRef on every call, uses its value as the key into IdDictionary
            // and casts the entry to IParameterTypeDefinition; an entry of another type makes the
            // cast throw InvalidCastException.
            get { return (IParameterTypeDefinition)IdDictionary[Attributes.ParameterTypeIdRef.Value]; }
        }

        #endregion

    }
}
