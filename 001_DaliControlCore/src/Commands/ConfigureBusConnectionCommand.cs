/*
 * Command, marked Immediate(true) and Save, whose execution only opens the environment's
 * bus-connection dialog. Its row in RequiredCommandUserLevelService requires Standard level and
 * shows it from Standard up.
 */
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Util;

namespace DaliControl.Core.Commands
{
	/// <summary>
	/// Implements a command for configuring the appropriate bus connection.
	/// </summary>
	[Immediate(true)]
	[Save]
	public class ConfigureBusConnectionCommand : BaseCommand
	{
        /// <summary>
        /// Executes the configure bus connection command.
        /// </summary>
        /// <param name="env">The command environment.</param>
        public override void Execute(ICommandEnvironment env)
        {

            env.ShowConfigureBusConnectionDialog();
        }
    }
}
