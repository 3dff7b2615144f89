/*
 * Something that can be connected to a function stub: a group or a virtual device.
 */
using DaliControl.Core.Common;

namespace DaliControl.Core.Functions
{
    public interface IFunctionConnectable : ICommon
    {
    }
}
