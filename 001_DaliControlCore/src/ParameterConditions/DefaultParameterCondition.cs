/*
 * Default parameter condition that always shows and enables the parameter, whatever the current
 * parameter values are.
 */
namespace DaliControl.Core.ParameterConditions
{
    using DaliControl.Core.Attributes;

    public class DefaultParameterCondition : IParameterCondition
    {
        public bool IsVisible(IAttributed attributed, IAttribute attribute)
        {
            return true;
        }

        public bool IsEnabled(IAttributed attributed, IAttribute attribute)
        {
            return true;
        }
    }
}
