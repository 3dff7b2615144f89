/*
 * Command that asks the environment to close the Syrovio developer form. Its user-level row
 * requires Developer level, and the visibility lookup returns false below Developer.
 */
using DaliControl.Core.CommandInfrastructure;
using RenteLor;

namespace DaliControl.Core.Commands
{
	/// <summary>
	/// Implements a command for closing the RenteLor developer form.
	/// </summary>
	[Save]
	[Immediate(true)]
	public class CloseSolrodorInterfacesDeveloperFormCommand : DaliControl.Core.CommandInfrastructure.BaseCommand
	{
		#region BaseCommand Members

		public override void Execute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
		{
			env.CloseSolrodorInterfacesDeveloperForm();
		}

		#endregion
	}
}
