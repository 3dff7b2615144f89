/*
 * Computes the minimum, maximum and default of a numeric parameter and checks values against fixed
 * bounds. A minimum or maximum comes from another attribute that the parameter template names, or
 * else from the parameter type through the abstract getters, and is then combined with the
 * constructor's fallback. The default comes from the type's default text, or else from the
 * computed minimum. IsValueValid checks only against the fallback range.
 */
using System;
using DaliControl.Core.Attributes;
using DaliControl.Core.Expressions;
using DaliControl.Core.Util;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.MinMaxCalculations
{
    /// <summary>
    /// T must be comparable and must be a target of Convert.ChangeType, as int is in the derived
    /// classes.
    /// </summary>
    public abstract class BaseNumericMinMaxCalculation<T> : ExpressionBase, IMinMaxCalculation
        where T : IComparable
    {
        #region fields
        /// <summary>
        /// Fallback minimum value.
        /// Never return <see cref="MinValue"/> invalid
        /// if it is void.
        /// </summary>
        private T fallbackMin;

        /// <summary>
        /// Fallback maximum value.
        /// Never return <see cref="MaxValue"/> invalid
        /// if it is void.
        /// </summary>
        private T fallbackMax;

        /// <summary>
        /// Fallback default value.
        /// Never return <see cref="DefaultValue"/> invalid
        /// if it is void.
        /// </summary>
        private T fallbackDefaultValue;
        #endregion

        #region abstract methods

        /// <summary>
        /// Extracts the minimum value out of a parameter type definition.
        /// </summary>
        /// <param name="parameterTypeDefinition"></param>
        /// <returns>The found minimum or null.</returns>
        protected abstract T GetMinValueFromParameterType(IParameterTypeDefinition parameterTypeDefinition);

        /// <summary>
        /// Extracts the maximum value out of a parameter type definition.
        /// </summary>
        /// <param name="parameterTypeDefinition"></param>
        /// <returns>The found maximum or null.</returns>
        protected abstract T GetMaxValueFromParameterType(IParameterTypeDefinition parameterTypeDefinition);
        #endregion

        #region ctor
        /// <summary>
        /// The fallback bounds are used by MinValue, MaxValue and IsValueValid.
        /// </summary>
        protected BaseNumericMinMaxCalculation(T fallbackMin, T fallbackMax, T fallbackDefaultValue)
        {
            this.fallbackMin = fallbackMin;
            this.fallbackMax = fallbackMax;
            this.fallbackDefaultValue = fallbackDefaultValue;
        }
        #endregion

        #region public methods

        /// <summary>
        /// Looks for a minimum parameter and uses its value as
        /// result.<para>
        /// If no minimum paraemter is found, this function looks for the
        /// "minimum" restriction in the <see cref="ParameterTypeDefinition"/>
        /// and use it as result.</para><para>
        /// If both are not available, or are not valid, the <see cref="fallbackMin"/>
        /// is used to decide which value is returned.</para>
        /// </summary>
        /// <param name="attributed"></param>
        /// <param name="param"></param>
        /// <returns>The given parameter or <see cref="fallbackMin"/>.</returns>
        public virtual object MinValue(IAttributed attributed, IAttribute param)
        {
            T fromAttribute;
            // get the attribute
            if (param.ParameterTemplate.MinParameter != null)
            {
                var attrib = attributed.GetAttributes().GetAttributeByParameterTemplate(param.ParameterTemplate.MinParameter);
                // get the value
                var x = attributed.GetAttributeValue(attrib);
                // When the referenced minimum attribute has no value, the method returns null
                // rather than a fallback, so the result may be null.
                if (Object.ReferenceEquals(x, null))
                    return null;
                // Convert.ChangeType throws if the value cannot be converted to T, for example a
                // non-numeric string.
                fromAttribute = (T)Convert.ChangeType(x, typeof(T));
            }
            else
            {
                // read the minValue from type
                fromAttribute = GetMinValueFromParameterType(param.ParameterTemplate.ParameterType);
            }
            // The found value is combined with fallbackMin through NumericsHelper<T>.Max, so the
            // fallback is applied even when a template value exists.
            return NumericsHelper<T>.Max(fallbackMin, fromAttribute);
        }

        /// <summary>
        /// Looks for a maximum parameter and uses its value as
        /// result.<para>
        /// If no maximum paraemter is found, this function looks for the
        /// "maximum" restriction in the <see cref="ParameterTypeDefinition"/>
        /// and use it as result.</para><para>
        /// If both are not available, or are not valid, the <see cref="fallbackMax"/>
        /// is used to decide which value is returned.</para>
        /// </summary>
        /// <param name="attributed"></param>
        /// <param name="param"></param>
        /// <returns>The given parameter or <see cref="fallbackMax"/>.</returns>
        public virtual object MaxValue(IAttributed attributed, IAttribute param)
        {
            // Mirrors MinValue. A missing maximum attribute value gives null; otherwise the value
            // is combined with fallbackMax through NumericsHelper<T>.Min.
            T fromAttribute;
            // get the attribute
            if (param.ParameterTemplate.MaxParameter != null)
            {
                var attrib = attributed.GetAttributes().GetAttributeByParameterTemplate(param.ParameterTemplate.MaxParameter);
                // get the value
                var x = attributed.GetAttributeValue(attrib);
                if (Object.ReferenceEquals(x, null))
                    return null;
                fromAttribute = (T)Convert.ChangeType(x, typeof(T));
            }
            else
            {
                // read the maxValue from type
                fromAttribute = GetMaxValueFromParameterType(param.ParameterTemplate.ParameterType);
            }
            return NumericsHelper<T>.Min(fallbackMax, fromAttribute);
        }

        public virtual object DefaultValue(IAttributed attributed, IAttribute param)
        {
            T fromAttribute;
            // get the default value
            if (!String.IsNullOrEmpty(param.ParameterTemplate.ParameterType.DefaultValue))
            {
                // Convert.ChangeType parses the default text using the current culture.
                fromAttribute = (T)Convert.ChangeType(param.ParameterTemplate.ParameterType.DefaultValue, typeof(T));
            }
            else
            {
                // Without a default text, the default is the computed minimum, so it follows
                // MinValue's attribute or type lookup; a null minimum gives fallbackDefaultValue.
                var min = MinValue(attributed, param);
                fromAttribute = Object.ReferenceEquals(min, null) ? fallbackDefaultValue : (T)min;
            }
            return fromAttribute;
        }

        public virtual bool IsValueValid(object value)
        {
             T castedValue = (T)Convert.ChangeType(value, typeof(T));
            // Both ends of the range are inclusive; with bounds 1 and 255, the values 1 and 255
            // pass while 0 and 256 fail.
            return ((castedValue.CompareTo(this.fallbackMin)>=0)&&(!(castedValue.CompareTo(this.fallbackMax)>0)));
        }
        #endregion

    }
}
