/*
 * Undoable command that sets or clears the general error flag in a device's state object and
 * restores the previous flag on undo.
 */
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Core.Devices.Commands
{
    public class SetDeviceErrorCommand : BaseCommand
    {
        private bool _prevError;
        private IDevice _device;
        private bool _error;

        public bool Error
        {
            get { return _error; }
            set { _error = value; }
        }

        public IDevice Device
        {
            get { return _device; }
            set { _device = value; }
        }

        public override void Execute(ICommandEnvironment env)
        {
            // GetDeviceState is called on each access, so the flag is read and written on whatever
            // state object the device returns at that moment.
            _prevError = _device.GetDeviceState().Error_General;
            _device.GetDeviceState().Error_General = _error;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            _device.GetDeviceState().Error_General = _prevError;
        }
    }
}
