/*
 * A stateless immediate command that passes a user logout request straight to the environment.
 */
namespace DaliControl.Core.Commands
{
	using DaliControl.Core.CommandInfrastructure;

	[Immediate(true)]
	[Save]
	public class UserLogoutCommand : BaseCommand
	{
		public override void Execute(ICommandEnvironment env)
		{
			env.UserLogout();
		}
	}
} // UserLogoutCommand
