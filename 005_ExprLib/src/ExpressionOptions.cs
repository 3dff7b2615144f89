/*
 * Options of an Expression, combined with '|'. Precompiled makes Initialize compile the checked
 * tree into a DynamicMethod; Boolable is accepted from the symbol layers and changes nothing.
 */
using System;

namespace ExprLib
{
    [Flags]
    public enum ExpressionOptions
    {
        None = 0,
        Default = None,
        Precompiled = 1,
        Boolable = 2,
    }
}
