/*
 * Models a Parameter element that carries an Id, a Name and an optional Description and owns
 * exactly one FunctionToConvert child and one AppParameter child. Parameter1TypeList is the
 * repeating container: it registers one element description tied to
 * ClassNameEnumeration.Parameter1Type and typeof(Parameter1Type) and hands out typed items through
 * the base list calls. Parameter1Type builds its attribute list and its two child lists in each
 * constructor and registers the child lists in _alElementList. Its AddNew methods and properties
 * forward to those lists.
 */
using System; // Need for exception handling & Int16
using System.Collections.Generic; // Need for List class
using XmlLib;

namespace XmlLibraryMappingFunctions {
    /// <summary>
    /// Definition of one item of custom list.
    /// Element list will defined in scheme file and will created via command "StartupList".
    /// </summary>
    public class Parameter1TypeList : CustomListBase {
        /// <summary>
        /// Describes the one kind of item this list holds; its ElementName is the key passed to
        /// AddNewObject and NewObject.
        /// </summary>
        private readonly CustomListElementInfos _listElementInfo;

        public Parameter1TypeList(string sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs) {
            // The element description always carries 0 and Int32.MaxValue as its bounds, while the
            // minOccurs and maxOccurs given by the caller go only to the base list.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.Parameter1Type, sPrefix, sElementName, sNamespaceURI, typeof(Parameter1Type), sDefaultValue, elementUsage, 0, Int32.MaxValue);
            AddElementInfo(_listElementInfo);
        }

        #region Properties

        public Parameter1Type First {
            // Reads index 0 directly, so the list must hold at least one item; the cast throws if
            // the stored item is not a Parameter1Type.
            get { return (Parameter1Type)_list[0]; }
        }

        public Parameter1Type this[int i] {
            get { return (Parameter1Type)_list[i]; }
        }

        #endregion

        #region Methods

        public Parameter1Type AddNewParameter() {
            // Both factory methods name the element by the stored ElementName and cast the object
            // returned by the base list to Parameter1Type.
            return (Parameter1Type)AddNewObject(_listElementInfo.ElementName);
        }

        public Parameter1Type NewParameter() {
            return (Parameter1Type)NewObject(_listElementInfo.ElementName);
        }

        #endregion
    } // End of class

    /// <summary>
    /// Definition of custom attribute list.
    /// Attributes are defined in Scheme file and will created via command "StartupSingle" or "StartupList".
    /// </summary>
    public class Parameter1TypeAttributeList : AttributeList {
        // XmlAttribRoleParam 
        private XmlAttribId _attrId;
        private XmlAttribString _attrName;
        private XmlAttribString _attrDescription;

        public Parameter1TypeAttributeList(ElementBase parent)
            : base(parent) {
            // Id uses XmlAttribId with schema type xs:ID. Name is required and Description is
            // optional, and all three start empty.
            _attrId = new XmlAttribId(parent, "Id", "", XmlElementUsage.xuRequired, "xs:ID");
            _attrName = new XmlAttribString(parent, "Name", "", XmlElementUsage.xuRequired, "xs:string");
            _attrDescription = new XmlAttribString(parent, "Description", "", XmlElementUsage.xuOptional, "xs:string");

            // Make a list of all valid attribute of this element.
            ListOfAttributes = new List<XmlAttribBase>(3);
            ListOfAttributes.Add(_attrId);
            ListOfAttributes.Add(_attrName);
            ListOfAttributes.Add(_attrDescription);
        }

        public XmlAttribId Id {
            get { return _attrId; }
            set { _attrId = value; }
        }
        public XmlAttribString Name {
            get { return _attrName; }
            set { _attrName = value; }
        }
        public XmlAttribString Description {
            get { return _attrDescription; }
            set { _attrDescription = value; }
        }
    } // End of class

    public class Parameter1Type : CustomElementBase {
        #region Fields

        /// <summary>
        /// The FunctionToConvert child list and the AppParameter child list below are created in
        /// both constructors and exposed read-only through the properties.
        /// </summary>
        protected FunctionToConvertTypeList _listFunctionToConvertType;
        protected AppParameterTypeList _listAppParameterType;
        #endregion

        #region Constructor

        public Parameter1Type()
            : base("", "Parameter", "", ClassNameEnumeration.Parameter1Type) {
            _attributeList = new Parameter1TypeAttributeList(this);

            // Both constructors build the same two child lists, each required and bounded to
            // exactly one occurrence, and add them to _alElementList in the order
            // FunctionToConvert, then AppParameter. A change to the child set must be made in both
            // constructors.
            _listFunctionToConvertType = new FunctionToConvertTypeList("", "FunctionToConvert", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _listAppParameterType = new AppParameterTypeList("", "AppParameter", "", "", XmlElementUsage.xuRequired, this, 1, 1);

            _alElementList = new List<ListBase>(2);
            _alElementList.Add(_listFunctionToConvertType);
            _alElementList.Add(_listAppParameterType);
        }

        public Parameter1Type(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.Parameter1Type) {
            _attributeList = new Parameter1TypeAttributeList(this);
            // Only this constructor sets _value, using the element's default value and usage and
            // the schema type ApplicationParameter_t.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ApplicationParameter_t");

            _listFunctionToConvertType = new FunctionToConvertTypeList("", "FunctionToConvert", "", "", XmlElementUsage.xuRequired, this, 1, 1);
            _listAppParameterType = new AppParameterTypeList("", "AppParameter", "", "", XmlElementUsage.xuRequired, this, 1, 1);

            _alElementList = new List<ListBase>(2);
            _alElementList.Add(_listFunctionToConvertType);
            _alElementList.Add(_listAppParameterType);
        }

        #endregion

        #region Methods

        public FunctionToConvertType AddNewFunctionToConvert() {
            // Forwards to the child list, so the new item belongs to that list, whose occurrence
            // bounds were set to 1 and 1 in the constructor.
            return _listFunctionToConvertType.AddNewFunctionToConvert();
        }
        public AppParameterType AddNewAppParameter() {
            return _listAppParameterType.AddNewAppParameter();
        }
        #endregion

        #region Properties

        public FunctionToConvertTypeList FunctionToConvert {
            get { return _listFunctionToConvertType; }
        }
        public AppParameterTypeList AppParameter {
            get { return _listAppParameterType; }
        }

        public XmlAttribString Value {
            get { return (XmlAttribString)_value; }
        }


        public Parameter1TypeAttributeList Attributes {
            // The getter casts back to Parameter1TypeAttributeList, so the setter must receive
            // that type or later reads throw InvalidCastException.
            get { return (Parameter1TypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }
        #endregion

    }
}
