/*
 * Default presentation-item condition that always shows and enables the item, whatever the current
 * parameter values are.
 */
namespace DaliControl.Core.ParameterConditions
{
    using DaliControl.Core.Attributes;
    using DaliControl.Core.Expressions;

    /// <summary>
    /// Its expression parameters are never read.
    /// </summary>
    public class DefaultParameterDefCondition : Expressions.ExpressionBase, IParameterDefCondition
    {
        public bool IsVisible(IAttributed attributed, IParameterPresentationBaseItem param)
        {
            return true;
        }
        public bool IsEnabled(IAttributed attributed, IParameterPresentationBaseItem param)
        {
            return true;
        }
    }
}
