/*
 * Supplies integer bounds for parameters whose range starts at 1. The type limits are read from
 * MinIntegerValue and MaxIntegerValue, and the parameterless constructor uses 1 to 255 with a
 * fallback default of 1.
 */
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.MinMaxCalculations
{
    /// <summary>
    /// Adjusts the standard behaviour of <see cref="BaseNumericMinMaxCalculation{T}"/>.<para>
    /// The default value is always 1.</para><para>
    /// The fallbackMax is initialized with 255 as default.</para>
    /// </summary>
    public class ByteFromOneMinMaxCalculation : BaseNumericMinMaxCalculation<int>
    {
        #region ctor
        /// <summary>
        /// With these bounds IsValueValid accepts 1 through 255, so 0 fails.
        /// </summary>
        public ByteFromOneMinMaxCalculation() : base(1, 255, 1) { }
        /// <summary>
        /// Lets a caller choose other fallback bounds.
        /// </summary>
        public ByteFromOneMinMaxCalculation(int fallbackMin, int fallbackMax, int defaultValue) : base(fallbackMin, fallbackMax, defaultValue) { }
        #endregion

        protected override int GetMaxValueFromParameterType(IParameterTypeDefinition parameterTypeDefinition)
        {
            return parameterTypeDefinition.MaxIntegerValue;
        }

        protected override int GetMinValueFromParameterType(IParameterTypeDefinition parameterTypeDefinition)
        {
            return parameterTypeDefinition.MinIntegerValue;
        }
    }
}
