/*
 * Command that asks the environment to show the about dialog. It is marked Save, Immediate(true)
 * and NeverIdentifyLocked, and has no undo.
 */
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Resources.Commands;

namespace DaliControl.Core.Commands
{
	[Save]
	[Immediate(true)]
	[NeverIdentifyLocked]
	public class AboutCommand : BaseCommand
	{
		public override void Execute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
		{
			env.ShowAboutDialog();
		}
		public override void Unexecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
		{
			// Undoing this command always fails with CommandNotUnexecutableException instead of
			// reversing anything.
			throw new CommandNotUnexecutableException();
		}
		public override string Description
		{
			get
			{
				return DaliControl.Core.Resources.Commands.AboutCommand.AboutCommand_Description;
			}
		}
	}
}
