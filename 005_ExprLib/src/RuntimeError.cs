/*
 * Exception for evaluation failures, with its message prefixed by "Runtime error: ".
 */
using System;

namespace ExprLib
{
    public class RuntimeError : Exception
    {
        public RuntimeError(String message)
            : base("Runtime error: " + message)
        {
        }
    }
}
