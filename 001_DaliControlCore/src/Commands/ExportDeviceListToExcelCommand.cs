/*
 * Command that hands the device-list export to the environment. Its user-level row requires and
 * shows it at Standard level.
 */
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Core.Commands
{
	/// <summary>
	/// Implements a command for exporting the device list to Excel.
	/// </summary>
	[Save]
	[Immediate(true)]
	public class ExportDeviceListToExcelCommand : DaliControl.Core.CommandInfrastructure.BaseCommand
	{
		#region BaseCommand Members

		public override void Execute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
		{
			env.ExportDeviceListToExcel();
		}

		/// <summary>
		/// Always reports executable without looking at the environment, so the export is offered
		/// in every state.
		/// </summary>
		public override bool CanExecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
		{
			return true;
		}

		#endregion
	}
}
