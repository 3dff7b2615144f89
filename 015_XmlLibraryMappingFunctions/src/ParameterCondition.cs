/*
 * Models the ParameterCondition element, which references a class by assembly path, class name and
 * an optional parameter, together with a list that holds any number of them.
 * ParameterConditionTypeList creates and returns typed items, and
 * ParameterConditionTypeAttributeList registers the three attributes. ParameterConditionType
 * exposes those attributes through IClassReference and compares and hashes by the same three
 * strings. It can therefore be matched against any other IClassReference, such as a
 * MinMaxCalculation element with equal values.
 */
using System;                                     // Need for exception handling & Int16
using System.Collections.Generic;                 // Need for List class
using XmlLib;

namespace XmlLibraryMappingFunctions {
    /// <summary>
    /// Definition of one item of custom list.
    /// Element list will defined in scheme file and will created via command "StartupList".
    /// </summary>
    public class ParameterConditionTypeList : CustomListBase {
        private readonly CustomListElementInfos _listElementInfo;

        public ParameterConditionTypeList(string sPrefix, string sElementName, string sNamespaceURI, String sDefaultValue, XmlElementUsage elementUsage, ElementBase parent, int minOccurs, int maxOccurs)
            : base(parent, minOccurs, maxOccurs) {
            // The element description always uses bounds 0 and Int32.MaxValue; the caller's
            // minOccurs and maxOccurs go only to the base list.
            _listElementInfo = new CustomListElementInfos(ClassNameEnumeration.ParameterConditionType, sPrefix, sElementName, sNamespaceURI, typeof(ParameterConditionType), sDefaultValue, elementUsage, 0, Int32.MaxValue);
            AddElementInfo(_listElementInfo);
        }

        #region Properties

        public ParameterConditionType First {
            // Reads index 0 directly, so at least one item must be present; the cast throws for an
            // item of another type.
            get { return (ParameterConditionType)_list[0]; }
        }

        public ParameterConditionType this[int i] {
            get { return (ParameterConditionType)_list[i]; }
        }

        #endregion

        #region Methods

        public ParameterConditionType AddNewParameterCondition() {
            // Both factory methods pass the stored ElementName to the base list and cast its
            // result to ParameterConditionType.
            return (ParameterConditionType)AddNewObject(_listElementInfo.ElementName);
        }

        public ParameterConditionType NewParameterCondition() {
            return (ParameterConditionType)NewObject(_listElementInfo.ElementName);
        }

        #endregion
    } // End of class

    /// <summary>
    /// Definition of custom attribute list.
    /// Attributes are defined in Scheme file and will created via command "StartupSingle" or "StartupList".
    /// </summary>
    public class ParameterConditionTypeAttributeList : AttributeList {
        // XmlAttribClassReference 
        private XmlAttribString _attrClassName;
        private XmlAttribString _attrAssemblyPath;
        private XmlAttribString _attrParameter;

        public ParameterConditionTypeAttributeList(ElementBase parent) : base(parent) {
            // ClassName and AssemblyPath are required and pass an empty schema type string, while
            // Parameter is optional and typed xs:string; all three start empty.
            _attrClassName = new XmlAttribString(parent, "ClassName", "", XmlElementUsage.xuRequired, "");
            _attrAssemblyPath = new XmlAttribString(parent, "AssemblyPath", "", XmlElementUsage.xuRequired, "");
            _attrParameter = new XmlAttribString(parent, "Parameter", "", XmlElementUsage.xuOptional, "xs:string");

            // Make a list of all valid attribute of this element.
            ListOfAttributes = new List<XmlAttribBase>(3);
            ListOfAttributes.Add(_attrClassName);
            ListOfAttributes.Add(_attrAssemblyPath);
            ListOfAttributes.Add(_attrParameter);
        }

        /// <summary>
        /// The setters replace only the backing field; ListOfAttributes keeps the instance added in
        /// the constructor.
        /// </summary>
        public XmlAttribString ClassName {
            get { return _attrClassName; }
            set { _attrClassName = value; }
        }
        public XmlAttribString AssemblyPath {
            get { return _attrAssemblyPath; }
            set { _attrAssemblyPath = value; }
        }
        public XmlAttribString Parameter {
            get { return _attrParameter; }
            set { _attrParameter = value; }
        }
    } // End of class

    public class ParameterConditionType : CustomElementBase, IClassReference, System.IComparable {
        public ParameterConditionType()
            : base("", "ParameterCondition", "", ClassNameEnumeration.ParameterConditionType) {
            // The parameterless constructor sets only the attribute list; _value is assigned only
            // in the constructor below, with schema type ClassReference_t.
            _attributeList = new ParameterConditionTypeAttributeList(this);
        }

        public ParameterConditionType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.ParameterConditionType) {
            _attributeList = new ParameterConditionTypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ClassReference_t");
        }

        public XmlAttribString Value {
            get { return (XmlAttribString)_value; }
        }

        public ParameterConditionTypeAttributeList Attributes {
            // The getter casts to ParameterConditionTypeAttributeList, and every comparison and
            // interface member reads through it, so the setter must receive that type.
            get { return (ParameterConditionTypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }

        #region IClassReference Members

        /// <summary>
        /// Only ClassName is implemented explicitly. AssemblyPath and Parameter are public members
        /// that also satisfy IClassReference, so they can be read directly on
        /// ParameterConditionType.
        /// </summary>
        string IClassReference.ClassName {
            get { return Attributes.ClassName.Value; }
        }
        public string AssemblyPath {
            get { return Attributes.AssemblyPath.Value; }
        }
        public string Parameter {
            get { return Attributes.Parameter.Value; }
        }

        #endregion

        #region IComparable Members

        public int CompareTo(Object obj) {
            // The result stays -1 when obj is null or not an IClassReference, so such an object
            // never compares equal.
            int result = -1;
            IClassReference co = obj as IClassReference;
           if (co != null) {
               // Keys are compared in the order assembly path, class name, parameter, stopping at
               // the first nonzero string.CompareTo. For example, paths "a" and "b" give a
               // negative result regardless of the class names.
               result = Attributes.AssemblyPath.Value.CompareTo(co.AssemblyPath);
               if (result == 0) {
                   result = Attributes.ClassName.Value.CompareTo(co.ClassName);
                   if (result == 0) {
                       result = Attributes.Parameter.Value.CompareTo(co.Parameter);
                   }
               }
           }
            return result;
        }

        #endregion

        #region Object Members

        public override bool Equals(object obj) {
            // Equality is CompareTo returning 0, so this element equals any IClassReference of any
            // type that has the same three strings.
            return (CompareTo(obj) == 0);
        }

        public override int GetHashCode() {
            // XOR of the three string hashes keeps equal elements at equal hashes, but it is
            // insensitive to which attribute holds which string.
            return (Attributes.ClassName.Value.GetHashCode() 
                     ^ Attributes.AssemblyPath.Value.GetHashCode()
                     ^ Attributes.Parameter.Value.GetHashCode());
        }

        #endregion
    }
}
