/*
 * A stateless immediate command that passes a user login request straight to the environment.
 */
namespace DaliControl.Core.Commands
{
    using DaliControl.Core.CommandInfrastructure;

    [Save]
    [Immediate(true)]
    public class UserLoginCommand : BaseCommand
    {
        public override void Execute(ICommandEnvironment env)
        {
            env.UserLogin();
        }
    }
} // UserLoginCommand
