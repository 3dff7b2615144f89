/*
 * Shows a presentation group only while it has at least one visible child, and enables it only
 * while at least one child is enabled, so a group with nothing usable disappears.
 */
namespace DaliControl.Core.ParameterConditions
{
    using DaliControl.Core.Attributes;
    using DaliControl.Core.Expressions;

    public class HideEmptyGroupsDefCondition : Expressions.ExpressionBase, IParameterDefCondition
    {
        public bool IsVisible(IAttributed attributed, IParameterPresentationBaseItem param)
        {
            int numVisChilds = param.GetNumVisibleChildren();
            return numVisChilds > 0;
        }
        public bool IsEnabled(IAttributed attributed, IParameterPresentationBaseItem param)
        {
            int numVisChilds = param.GetNumEnabledChildren();
            return numVisChilds > 0;
        }
    }
}
