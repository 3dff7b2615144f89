/*
 * Undoable command that replaces a DALI device's configuration value dictionary and restores the
 * earlier one on undo.
 */
using System.Collections.Generic;
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Core.Devices.Commands
{
    public class UpdateDeviceXMLDataCommand : BaseCommand
    {
        Dictionary<string, string> _newSolrodorConfigValues;
        Dictionary<string, string> _oldSolrodorConfigValues;
        private readonly DaliDevice _device;
        private bool _firstTime = true;

        public UpdateDeviceXMLDataCommand(DaliDevice device, Dictionary<string, string> newosrconfigvalues)
            {
                _device = device;
                _newSolrodorConfigValues = newosrconfigvalues;
                _oldSolrodorConfigValues = null;
            }

        public override void Execute(ICommandEnvironment env)
            {
            // Without a device, both directions do nothing.
            if (null == _device) return;
            // The old dictionary is taken only on the first Execute, so a redo after undo does not
            // record the new values as the old ones.
            if (_firstTime)
                {
                _oldSolrodorConfigValues = _device.SolrodorConfigValues;
                _firstTime = false;
                }
            // A null new dictionary is swapped for an empty one, so the device never receives null
            // here; Unexecute does the same for a null old dictionary.
            if (null == _newSolrodorConfigValues)
            {
                _newSolrodorConfigValues = new Dictionary<string, string>();
                }
                _device.SolrodorConfigValues = _newSolrodorConfigValues;
            }

        public override void Unexecute(ICommandEnvironment env)
            {
            if (null == _device) return;
            if (null == _oldSolrodorConfigValues)
                {
                _oldSolrodorConfigValues = new Dictionary<string, string>();
                }
                _device.SolrodorConfigValues = _oldSolrodorConfigValues;
            }
        }
}
