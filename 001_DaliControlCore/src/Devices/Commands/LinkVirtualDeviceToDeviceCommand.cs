/*
 * Points a found device's VirtualDevice link at a given virtual device and restores the previous
 * link on undo. With no Device, Execute and Unexecute do nothing and CanExecute is false.
 */
namespace DaliControl.Core.Devices.Commands
{
    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.VirtualDevices;

    public class LinkVirtualDeviceToDeviceCommand : BaseCommand
    {
        /// <summary>
        /// Captured in Execute; it is null when the device had no link before.
        /// </summary>
        private IVirtualDevice _prevLinkedVirtualDevice;

        public override void Execute(ICommandEnvironment env)
        {
            if (Device == null)
            {
                return;
            }
            _prevLinkedVirtualDevice = Device.VirtualDevice;
            Device.VirtualDevice = VirtualDevice;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            if (Device == null)
            {
                return;
            }
            Device.VirtualDevice = _prevLinkedVirtualDevice;
        }

        public override bool CanExecute(ICommandEnvironment env)
        {
            return (Device != null);
        }

        public IVirtualDevice VirtualDevice { get; set; }
        public IDevice Device {get; set;}
    }
}
