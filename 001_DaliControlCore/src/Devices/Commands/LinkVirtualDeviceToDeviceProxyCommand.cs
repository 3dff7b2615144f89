/*
 * Links a real device tree to a planned (virtual) device tree, or unlinks it when no virtual
 * device is given. CanExecute first moves both references to their tree roots, checks that the
 * trees match device by device and that parent links and stub types allow the link, and records a
 * resource message on failure. PrepareExecute then queues one link command per device, plus
 * commands copying attribute values, into the command manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.Resources;


namespace DaliControl.Core.Devices.Commands
{
    [Immediate(true)]
    public class LinkVirtualDeviceToDeviceProxyCommand : BaseCommand
    {
        public IVirtualDevice VirtualDevice { get; set; }
        public IDevice Device { get; set; }

        private string _errorReason;
        public string ErrorReason { get { return _errorReason; } }


        /// <summary>
        /// Two devices match when their templates agree and their upward chains have equal length
        /// with matching templates at each level; for all but the last element, the real parent's
        /// stub template must also equal the virtual parent's stub type.
        /// </summary>
        private static bool IsSameDevice(IDevice Device, IVirtualDevice VirtualDevice)
        {
            if (Device.VirtualDeviceTemplate.Id != VirtualDevice.VirtualDeviceTemplate.Id)
                return false;
            var virtuals = Device.GetDeviceGroup(TraverseGroupTreeDirection.OnlyUp);
            var devices = VirtualDevice.GetVirtualDeviceGroup(TraverseGroupTreeDirection.OnlyUp);
            // Equal counts mean both enumerators run out together in the loop below.
            if (virtuals.Count() != devices.Count())
                return false;
            var enumerator1 = virtuals.GetEnumerator();
            var enumerator2 = devices.GetEnumerator();
            for (; enumerator1.MoveNext() && enumerator2.MoveNext(); )
            {
                if (enumerator1.Current.VirtualDeviceTemplate.Id != enumerator2.Current.VirtualDeviceTemplate.Id)
                    return false;
                // firstelement = device, dont check parent Stub
                // lastElement = device
                if (enumerator1.Current != virtuals.Last() &&
                    enumerator2.Current != devices.Last() &&
                    enumerator1.Current.Parent.VirtualDeviceStubTemplate.Id != enumerator2.Current.Parent.StubTypeTemplate.Id)
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Compares two trees
        /// </summary>
        /// <param name="Device"></param>
        /// <param name="VirtualDevice"></param>
        /// <returns></returns>
        private bool CheckIfTreeIsEqual(IDevice Device, IVirtualDevice VirtualDevice)
        {
            // Matching is greedy: each real device takes the first still-unused virtual device
            // that IsSameDevice accepts, and both are removed, so every device must find a
            // distinct partner.
            var deviceTree = Device.GetDeviceGroup(TraverseGroupTreeDirection.Full).ToList();
            var virtualTree = VirtualDevice.GetVirtualDeviceGroup(TraverseGroupTreeDirection.Full).ToList();
            if (deviceTree.Count() != virtualTree.Count())
                return false;
            while (deviceTree.Count() > 0)
            {
                var dev = deviceTree.First();
                var virt = virtualTree.Where(a => IsSameDevice(dev, a)).FirstOrDefault();
                if (virt == null)
                    return false;
                deviceTree.Remove(dev);
                virtualTree.Remove(virt);

            }
            return true;
        }

        public override bool CanExecute(ICommandEnvironment env)
        {
            if (Device == null)
                return false;
            bool canExecute = true;
            if (VirtualDevice != null)
            {
                // Replaces both properties with their tree roots, so the later checks and
                // PrepareExecute work on whole trees rather than on the picked nodes.
                VirtualDevice = VirtualDevice.GetVirtualDeviceGroup(TraverseGroupTreeDirection.RootOnly).First();
                Device = Device.GetDeviceGroup(TraverseGroupTreeDirection.RootOnly).First();
                canExecute = CheckIfTreeIsEqual(Device, VirtualDevice);
            }
            if (canExecute)
            {
                if (VirtualDevice != null)
                {
                    // Applies only when both roots have a parent; a root whose parent has no
                    // parent of its own is rejected, the grandparent must already be linked, and
                    // the stub types of the two parents must be equal.
                    if (Device.Parent != null &&
                        VirtualDevice.Parent != null)
                    {
                        if ((Device.Parent.Parent == null) || (VirtualDevice.Parent.Parent == null))
                        {
                            _errorReason = Resources.Commands.LinkVirtualDeviceToDeviceProxyCommand.ErrorStubAndNoParent;
                            return false;
                        }
                        canExecute = Device.Parent.Parent.VirtualDevice != null;
                        if (!canExecute)
                            _errorReason = Resources.Commands.LinkVirtualDeviceToDeviceProxyCommand.ErrorParentNotLinked;
                        else
                        {
                            canExecute &= Device.Parent.VirtualDeviceStubTemplate.Id == VirtualDevice.Parent.StubTypeTemplate.Id;
                            if (!canExecute)
                                _errorReason = Resources.Commands.LinkVirtualDeviceToDeviceProxyCommand.ErrorStubTypeNotMatching;
                        }
                    }
                }
                else
                {
                    // Unlinking is blocked while any child under a stub of a device in the tree
                    // has a different template group id and is still linked to a virtual device.
                    var devices = Device.GetDeviceGroup(TraverseGroupTreeDirection.Full);
                    foreach(var dev in devices)
                    {
                        foreach(var stu in dev.Stubs)
                        {
                            var children = stu.Children;
                            canExecute = (!children.Any(a => (a.VirtualDeviceTemplate.GroupId != dev.VirtualDeviceTemplate.GroupId && a.VirtualDevice != null)));
                            if (!canExecute)
                                break;
                        }
                        if (!canExecute)
                            break;
                    }
                    if (!canExecute)
                        _errorReason = Resources.Commands.LinkVirtualDeviceToDeviceProxyCommand.ErrorChildsStillLinked;
                }
            }
            else
            {
                // Reached only when the tree comparison failed.
                _errorReason = Resources.Commands.LinkVirtualDeviceToDeviceProxyCommand.ErrorTypeMismatch;
            }
            return canExecute;
        }

        /// <summary>
        /// Pairs each device of the full tree with its matching virtual device, or with null to
        /// unlink when virtualDevice is null. If some device finds no partner, the commands built
        /// so far are returned and the rest are left out.
        /// </summary>
        public static List<ICommand> CreateLinkDeviceToVirtualDeviceCommands(IDevice device, IVirtualDevice virtualDevice)
        {
            List<ICommand> commands = new List<ICommand>();
            if (device == null)
                return commands;
            var devices = device.GetDeviceGroup(TraverseGroupTreeDirection.Full).ToList();
            var virtuals = virtualDevice == null ? null : virtualDevice.GetVirtualDeviceGroup(TraverseGroupTreeDirection.Full).ToList();
            while (devices.Count() > 0)
            {
                var dev = devices.First();
                var virt = virtuals == null ? null : virtuals.Where(a => IsSameDevice(dev, a)).FirstOrDefault();
                if (virt == null && virtuals != null)               // Mapping has to be finished, otherwise no "new" Device can be created!
                    return commands;
                commands.Add(new LinkVirtualDeviceToDeviceCommand() { Device = dev, VirtualDevice = virt });
                if (virtualDevice != null)
                {
                    // Each linked pair also gets commands from
                    // CopyParameterFormDeviceToVirtualDeviceProxyCommand, and the virtual device
                    // is removed so it is not paired twice.
                    commands.AddRange(CopyParameterFormDeviceToVirtualDeviceProxyCommand.CreateSetAttributeValueCommands(dev, virt));
                    virtuals.Remove(virt);
                }
                devices.Remove(dev);
            }
            return commands;
        }

        public override bool PrepareExecute(ICommandEnvironment env)
        {
            // Queues the built commands in the shared command manager in pairing order; returns
            // false when none were built.
            List<ICommand> commands = CreateLinkDeviceToVirtualDeviceCommands(Device, VirtualDevice);
            foreach (ICommand command in commands)
            {
                CommandManager.Instance.Add(command);
            }
            return commands.Count() > 0;
        }
    }
}
