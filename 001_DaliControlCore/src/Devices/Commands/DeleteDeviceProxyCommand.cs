/*
 * Deletes a root device together with every device below it, as a batch of DeleteDeviceCommand
 * objects queued on the command manager. CanExecute allows only the root of a device group.
 * CreateDeleteDeviceCommands collects the tree depth first, and PrepareExecute queues one delete
 * per device.
 */
namespace DaliControl.Core.Devices.Commands
{
    using System.Collections.Generic;
    using System.Linq;
    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.VirtualDevices;

    [Immediate(true)]
    public class DeleteDeviceProxyCommand : BaseCommand
    {
        private IDevice _device  = null;
        public IDevice Device { get { return (_device); } set { _device = value; } }

        public override bool CanExecute(ICommandEnvironment env)
        {
            return  ((_device != null) && 
                     (_device == _device.GetDeviceGroup(TraverseGroupTreeDirection.RootOnly).First()));
        }

        /// <summary>
        /// Pre-order walk: a device is listed before the children of each of its stubs, so the
        /// starting device is always first.
        /// </summary>
        private static void GetDeviceListRecursive(IDevice dev, List<IDevice> list)
        {
            list.Add(dev);
            foreach (var stub in dev.Stubs)
            {
                foreach (var child in stub.Children)
                {
                    GetDeviceListRecursive(child, list);
                }
            }
        }

        public static List<ICommand> CreateDeleteDeviceCommands(IDevice device)
        {
            List<ICommand> resultCommands = new List<ICommand>();
            if (device == null)
            {
                return (resultCommands);
            }

            List<IDevice> list = new List<IDevice>();
            GetDeviceListRecursive(device, list);

            foreach (var dev in list)
            {
                // Child checks are off because the whole subtree is deleted. Only the top device
                // is detached from its parent, and only the first and last commands refresh the
                // device lists. Example: a root with two children gives three commands, and the
                // first and third refresh.
                resultCommands.Add(new DeleteDeviceCommand 
                                { CheckChilds = false,
                                  Device = dev, 
                                  UnlinkParent = (dev == device),
                                  DoInitAllDeviceLists = ((dev == list.First()) || (dev == list.Last()))
                                } );
            }
            return (resultCommands);
        }

        public override bool PrepareExecute(ICommandEnvironment env)
        {
            List<ICommand> lst = CreateDeleteDeviceCommands(Device);
            foreach (DeleteDeviceCommand cmd in lst)
            {
                CommandInfrastructure.CommandManager.Instance.Add(cmd);
            }
            return (lst.Count() > 0);
        }
    }
}
