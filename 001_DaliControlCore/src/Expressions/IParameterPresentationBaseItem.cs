/*
 * Presentation item that reports how many of its children are currently enabled and how many are
 * visible.
 */
using System.Diagnostics.CodeAnalysis;

namespace DaliControl.Core.Expressions
{
    public interface IParameterPresentationBaseItem
    {
        int GetNumEnabledChildren();
        int GetNumVisibleChildren();
    }
}
