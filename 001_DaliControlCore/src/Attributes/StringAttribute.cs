/*
 * Implements a text setting whose value is any string, kept as is. Serializing and deserializing
 * pass the text through unchanged, no range applies, and the default comes from the parameter
 * template.
 */
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Attributes
{
    /// <summary>
    /// Eine Simple nicht-numerische Attribute die wie alle Attribute an das
    /// IAttributeAccess Interface bindet ist.
    /// </summary>
    [System.Diagnostics.DebuggerStepThrough]
    public class StringAttribute : BaseAttribute
    {
        #region Constructors

        public StringAttribute(ITemplateParameter paramTempl)
            : base(paramTempl)
        {
        }

        #endregion

        public override bool IsValidValue(IAttributed attributed, object value)
        {
            // Null fails this test because the is operator is false for null, so a null value
            // cannot be serialized and throws ArgumentException there.
            return value is string;
        }

        public override string SerializeValueToString(IAttributed attributed, object value)
        {
            if (!IsValidValue(attributed, value)) throw new System.ArgumentException("Invalid values for this type of attribute cannot be serialized", "value");

            return (string)value;
        }

        public override object DeserializeValueFromString(IAttributed attributed, string s)
        {
            // Any text, including empty, deserializes to itself, so round-tripping a string
            // returns the same string.
            return s;
        }

        public override object GetMinValue(IAttributed attributed)
        {
            // Null here, and in GetMaxValue, goes with SupportsMinMax being false: strings have no
            // bounds.
            return null;
        }

        public override object GetMaxValue(IAttributed attributed)
        {
            return null;
        }

        public override object Constrain(IAttributed attributed, object value)
        {
            return value;
        }

        public override object GetDefaultValue(IAttributed attributed)
        {
            // An empty or null template default falls back to the empty string, so this never
            // returns null.
            if (!string.IsNullOrEmpty(ParameterTemplate.ParameterType.DefaultValue))
            {
                return ParameterTemplate.ParameterType.DefaultValue;
            }

            return string.Empty;
        }

        public override AttributeDataType DataType
        {
            get
            {
                return AttributeDataType.String;
            }
        }

        public override bool SupportsMinMax
        {
            get
            {
                return false;
            }
        }

    }
}
