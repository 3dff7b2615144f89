/*
 * Gives integer limits for a parameter by reading the minimum and maximum straight from its
 * parameter type definition, and passes fallback limits and a default to the shared numeric base.
 */
using System;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.MinMaxCalculations
{
    public class DefaultIntMinMaxCalculation : BaseNumericMinMaxCalculation<int>
    {
        /// <summary>
        /// With no arguments, the fallback range is 0 to Int32.MaxValue and the default is 1.
        /// </summary>
        public DefaultIntMinMaxCalculation()
            : this(0, Int32.MaxValue, 1)
        {
        }

        public DefaultIntMinMaxCalculation(int fallbackMin, int fallbackMax, int defaultValue)
            : base(fallbackMin, fallbackMax, defaultValue)
        {
        }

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
