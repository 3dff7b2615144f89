/*
 * A command that never runs: CanExecute and PrepareExecute both return false, and a direct call to
 * Execute or Unexecute throws.
 */
namespace DaliControl.Core.Commands
{
    public class NullCommand : DaliControl.Core.CommandInfrastructure.BaseCommand
    {
        public override void Execute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment environment)
        {
            // Throws CommandExecutionFailedException instead of doing nothing, so a direct Execute
            // is reported as a failure.
            throw new DaliControl.Core.CommandInfrastructure.CommandExecutionFailedException();
        }

        public override void Unexecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment environment)
        {
            throw new DaliControl.Core.CommandInfrastructure.CommandNotUnexecutableException();
        }

        public override bool PrepareExecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment environment)
        {
            return false;
        }

        public override bool CanExecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment environment)
        {
            return false;
        }
    }
}
