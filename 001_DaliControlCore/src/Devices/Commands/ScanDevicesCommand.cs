/*
 * Declares a scan-devices command with a Device property and the fixed description ScanDevices.
 * CanExecute always returns false and Execute has an empty body.
 */
using DaliControl.Core.CommandInfrastructure;
using XmlLibraryMappingFunctions;
using DaliControl.Core.Commands;


namespace DaliControl.Core.Devices.Commands
{
    [Save]
    [Immediate(true)]
    public class ScanDevicesCommand : BaseCommand
    {
        public override void Execute(ICommandEnvironment env)
        {
        }

		public override bool CanExecute(ICommandEnvironment env)
		{
			return false;
		}

        public IDevice Device { get; set; }


        public override string Description
        {
            get { return "ScanDevices"; }
        }

    }
}
