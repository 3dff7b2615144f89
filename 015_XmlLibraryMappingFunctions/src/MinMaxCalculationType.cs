/*
 * Models the MinMaxCalculation element, which names a class by an assembly path, a class name and
 * an optional parameter string. MinMaxCalculationTypeAttributeList creates the three attribute
 * objects against the owning element and registers them in ListOfAttributes. MinMaxCalculationType
 * installs that list in each constructor and reads it back through the typed Attributes property.
 * The IClassReference members, CompareTo, Equals and GetHashCode all read the same three attribute
 * values, so two elements match exactly when those strings match.
 */
using System;                                     // Need for exception handling & Int16
using System.Collections.Generic;                 // Need for List class
using XmlLib;

namespace XmlLibraryMappingFunctions {
    /// <summary>
    /// Definition of custom attribute list.
    /// Attributes are defined in Scheme file and will created via command "StartupSingle" or "StartupList".
    /// </summary>
    public class MinMaxCalculationTypeAttributeList : AttributeList {
        // XmlAttribClassReference 
        private XmlAttribString _attrClassName;
        private XmlAttribString _attrAssemblyPath;
        private XmlAttribString _attrParameter;

        public MinMaxCalculationTypeAttributeList(ElementBase parent) : base(parent) {
            // ClassName and AssemblyPath are required and pass an empty schema type string, while
            // Parameter is optional and typed xs:string; every attribute starts with an empty
            // default value.
            _attrClassName = new XmlAttribString(parent, "ClassName", "", XmlElementUsage.xuRequired, "");
            _attrAssemblyPath = new XmlAttribString(parent, "AssemblyPath", "", XmlElementUsage.xuRequired, "");
            _attrParameter = new XmlAttribString(parent, "Parameter", "", XmlElementUsage.xuOptional, "xs:string");

            // Make a list of all valid attribute of this element.
            ListOfAttributes = new List<XmlAttribBase>(3);
            // Registration order here is the order of entries in ListOfAttributes, and the
            // capacity of 3 matches the three entries.
            ListOfAttributes.Add(_attrClassName);
            ListOfAttributes.Add(_attrAssemblyPath);
            ListOfAttributes.Add(_attrParameter);
        }

        /// <summary>
        /// Each setter swaps only the backing field; the object added to ListOfAttributes in the
        /// constructor stays in that list.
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


    public class MinMaxCalculationType : CustomElementBase, IClassReference, IComparable {
        public MinMaxCalculationType()
            : base("", "MinMaxCalculation", "", ClassNameEnumeration.MinMaxCalculationType) {
            // The parameterless constructor sets only the attribute list. _value is assigned only
            // by the constructor that takes ListElementInfos, using the element's default value
            // and usage and the schema type ClassReference_t.
            _attributeList = new MinMaxCalculationTypeAttributeList(this);
        }

        public MinMaxCalculationType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.MinMaxCalculationType) {
            _attributeList = new MinMaxCalculationTypeAttributeList(this);
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ClassReference_t");
        }

        public XmlAttribString Value {
            get { return (XmlAttribString)_value; }
        }


        public MinMaxCalculationTypeAttributeList Attributes {
            // The getter casts _attributeList back, so assigning any other AttributeList subtype
            // through the setter makes later reads throw InvalidCastException.
            get { return (MinMaxCalculationTypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }

        #region IClassReference Members

        /// <summary>
        /// These three members are implemented explicitly, so they can be reached only through an
        /// IClassReference reference, not on MinMaxCalculationType itself.
        /// </summary>
        string IClassReference.ClassName {
            get { return Attributes.ClassName.Value; }
        }

        string IClassReference.AssemblyPath {
            get { return Attributes.AssemblyPath.Value; }
        }

        string IClassReference.Parameter {
            get { return Attributes.Parameter.Value; }
        }

        #endregion

        #region IComparable Members

        public int CompareTo(Object obj) {
            // The result stays -1 when obj is null or does not implement IClassReference, so such
            // an object is never reported as equal.
            int result = -1;
            IClassReference co = obj as IClassReference;
            if (co != null) {
                // Keys are compared in the order assembly path, class name, parameter, each with
                // string.CompareTo. For example, equal paths and class names "A" against "B" give
                // a negative result from the class names. Any IClassReference takes part, not only
                // MinMaxCalculationType.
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
            // XOR of the three string hashes gives equal elements equal hashes. It ignores which
            // attribute holds which string, so swapping the ClassName and AssemblyPath values
            // gives the same hash.
            return (Attributes.ClassName.Value.GetHashCode()
                     ^ Attributes.AssemblyPath.Value.GetHashCode()
                     ^ Attributes.Parameter.Value.GetHashCode());
        }
#endregion

    } // End of class

} // End of namespace
