/*
 * Runs every function's own check and stores the result flags and message on that function. A
 * fresh FunctionCheckResults object replaces the previous one each time.
 */
using DaliControl.Core.Functions;
using DaliControl.Core.Repository;


namespace DaliControl.Core.FunctionCheck
{
    /// <summary>
    /// Helper class for running function checks.
    /// </summary>
    public static class RunFunctionChecksHelper
    {
        /// <summary>
        /// Run function checks.
        /// </summary>
        public static void Run()
        {
            foreach (var function in RepositoryService.GetFunctionRepository())
            {
                string msg;
                // The check that runs is whichever object the function's FunctionCheck holds.
                var result = function.FunctionCheck.Check(function, out msg);
                function.FunctionCheckResults = new FunctionCheckResults()
                {
                    Result = result,
                    Message = msg
                };
            }
        }
    }
}
