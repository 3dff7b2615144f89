/*
 * Enumeration-typed XML attribute that stores one of seven type names as a TypeEnumeration value
 * and converts it to and from text. The framework reads text through ConvertToValue and writes
 * through ConvertValueToString and ConvertDefaultValueToString, while code uses the Value and
 * DefaultValue properties.
 */
using XmlLib;

namespace XmlLibraryMappingFunctions
{
    /// <summary>
    /// Class for Enumeration Attribute type
    /// </summary>
    public class XmlAttribTypeEnum : XmlAttribBase
    {

        /// <summary>
        /// Index i must name member i of TypeEnumeration, because both conversions map by position;
        /// reordering either one breaks round trips.
        /// </summary>
        private readonly string[] TypeString = 
        {
			"Enum",
            "Boolean",
            "Integer",
            "Double",
            "String",
            "Color",
            "Time"
        };

        public override string[] GetEnumeration()
        {
            return TypeString;
        }


        public enum TypeEnumeration
        {
            Enum,
            Boolean,
            Integer,
            Double,
            String,
            Color,
            Time
        }

        private TypeEnumeration _eType;

        private readonly TypeEnumeration _eTypeDefault;

        public XmlAttribTypeEnum(ElementBase parent, string sName, string sDefaultValue, XmlElementUsage tUsage, string sSchemaTypeString)
            : base(parent, sName, sDefaultValue, XmlType.xtEnumeration, tUsage, sSchemaTypeString)
        {

            // With an empty default both fields keep zero, which is TypeEnumeration.Enum, so the
            // default is written as "Enum".
            if (sDefaultValue != "")
            {
                _eTypeDefault = ConvertToEnum(sDefaultValue);
                _eType = _eTypeDefault;
            }

            this.SetIsEnum();
        }

        private string ConvertToString(TypeEnumeration e)
        {
            return TypeString[ (int)e];
        }

        /// <summary>
        /// Exact, case-sensitive match by position: "Double" is at index 3 and yields
        /// TypeEnumeration.Double, while unknown text such as "double" falls back to Enum.
        /// </summary>
        private TypeEnumeration ConvertToEnum(string s)
        {
            for (int i = 0; i < TypeString.GetLength(0); i++)
            {
                if (s == TypeString[i])
                {
                    return (TypeEnumeration)i;
                }
            }
            return TypeEnumeration.Enum;
        }

        protected override void ConvertToValue(string value)
        {
            _eType = ConvertToEnum(value);
        }

        protected override string ConvertValueToString()
        {
            return ConvertToString(_eType);
        }

        protected override string ConvertDefaultValueToString()
        {
            return ConvertToString(_eTypeDefault);
        }

        public TypeEnumeration Value
        {
            get { return _eType; }
            set
            {
                ValueGetsValue();
                _eType = value; 
            }
        }

        public TypeEnumeration DefaultValue
        {
            get
            {
                return _eTypeDefault;
            }
        }
    }
}
