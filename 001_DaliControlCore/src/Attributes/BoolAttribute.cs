/*
 * Yes/no attribute that accepts only boxed bool values and converts them to and from the text used
 * by bool.ToString and bool.TryParse. It has no limits, so Constrain passes values through
 * unchanged.
 */
using System;
using System.Linq;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Attributes
{
    [System.Diagnostics.DebuggerStepThrough]
    public class BoolAttribute : BaseAttribute
    {
        public BoolAttribute(ITemplateParameter parameterTemplate)
            : base(parameterTemplate)
        {
        }


        public override bool IsValidValue(IAttributed attributed, object value)
        {
            return value is bool;
        }

        public override string SerializeValueToString(IAttributed attributed, object value)
        {
            if (!IsValidValue(attributed, value))
                throw new ArgumentException("Invalid values for this type of attribute cannot be serialized",
                    "value");
            // Produces "True" or "False".
            return ((bool)value).ToString();
        }

        public override object DeserializeValueFromString(IAttributed attributed, string s)
        {
            bool bRes;
            // TryParse ignores case and surrounding whitespace, so "true" and " FALSE " are
            // accepted; anything else, including null, ends in ArgumentException.
            if (!bool.TryParse(s, out bRes))
                throw new ArgumentException("Could not deserialize BoolAttribute value from string", "s");
            return bRes;
        }



        public override object GetMinValue(IAttributed attributed)
        {
            return null;
        }

        public override object GetMaxValue(IAttributed attributed)
        {
            return null;
        }

        public override object Constrain(IAttributed attributed, object value)
        {
            // No checking happens here; even a non-bool value is returned as given.
            return value;
        }

        public override object GetDefaultValue(IAttributed attributed)
        {
            // Convert.ToBoolean parses the text like bool.Parse, so a template default other than
            // true or false throws FormatException instead of falling back; a null or empty
            // default gives false.
            if (!String.IsNullOrEmpty(ParameterTemplate.ParameterType.DefaultValue))
                return Convert.ToBoolean(ParameterTemplate.ParameterType.DefaultValue);
            else
                return false;
        }

        public override AttributeDataType DataType
        {
            get { return AttributeDataType.Bool; }
        }

        public override bool SupportsMinMax
        {
            get { return false; }
        }
    }
}
