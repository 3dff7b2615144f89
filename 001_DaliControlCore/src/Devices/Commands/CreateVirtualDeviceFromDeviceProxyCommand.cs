/*
 * Creates a planned (virtual) device with its subdevices from a found device and links the two, as
 * separate commands queued on the command manager. CanExecute checks the device. When the device
 * hangs below a parent, CanExecute finds the parent's linked virtual device and the matching
 * connection stub, and caches both in fields that GetDragDevice and PrepareExecute use.
 * PrepareExecute builds the add commands and attaches the new subdevices for a moment so the link
 * commands can be computed, then detaches them again. It queues everything only if every command
 * can execute, followed by renames that default to the found device's name.
 */
namespace DaliControl.Core.Devices.Commands
{
    using System.Collections.Generic;
    using System.Linq;
    using DaliControl.Core.CommandInfrastructure;
    using DaliControl.Core.VirtualDevices;
    using DaliControl.Core.VirtualDevices.Commands;
    using GeometryLib;

    [Immediate(true)]
    public class CreateVirtualDeviceFromDeviceProxyCommand : BaseCommand
	{
        /// <summary>
        /// Top-level virtual device made by GetDragDevice during PrepareExecute and exposed through
        /// VisibleVirtualDevice.
        /// </summary>
        private IVirtualDevice _visibleVirtualDevice;
        private IVirtualDevice _parentVirtualDevice;
        /// <summary>
        /// The new virtual device whose template id matches the found device's template; the link
        /// commands are built from it.
        /// </summary>
        private IVirtualDevice _baseVirtualDevice;
        /// <summary>
        /// Stub on the parent's virtual device that the new device attaches to. It stays null for a
        /// root device.
        /// </summary>
        private IVirtualDeviceStub _parentStub;
        private string _errorReason;

        public Devices.IDevice Device { get; set; }

        public IVirtualDevice VisibleVirtualDevice { get { return (_visibleVirtualDevice); } }
        public string ErrorReason { get { return (_errorReason); } }

        public override bool CanExecute(ICommandEnvironment env)
        {
            // Once an earlier call has resolved both the parent stub and the parent virtual
            // device, all checks are skipped and Device is not replaced again.
            if ((_parentStub != null) && (_parentVirtualDevice != null))
            {
                return (true);
            }

            if (Device == null)
            {
                _errorReason = Core.Resources.Commands.CreateVirtualDeviceFromDeviceProxyCommand.ErrorNoDevice;
                return (false);
            }

            if (Device.VirtualDevice != null)
            {
                _errorReason = Core.Resources.Commands.CreateVirtualDeviceFromDeviceProxyCommand.ErrorDeviceAlreadyLinked;
                return (false);
            }
            
            if (!(Device.VirtualDeviceTemplate.IsVisibleInPlan))
            {
                _errorReason = Core.Resources.Commands.CreateVirtualDeviceFromDeviceProxyCommand.ErrorNotVisibleInPlan;
                return (false);        
            }
            
            // Root node, don't need virtual stub.
            Device = Device.GetDeviceGroup(TraverseGroupTreeDirection.RootOnly).First();
            if (Device.Parent == null)
            {
                return (true);
            }

            // Has Parent, we need a stub.
            if (Device.Parent.Parent == null)
            {
                _errorReason = Core.Resources.Commands.CreateVirtualDeviceFromDeviceProxyCommand.ErrorStubAndNoParent;
                return (false);
            }

            _parentVirtualDevice = Device.Parent.Parent.VirtualDevice;
            if (_parentVirtualDevice == null)
            {
                _errorReason = Core.Resources.Commands.CreateVirtualDeviceFromDeviceProxyCommand.ErrorParentVirtualDeviceNotLinked;
                return (false);
            }

            // Picks the parent virtual device's first stub whose template id equals the template
            // id of the device's parent stub.
            _parentStub = _parentVirtualDevice.Stubs.Where((IVirtualDeviceStub vds) => { return (vds.StubTypeTemplate.Id == Device.Parent.VirtualDeviceStubTemplate.Id); }).FirstOrDefault();
            if (_parentStub == null)
            {
                _errorReason = Core.Resources.Commands.CreateVirtualDeviceFromDeviceProxyCommand.ErrorParentConnectionStubMissing;
                return (false);
            }

            return (true);
        }

        /// <summary>
        /// Builds the virtual device without running CanExecute first, so it relies on fields left
        /// by an earlier CanExecute call. The created commands are thrown away.
        /// </summary>
        public IVirtualDevice GetDragDevice(ICommandEnvironment env)
        {
            List<ICommand> commands = null;
            return (GetDragDevice(env, out commands, false));
        }

        private IVirtualDevice GetDragDevice(ICommandEnvironment env, out List<ICommand> commands, bool checkExecute)
        {
            IVirtualDevice vd = null;
            commands = null;
            if (!checkExecute || CanExecute(env))
            {
                // The new device is placed at the origin of the current floor in that floor's
                // building and gets the template's default device name.
                commands = AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices(Device.VirtualDeviceTemplate.DefaultDeviceName, 
                            Device.VirtualDeviceTemplate, _parentStub, 
                            env.CurrentFloor.Building, env.CurrentFloor, new Vec2(0.0, 0.0), out vd, null);
            }
            return (vd);
        }
        public override bool PrepareExecute(ICommandEnvironment env)
        {
            List<ICommand> commands;
            _visibleVirtualDevice = GetDragDevice(env, out commands, false);
            if (commands == null)
            {
                return (false);
            }

            ///
            /// extract primary device.
            /// 
            _baseVirtualDevice = commands.Select((ICommand c) => { return (new { c, avdc = c as AddVirtualDeviceCommand }); })
                                         .Where((a) => { return ((a.avdc != null) && (a.avdc.NewVirtualDevice.VirtualDeviceTemplate.Id == Device.VirtualDeviceTemplate.Id)); })
                                         .Select((a) => { return (a.avdc.NewVirtualDevice); })
                                         .FirstOrDefault();
            // No add command produced a device with the found device's template id, so nothing has
            // been queued and the command is refused.
            if (_baseVirtualDevice == null)
            {
                return (false);
            }

            ///
            /// Add 'virtual' device (group) to stub.
            /// 
            foreach (AddVirtualDeviceCommand avdc in commands)
            {
                // Every device except the base one is attached to its stub only for a moment, so
                // the link builder below sees the full new tree. The loop casts each command to
                // AddVirtualDeviceCommand, so the list must hold only that type.
                if (avdc.NewVirtualDevice != _baseVirtualDevice)
                {
                    avdc.VirtualDeviceStub.Children.Add(avdc.NewVirtualDevice);
                }
            }

            // Must run between the temporary attach above and the detach below, so the links are
            // computed while the subdevices sit under the base virtual device.
            List<ICommand> linkCommands = LinkVirtualDeviceToDeviceProxyCommand.CreateLinkDeviceToVirtualDeviceCommands(Device, _baseVirtualDevice);

            ///
            /// Rollback
            /// rollback virtual device (as this is checking only)
            /// 
            foreach (AddVirtualDeviceCommand avdc in commands)
            {
                 if (avdc.NewVirtualDevice != _baseVirtualDevice)
                 {
                    // Detaching puts the stubs back as they were, so nothing has changed if the
                    // checks below fail.
                    avdc.VirtualDeviceStub.Children.Remove(avdc.NewVirtualDevice);
                 }
            }

            ///
            /// Check
            /// Ok, all fine. Apply all commands.
            /// 
            bool doExecute = true;
            foreach (AddVirtualDeviceCommand avdc in commands)
            {
                // The checks use the command manager's environment, not env. A single failing
                // command refuses the whole batch, so adds and links are queued all or nothing.
                doExecute &= avdc.CanExecute(CommandManager.Instance.Environment);
            }

            foreach (ICommand lc in linkCommands)
            {
                doExecute &= lc.CanExecute(CommandManager.Instance.Environment);
            }

            // Finally, apply all commands.
            if (doExecute)
            {
                // Renames are collected here and queued after all the links, so they come after
                // every add and link command in the queue.
                List<Groups.Commands.RenameCommonCommand> rccList = new List<Groups.Commands.RenameCommonCommand>();
                foreach (AddVirtualDeviceCommand avdc in commands)
                {
                    CommandInfrastructure.CommandManager.Instance.Add(avdc);
                }

                foreach (ICommand lc in linkCommands)
                {
                    CommandInfrastructure.CommandManager.Instance.Add(lc);

                    LinkVirtualDeviceToDeviceCommand linkCommand = lc as LinkVirtualDeviceToDeviceCommand;
                    // A rename is queued only for a renameable virtual device whose name differs
                    // from its linked device's name; the device name becomes the rename's default.
                    if ((linkCommand != null) && linkCommand.VirtualDevice.CanRename)
                    {
                        if (linkCommand.Device.Name != linkCommand.VirtualDevice.Name)
                        {
                            Groups.Commands.RenameCommonCommand rcc = new Groups.Commands.RenameCommonCommand();
                            rcc.Common = linkCommand.VirtualDevice;
                            rcc.DefaultNewName = linkCommand.Device.Name;
                            rccList.Add(rcc);
                        }
                    }
                }

                foreach (Groups.Commands.RenameCommonCommand rcc in rccList)
                {
                    CommandInfrastructure.CommandManager.Instance.Add(rcc);
                }
            }
            return (doExecute);
        }
    }
}
