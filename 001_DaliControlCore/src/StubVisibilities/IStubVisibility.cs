/*
 * Expression that decides whether a stub of a function is shown.
 */
using DaliControl.Core.Expressions;
using DaliControl.Core.Functions;

namespace DaliControl.Core.StubVisibilities
{
  public interface IStubVisibility : IExpressionBase
  {
    bool Visible(IFunction function, IFunctionStub stub);
  }
}
