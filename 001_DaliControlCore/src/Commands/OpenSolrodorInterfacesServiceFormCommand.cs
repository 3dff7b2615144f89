/*
 * Command that asks the environment to open the Syrovio service form. Its user-level row requires
 * Service level both to run it and to see it.
 */
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Core.Commands
{
	/// <summary>
	/// Implements a command for opening the RenteLor service form.
	/// </summary>
	[Save]
	[Immediate(true)]
	public class OpenSolrodorInterfacesServiceFormCommand : DaliControl.Core.CommandInfrastructure.BaseCommand
	{
		#region BaseCommand Members

		public override void Execute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
		{
			env.OpenSolrodorInterfacesServiceForm();
		}

		#endregion
	}
}
