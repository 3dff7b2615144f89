/*
 * Redoes the last undone command through CommandManager. The command stays unavailable while any
 * caller holds a lock taken with BeginLock and not yet released with EndLock, and it cannot itself
 * be undone.
 */
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Core.Commands
{
    /// <summary>
    /// A command for redo actions
    /// </summary>
    [NeverIdentifyLocked]
    [Immediate(true)]
    public class RedoCommand : BaseCommand
    {
        /// <summary>
        /// counts the currently reported lockers
        /// </summary>
        private int lockCount = 0;

        /// <summary>
        /// A locker has reported to not want this command
        /// </summary>
        public void BeginLock()
        {
            lockCount++;
        }

        /// <summary>
        /// A locker has reported their problem is over and this command should now be availible
        /// </summary>
        public void EndLock()
        {
            // Calls must pair with BeginLock; CanExecute tests for exactly zero, so an extra
            // EndLock leaves the count negative and also keeps the command disabled.
            lockCount--;
        }

        /// <summary>
        /// Redo the last action on the stack
        /// </summary>
        /// <param name="environment">the command environment that should be used</param>
        public override void Execute(ICommandEnvironment environment)
        {
            CommandManager.Instance.Redo();
        }

        /// <summary>
        /// CAN'T  UNDO REDOS. THROWS EXCEPTION
        /// </summary>
        /// <param name="environment">the command environment to use</param>
        public override void Unexecute(ICommandEnvironment environment)
        {
            throw new CommandExecutionFailedException();
        }

        /// <summary>
        /// Can this command be executed
        /// </summary>
        /// <param name="environment">the command environment to check with</param>
        public override bool CanExecute(ICommandEnvironment environment)
        {
            // Both conditions are needed: no outstanding lock, and CommandManager reporting
            // something to redo.
            return (lockCount == 0) && CommandManager.Instance.CanRedo;
        }
    }
}
