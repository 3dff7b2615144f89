/*
 * Contract for an expression that works out an attribute's allowed values at run time. Each call
 * receives both the attributed object and the attribute, so the enumerants, default and display
 * names can depend on the object's current state.
 */
using System.Collections.Generic;
using DaliControl.Core.Attributes;

namespace DaliControl.Core.Expressions
{
    public interface IDynamicEnum : IExpressionBase
    {
        /// <summary>
        /// Keys are the stored enumerant values and the strings are what the user sees.
        /// </summary>
        Dictionary<object, string> GetEnumerantsToDisplayNames(IAttributed attributed, IAttribute attribute);
        object GetDefaultValue(IAttributed attributed, IAttribute attribute);
        bool IsValidValue(IAttributed attributed, IAttribute attribute, object value);
        string GetDisplayNameForEnumerant(IAttributed attributed, IAttribute attribute, object value);
    }
}
