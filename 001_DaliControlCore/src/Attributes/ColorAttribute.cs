/*
 * Colour attribute whose values are Color structs, stored as text of four space-separated
 * invariant integers in R G B A order. Reading text back requires exactly four parts, each 0 to
 * 255, and anything else raises ArgumentException. There are no limits, so Constrain passes values
 * through unchanged. The default is parsed from the template text, or is all-zero when the
 * template gives none.
 */
using System;
using System.Globalization;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Attributes
{
    [System.Diagnostics.DebuggerStepThrough]
    public class ColorAttribute : BaseAttribute
    {
        public ColorAttribute(ITemplateParameter paramTempl)
            : base(paramTempl)
        {
        }

        public override bool IsValidValue(IAttributed attributed, object value)
        {
            return value is Color;
        }

        public override string SerializeValueToString(IAttributed attributed, object value)
        {
            if (IsValidValue(attributed, value) == false)
                throw new ArgumentException("Invalid values for this type of attribute cannot be serialized", "value");
            Color inputValue = (Color)value;
            // Invariant formatting keeps the digits culture-independent; e.g. R=255, G=128, B=0,
            // A=255 becomes "255 128 0 255".
            return String.Format("{0} {1} {2} {3}",
                inputValue.R.ToString(NumberFormatInfo.InvariantInfo),
                inputValue.G.ToString(NumberFormatInfo.InvariantInfo),
                inputValue.B.ToString(NumberFormatInfo.InvariantInfo),
                inputValue.A.ToString(NumberFormatInfo.InvariantInfo));

        }

        public override object DeserializeValueFromString(IAttributed attributed, string s)
        {
            // Splits on single spaces only, so "255  0 0 255" with a double space yields five
            // parts, one of them empty, and is rejected.
            string[] parts = s.Split(' ');

            // NumberStyles.Integer allows a sign and surrounding whitespace, so "-1" parses here
            // and is then rejected by the range check.
            if (parts.Length == 4 &&
                int.TryParse(parts[0], NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out int outR) &&
                int.TryParse(parts[1], NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out int outG) &&
                int.TryParse(parts[2], NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out int outB) &&
                int.TryParse(parts[3], NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out int outA))
            {
                // The range check must come before the byte casts, since an unchecked cast would
                // turn 256 into 0 instead of failing.
                if (outR >= 0 && outR <= 255 &&
                    outG >= 0 && outG <= 255 &&
                    outB >= 0 && outB <= 255 &&
                    outA >= 0 && outA <= 255)
                {
                    return new Color((byte)outR, (byte)outG, (byte)outB, (byte)outA);
                }
            }
            // Reached for a wrong part count, an unparsable part or an out-of-range component.
            throw new ArgumentException("Could not deserialize ColorAttribute value from string", "s");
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
            return value;
        }

        public override object GetDefaultValue(IAttributed attributed)
        {
            if (!String.IsNullOrEmpty(ParameterTemplate.ParameterType.DefaultValue))
                return Color.Parse(ParameterTemplate.ParameterType.DefaultValue, NumberFormatInfo.InvariantInfo);
            else
                return new Color(0,0,0,0);
        }

        public override AttributeDataType DataType
        {
            get { return AttributeDataType.Color; }
        }

        public override bool SupportsMinMax
        {
            get { return false; }
        }
    }
}
