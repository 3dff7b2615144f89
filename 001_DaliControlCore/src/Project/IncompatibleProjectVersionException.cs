/*
 * Exceptions for project files that cannot be used. The conversion failure derives from the
 * version exception, so catching the version exception also catches conversion failures.
 */
using System;

namespace DaliControl.Core.Project
{
    public class IncompatibleProjectVersionException : System.Exception
    {
        public IncompatibleProjectVersionException(string msg)
            : base(msg)
        {
        }    
    }

    public class UnableToConvertProjectException : IncompatibleProjectVersionException
    {
        public UnableToConvertProjectException(string msg)
            : base(msg)
        {
        }    
    }
}
