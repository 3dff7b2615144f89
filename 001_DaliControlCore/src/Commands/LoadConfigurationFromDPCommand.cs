/*
 * Command that hands loading a configuration from the DP to the environment. Its user-level row
 * lets Standard users run it, but the visibility lookup returns true only from Developer level up.
 */
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Core.Commands
{
    /// <summary>
    /// Implements a command for loading a configuration from the DP.
    /// </summary>
    [Save]
    [Immediate(true)]
    public class LoadConfigurationFromDPCommand : BaseCommand
    {
        /// <summary>
        /// Executes the load configuration from DP command.
        /// </summary>
        /// <param name="env">The command environment.</param>
        public override void Execute(ICommandEnvironment env)
        {
            env.LoadConfigurationFromDP();
        }

    }
}
