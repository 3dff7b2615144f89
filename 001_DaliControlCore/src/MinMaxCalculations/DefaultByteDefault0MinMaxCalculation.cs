/*
 * Supplies integer bounds for parameters whose range starts at 0. The type limits are read from
 * MinIntegerValue and MaxIntegerValue, and the parameterless constructor uses 0 to 255 with a
 * fallback default of 0.
 */
using XmlLibraryMappingFunctions;
namespace DaliControl.Core.MinMaxCalculations
{
    /// <summary>
    /// Adjusts the standard behaviour of <see cref="BaseNumericMinMaxCalculation{T}"/>.<para>
    /// The default value is always 0.</para><para>
    /// The fallbackMax is initialized with 255 as default.</para>
    /// </summary>
    public class DefaultByteDefault0MinMaxCalculation : BaseNumericMinMaxCalculation<int>
    {
        #region ctor
        /// <summary>
        /// With these bounds IsValueValid accepts 0 through 255, so 256 fails.
        /// </summary>
        public DefaultByteDefault0MinMaxCalculation() : base(0, 255, 0) { }
        /// <summary>
        /// Lets a caller choose other fallback bounds.
        /// </summary>
        public DefaultByteDefault0MinMaxCalculation(int fallbackMin, int fallbackMax, int defaultValue) : base(fallbackMin, fallbackMax, defaultValue) { }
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
