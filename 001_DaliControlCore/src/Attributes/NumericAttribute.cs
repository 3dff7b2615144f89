/*
 * Whole and decimal attribute values kept within limits. The limits come from a min/max
 * calculation class named by the parameter template, created anew on each call, with a built-in
 * calculation per type when the template names none. Constrain clamps a value into those limits,
 * and GetDefaultValue asks the same calculation first. The MinValue and MaxValue properties give
 * the numeric type's own limits from NumericLimitsHelper, which IsValidValue checks against, so
 * validity and clamping use separate bounds. Values are written and parsed with the invariant
 * culture, so stored text reads the same on any machine.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using DaliControl.Core.Expressions;
using DaliControl.Core.Util;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Attributes
{
    [DebuggerStepThrough]
    public abstract class NumericAttribute<T> : BaseAttribute where T : struct, IComparable
    {
        protected NumericAttribute(ITemplateParameter paramTempl)
            : base(paramTempl)
        {
        }

        /// <summary>
        /// Order of choice: a named calculation's default, then the template's default text
        /// converted to T with the invariant culture, then the value of GetMinValue.
        /// </summary>
        public override object GetDefaultValue(IAttributed attributed)
        {
            var calculation = (DaliControl.Core.MinMaxCalculations.IMinMaxCalculation) ClassReferenceCreator.CreateClass(this.ParameterTemplate.MinMaxCalculation);
            if (calculation != null)
            {
                return calculation.DefaultValue(attributed, this);
            }
            if (!string.IsNullOrEmpty(this.ParameterTemplate.ParameterType.DefaultValue))
            {
                return Convert.ChangeType(this.ParameterTemplate.ParameterType.DefaultValue, typeof(T), NumberFormatInfo.InvariantInfo);
            }
            return this.GetMinValue(attributed);
        }

        /// <summary>
        /// Gets the smallest value that the numerical type can contain.
        /// </summary>
        public virtual T MinValue
        {
            get { return NumericLimitsHelper<T>.MinValue; }
        }

        /// <summary>
        /// Gets the largest value that the numerical type can contain.
        /// </summary>
        public virtual T MaxValue
        {
            get { return NumericLimitsHelper<T>.MaxValue; }
        }

        /// <summary>
        /// Values not of type T are returned untouched. The upper limit is applied before the lower
        /// one, so if the limits cross, the lower one wins. With min 0 and max 254, 300 becomes 254
        /// and -5 becomes 0.
        /// </summary>
        public override Object Constrain(IAttributed attributed, Object value)
        {
            if (value is T)
            {
                Object userMinValue = GetMinValue(attributed);
                Object userMaxValue = GetMaxValue(attributed);

                try
                {
                    T result = (T)value;

                    // A null limit means no bound on that side.
                    if (!ReferenceEquals(userMaxValue, null))
                    {
                        var max = (T)userMaxValue;
                        // Prevent the new value of the attribute to be big than the max value of AttributeType
                        result = NumericsHelper<T>.Min(result, max);
                    }

                    if (!ReferenceEquals(userMinValue, null))
                    {
                        var min = (T)userMinValue;
                        // Prevent the new value of the attribute to be small than the min value of AttributeType
                        result = NumericsHelper<T>.Max(min, result);
                    }
                    return result;
                }
                catch (Exception exception)
                {
                    // A limit of another boxed type makes the cast throw; the error is logged and
                    // the value is returned unclamped.
                    Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Attributes\\NumericAttribute.cs", 86u, GetType().Name, exception, exception.Message);
                    return value;
                }
            }

            return value;
        }
    }

    public class DoubleAttribute : NumericAttribute<double>
    {
        public DoubleAttribute(ITemplateParameter paramTempl)
            : base(paramTempl)
        {
        }

        /// <summary>
        /// Only a boxed double passes, so a boxed int is rejected; NaN fails both comparisons and
        /// is therefore invalid.
        /// </summary>
        public override bool IsValidValue(IAttributed attributed, object value)
        {
            if (!(value is double))
                return false;

            double dbl = (double)value;
            return dbl >= this.MinValue && dbl <= this.MaxValue;
        }

        public override string SerializeValueToString(IAttributed attributed, object value)
        {
            if (!IsValidValue(attributed, value))
                throw new ArgumentException("Invalid values for this type of attribute cannot be serialized", "value");

            // The invariant culture keeps the decimal separator a point, so 0.5 is always written
            // "0.5" whatever the machine's locale.
            return ((double)value).ToString(NumberFormatInfo.InvariantInfo);
        }

        public override object DeserializeValueFromString(IAttributed attributed, string s)
        {
            double result;
            // Unparsable text throws ArgumentException rather than yielding a fallback value.
            if (!double.TryParse(s, NumberStyles.Float, NumberFormatInfo.InvariantInfo, out result))
                throw new ArgumentException("Could not deserialize DoubleAttribute value from string", "s");

            return result;
        }

        /// <summary>
        /// Without a named calculation, the built-in double calculation supplies the limit;
        /// GetMaxValue follows the same path.
        /// </summary>
        public override object GetMinValue(IAttributed attributed)
        {
            DaliControl.Core.MinMaxCalculations.IMinMaxCalculation calculation = (DaliControl.Core.MinMaxCalculations.IMinMaxCalculation)ClassReferenceCreator.CreateClass(this.ParameterTemplate.MinMaxCalculation);
            if (calculation == null)
            {
                calculation = new DaliControl.Core.MinMaxCalculations.DefaultDoubleMinMaxCalculation();
            }
            return calculation.MinValue(attributed, this);
        }

        public override object GetMaxValue(IAttributed attributed)
        {
            DaliControl.Core.MinMaxCalculations.IMinMaxCalculation calculation = (DaliControl.Core.MinMaxCalculations.IMinMaxCalculation)ClassReferenceCreator.CreateClass(this.ParameterTemplate.MinMaxCalculation);
            if (calculation == null)
            {
                calculation = new DaliControl.Core.MinMaxCalculations.DefaultDoubleMinMaxCalculation();
            }
            return calculation.MaxValue(attributed, this);
        }

        public override AttributeDataType DataType
        {
            get { return AttributeDataType.Double; }
        }

        public override bool SupportsMinMax
        {
            get { return true; }
        }
    }

    public class IntegerAttribute : NumericAttribute<int>
    {
        public IntegerAttribute(ITemplateParameter paramTempl)
            : base(paramTempl)
        {
        }

        /// <summary>
        /// Checks the type and the MinValue/MaxValue properties, not the calculated limits from
        /// GetMinValue and GetMaxValue; only Constrain applies those.
        /// </summary>
        public override bool IsValidValue(IAttributed attributed, object value)
        {
            if (!(value is int))
                return false;

            int i = (int)value;

            return i >= MinValue && i <= MaxValue;
        }

        public override string SerializeValueToString(IAttributed attributed, object value)
        {
            if (!IsValidValue(attributed, value))
                throw new ArgumentException("Invalid values for this type of attribute cannot be serialized", "value");

            return ((int)value).ToString(NumberFormatInfo.InvariantInfo);
        }

        public override object DeserializeValueFromString(IAttributed attributed, string s)
        {
            int result;
            // NumberStyles.Integer accepts surrounding spaces and a leading sign but no decimal
            // point, so "12.0" throws.
            if (!int.TryParse(s, NumberStyles.Integer, NumberFormatInfo.InvariantInfo, out result))
                throw new ArgumentException("Could not deserialize IntAttribute value from string", "s");

            return result;
        }

        /// <summary>
        /// Uses the built-in int calculation when the template names none.
        /// </summary>
        public override object GetMinValue(IAttributed attributed)
        {
            DaliControl.Core.MinMaxCalculations.IMinMaxCalculation calculation = (DaliControl.Core.MinMaxCalculations.IMinMaxCalculation)ClassReferenceCreator.CreateClass(this.ParameterTemplate.MinMaxCalculation);
            if (calculation == null)
            {
                calculation = new DaliControl.Core.MinMaxCalculations.DefaultIntMinMaxCalculation();
            }
            return calculation.MinValue(attributed, this);
        }

        public override object GetMaxValue(IAttributed attributed)
        {
            DaliControl.Core.MinMaxCalculations.IMinMaxCalculation calculation = (DaliControl.Core.MinMaxCalculations.IMinMaxCalculation)ClassReferenceCreator.CreateClass(this.ParameterTemplate.MinMaxCalculation);
            if (calculation == null)
            {
                calculation = new DaliControl.Core.MinMaxCalculations.DefaultIntMinMaxCalculation();
            }
            return calculation.MaxValue(attributed, this);
        }

        public override AttributeDataType DataType
        {
            get { return AttributeDataType.Integer; }
        }

        public override bool SupportsMinMax
        {
            get { return true; }
        }
    }
}
