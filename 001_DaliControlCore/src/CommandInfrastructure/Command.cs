/*
 * Defines the two exceptions of the command infrastructure. CommandNotUnexecutableException is
 * thrown from a command's Unexecute when the command has no undo, as CloseCommand does.
 * CommandExecutionFailedException reports that a command failed to run. Both provide a default
 * message and a constructor that accepts a custom one.
 */
using System;

namespace DaliControl.Core.CommandInfrastructure
{
    /// <summary>
    /// Exception thrown if a command cannot be unexecuted.
    /// This exception should only be thrown in the Command's Unexecute method.
    /// </summary>
    public class CommandNotUnexecutableException : Exception
    {
        #region Constructors
        /// <summary>
        /// Creates a new instance of the <see cref="CommandNotUnexecutableException"/>.
        /// </summary>
        public CommandNotUnexecutableException() : base("This command cannot be unexecuted") { }
        /// <summary>
        /// Creates a new instance of the <see cref="CommandNotUnexecutableException"/>.
        /// </summary>
        /// <param name="message"></param>
        public CommandNotUnexecutableException(string message) : base(message) { }
        #endregion
    }


    /// <summary>
    /// The parameterless constructor uses the fixed message "Command execution failed".
    /// </summary>
    public class CommandExecutionFailedException : Exception
    {
        #region Constructors
        /// <summary>
        /// Creates a new instance of the <see cref="CommandExecutionFailedException"/>.
        /// </summary>
        public CommandExecutionFailedException() : base("Command execution failed") { }
        /// <summary>
        /// Creates a new instance of the <see cref="CommandExecutionFailedException"/>.
        /// </summary>
        /// <param name="message"></param>
        public CommandExecutionFailedException(string message) : base(message) { }
        #endregion
    }
}
