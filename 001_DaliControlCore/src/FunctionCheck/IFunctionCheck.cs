/*
 * Validation of a function: Check returns a set of error flags and passes a message back through
 * its out parameter.
 */
using System;
using DaliControl.Core.Expressions;
using DaliControl.Core.Functions;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.FunctionCheck
{
  public interface IFunctionCheck : IExpressionBase
  {
    FunctionCheckError Check(IFunction function, out string errorMsg);
  }

  /// <summary>
  /// This is a flags enum, so one result can carry several errors: 1 | 4 = 5 means invalid
  /// parameter values and empty groups connected.
  /// </summary>
  [Flags]
  public enum FunctionCheckError
  {
    NoError                            = 0,
    ErrorInvalidParamValues            = 1,
    ErrorIncorrectNumberOfStubConnections = 1 << 1,
    ErrorEmptyGroupsConnected          = 1 << 2,
  }
}
