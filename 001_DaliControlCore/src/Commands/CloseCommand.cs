/*
 * Closes the application after settling any unsaved changes. PrepareExecute asks only when the
 * project is modified and then saves, discards or cancels. Execute exits through the command
 * manager, and undoing the command always throws.
 */
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Core.Commands
{
    [Save]
    [Immediate(true)]
    public class CloseCommand : BaseCommand
    {
        #region Commands

        public override void Execute(ICommandEnvironment env)
        {
            CommandManager.Instance.Exit();
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            throw new CommandNotUnexecutableException();
        }

        public override bool PrepareExecute(ICommandEnvironment env)
        {
            if (env.CommandSystemProject.Modified)
            {
	            switch (env.ConfirmModified( ConfirmModifiedReason.Close )) 
                {
                    case ConfirmModifiedResult.Save:
                        // Closing goes ahead only when the save command is accepted by the command
                        // manager.
                        return CommandManager.Instance.Add(new SaveFileCommand());
		            case ConfirmModifiedResult.DontSave:
		                // Clearing Modified means the discarded changes do not trigger another
		                // prompt while the application exits.
		                env.CommandSystemProject.Modified = false;
		                break;
		            case ConfirmModifiedResult.Cancel:
			            return false;
	            }
            }
            return true;
        }

        public override bool CanExecute(ICommandEnvironment env)
        {
            return true;
        }

        public override string Description
        {
            get
            {
                return string.Empty;
            }
        }
        #endregion
    }
}
