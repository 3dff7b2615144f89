/*
 * A function check in which stubs whose template Id is in ClassRef.Parameter count as
 * alternatives. The function passes the connection check if at least one of them is free of
 * errors. Other stubs are checked as in the base.
 */
#region

using System;
using System.Text;
using DaliControl.Core.Functions;
using XmlLibraryMappingFunctions;



#endregion

namespace DaliControl.Core.FunctionCheck
{
    /// <summary>
    ///     special function check for solrodor parameter
    /// </summary>
    public class SolrodorSimpleFunctionCheck : BaseFunctionCheck
    {
        public override FunctionCheckError Check(IFunction function, out string errorMsg)
        {
            var errorMsgBuilder = new StringBuilder();
            var result = FunctionCheckError.NoError;
            // Starts as an error, so a function with no such stubs at all fails the connection
            // check.
            var result2 = FunctionCheckError.ErrorIncorrectNumberOfStubConnections;
            var errorParameters = new StringBuilder();
            foreach (var stub in function.Stubs)
            {
                if (ClassRef.Parameter.Contains(((IIdRo)stub.StubTemplate).Id))
                {
                    var result3 = FunctionCheckError.NoError;
                    string msg;
                    CheckFunctionStub(stub, out msg, ref result3);
                    if (result3 == FunctionCheckError.NoError)
                    {
                        result2 = FunctionCheckError.NoError;
                    }

                    errorParameters.Append(msg);
                    continue;
                }

                string msg2;
                CheckFunctionStub(stub, out msg2, ref result);
                errorMsgBuilder.Append(msg2);
            }

            if (result2 != FunctionCheckError.NoError)
            {
                // Added to the flags gathered from the other stubs. Only in this case are the
                // alternatives' messages shown. Attribute flags are added afterwards.
                result |= result2;
                errorMsgBuilder.Append(errorParameters.ToString());
            }

            CheckAttributes(function, errorMsgBuilder, ref result);
            errorMsg = errorMsgBuilder.ToString();
            return result;
        }
    }
}
