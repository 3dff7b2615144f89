/*
 * Removes one found device from the device repository as an undoable command. It also clears the
 * device's link to a virtual device and can detach it from its parent stub. Execute records the
 * parent stub and the linked virtual device in fields, and Unexecute uses them to put the device
 * back.
 */
namespace DaliControl.Core.Devices.Commands
{
    using System.Linq;
    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.Identify;
    using DaliControl.Core.Repository;
    using DaliControl.Core.VirtualDevices;

    public class DeleteDeviceCommand : BaseCommand
    {
        private bool _checkChilds               = true;
        private bool _unlinkParent              = true;
        private bool _doInitAllDeviceLists      = true;
        /// <summary>
        /// Set only when UnlinkParent is on; while it stays null, Unexecute does not re-add the
        /// device to a stub.
        /// </summary>
        private IDeviceStub _parentStub         = null;
        private IVirtualDevice _virtualDevice   = null;
        private IDevice _device                 = null;

        public IDevice Device { get { return (_device);} set { _device = value;} }
        public bool CheckChilds { get { return (_checkChilds);} set { _checkChilds = value;} }
        public bool UnlinkParent { get { return (_unlinkParent);} set { _unlinkParent = value;} }
        public bool DoInitAllDeviceLists { get { return (_doInitAllDeviceLists); } set { _doInitAllDeviceLists = value; } }

        public override bool CanExecute(ICommandEnvironment env)
        {
            if (_device == null)
            {
                return (false);
            }

            bool hasChilds = true;

            if (CheckChilds) {
                // With CheckChilds on, every stub of the device must be empty.
                hasChilds = !_device.Stubs.Any((a) => { return (a.Children.Count() > 0);});
                
                if (_device.Parent != null) {
                    // A device under a parent stub may go only if the stub has more children than
                    // its class minimum. Example: with a minimum of 1, two children give 1 < 2 and
                    // allow it, while one child refuses it.
                    hasChilds &= (_device.Parent.VirtualDeviceStubTemplate.StubClass.MinStubCount < _device.Parent.Children.Count());
                }
            }
            return (hasChilds);
        }

        public override void Execute(ICommandEnvironment env)
        {
            RepositoryService.GetDeviceRepository().Remove(_device);

            // The link is broken from the virtual device's side here, and Unexecute restores it
            // from the device's side.
            _virtualDevice = _device.VirtualDevice;
            if (_virtualDevice != null)
            {
                _virtualDevice.Device = null;
            }

            if (UnlinkParent)
            {
                _parentStub = _device.Parent;
                if (_parentStub != null)
                {
                    _parentStub.Children.Remove(_device);
                }
                _device.Parent = null;
            }
            // DeleteDeviceProxyCommand turns this off for every device of a batch except the first
            // and the last.
            if (_doInitAllDeviceLists)
            {
                IdentificationService.InitAllDeviceLists();
            }
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            RepositoryService.GetDeviceRepository().Add(_device);

            if (_parentStub != null)
            {
                _parentStub.Children.Add(_device);
            }

            if (_virtualDevice != null)
            {
                _device.VirtualDevice = _virtualDevice;
            }
            if (_doInitAllDeviceLists)
            {
                IdentificationService.InitAllDeviceLists();
            }
        }
	}
}
