/*
 * A stateless immediate command that asks the environment to show the resource status.
 */
namespace DaliControl.Core.Commands
{
    using DaliControl.Core.CommandInfrastructure;

    [Immediate(true)]
    [Save]
    public class ShowResourceStatusCommand : BaseCommand
    {
        public override void Execute(ICommandEnvironment env)
        {
			env.ShowResourceStatus();
        }
    }
} // ShowResouresStatusCommand
