/*
 * Undoable command that changes a DALI device's SolrodorAddress, which may be null, and restores the
 * earlier address on undo.
 */
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Core.Devices.Commands
{
    public class SetDeviceAdressComand : BaseCommand
    {
        private int? _prevSolrodorAdress;
        private DaliDevice _device;
        private int? _solrodorAdress;

        public int? SolrodorAdress
        {
            get { return _solrodorAdress; }
            set { _solrodorAdress = value; }
        }

        public DaliDevice Device
        {
            get { return _device; }
            set { _device = value; }
        }

        public override void Execute(ICommandEnvironment env)
        {
            // Remembered at execute time, so Unexecute only makes sense after Execute and returns
            // the address the device held then, null included.
            _prevSolrodorAdress = _device.SolrodorAddress;
            _device.SolrodorAddress = _solrodorAdress;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            _device.SolrodorAddress = _prevSolrodorAdress;
        }
    }
}
