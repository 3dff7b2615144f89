/*
 * Command that asks the environment to open the Syrovio developer form. The user-level table
 * requires Developer level to run it and shows it only from Developer up.
 */
using DaliControl.Core.CommandInfrastructure;
using RenteLor;

namespace DaliControl.Core.Commands
{
	/// <summary>
	/// Implements a command for opening the RenteLor developer form.
	/// </summary>
	[Save]
	[Immediate(true)]
	public class OpenSolrodorInterfacesDeveloperFormCommand : DaliControl.Core.CommandInfrastructure.BaseCommand
	{
		#region BaseCommand Members

		public override void Execute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
		{
			env.OpenSolrodorInterfacesDeveloperForm();
		}

		#endregion
	}
}
