/*
 * Command that calls the environment's SaveConfigurationFromDP. Like loading, its row requires
 * only Standard level, while the visibility lookup shows it only from Developer up.
 */
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Core.Commands
{
	/// <summary>
	/// Implements a command for saving a configuration to the DP.
	/// </summary>
	[Save]
	[Immediate(true)]
	public class SaveConfigurationToDPCommand : BaseCommand
	{
		/// <summary>
		/// Executes the save configuration to DP command.
		/// </summary>
		/// <param name="env">The command environment.</param>
		public override void Execute(ICommandEnvironment env)
		{
			env.SaveConfigurationFromDP();
		}

	}
}
