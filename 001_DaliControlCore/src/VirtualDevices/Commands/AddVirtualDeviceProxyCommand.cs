/*
 * Builds the command list that adds a virtual device from a template, together with every
 * sub-device its template requires. CreateDeviceWithSubdevices creates the root device, gives it a
 * name and, if it shows in the plan, a placement. CreateSubDevices then walks the template stub
 * classes recursively and queues one add command per required child, in parent-before-child order.
 * At most one device in the whole tree may be visible in the plan; that device gets the drop
 * position and is returned through the out parameter. PrepareExecute hands every generated command
 * to CommandManager, and a Kdrive device can also get a link command to an unlinked Kdrive device
 * already in the repository.
 */
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Devices;
using DaliControl.Core.Devices.Commands;
using DaliControl.Core.Floors;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Names;
using DaliControl.Core.Repository;
using DaliControl.Core.Rooms;
using DaliControl.Core.Shapes;
using DaliControl.Core.Util;
using GeometryLib;
using Log;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using XmlLibraryMappingFunctions;
using DaliControl.Core.Buildings;


namespace DaliControl.Core.VirtualDevices.Commands
{
    /// <summary>
    /// A command that adds nothing itself. PrepareExecute expands it into the add and link commands
    /// that do the work.
    /// </summary>
    [Immediate(true)]
    public class AddVirtualDeviceProxyCommand : BaseCommand
    {
        private IVirtualDeviceTemplate _newVirtualDeviceTemplate;
        private IVirtualDeviceStub _parentVirtualDeviceStub;
        private IVirtualDevice _visibleInPlanDevice;
        /// <summary>
        /// Plan position given to the visible device. It stays at (0, 0) because no member of this
        /// class sets it.
        /// </summary>
        private Vec2 _position = new Vec2(0, 0);
        /// <summary>
        /// When set, the root and each created sub-device get consecutive display ids starting
        /// here; when null, display ids are left as VirtualDevice sets them.
        /// </summary>
        private int? _firstOverrideDisplayId = null;


        /// <summary>
        /// Same as the full overload, but always allows linking a Kdrive device to an existing
        /// device.
        /// </summary>
        public static List<ICommand> CreateDeviceWithSubdevices(string name, XmlLibraryMappingFunctions.IVirtualDeviceTemplate devTemplate, IVirtualDeviceStub parentDeviceStub, IBuilding building, IFloor floor, Vec2 position, out IVirtualDevice visibleInPlanDevice, int? firstOverrideDisplayId)
        {
            return CreateDeviceWithSubdevices(name, devTemplate, parentDeviceStub, building, floor, position, out visibleInPlanDevice, firstOverrideDisplayId, true);
        }

        /// <summary>
        /// Returns the commands without running them. The first entry is always the add command for
        /// the root, so the list is never empty.
        /// </summary>
        public static List<ICommand> CreateDeviceWithSubdevices(string name, XmlLibraryMappingFunctions.IVirtualDeviceTemplate devTemplate, IVirtualDeviceStub parentDeviceStub, IBuilding building, IFloor floor, Vec2 position, out IVirtualDevice visibleInPlanDevice, int? firstOverrideDisplayId, bool doLinkDeviceToVirtualDevice)
        {
            visibleInPlanDevice = null;
            var commands = new List<ICommand>();
            // Local counter for display ids. For example, with 5 the root gets 5, and the
            // sub-device loop goes on from 6.
            int? overrideDisplayId = firstOverrideDisplayId;
            var newVirtualDevice = new VirtualDevice(devTemplate);
            if (overrideDisplayId != null)
            {
                newVirtualDevice.DisplayId = (int)overrideDisplayId;
                overrideDisplayId += 1;
            }


            newVirtualDevice.Name = NamingService.CreateNewName(name, newVirtualDevice.NamespaceID);
            // Every new device starts as not identified.
            newVirtualDevice.GetDeviceState().Identified = false;

            if (newVirtualDevice.VisibleInPlan)
            {
                // Only devices that show in the plan get a placement on the given building and
                // floor; all others have none.
                newVirtualDevice.Placement = new Placement(building, floor, null, null);
            }
            else
            {
                newVirtualDevice.Placement = null;
            }


            var addDeviceCommand = new AddVirtualDeviceCommand();
            addDeviceCommand.NewVirtualDevice = newVirtualDevice;
            // A null parent stub is passed through as given.
            addDeviceCommand.VirtualDeviceStub = parentDeviceStub;

            commands.Add(addDeviceCommand);
            if (newVirtualDevice.VirtualDeviceTemplate.IsVisibleInPlan)
            {
                // The root counts as the visible device, so any visible sub-device found later
                // makes CreateSubDevices throw.
                visibleInPlanDevice = newVirtualDevice;
                (newVirtualDevice.Shape as IPointShape).Position = position;
            }

            // Runs after the root add command is queued, so parent devices are always added before
            // their children.
            CreateSubDevices(overrideDisplayId, newVirtualDevice, building, floor, position, commands, ref visibleInPlanDevice);

            if (devTemplate.DeviceClass == DeviceClass.Kdrive)
            {
                if (doLinkDeviceToVirtualDevice)
                {
                    // Takes the first repository device whose template class is Kdrive, and adds a
                    // link only when that device has no virtual device yet. Otherwise the new
                    // device stays unlinked.
                    var kdriveDevice = RepositoryService.GetDeviceRepository().Where(d => d.VirtualDeviceTemplate.DeviceClass == DeviceClass.Kdrive).FirstOrDefault();
                    if (kdriveDevice != null)
                    {
                        if (kdriveDevice.VirtualDevice == null)
                        {
                            commands.Add(new LinkVirtualDeviceToDeviceProxyCommand { Device = kdriveDevice, VirtualDevice = newVirtualDevice });
                        }
                    }
                }
            }

            return commands;
        }

        /// <summary>
        /// For each stub class with MinStubCount above zero, every parent stub of that class gets
        /// MinStubCount children made from its first possible child template. For example,
        /// MinStubCount 2 with two matching stubs gives four children. Each child is then expanded
        /// the same way, depth first. The display-id counter is passed by value, so after each
        /// recursive call it is advanced by the number of devices that call added.
        /// </summary>
        private static void CreateSubDevices(int? overrideDisplayId, IVirtualDevice parentDevice, IBuilding building, IFloor floor, Vec2 position, List<ICommand> commands, ref IVirtualDevice visibleInPlanDevice)
        {
            foreach (var stubClass in parentDevice.VirtualDeviceTemplate.StubClasses)
            {
                // Optional stub classes create no children, so the recursion stops at devices
                // whose stub classes all have a minimum of zero.
                if (stubClass.MinStubCount == 0)
                {
                    continue;
                }
                foreach (var stub in parentDevice.Stubs)
                {
                    if (stub.StubTypeTemplate.StubClass.Id == stubClass.Id)
                    {

                        if (stub.PossibleChildren.Length == 0)
                        {
                            // A required stub with no child template cannot be filled, so the
                            // whole creation stops here before any command runs.
                            throw new Exception("no device templates to add " + parentDevice.VirtualDeviceTemplate);
                        }
                        for (int counter = 0; counter < stubClass.MinStubCount; ++counter)
                        {
                            var newDeviceTemplate = stub.PossibleChildren[0];
                            var newVirtualDevice = new VirtualDevice(newDeviceTemplate);

                            if (overrideDisplayId != null)
                            {
                                newVirtualDevice.DisplayId = (int)overrideDisplayId;
                                overrideDisplayId += 1;
                            }

                            if (newVirtualDevice.VisibleInPlan)
                            {
                                newVirtualDevice.Placement = new Placement(building, floor, null, null);
                            }
                            else
                            {
                                newVirtualDevice.Placement = null;
                            }

                            // With AddParentName the parent name is appended. For example, default
                            // name "Sensor" under parent "Hall" asks NamingService for "Sensor
                            // Hall".
                            if (newVirtualDevice.VirtualDeviceTemplate.AddParentName)
                            {
                                newVirtualDevice.Name = NamingService.CreateNewName(newDeviceTemplate.DefaultDeviceName + " " + parentDevice.Name, newVirtualDevice.NamespaceID);
                            }
                            else
                            {
                                newVirtualDevice.Name = NamingService.CreateNewName(newDeviceTemplate.DefaultDeviceName, newVirtualDevice.NamespaceID);
                            }

                            AddVirtualDeviceCommand addDeviceCommand = new AddVirtualDeviceCommand();
                            addDeviceCommand.NewVirtualDevice = newVirtualDevice;
                            addDeviceCommand.VirtualDeviceStub = stub;
                            commands.Add(addDeviceCommand);
                            if (newVirtualDevice.VirtualDeviceTemplate.IsVisibleInPlan)
                            {
                                // A second visible device anywhere in the tree is logged and
                                // rejected, because the out parameter can hold only one device.
                                if (visibleInPlanDevice != null)
                                {
                                    Logger.SLogByLine(TraceLevel.Error, "there is more than one visible device {0} {1}", visibleInPlanDevice, newVirtualDevice);
                                    throw new Exception("there is more than one visible device");
                                }
                                visibleInPlanDevice = newVirtualDevice;
                                (newVirtualDevice.Shape as IPointShape).Position = position;
                            }

                            int commandCountBefore = commands.Count;
                            CreateSubDevices(overrideDisplayId, newVirtualDevice, building, floor, position, commands, ref visibleInPlanDevice);
                            if (overrideDisplayId != null)
                            {
                                overrideDisplayId += commands.Count - commandCountBefore;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// A template is the only precondition checked; PrepareExecute also reads env.CurrentFloor
        /// and its Building.
        /// </summary>
        public override bool CanExecute(ICommandEnvironment env)
        {
            return _newVirtualDeviceTemplate != null;
        }

        /// <summary>
        /// Fills _visibleInPlanDevice through the out parameter and queues the generated commands
        /// in order. It returns true whenever no exception is thrown, since the root add command is
        /// always in the list.
        /// </summary>
        public override bool PrepareExecute(ICommandEnvironment env)
        {
            var commands = CreateDeviceWithSubdevices(_newVirtualDeviceTemplate.DefaultDeviceName, _newVirtualDeviceTemplate, _parentVirtualDeviceStub, env.CurrentFloor.Building, env.CurrentFloor, _position, out _visibleInPlanDevice, _firstOverrideDisplayId);
            foreach (var command in commands)
            {
                CommandManager.Instance.Add(command);
            }
            return commands.Count() > 0;
        }

        public IVirtualDeviceStub VirtualDeviceStub
        {
            get
            {
                return _parentVirtualDeviceStub;
            }
            set
            {
                _parentVirtualDeviceStub = value;
            }
        }

        /// <summary>
        /// Holds the device placed in the plan after PrepareExecute, or null when no device in the
        /// tree is visible.
        /// </summary>
        public IVirtualDevice VisibleInPlanDevice
        {
            get
            {
                return _visibleInPlanDevice;
            }
            set
            {
                _visibleInPlanDevice = value;
            }
        }

        public IVirtualDeviceTemplate NewVirtualDeviceTemplate
        {
            get
            {
                return _newVirtualDeviceTemplate;
            }
            set
            {
                _newVirtualDeviceTemplate = value;
            }
        }

        public int? FirstOverrideDisplayId
        {
            get
            {
                return _firstOverrideDisplayId;
            }
            set
            {
                _firstOverrideDisplayId = value;
            }

        }
    }
}
