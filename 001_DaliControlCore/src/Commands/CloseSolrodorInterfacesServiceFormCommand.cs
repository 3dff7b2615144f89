/*
 * Command that asks the environment to close the Syrovio service form. Its user-level row
 * requires Service level, and the visibility lookup returns false below Service.
 */
using DaliControl.Core.CommandInfrastructure;
using RenteLor;

namespace DaliControl.Core.Commands
{
	/// <summary>
	/// Implements a command for closing the RenteLor service form.
	/// </summary>
	[Save]
	[Immediate(true)]
	public class CloseSolrodorInterfacesServiceFormCommand : DaliControl.Core.CommandInfrastructure.BaseCommand
	{
		#region BaseCommand Members

		public override void Execute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
		{
			env.CloseSolrodorInterfacesServiceForm();
		}

		#endregion
	}
}
