/*
 * Exception that carries only a message, which it passes to System.Exception.
 */
using System;

namespace DaliControl.Core.Project
{
    public class FileChecksumErrorException : System.Exception
    {
        public FileChecksumErrorException(string msg)
            : base(msg)
        {
        }
    }
}
