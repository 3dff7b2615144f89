/*
 * Common base of all expressions, holding the class reference they are bound to.
 */
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Expressions
{
    public interface IExpressionBase
    {
        IClassReference ClassRef { get; set; }
    }
}
