/*
 * Undoable command that sets a device's Disabled flag and on undo restores the value it had
 * before; both directions rebuild the identification device lists and reselect the device.
 */
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Identify;

namespace DaliControl.Core.Devices.Commands
{
    public class DisableDeviceCommand : BaseCommand
    {
        private bool _prevDisabled;

        private IDevice _device;

        private bool _disabled;


        public bool Disabled
        {
            get { return _disabled; }
            set { _disabled = value; }
        }

        public IDevice Device
        {
            get { return _device; }
            set { _device = value; }
        }

        public override void Execute(ICommandEnvironment env)
        {
            // Captured on every Execute, so Unexecute restores the value seen just before the
            // latest run; Device must be set before either call.
            _prevDisabled = _device.Disabled;
            _device.Disabled = _disabled;
            IdentificationService.InitAllDeviceLists();
            IdentificationService.SetSelectedDevice(_device);
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            _device.Disabled = _prevDisabled;
            IdentificationService.InitAllDeviceLists();
            IdentificationService.SetSelectedDevice(_device);
        }
    }
}
