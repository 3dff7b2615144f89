/*
 * A parameter group whose items a function template leaves to code: Update builds the group's
 * property-page items for the function's current state.
 */
using DaliControl.Core.Attributes.PP;
using DaliControl.Core.Expressions;
using DaliControl.Core.Functions;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.DynamicParameterItems
{
    public interface IDynamicParameterItem : IExpressionBase
    {
        PPGroup Update(IFunction function, IParameterGroup parameterGroup);
    }
}
