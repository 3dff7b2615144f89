/*
 * Undoable command that sets a device's Identified flag. Execute remembers the previous value and
 * writes the requested one, and Unexecute writes the remembered value back. CanExecute requires
 * Device to be set.
 */
namespace DaliControl.Core.Devices.Commands
{

    public class IdentifiedDeviceCommand : DaliControl.Core.CommandInfrastructure.BaseCommand
    {
        private IDevice _device;
        private bool _identified;
        /// <summary>
        /// Captured in Execute. If Unexecute ran without a prior Execute, it would write false, the
        /// field's default.
        /// </summary>
        private bool _prefIdentified;

        public IDevice Device 
        {
            get { return _device; }
            set { _device = value; }
        }

        public bool Identified 
        {
            get { return _identified; }
            set { _identified = value; }
        }
        
        #region functions
        
        public override void Execute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
        {
            _prefIdentified = this.Device.Identified;
            this.Device.Identified = _identified;
        }

        public override void Unexecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
        {
            this.Device.Identified = _prefIdentified;
        }

        public override bool CanExecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
        {
            return this.Device != null;
        }

        #region IDescribedCommand Members

        public override string Description
        {
            get
            {
                return DaliControl.Core.Resources.Commands.IdentifiedDeviceCommand.IdentifiedDeviceCommand_Description;
            }
        }
        #endregion
        #endregion
    }
}
