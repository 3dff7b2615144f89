/*
 * A function check that adds nothing of its own. Check passes straight to the base, so stubs and
 * visible attributes are checked exactly as in BaseFunctionCheck.
 */
#region

using DaliControl.Core.Functions;

#endregion

namespace DaliControl.Core.FunctionCheck
{
    /// <summary>
    ///     Checks if function is ok
    /// </summary>
    public class KnxFunctionCheck : BaseFunctionCheck
    {
        /// <summary>
        ///     Checks ths function.
        /// </summary>
        /// <param name="function">The function.</param>
        /// <returns></returns>
        public override FunctionCheckError Check(IFunction function, out string errorMsg)
        {
            return base.Check(function, out errorMsg);
        }
    }
}
