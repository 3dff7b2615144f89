/*
 * Asks the environment to show help and cannot be undone, so Unexecute throws
 * CommandNotUnexecutableException. The class attributes mark it Immediate, Save and
 * NeverIdentifyLocked for the command infrastructure to interpret.
 */
namespace DaliControl.Core.Commands
{
    [DaliControl.Core.CommandInfrastructure.Immediate(true)]    
    [DaliControl.Core.CommandInfrastructure.Save]
    [DaliControl.Core.CommandInfrastructure.NeverIdentifyLocked]
    public class HelpCommand : DaliControl.Core.CommandInfrastructure.BaseCommand
    {
       #region functions
        #region BaseCommand
        public override void Execute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
        {
            env.ShowHelp();
        }
        #endregion
        #region UnexecutableCommand implementation
        public override void Unexecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
        {
            throw new DaliControl.Core.CommandInfrastructure.CommandNotUnexecutableException();
        }
        #endregion
        #endregion                
    }
}
