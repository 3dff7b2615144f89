/*
 * Gives floating-point limits for a parameter by reading the minimum and maximum straight from its
 * parameter type definition, and passes fallback limits and a default to the shared numeric base.
 */
using System;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.MinMaxCalculations
{
    public class DefaultDoubleMinMaxCalculation : BaseNumericMinMaxCalculation<double>
    {
        /// <summary>
        /// With no arguments, the fallback range is 0 to Double.MaxValue and the default is 1.
        /// </summary>
        public DefaultDoubleMinMaxCalculation()
            : this(0, Double.MaxValue, 1)
        {
        }

        public DefaultDoubleMinMaxCalculation(double fallbackMin, double fallbackMax, double defaultValue)
            : base(fallbackMin, fallbackMax, defaultValue)
        {
        }

        protected override double GetMaxValueFromParameterType(IParameterTypeDefinition parameterTypeDefinition)
        {
            return parameterTypeDefinition.MaxDoubleValue;
        }

        protected override double GetMinValueFromParameterType(IParameterTypeDefinition parameterTypeDefinition)
        {
            return parameterTypeDefinition.MinDoubleValue;
        }
   }
}
