/*
 * Undoable command that replaces a DALI device's SolrodorId string, possibly with null, and puts the
 * old identifier back on undo.
 */
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Core.Devices.Commands
{
    public class SetSolrodorIdCommand : BaseCommand
    {
        private string _prevSolrodorId;
        private DaliDevice _device;
        private string _solrodorId;

        public string SolrodorId
        {
            get { return _solrodorId; }
            set { _solrodorId = value; }
        }

        public DaliDevice Device
        {
            get { return _device; }
            set { _device = value; }
        }

        public override void Execute(ICommandEnvironment env)
        {
            // Saved on each Execute, so after execute, undo and execute again, the restore value
            // is still the identifier held before the latest change.
            _prevSolrodorId = _device.SolrodorId;
            _device.SolrodorId = _solrodorId;
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            _device.SolrodorId = _prevSolrodorId;
        }
    }
}
