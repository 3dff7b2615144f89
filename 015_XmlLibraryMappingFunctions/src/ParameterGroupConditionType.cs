/*
 * A ParameterGroupCondition element that acts as a class reference made of an assembly path, a
 * class name and a parameter, all read from its attribute list. It can be ordered against any
 * IClassReference. Equality and hashing are built on the same three strings, so two conditions
 * with equal attributes count as equal. ParameterGroupType exposes the first such element as its
 * condition.
 */
namespace XmlLibraryMappingFunctions
{
    using System;
    using XmlLib;

    #region Global definitions

    #endregion

    #region Class ParameterGroupConditionType

    /// <summary>
    /// Definition class for ParameterGroupConditionType.
    /// </summary>
    public class ParameterGroupConditionType : CustomElementBase, IClassReference, IComparable
    {
        #region Constructor for CustomListElementInfos

        /// <summary>
        /// Initializes a new Class named ParameterGroupConditionType
        /// </summary>
        public ParameterGroupConditionType()
            : base("", "ParameterGroupCondition", "", ClassNameEnumeration.ParameterGroupConditionType)
        {
            // Creates and initialize AttributeList.
            _attributeList = new ParameterGroupConditionTypeAttributeList(this);
        }
        #endregion

        #region Constructor for ListElementInfos
        /// <summary>
        /// Initializes a new Class named ParameterGroupConditionType. Use this constructor if used in a list.
        /// </summary>
        /// <param name="elementInfos">Element Infos of list.</param>
        public ParameterGroupConditionType(ListElementInfos elementInfos)
            : base(elementInfos, ClassNameEnumeration.ParameterGroupConditionType)
        {
            // Creates and initialize AttributeList.
            _attributeList = new ParameterGroupConditionTypeAttributeList(this);
            // The text value is typed ClassReference_t and is created only by this list
            // constructor.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue,
                elementInfos.XmlElementUsage, "ClassReference_t");
        }
        #endregion

        #region Properties

        public XmlAttribString Value
        {
            get { return ((XmlAttribString)_value); }
        }

        public ParameterGroupConditionTypeAttributeList Attributes
        {
            set { _attributeList = (ParameterGroupConditionTypeAttributeList)value; }
            get { return (ParameterGroupConditionTypeAttributeList)_attributeList; }
        }

        #endregion

        #region Interface imported by ClassReference_t

        /// <summary>
        /// Explicit implementation, so ClassName is reachable only through IClassReference.
        /// AssemblyPath and Parameter below are public.
        /// </summary>
        string IClassReference.ClassName
        {
            get
            {
                return this.Attributes.ClassName.Value;
            }
        }

        public string AssemblyPath 
        {
            get
            {
                return this.Attributes.AssemblyPath.Value;
            }
        }

        public string Parameter 
        {
            get
            {
                return this.Attributes.Parameter.Value;
            }
        }

        #endregion

        #region "strong comparer"

        public int CompareTo(object obj)
        {
            // Starts at -1, which is returned unchanged when obj is null or not an
            // IClassReference.
            int iRetVal = -1;
            if (obj is IClassReference)
            {
                IClassReference cr = (IClassReference) obj;
                // Compares the assembly path first, then the class name, then the parameter, each
                // only when the earlier ones are equal. For example, "a.dll" against "b.dll" gives
                // a negative result without reading the class names. String.CompareTo is
                // culture-sensitive.
                iRetVal = this.Attributes.AssemblyPath.Value.CompareTo(cr.AssemblyPath);
                if (iRetVal == 0)
                {
                    iRetVal = this.Attributes.ClassName.Value.CompareTo(cr.ClassName);
                    if (iRetVal == 0)
                    {
                        iRetVal = this.Attributes.Parameter.Value.CompareTo(cr.Parameter);
                    }
                }
            }
            return iRetVal;
        }
        #endregion

        #region overrides
        /// <summary>
        /// True only when CompareTo gives 0, that is, when obj is an IClassReference whose three
        /// strings all compare equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            return this.CompareTo(obj) == 0;
        }
        
        /// <summary>
        /// Combines the same three strings that Equals compares, by XOR of their hash codes.
        /// </summary>
        public override int GetHashCode()
        {
            return this.Attributes.ClassName.Value.GetHashCode() ^ 
                this.Attributes.AssemblyPath.Value.GetHashCode() ^ 
                this.Attributes.Parameter.Value.GetHashCode();
        }
        #endregion
    }
    #endregion

}
