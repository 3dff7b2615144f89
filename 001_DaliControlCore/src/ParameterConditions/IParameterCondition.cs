/*
 * Conditions that decide whether a parameter is shown and whether it can be edited.
 */
using DaliControl.Core.Attributes;
using DaliControl.Core.Expressions;

namespace DaliControl.Core.ParameterConditions
{
  /// <summary>
  /// Works on an attribute of an attributed object.
  /// </summary>
  public interface IParameterCondition
  {
	bool IsVisible(IAttributed attributed, IAttribute attribute);
    bool IsEnabled(IAttributed attributed, IAttribute attribute);
  }

  /// <summary>
  /// Expression variant that works on a presentation item instead of an attribute.
  /// </summary>
  public interface IParameterDefCondition : IExpressionBase
  {
    bool IsVisible(IAttributed attributed, IParameterPresentationBaseItem param);
    bool IsEnabled(IAttributed attributed, IParameterPresentationBaseItem param);
  }
}
