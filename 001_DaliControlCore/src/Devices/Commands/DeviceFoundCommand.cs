/*
 * Sets a device's DeviceFound flag as an undoable command and keeps the previous flag for
 * Unexecute. Unless SkipInitAllDeviceLists is set, both directions rebuild the identification
 * device lists and then select the device, in that order.
 */
namespace DaliControl.Core.Devices.Commands
{
    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.Identify;
    using DaliControl.Core.Repository;

    /// <summary>
    /// Modify the value of the property 'DeviceFound'.
    /// </summary>
    public class DeviceFoundCommand : BaseCommand
    {
        private bool _prevFound = false;
        private IDevice _device = null;
        private bool _found     = false; 

        public bool Found
        {
            get {
                return (_found);
            }
            set {
                _found = value;
            }
        }

        public IDevice Device
        {
            get {
                return (_device);
            }
            set {
                _device = value;
            }
        }

        /// <summary>
        /// Defaults to false, so the lists are refreshed unless a caller turns this on.
        /// </summary>
        public bool SkipInitAllDeviceLists { get; set; }

        public override void Execute(ICommandEnvironment env)
        {
            // Recorded at execute time, so undo returns to the flag the device had just before
            // this command ran.
            _prevFound = _device.DeviceFound;
            _device.DeviceFound = _found;

            if (!SkipInitAllDeviceLists)
            {
                IdentificationService.InitAllDeviceLists();
                IdentificationService.SetSelectedDevice(_device);
            }
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            _device.DeviceFound = _prevFound;
            if (!SkipInitAllDeviceLists)
            {
                IdentificationService.InitAllDeviceLists();
                IdentificationService.SetSelectedDevice(_device);
            }
        }
    }
}
