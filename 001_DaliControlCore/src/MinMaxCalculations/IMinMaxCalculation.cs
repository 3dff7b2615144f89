/*
 * Expression that works out minimum, maximum and default values for an attribute of an object, and
 * checks a single value.
 */
using DaliControl.Core.Attributes;
using DaliControl.Core.Expressions;

namespace DaliControl.Core.MinMaxCalculations
{
  public interface IMinMaxCalculation: IExpressionBase
  {
    object MaxValue(IAttributed attributed, IAttribute param);
    object MinValue(IAttributed attributed, IAttribute param);
    object DefaultValue(IAttributed attributed, IAttribute param);

    /// <summary>
    /// Unlike the other members, this takes only the value and no object or attribute.
    /// </summary>
    bool IsValueValid(object value);
  }
}
