/*
 * Defines typed XML elements and their attribute sets for class references, enumeration values,
 * function checks and function parameters, plus two enumerated attribute types. Each element class
 * builds its own attribute list bound to itself, and its list-info constructor also builds the
 * element's text value from the list info's default and usage. The class-reference elements expose
 * three strings through IClassReference and order and compare themselves by those strings, so
 * instances of different element classes can be compared with one another. The enumerated
 * attributes convert between text and enum values through a string table whose entry order must
 * match the enum declaration.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    // ***************** Type definition of Type DynamicParameterItemType *****************

    public class DynamicParameterItemTypeAttributeList : XmlLib.AttributeList
    {
        public DynamicParameterItemTypeAttributeList(XmlLib.ElementBase parent) : base(parent)
        {
            // ClassName and AssemblyPath are required, with no default and an empty schema type
            // string. Parameter is optional and typed xs:string. Each attribute is bound to the
            // owning element passed as parent, not to this list.
            _attrClassName = new XmlLib.XmlAttribString(parent, "ClassName", "", XmlLib.XmlElementUsage.xuRequired, "");
            _attrAssemblyPath = new XmlLib.XmlAttribString(parent, "AssemblyPath", "", XmlLib.XmlElementUsage.xuRequired, "");
            _attrParameter = new XmlLib.XmlAttribString(parent, "Parameter", "", XmlLib.XmlElementUsage.xuOptional, "xs:string");
            // Capacity 3 matches the attributes added next, and the add order fixes their order
            // within ListOfAttributes.
            ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(3);
            ListOfAttributes.Add(_attrClassName);
            ListOfAttributes.Add(_attrAssemblyPath);
            ListOfAttributes.Add(_attrParameter);
        }

        public XmlLib.XmlAttribString ClassName
        {
            get { return _attrClassName; }
            // The setter replaces only the field. ListOfAttributes still holds the instance added
            // in the constructor, so the two can differ after an assignment.
            set { _attrClassName = value; }
        }
        public XmlLib.XmlAttribString AssemblyPath
        {
            get { return _attrAssemblyPath; }
            set { _attrAssemblyPath = value; }
        }
        public XmlLib.XmlAttribString Parameter
        {
            get { return _attrParameter; }
            set { _attrParameter = value; }
        }

        private XmlLib.XmlAttribString _attrClassName;
        private XmlLib.XmlAttribString _attrAssemblyPath;
        private XmlLib.XmlAttribString _attrParameter;
    }

    /// <summary>
    /// Type definition of Type DynamicParameterItemType
    /// </summary>
    public class DynamicParameterItemType : CustomElementBase, IClassReference, System.IComparable
    {
        /// <summary>
        /// Uses the fixed element name DynamicParameterItem with empty prefix and namespace, and
        /// assigns no _value here.
        /// </summary>
        public DynamicParameterItemType() : base("", "DynamicParameterItem", "", ClassNameEnumeration.DynamicParameterItemType)
        {
            _attributeList = new DynamicParameterItemTypeAttributeList(this);
        }

        public DynamicParameterItemType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.DynamicParameterItemType)
        {
            _attributeList = new DynamicParameterItemTypeAttributeList(this);
            // Only this constructor builds the element's text value. It takes the default and
            // usage from the list info and tags the value with schema type ClassReference_t.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ClassReference_t");
        }

        public XmlLib.XmlAttribString Value
        {
            // Casts the inherited _value. In this class only the ListElementInfos constructor
            // assigns it.
            get { return (XmlAttribString)_value; }
        }
        public DynamicParameterItemTypeAttributeList Attributes
        {
            // The cast assumes _attributeList holds a DynamicParameterItemTypeAttributeList, which
            // both constructors set and the setter's type enforces.
            get { return (DynamicParameterItemTypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }

        /// <summary>
        /// Explicit interface implementation, so ClassName is reachable only through
        /// IClassReference or Attributes.ClassName. AssemblyPath and Parameter are also public
        /// members.
        /// </summary>
        string IClassReference.ClassName
        {
            get { return Attributes.ClassName.Value; }
        }
        public string AssemblyPath
        {
            get { return Attributes.AssemblyPath.Value; }
        }
        public string Parameter
        {
            get { return Attributes.Parameter.Value; }
        }

        /// <summary>
        /// Orders by AssemblyPath, then ClassName, then Parameter, using string.CompareTo at each
        /// step, which is culture-sensitive. Any object that is not an IClassReference, including
        /// null, yields -1. Example: two items with path "a.dll" tie at 0, then ClassName "X"
        /// against "Y" gives a negative result and Parameter is never compared.
        /// </summary>
        public int CompareTo(object obj)
        {
            int result = -1;
            if (obj is IClassReference)
            {
                IClassReference cr = (IClassReference)obj;
                result = Attributes.AssemblyPath.Value.CompareTo(cr.AssemblyPath);
                if (result == 0)
                {
                    result = Attributes.ClassName.Value.CompareTo(cr.ClassName);
                    if (result == 0)
                    {
                        result = Attributes.Parameter.Value.CompareTo(cr.Parameter);
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Equality means CompareTo returned 0, so this item equals any IClassReference with the
        /// same three strings, whatever its concrete class.
        /// </summary>
        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }
        
        public override int GetHashCode()
        {
            // XOR of the three string hashes, so items with the same three strings always hash
            // alike. XOR ignores which field holds which string.
            return Attributes.ClassName.Value.GetHashCode()
                ^ Attributes.AssemblyPath.Value.GetHashCode()
                ^ Attributes.Parameter.Value.GetHashCode();
        }
    }

    /// <summary>
    /// Wraps the Enable_t enumeration as an XML attribute stored as XmlType.xtEnumeration, converting
    /// between enum and text through the Enable_tString table.
    /// </summary>
    public class XmlAttribEnable_tEnum : XmlAttribBase
    {
        public enum Enable_tEnumeration
        {
            Enabled,
            Disabled
        }

        public XmlAttribEnable_tEnum(XmlLib.ElementBase parent, string sName, string sDefaultValue, 
            XmlLib.XmlElementUsage tUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
        {
            // With an empty default, both fields keep the enum's zero value, Enabled. Otherwise
            // the default text is parsed once and also becomes the starting value.
            if (sDefaultValue != "")
            {
                _eEnable_tDefault = ConvertToEnum(sDefaultValue);
                _eEnable_t = _eEnable_tDefault;
            }
            // Called only after the default has been resolved.
            SetIsEnum();
        }

        /// <summary>
        /// Parses incoming text with ConvertToEnum, so unrecognised text becomes Enabled instead of
        /// raising an error.
        /// </summary>
        protected override void ConvertToValue(string value)
        {
            _eEnable_t = ConvertToEnum(value);
        }

        protected override string ConvertValueToString()
        {
            return ConvertToString(_eEnable_t);
        }

        protected override string ConvertDefaultValueToString()
        {
            return ConvertToString(_eEnable_tDefault);
        }

        public Enable_tEnumeration Value
        {
            get { return _eEnable_t; }
            // ValueGetsValue is called before the new enum value is stored.
            set { ValueGetsValue(); _eEnable_t = value; }
        }

        public Enable_tEnumeration DefaultValue
        {
            // Backed by a readonly field, so the default is fixed at construction.
            get { return _eEnable_tDefault; }
        }

        public override string[] GetEnumeration()
        {
            // Returns the table itself, the same array instance both conversion helpers read, so
            // changing its entries changes conversion.
            return Enable_tString;
        }

        /// <summary>
        /// Entry order must match the enum declaration, because conversion uses the enum's integer
        /// value as the index.
        /// </summary>
        private readonly string[] Enable_tString = {
			"Enabled",
			"Disabled"
		};

        private string ConvertToString(Enable_tEnumeration e)
        {
            // Indexes by the enum's integer value, so only values 0 and 1 fall inside this table.
            return Enable_tString[(int) e];
        }

        private Enable_tEnumeration ConvertToEnum(string s)
        {
            // Exact, case-sensitive comparison: "Disabled" matches at i = 1 and yields Disabled,
            // while "disabled" matches no entry.
            for (int i = 0; i < Enable_tString.GetLength(0); i++)
            {
                if (s == Enable_tString[i])
                {
                    return (Enable_tEnumeration)i;
                }
            }

            // Fallback for any text not in the table, including an empty string.
            return Enable_tEnumeration.Enabled;
        }

        /// <summary>
        /// Current value, changed by ConvertToValue or the Value setter.
        /// </summary>
        private Enable_tEnumeration _eEnable_t;
        private readonly Enable_tEnumeration _eEnable_tDefault;
    }

    // ***************** Type definition of Type EnumValueDynamicType *****************

    public class EnumValueDynamicTypeAttributeList : XmlLib.AttributeList
    {
        public EnumValueDynamicTypeAttributeList(XmlLib.ElementBase parent) : base(parent)
        {
            // Same three attributes, usages and schema types as the DynamicParameterItemType
            // attribute list.
            _attrClassName = new XmlLib.XmlAttribString(parent, "ClassName", "", XmlLib.XmlElementUsage.xuRequired, "");
            _attrAssemblyPath = new XmlLib.XmlAttribString(parent, "AssemblyPath", "", XmlLib.XmlElementUsage.xuRequired, "");
            _attrParameter = new XmlLib.XmlAttribString(parent, "Parameter", "", XmlLib.XmlElementUsage.xuOptional, "xs:string");
            // Capacity and add order match the three attributes created above.
            ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(3);
            ListOfAttributes.Add(_attrClassName);
            ListOfAttributes.Add(_attrAssemblyPath);
            ListOfAttributes.Add(_attrParameter);
        }

        public XmlLib.XmlAttribString ClassName
        {
            get { return _attrClassName; }
            // Assigning here leaves ListOfAttributes holding the constructor's instance.
            set { _attrClassName = value; }
        }
        public XmlLib.XmlAttribString AssemblyPath
        {
            get { return _attrAssemblyPath; }
            set { _attrAssemblyPath = value; }
        }
        public XmlLib.XmlAttribString Parameter
        {
            get { return _attrParameter; }
            set { _attrParameter = value; }
        }

        private XmlLib.XmlAttribString _attrClassName;
        private XmlLib.XmlAttribString _attrAssemblyPath;
        private XmlLib.XmlAttribString _attrParameter;
    }

    /// <summary>
    /// Type definition of Type EnumValueDynamicType
    /// </summary>
    public class EnumValueDynamicType : CustomElementBase, IClassReference, System.IComparable
    {
        /// <summary>
        /// Fixed element name EnumValueDynamic. This constructor builds no value attribute.
        /// </summary>
        public EnumValueDynamicType() : base("", "EnumValueDynamic", "", ClassNameEnumeration.EnumValueDynamicType)
        {
            _attributeList = new EnumValueDynamicTypeAttributeList(this);
        }

        public EnumValueDynamicType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.EnumValueDynamicType)
        {
            _attributeList = new EnumValueDynamicTypeAttributeList(this);
            // Text value from the list info's default and usage, tagged ClassReference_t like the
            // other class-reference elements.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ClassReference_t");
        }

        public XmlLib.XmlAttribString Value
        {
            get { return (XmlAttribString)_value; }
        }
        public EnumValueDynamicTypeAttributeList Attributes
        {
            get { return (EnumValueDynamicTypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }

        /// <summary>
        /// Reachable only through IClassReference, matching DynamicParameterItemType.
        /// </summary>
        string IClassReference.ClassName
        {
            get { return Attributes.ClassName.Value; }
        }
        public string AssemblyPath
        {
            get { return Attributes.AssemblyPath.Value; }
        }
        public string Parameter
        {
            get { return Attributes.Parameter.Value; }
        }

        /// <summary>
        /// Same three-key order. Example: AssemblyPath "b.dll" against "a.dll" gives a positive
        /// result and the later keys are skipped.
        /// </summary>
        public int CompareTo(object obj)
        {
            int result = -1;
            if (obj is IClassReference)
            {
                IClassReference cr = (IClassReference)obj;
                result = Attributes.AssemblyPath.Value.CompareTo(cr.AssemblyPath);
                if (result == 0)
                {
                    result = Attributes.ClassName.Value.CompareTo(cr.ClassName);
                    if (result == 0)
                    {
                        result = Attributes.Parameter.Value.CompareTo(cr.Parameter);
                    }
                }
            }
            return result;
        }
        
        /// <summary>
        /// Equal to any IClassReference whose three strings compare equal, including other element
        /// classes.
        /// </summary>
        public override bool Equals(object obj)
        {
            return CompareTo(obj) == 0;
        }
        
        public override int GetHashCode()
        {
            // XOR of the three hashes, consistent with Equals when the strings match exactly.
            return Attributes.ClassName.Value.GetHashCode()
                ^ Attributes.AssemblyPath.Value.GetHashCode()
                ^ Attributes.Parameter.Value.GetHashCode();
        }
    }

    // ***************** Type definition of Type EnumValueType *****************

    public class EnumValueTypeAttributeList : XmlLib.AttributeList
    {
        public EnumValueTypeAttributeList(XmlLib.ElementBase parent) : base(parent)
        {
            // Id is an XmlAttribId with schema xs:ID, Name uses LanguageDependentString_t, and
            // Value is an integer attribute typed xs:int.
            _attrId = new XmlLib.XmlAttribId(parent, "Id", "", XmlLib.XmlElementUsage.xuRequired, "xs:ID");
            _attrName = new XmlLib.XmlAttribString(parent, "Name", "", XmlLib.XmlElementUsage.xuRequired, "LanguageDependentString_t");
            _attrValue = new XmlLib.XmlAttribInteger(parent, "Value", "", XmlLib.XmlElementUsage.xuRequired, "xs:int");
            // IsDefaultValue and IsValidValue are marked prohibited yet carry defaults, "false"
            // and "true" respectively.
            _attrIsDefaultValue = new XmlLib.XmlAttribBoolean(parent, "IsDefaultValue", "false", XmlLib.XmlElementUsage.xuOptionalWithDefaultValue, "xs:boolean");
            _attrIsValidValue = new XmlLib.XmlAttribBoolean(parent, "IsValidValue", "true", XmlLib.XmlElementUsage.xuOptionalWithDefaultValue, "xs:boolean");
            // Capacity 5 matches the five attributes, added in declaration order.
            ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(5);
            ListOfAttributes.Add(_attrId);
            ListOfAttributes.Add(_attrName);
            ListOfAttributes.Add(_attrValue);
            ListOfAttributes.Add(_attrIsDefaultValue);
            ListOfAttributes.Add(_attrIsValidValue);
        }

        public XmlLib.XmlAttribId Id
        {
            get { return _attrId; }
            // The setter does not update ListOfAttributes.
            set { _attrId = value; }
        }
        public XmlLib.XmlAttribString Name
        {
            get { return _attrName; }
            set { _attrName = value; }
        }
        public XmlLib.XmlAttribInteger Value
        {
            get { return _attrValue; }
            set { _attrValue = value; }
        }
        public XmlLib.XmlAttribBoolean IsDefaultValue
        {
            get { return _attrIsDefaultValue; }
            set { _attrIsDefaultValue = value; }
        }
        public XmlLib.XmlAttribBoolean IsValidValue
        {
            get { return _attrIsValidValue; }
            set { _attrIsValidValue = value; }
        }

        private XmlLib.XmlAttribId _attrId;
        private XmlLib.XmlAttribString _attrName;
        private XmlLib.XmlAttribInteger _attrValue;
        private XmlLib.XmlAttribBoolean _attrIsDefaultValue;
        private XmlLib.XmlAttribBoolean _attrIsValidValue;
    }

    /// <summary>
    /// Type definition of Type EnumValueType
    /// </summary>
    public class EnumValueType : CustomElementBase, IEnumValue
    {
        /// <summary>
        /// Fixed element name EnumValue, with no value attribute built here.
        /// </summary>
        public EnumValueType() : base("", "EnumValue", "", ClassNameEnumeration.EnumValueType)
        {
            _attributeList = new EnumValueTypeAttributeList(this);
        }

        public EnumValueType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.EnumValueType)
        {
            _attributeList = new EnumValueTypeAttributeList(this);
            // Unlike the class-reference elements, the text value gets an empty schema type
            // string.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "");
        }

        /// <summary>
        /// This public Value is the element's string text. The integer Value attribute is exposed
        /// separately through IEnumValue.Value.
        /// </summary>
        public XmlLib.XmlAttribString Value
        {
            get { return (XmlAttribString)_value; }
        }
        public EnumValueTypeAttributeList Attributes
        {
            get { return (EnumValueTypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }

        public string Id
        {
            // Returns the text held by the xs:ID attribute.
            get { return Attributes.Id.Value; }
        }

        public string Name
        {
            get { return Attributes.Name.Value; }
        }

        public bool IsDefaultValue
        {
            // Returns the boolean from the attribute whose default is "false".
            get { return Attributes.IsDefaultValue.Value; }
        }

        public bool IsValidValue
        {
            // Returns the boolean from the attribute whose default is "true".
            get { return Attributes.IsValidValue.Value; }
        }

        /// <summary>
        /// Explicit implementation avoids a clash with the public string Value, and reads the
        /// integer Value attribute instead.
        /// </summary>
        int IEnumValue.Value
        {
            get { return Attributes.Value.Value; }
        }
    }

    // ***************** Type definition of Type FunctionCheckType *****************

    public class FunctionCheckTypeAttributeList : XmlLib.AttributeList
    {
        public FunctionCheckTypeAttributeList(XmlLib.ElementBase parent) : base(parent)
        {
            // Same attribute layout as the other class-reference attribute lists: two required
            // strings and an optional xs:string.
            _attrClassName = new XmlLib.XmlAttribString(parent, "ClassName", "", XmlLib.XmlElementUsage.xuRequired, "");
            _attrAssemblyPath = new XmlLib.XmlAttribString(parent, "AssemblyPath", "", XmlLib.XmlElementUsage.xuRequired, "");
            _attrParameter = new XmlLib.XmlAttribString(parent, "Parameter", "", XmlLib.XmlElementUsage.xuOptional, "xs:string");
            // Capacity 3, and add order fixes ListOfAttributes order.
            ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(3);
            ListOfAttributes.Add(_attrClassName);
            ListOfAttributes.Add(_attrAssemblyPath);
            ListOfAttributes.Add(_attrParameter);
        }

        public XmlLib.XmlAttribString ClassName
        {
            get { return _attrClassName; }
            // The setter changes only the field, not ListOfAttributes.
            set { _attrClassName = value; }
        }
        public XmlLib.XmlAttribString AssemblyPath
        {
            get { return _attrAssemblyPath; }
            set { _attrAssemblyPath = value; }
        }
        public XmlLib.XmlAttribString Parameter
        {
            get { return _attrParameter; }
            set { _attrParameter = value; }
        }

        private XmlLib.XmlAttribString _attrClassName;
        private XmlLib.XmlAttribString _attrAssemblyPath;
        private XmlLib.XmlAttribString _attrParameter;
    }

    /// <summary>
    /// Type definition of Type FunctionCheckType
    /// </summary>
    public class FunctionCheckType : CustomElementBase, IClassReference, System.IComparable
    {
        /// <summary>
        /// Fixed element name FunctionCheck, with no value attribute built here.
        /// </summary>
        public FunctionCheckType() : base("", "FunctionCheck", "", ClassNameEnumeration.FunctionCheckType)
        {
            _attributeList = new FunctionCheckTypeAttributeList(this);
        }

        public FunctionCheckType(XmlLib.ListElementInfos elementInfos) : base(elementInfos, ClassNameEnumeration.FunctionCheckType)
        {
            _attributeList = new FunctionCheckTypeAttributeList(this);
            // Builds the ClassReference_t text value from the list info's default and usage.
            _value = new XmlAttribString(this, "value", elementInfos.DefaultValue, elementInfos.XmlElementUsage, "ClassReference_t");
        }

        public XmlLib.XmlAttribString Value
        {
            get { return (XmlAttribString)_value; }
        }
        public FunctionCheckTypeAttributeList Attributes
        {
            // The cast matches the attribute list type both constructors create.
            get { return (FunctionCheckTypeAttributeList)_attributeList; }
            set { _attributeList = value; }
        }

        string IClassReference.ClassName
        {
            get { return Attributes.ClassName.Value; }
        }
        public string AssemblyPath
        {
            get { return Attributes.AssemblyPath.Value; }
        }
        public string Parameter
        {
            get { return Attributes.Parameter.Value; }
        }

        /// <summary>
        /// Compares AssemblyPath first, then ClassName, then Parameter. A non-IClassReference
        /// argument, including null, returns -1.
        /// </summary>
        public int CompareTo(object obj)
        {
            int result = -1;
            if (obj is IClassReference)
            {
                IClassReference cr = (IClassReference)obj;
                result = Attributes.AssemblyPath.Value.CompareTo(cr.AssemblyPath);
                if (result == 0)
                {
                    result = Attributes.ClassName.Value.CompareTo(cr.ClassName);
                    if (result == 0)
                    {
                        result = Attributes.Parameter.Value.CompareTo(cr.Parameter);
                    }
                }
            }
            return result;
        }
        
        public override bool Equals(object obj)
        {
            // Equal whenever CompareTo gives 0, even against a DynamicParameterItemType or
            // EnumValueDynamicType with the same strings.
            return CompareTo(obj) == 0;
        }
        
        public override int GetHashCode()
        {
            // Hash combines the same three strings that CompareTo uses.
            return Attributes.ClassName.Value.GetHashCode()
                ^ Attributes.AssemblyPath.Value.GetHashCode()
                ^ Attributes.Parameter.Value.GetHashCode();
        }
    }

    /// <summary>
    /// Wraps the FunctionElementType enumeration as a varchar XML attribute, converting through the
    /// FunctionElementTypeString table.
    /// </summary>
    public class XmlAttribFunctionElementTypeEnum : XmlAttribBase
    {
        public enum FunctionElementTypeEnumeration
        {
            Other,
            Sensor,
            Button,
            Light
        }

        public XmlAttribFunctionElementTypeEnum(XmlLib.ElementBase parent, string sName, string sDefaultValue, 
            XmlLib.XmlElementUsage tUsage, string sSchemaTypeString) : base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
        {
            // An empty default leaves both fields at the enum's zero value, Other. Otherwise the
            // default text is parsed and also becomes the current value.
            if (sDefaultValue != "")
            {
                _eFunctionElementTypeDefault = ConvertToEnum(sDefaultValue);
                _eFunctionElementType = _eFunctionElementTypeDefault;
            }
            SetIsEnum();
        }

        /// <summary>
        /// Text that matches no table entry becomes Other.
        /// </summary>
        protected override void ConvertToValue(string value)
        {
            _eFunctionElementType = ConvertToEnum(value);
        }

        protected override string ConvertValueToString()
        {
            return ConvertToString(_eFunctionElementType);
        }

        protected override string ConvertDefaultValueToString()
        {
            return ConvertToString(_eFunctionElementTypeDefault);
        }

        public FunctionElementTypeEnumeration Value
        {
            get { return _eFunctionElementType; }
            // ValueGetsValue runs before the new value is stored.
            set { ValueGetsValue(); _eFunctionElementType = value; }
        }

        public FunctionElementTypeEnumeration DefaultValue
        {
            get { return _eFunctionElementTypeDefault; }
        }

        public override string[] GetEnumeration()
        {
            // Returns the shared table instance that both conversion helpers read.
            return FunctionElementTypeString;
        }

        /// <summary>
        /// Order Other, Sensor, Button must match the enum's integer values 0, 1 and 2.
        /// </summary>
        private readonly string[] FunctionElementTypeString = {
			"Other",
			"Sensor",
			"Button",
			"Light"
		};

        private string ConvertToString(FunctionElementTypeEnumeration e)
        {
            // Indexes the table by the enum's integer, so only 0 through 2 are inside it.
            return FunctionElementTypeString[(int) e];
        }

        private FunctionElementTypeEnumeration ConvertToEnum(string s)
        {
            // Case-sensitive exact match: "Sensor" matches at i = 1 and yields Sensor, while
            // "sensor" falls through to Other.
            for (int i = 0; i < FunctionElementTypeString.GetLength(0); i++)
            {
                if (s == FunctionElementTypeString[i])
                {
                    return (FunctionElementTypeEnumeration)i;
                }
            }

            // Fallback for unknown or empty text.
            return FunctionElementTypeEnumeration.Other;
        }

        /// <summary>
        /// Current value, changed by ConvertToValue or the Value setter.
        /// </summary>
        private FunctionElementTypeEnumeration _eFunctionElementType;
        private readonly FunctionElementTypeEnumeration _eFunctionElementTypeDefault;
    }

    // ***************** Type definition of Type FunctionParameterType *****************

    public class FunctionParameterTypeAttributeList : XmlLib.AttributeList
    {
        public FunctionParameterTypeAttributeList(XmlLib.ElementBase parent) : base(parent)
        {
            // Id and Name are set up as in EnumValueType.
            _attrId = new XmlLib.XmlAttribId(parent, "Id", "", XmlLib.XmlElementUsage.xuRequired, "xs:ID");
            _attrName = new XmlLib.XmlAttribString(parent, "Name", "", XmlLib.XmlElementUsage.xuRequired, "LanguageDependentString_t");
            // ParameterTypeIdRef is required, while MaxParameterIdRef and MinParameterIdRef are
            // optional. All three are plain string attributes tagged IDREF_t.
            _attrParameterTypeIdRef = new XmlLib.XmlAttribString(parent, "ParameterTypeIdRef", "", XmlLib.XmlElementUsage.xuRequired, "IDREF_t");
            _attrMaxParameterIdRef = new XmlLib.XmlAttribString(parent, "MaxParameterIdRef", "", XmlLib.XmlElementUsage.xuOptional, "IDREF_t");
            _attrMinParameterIdRef = new XmlLib.XmlAttribString(parent, "MinParameterIdRef", "", XmlLib.XmlElementUsage.xuOptional, "IDREF_t");
            // Prohibited attribute that carries the default "false".
            _attrDeviceValueOverwrites = new XmlLib.XmlAttribBoolean(parent, "DeviceValueOverwrites", "false", XmlLib.XmlElementUsage.xuOptionalWithDefaultValue, "xs:boolean");
            // Capacity 6 matches the six attributes, added in the same order they were created.
            ListOfAttributes = new System.Collections.Generic.List<XmlAttribBase>(6);
            ListOfAttributes.Add(_attrId);
            ListOfAttributes.Add(_attrName);
            ListOfAttributes.Add(_attrParameterTypeIdRef);
            ListOfAttributes.Add(_attrMaxParameterIdRef);
            ListOfAttributes.Add(_attrMinParameterIdRef);
            ListOfAttributes.Add(_attrDeviceValueOverwrites);
        }

        public XmlLib.XmlAttribId Id
        {
            get { return _attrId; }
            set { _attrId = value; }
        }
        public XmlLib.XmlAttribString Name
        {
            get { return _attrName; }
            set { _attrName = value; }
        }
        public XmlLib.XmlAttribString ParameterTypeIdRef
        {
            get { return _attrParameterTypeIdRef; }
            // Replacing the attribute here leaves ListOfAttributes holding the constructor's
            // instance.
            set { _attrParameterTypeIdRef = value; }
        }
        public XmlLib.XmlAttribString MaxParameterIdRef
        {
            get { return _attrMaxParameterIdRef; }
            set { _attrMaxParameterIdRef = value; }
        }
        public XmlLib.XmlAttribString MinParameterIdRef
        {
            get { return _attrMinParameterIdRef; }
            set { _attrMinParameterIdRef = value; }
        }
        public XmlLib.XmlAttribBoolean DeviceValueOverwrites
        {
            get { return _attrDeviceValueOverwrites; }
            set { _attrDeviceValueOverwrites = value; }
        }

        private XmlLib.XmlAttribId _attrId;
        private XmlLib.XmlAttribString _attrName;
        private XmlLib.XmlAttribString _attrParameterTypeIdRef;
        private XmlLib.XmlAttribString _attrMaxParameterIdRef;
        private XmlLib.XmlAttribString _attrMinParameterIdRef;
        private XmlLib.XmlAttribBoolean _attrDeviceValueOverwrites;
    }
}
