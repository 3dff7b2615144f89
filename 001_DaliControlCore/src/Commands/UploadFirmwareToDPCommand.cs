/*
 * Hands the firmware upload for the primary device to the environment. The command is enabled only
 * when the device reader returns a firmware-update service for the primary device.
 */
namespace DaliControl.Core.Commands
{
	using System;
	using System.Diagnostics;
	using DaliControl.Core.CommandInfrastructure;
	using DaliControl.Core.Util;
	using RenteLor;

    [Immediate(true)]
    [Save]
    public class UploadFirmwareToDPCommand : BaseCommand
    {
        public override void Execute(ICommandEnvironment env)
        {
            env.UploadFirmwareToDP();
        }

		public override bool CanExecute(ICommandEnvironment env)
		{
			bool result = false;
			try
			{
				// The service is only probed to see whether it exists and is disposed straight
				// away; Execute does not reuse it.
				using (var syrovioService = DeviceReader.Instance.GetPrimaryDevice_ISyrovioFirmwareUpdate())
				{
					if (syrovioService != null)
						result = true;
				}
			}
			catch (Exception ex)
			{
				// Any exception while getting the service is logged and leaves result false, so
				// CanExecute never throws.
				Log.Logger.SLogByLine(TraceLevel.Error, null, 0, "DisplayFirmwareVersionOfDPCommand", ex, "exception caught");
			}
			return (result);
		}
	}
} // UploadFirmwareToDPCommand
