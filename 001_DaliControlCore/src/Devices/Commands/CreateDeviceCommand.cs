/*
 * Builds the ordered list of undoable commands that brings the device repository in line with one
 * controller entry of a parsed configuration document. The public static entry first queues a
 * not-found mark for every existing DALI device, then walks controller, ports, ballasts with light
 * points, coupler devices and coupler channels. For each element it either reuses the device whose
 * identifier matches, queueing attribute, address, found, error and disable commands, or builds a
 * new DaliDevice and queues an instance of this class to add it. Existing devices are changed only
 * when the returned commands run in order. A static flag collects template lookup failures and is
 * handed back through an out parameter. As a command, an instance names and adds one device and
 * hangs it on a stub, and its undo removes it again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Names;
using DaliControl.Core.Repository;
using XmlLib;
using XmlLibraryMappingFunctions;
using XMLSolrodorConfig;
using System.Xml;
using System.Diagnostics;
using DaliControl.Core.TemplateManager;
using RenteLor;
using DaliControl.Core.Attributes;
using AttributeList = DaliControl.Core.Attributes.AttributeList;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.Resources.Commands;
using DaliControl.Core.Buildings;

namespace DaliControl.Core.Devices.Commands
{
    /// <summary>
    /// This command will take care for the creation of the given device in the submitted building.
    /// The element will be added to the main device list of the building.
    /// If needed the device will also be added to a stub (this is needed for ballast devices.
    /// </summary>
    public class CreateDeviceCommand : BaseCommand
    {
        #region private members

        /// <summary>
        /// The building that will be the parent of the created device
        /// </summary>
        private IBuilding _parentBuilding;

        /// <summary>
        /// The device to be created
        /// </summary>
        private IDevice _newDevice;

        /// <summary>
        /// Shared by all the static builder methods. The public entry resets it, every branch that
        /// finds no matching template sets it to true, and it is copied to the out parameter before
        /// each return. Being static, it holds the result of the most recent run only.
        /// </summary>
        private static bool _notAllVirtualDevicesFound = false;

        #endregion private members

        #region public members

        /// <summary>
        /// The building that will be the parent of the created device
        /// </summary>
        public IBuilding ParentBuilding
        {
            get
            {
                return _parentBuilding;
            }
            set { _parentBuilding = value; }
        }

        /// <summary>
        /// The device to be created
        /// </summary>
        public IDevice NewDevice
        {
            get
            {
                return _newDevice;
            }
            set
            {
                _newDevice = value;
            }
        }

        /// <summary>
        /// The stub that will be the parent of the new device
        /// </summary>
        public IDeviceStub DeviceStub { get; set; }

        #endregion public members

        #region command implementations

        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <param name="env"></param>
        public override void Execute(ICommandEnvironment env)
        {
            // Order matters: the device is renamed before it is added, so it enters the repository
            // already carrying the name NamingService returned for its namespace. It is linked to
            // its stub last.
            IRepository<IDevice> deviceRepos = RepositoryService.GetDeviceRepository();

            // The old name is discarded here; Unexecute does not restore it.
            _newDevice.Name = NamingService.CreateNewName(_newDevice.Name, _newDevice.NamespaceID);

            deviceRepos.Add(_newDevice);

            // A null DeviceStub leaves the device without a parent, as is done for the controller.
            // The Parent.Parent checks in the builder methods read through the stub set here to
            // reach the owning device.
            _newDevice.Parent = DeviceStub;
        }


        /// <summary>
        /// Inverses the execution of this command.
        /// </summary>
        /// <param name="env"></param>
        public override void Unexecute(ICommandEnvironment env)
        {
            // Undo reverses Execute: the device leaves the repository and loses its stub link.
            IRepository<IDevice> deviceRepos = RepositoryService.GetDeviceRepository();
            deviceRepos.Remove(_newDevice);

            _newDevice.Parent = null;
        }

        #endregion command implementations

        #region Internal implementation

        /// <summary>
        /// Entry point. controllerIndex selects the entry in the document's Devices list, and
        /// controllerId is the identifier the controller is looked up and created with. portStates
        /// is read by port number, as PortStatus answers. The caller is expected to run the returned commands in list order, because later
        /// found commands override the earlier not-found ones. An AlnoRa from the walk is
        /// logged and rethrown, and the partly built list is then lost.
        /// </summary>
        public static List<ICommand> CreateDeviceWithSubdevices(XmlDocument dcProject, int controllerIndex, string controllerId, string controllerName,
            SolrodorPortStatus[] portStates, out bool notAllVirtualDevicesFound)
        {
            // Cleared before any work so a template failure from an earlier run is not reported
            // again.
            _notAllVirtualDevicesFound = false;
            List<ICommand> commands = new List<ICommand>();

            //create DeviceFoundCommands with found = false for all DaliDevices
            IEnumerable<IDevice> devices = AllDaliDevices();
            // Every DALI device starts out marked not found, and later commands set Found back to
            // true for each device the document confirms. Example: the repository holds a
            // controller, one port and three ballasts, and the document lists only ballast B. The
            // list then begins with five Found=false commands and later gains Found=true for the
            // controller, the port (unless its state is NotFound) and B, so the other two ballasts
            // end up not found.
            foreach (IDevice device in devices)
            {
                DeviceFoundCommand devFoundCmd = new DeviceFoundCommand()
                {
                    Device = device,
                    Found = false,
                    SkipInitAllDeviceLists = true
                };
                commands.Add(devFoundCmd);
            }

            // With no document, the result holds only the not-found commands, so running it marks
            // every existing DALI device as not found. The flag stays false.
            if (dcProject == null || dcProject.DocumentElement == null)
            {
                notAllVirtualDevicesFound = _notAllVirtualDevicesFound;
                return commands;
            }

            // The whole document is mapped into the typed configuration model before any device is
            // looked at.
            SolrodorConfig solrodorConfig = new XMLSolrodorConfig.SolrodorConfig();
            solrodorConfig.Load(dcProject.DocumentElement);

            DevicesTypeList devices_XML = solrodorConfig.Devices;
            // An index past the end of the Devices list is handled the same way as a missing
            // document.
            if (devices_XML == null || devices_XML.Count <= controllerIndex)
            {
                notAllVirtualDevicesFound = _notAllVirtualDevicesFound;
                return commands;
            }

            // Only AlnoRa is caught and logged here. The plain Exception raised for
            // duplicate identifiers, and parse errors from attribute conversion, pass through
            // unlogged.
            try
            {
                CreateDeviceWithSubdevices(devices_XML[controllerIndex], controllerId, portStates, ref commands);
            }
            catch (AlnoRa ex)
            {
                Log.Logger.SLogByLine(TraceLevel.Error, ex, ex.Message);
                throw;
            }
            notAllVirtualDevicesFound = _notAllVirtualDevicesFound;
            return commands;
        }

        /// <summary>
        /// Returns a lazy query. It reads the repository again each time it is enumerated. The
        /// anonymous pair only keeps the original reference next to its DaliDevice cast for the
        /// type filter.
        /// </summary>
        private static IEnumerable<IDevice> AllDaliDevices()
        {
            var devices = RepositoryService.GetDeviceRepository()
                .Cast<IDevice>()
                .Select(d => new { d = d, dd = d as DaliDevice })
                .Where(a => a.dd != null)
                .Select(a => a.d);
            return devices;
        }

        /// <summary>
        /// A port is taken to be a DaliDevice whose grandparent, reached through its stub, is the
        /// bus controller.
        /// </summary>
        public static IEnumerable<IDevice> AllPorts()
        {
            var devices = RepositoryService.GetDeviceRepository()
                .Cast<IDevice>()
                .Select(d => new { d, dd = d as DaliDevice })
                .Where(a => a.dd != null && a.dd.Parent != null && a.dd.Parent.Parent != null && a.dd.Parent.Parent.DeviceClass == DeviceClass.DaliBusController)
                .Select(a => a.d);
            return devices;
        }

        /// <summary>
        /// Returns null when no DaliDevice carries the id and throws a plain Exception when more
        /// than one does. Devices created by commands queued earlier in this run are not visible
        /// yet, because those commands have not executed.
        /// </summary>
        private static DaliDevice FindDeviceBySolrodorId(string id)
        {
            var devices = RepositoryService.GetDeviceRepository()
                .Cast<IDevice>()
                .Select(d => new { d, dd = d as DaliDevice })
                .Where(a => a.dd != null && a.dd.SolrodorId == id)
                .Select(a => a.d);
            if (devices.Count() == 0)
            {
                return null;
            }

            if (devices.Count() != 1)
            {
                throw new Exception("Duplicate SolrodorId in Device pool");
            }

            return devices.First() as DaliDevice;
        }
        /// <summary>
        /// Same contract as FindDeviceBySolrodorId, keyed on device class. It returns null with no bus
        /// controller and throws when there are two or more.
        /// </summary>
        private static DaliDevice FindController()
        {
            var devices = RepositoryService.GetDeviceRepository()
                .Cast<IDevice>()
                .Select(d => new { d, dd = d as DaliDevice })
                .Where(a => a.dd != null && a.dd.DeviceClass == DeviceClass.DaliBusController)
                .Select(a => a.d);
            if (devices.Count() == 0)
            {
                return null;
            }

            if (devices.Count() != 1)
            {
                throw new Exception("More than 1 Controller in Device pool");
            }

            return devices.First() as DaliDevice;
        }

        /// <summary>
        /// Linear search that returns the first template whose SolrodorConfigDeviceType equals the given
        /// string exactly, case included. It returns null when nothing matches or the sequence is
        /// empty.
        /// </summary>
        private static IVirtualDeviceTemplate FindVirtualDeviceTemplate(IEnumerable<IVirtualDeviceTemplate> deviceTemplates, string solrodorConfigType)
        {
            foreach (IVirtualDeviceTemplate devTemp in deviceTemplates)
            {
                if (devTemp.SolrodorConfigDeviceType == solrodorConfigType)
                {
                    return devTemp;
                }
            }
            return null;
        }

        /// <summary>
        /// Handles the controller itself. It finds the template for its type, finds or creates the
        /// controller device, then processes every port and finally links the bus-controller
        /// virtual device if the controller is new.
        /// </summary>
        private static void CreateDeviceWithSubdevices(DevicesType dcDevice, string controllerId, SolrodorPortStatus[] portStates, ref List<ICommand> commands)
        {
            if (dcDevice == null)
            {
                return;
            }

            IVirtualDeviceTemplate[] vdTemps = TemplateManager.TemplateManager.GetAvailableVirtualDeviceTemplates();
            IVirtualDeviceTemplate devTemp = FindVirtualDeviceTemplate(vdTemps, dcDevice.SolrodorConfigType);

            // Without a controller template nothing below the controller is processed, so the
            // result stays the initial not-found list.
            if (devTemp == null)
            {
                _notAllVirtualDevicesFound = true;
                Log.Logger.SLogByLine(TraceLevel.Error, "No VirtualDeviceTemplate found {0}", dcDevice.SolrodorConfigType);
                return;
            }

            // The controller is matched on the identifier passed in by the caller, not on any
            // value from the document.
            DaliDevice devDevice = FindDeviceBySolrodorId(controllerId);
            if (devDevice == null)
            {
                //no controller with osrid of dcDevice exists in hierarchy
                IRepository<IDevice> devMgr = RepositoryService.GetDeviceRepository();
                // Fallback: any DaliDevice built from the same template is taken as the controller
                // to reuse. The user is asked first, and answering No returns with only the
                // commands queued so far.
                devDevice = devMgr.FirstOrDefault(a => (a.VirtualDeviceTemplate.Id == devTemp.Id) && (a is DaliDevice)) as DaliDevice;

                if (devDevice != null)
                {
                    //another device with the same device template but none device controller exists, but user should be advised
                    if (CommandManager.Instance.Environment.DisplayYesNoMessageBox(DaliControl.Core.Resources.Commands.CreateDeviceCommand.ChangeControllerTitle,
                        DaliControl.Core.Resources.Commands.CreateDeviceCommand.ChangeControllerText) == YesNoResult.No)
                    {
                        //cancel
                        return;
                    }
                    // Reusing the device means giving it the new identifier, queued as a command
                    // so it can be undone. The device object itself is unchanged until the command
                    // runs.
                    SetSolrodorIdCommand cmd = new SetSolrodorIdCommand()
                    {
                        Device = devDevice,
                        SolrodorId = controllerId
                    };

                    commands.Add(cmd);
                }
            }

            // Remembers whether the controller is new, because the virtual device link at the end
            // is only made for a new controller.
            bool createDevice = false;
            if (devDevice == null)
            {
                // New controller with port number 0 and no address, built from the matched
                // template.
                devDevice = new DaliDevice(devTemp, true, controllerId, 0, null);

                // The controller's attributes are read from the parent element of its Devices
                // entry. They are written straight onto the object, which is safe to do only
                // because it is not in the repository yet.
                SetDaliDeviceAttributes(devDevice, dcDevice.Parent.GenericAttributes.ListOfAttributes);

                // No stub, so Execute leaves the controller at the top of the hierarchy.
                CreateDeviceCommand cmd = new CreateDeviceCommand()
                {
                    NewDevice = devDevice,
                    DeviceStub = null
                };

                commands.Add(cmd);

                createDevice = true;
            }
            else
            {
                // An existing controller is changed only through commands, one per attribute whose
                // value differs, plus a config-values update when needed.
                SetDaliDeviceAttributes_Command(devDevice, dcDevice.Parent.GenericAttributes.ListOfAttributes, ref commands);

                //set parameters of virtualdevice
                if (!object.ReferenceEquals(devDevice.VirtualDevice, null))
                {
                    // Copies the device's parameters onto its linked virtual device through
                    // commands, but only when such a link exists.
                    commands.AddRange(CopyParameterFormDeviceToVirtualDeviceProxyCommand.CreateSetAttributeValueCommands(devDevice, devDevice.VirtualDevice));
                }

                // Overrides the Found=false queued for this controller at the start.
                DeviceFoundCommand devFoundCmd = new DeviceFoundCommand()
                {
                    Device = devDevice,
                    Found = true,
                    SkipInitAllDeviceLists = true
                };
                commands.Add(devFoundCmd);
            }

            PortTypeList portlist = dcDevice.Port;
            // Each port is paired with the state at its port number, so the array must reach the
            // highest port number.
            for (int i = 0; i < portlist.Count; i++)
            {
                CreatePorts(dcDevice, devDevice, portlist[i], portStates[portlist[i].Attributes.PortNumber.Value], ref commands);
            }
            // Only the first virtual device of class DaliBusController is considered, and it is
            // linked only while it has no device. Example: when that virtual device is already
            // bound to another controller, no link command is queued.
            if (createDevice == true)
            {
                //link virtual device of class "DALI_BUS_CONTROLLER" (CI6 controller device) only once to device controller
                IVirtualDevice virtualDevice = RepositoryService.GetVirtualDeviceRepository()
                    .Where(vd => vd.VirtualDeviceTemplate.DeviceClass == DeviceClass.DaliBusController)
                    .FirstOrDefault();
                if (virtualDevice != null && virtualDevice.Device == null)
                {
                    commands.Add(new LinkVirtualDeviceToDeviceProxyCommand()
                    {
                        Device = devDevice,
                        VirtualDevice = virtualDevice
                    });
                }
            }

        }

        /// <summary>
        /// Processes one port: it finds or creates the port device under the controller, records
        /// its found and error state, and then, unless the port was not found, processes its
        /// ballasts and coupler devices.
        /// </summary>
        private static void CreatePorts(DevicesType dcDevice, IDevice theDevice, PortType dcPort, SolrodorPortStatus portState, ref List<ICommand> commands)
        {
            if (dcDevice == null || dcPort == null || theDevice == null)
            {
                return;
            }

            // find stub number
            IVirtualDeviceTemplate vdTemp2 = null;
            int stubNr = -1;
            // Scans the controller's stubs in order and stops at the first stub whose sub-device
            // templates accept the port's type. Example: stubs 0 and 1, where only stub 1 lists
            // the type, give stubNr 1. stubNr is set whenever a template is found.
            for (int i = 0; i < theDevice.Stubs.Count && vdTemp2 == null; i++)
            {
                vdTemp2 = FindVirtualDeviceTemplate(theDevice.Stubs[i].VirtualDeviceStubTemplate.SubDeviceTemplates, dcPort.SolrodorConfigType);
                if (vdTemp2 != null)
                {
                    stubNr = i;
                }
            }

            // A port without a template is skipped together with all of its ballasts and coupler
            // devices.
            if (vdTemp2 == null)
            {
                _notAllVirtualDevicesFound = true;
                Log.Logger.SLogByLine(TraceLevel.Error, "No VirtualDeviceTemplate found PortNumber({0}) {1}", dcPort.Attributes.PortNumber.Value, dcPort.SolrodorConfigType);

                return;
            }

            // The port identifier is computed from the owning device's Id. The same value is used
            // for lookup and creation, so a later run finds the port this run creates.
            DaliDevice devDevice = FindDeviceBySolrodorId(dcPort.GetID(theDevice.Id));

            if (devDevice != null)
            {
                //port found in hierarchy, change Parent is not allowed
                if (!ReferenceEquals(devDevice.Parent.Parent, theDevice))
                {
                    throw new AlnoRa(DaliControl.Core.Resources.Commands.CreateDeviceCommand.PortParentChanged);
                }

                SetDaliDeviceAttributes_Command(devDevice, dcPort.Attributes.ListOfAttributes, ref commands);

                // The identifier is reissued with the value it was just found by.
                BaseCommand devSolrodorIdCmd = new SetSolrodorIdCommand()
                {
                    Device = devDevice,
                    SolrodorId = dcPort.GetID(theDevice.Id)
                };
                commands.Add(devSolrodorIdCmd);

                // A port in the NotFound state gets no Found=true here, so it keeps the
                // Found=false from the start.
                if (portState != SolrodorPortStatus.Off)
                {
                    devSolrodorIdCmd = new DeviceFoundCommand()
                    {
                        Device = devDevice,
                        Found = true,
                        SkipInitAllDeviceLists = true
                    };
                    commands.Add(devSolrodorIdCmd);
                }

                // The error flag is always written, so a port that was in error is cleared when
                // its new state is neither Lampfailure nor ShortCircuit.
                devSolrodorIdCmd = new SetDeviceErrorCommand()
                {
                    Device = devDevice,
                    Error = portState == SolrodorPortStatus.OverVoltage || portState == SolrodorPortStatus.ShortCircuit
                };
                commands.Add(devSolrodorIdCmd);
            }
            else
            {
                //port not found in hierarchy, create port device
                devDevice = new DaliDevice(vdTemp2, true, dcPort.GetID(theDevice.Id), dcPort.Attributes.PortNumber.Value, null);
                SetDaliDeviceAttributes(devDevice, dcPort.Attributes.ListOfAttributes);

                CreateDeviceCommand cmd = new CreateDeviceCommand()
                {
                    NewDevice = devDevice
                };
                if (stubNr >= 0)
                {
                    cmd.DeviceStub = theDevice.Stubs[stubNr];
                }
                else
                {
                    cmd.DeviceStub = null;
                }

                commands.Add(cmd);

                // For a new port, only the NotFound and error states add commands.
                if (portState == SolrodorPortStatus.Off)
                {
                    BaseCommand devSolrodorIdCmd = new DeviceFoundCommand()
                    {
                        Device = devDevice,
                        Found = false,
                        SkipInitAllDeviceLists = true
                    };

                    commands.Add(devSolrodorIdCmd);
                }

                if (portState == SolrodorPortStatus.OverVoltage || portState == SolrodorPortStatus.ShortCircuit)
                {
                    BaseCommand devErrorCmd = new SetDeviceErrorCommand()
                    {
                        Device = devDevice,
                        Error = true
                    };
                    commands.Add(devErrorCmd);
                }
            }

            // A NotFound port's children are not processed. Existing ballasts and coupler devices
            // under it keep their Found=false, and new ones are not created.
            if (portState == SolrodorPortStatus.Off)
            {
                return;
            }

            // Ballasts are processed before coupler devices. Both are placed under this port and
            // carry its port number.
            BallastTypeList blList = dcPort.Ballast;
            for (int j = 0; j < blList.Count; j++)
            {
                BallastType bl = blList[j];
                CreateBallast(devDevice, dcPort.Attributes.PortNumber.Value, bl, ref commands);
            }
            CouplerDeviceTypeList coupDeviceList = dcPort.CouplerDevice;
            for (int j = 0; j < coupDeviceList.Count; j++)
            {
                CouplerDeviceType coupDevice = coupDeviceList[j];
                CreateCouplerDevice(devDevice, dcPort.Attributes.PortNumber.Value, coupDevice, ref commands);
            }
        }
        /// <summary>
        /// Processes one ballast. A known ballast gets attribute, address, virtual device, found
        /// and disable commands and then returns. A new ballast is created, and so are its light
        /// points, the child devices it needs in each of its stubs.
        /// </summary>
        private static void CreateBallast(IDevice thePort, int portNumber, BallastType dcBallast, ref List<ICommand> commands)
        {
            if (thePort == null || dcBallast == null)
            {
                return;
            }

            DaliDevice devDevice = FindDeviceBySolrodorId(dcBallast.ID);
            int devStubNr = -1;

            if (devDevice != null)
            {
                //ballast found in hierarchy, change Parent is not allowed
                if (!ReferenceEquals(devDevice.Parent.Parent, thePort))
                {
                    throw new AlnoRa(DaliControl.Core.Resources.Commands.CreateDeviceCommand.BallastParentChanged);
                }

                // This overload also reads attributes from the ballast's nested elements, which
                // all feed one config-values update.
                SetDaliDeviceAttributes_Command(devDevice, dcBallast, ref commands);

                commands.Add(new SetDeviceAdressComand()
                {
                    Device = devDevice,
                    SolrodorAdress = dcBallast.Attributes.Address.Value
                });

                //set parameters of virtualdevice
                if (!object.ReferenceEquals(devDevice.VirtualDevice, null))
                {
                    commands.AddRange(CopyParameterFormDeviceToVirtualDeviceProxyCommand.CreateSetAttributeValueCommands(devDevice, devDevice.VirtualDevice));
                }

                // A found ballast also marks every device in each of its stubs as found. Those
                // light points are DaliDevices too, so they would otherwise keep the Found=false
                // from the start.
                if (dcBallast.Attributes.Found.Value)
                {
                    DeviceFoundCommand devFoundCmd = new DeviceFoundCommand()
                    {
                        Device = devDevice,
                        Found = true,
                        SkipInitAllDeviceLists = true
                    };
                    commands.Add(devFoundCmd);

                    foreach (IDeviceStub stub in devDevice.Stubs)
                    {
                        //stub lightpoint
                        foreach (IDevice subDevice in stub.Children)
                        {
                            devFoundCmd = new DeviceFoundCommand()
                            {
                                Device = subDevice,
                                Found = true,
                                SkipInitAllDeviceLists = true
                            };
                            commands.Add(devFoundCmd);
                        }
                    }
                }

                // Disabled is always written as the inverse of Enabled, whether or not the ballast
                // was found.
                DisableDeviceCommand devDisableCmd = new DisableDeviceCommand()
                {
                    Device = devDevice,
                    Disabled = !dcBallast.Attributes.Enabled.Value
                };
                commands.Add(devDisableCmd);
                // Returning here means light points are only created for ballasts that are new in
                // this run.
                return;
            }
            else
            {
                //ballast not found in hierarchy, create ballast
                IVirtualDeviceTemplate vdTemp = null;
                // Same first-matching-stub search as for ports, over this port's stubs.
                for (int i = 0; i < thePort.Stubs.Count && vdTemp == null; i++)
                {
                    vdTemp = FindVirtualDeviceTemplate(thePort.Stubs[i].VirtualDeviceStubTemplate.SubDeviceTemplates, dcBallast.SolrodorConfigType);

                    if (vdTemp != null)
                    {
                        devStubNr = i;
                    }
                }

                // An unknown ballast type is skipped, and so are its light points.
                if (vdTemp == null)
                {
                    _notAllVirtualDevicesFound = true;
                    Log.Logger.SLogByLine(TraceLevel.Error, "No VirtualDeviceTemplate found SolrodorId({0}) {1}", dcBallast.Attributes.Id.Value, dcBallast.SolrodorConfigType);
                    return;
                }

                // New ballast with its port number and its bus address from the attributes.
                devDevice = new DaliDevice(vdTemp, true, dcBallast.ID, portNumber, dcBallast.Attributes.Address.Value);
                SetDaliDeviceAttributes(devDevice, dcBallast);

                CreateDeviceCommand cmd = new CreateDeviceCommand()
                {
                    NewDevice = devDevice
                };
                if (devStubNr >= 0)
                {
                    cmd.DeviceStub = thePort.Stubs[devStubNr];
                }
                else
                {
                    cmd.DeviceStub = null;
                }

                commands.Add(cmd);

                // A new ballast gets a found command only in the negative case.
                if (!dcBallast.Attributes.Found.Value)
                {
                    DeviceFoundCommand devSolrodorIdCmd = new DeviceFoundCommand()
                    {
                        Device = devDevice,
                        Found = false,
                        SkipInitAllDeviceLists = true
                    };

                    commands.Add(devSolrodorIdCmd);
                }

                DisableDeviceCommand devDisableCmd = new DisableDeviceCommand()
                {
                    Device = devDevice,
                    Disabled = !dcBallast.Attributes.Enabled.Value
                };
                commands.Add(devDisableCmd);
            }
            // Creates light points. For each stub class with a nonzero MinStubCount, the first
            // stub of that class receives MinStubCount new devices. Example: a class with
            // MinStubCount 2 yields two light points in the matching stub, and none for a class
            // with 0.
            foreach (IVirtualDeviceTemplateStubClass stubTemplClass in devDevice.VirtualDeviceTemplate.StubClasses)
            {
                if (stubTemplClass.MinStubCount == 0)
                {
                    continue;
                }
                foreach (IDeviceStub stub in devDevice.Stubs)
                {
                    if (stub.VirtualDeviceStubTemplate.StubClass.Id == stubTemplClass.Id)
                    {
                        for (int i = 0; i < stubTemplClass.MinStubCount; i++)
                        {
                            // Always the first sub-device template of the stub, so the stub
                            // template must list at least one.
                            IVirtualDeviceTemplate subDeviceTemplate = stub.VirtualDeviceStubTemplate.SubDeviceTemplates[0];
                            // Every light point gets the same literal identifier and the ballast's
                            // port number, with no address.
                            IDevice subIDevice = new DaliDevice(subDeviceTemplate, true, "LightPoint", portNumber, null);

                            CreateDeviceCommand cmd = new CreateDeviceCommand()
                            {
                                NewDevice = subIDevice,
                                DeviceStub = stub
                            };

                            commands.Add(cmd);

                            // Light points of a ballast that was not found are marked not found as
                            // well.
                            if (!dcBallast.Attributes.Found.Value)
                            {
                                DeviceFoundCommand devSolrodorIdCmd = new DeviceFoundCommand()
                                {
                                    Device = subIDevice,
                                    Found = false,
                                    SkipInitAllDeviceLists = true
                                };

                                commands.Add(devSolrodorIdCmd);
                            }
                        }
                        // Only the first stub of the class is filled, even if more stubs share
                        // that class.
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Processes one coupler device. It finds or creates the device under the port, derives
        /// found from its channels, always writes its disabled state, then processes each coupler
        /// channel beneath it.
        /// </summary>
        private static void CreateCouplerDevice(IDevice thePort, int portNumber, CouplerDeviceType dcCouplerDevice, ref List<ICommand> commands)
        {
            if (thePort == null || dcCouplerDevice == null)
            {
                return;
            }

            int devStubNr = -1;
            DaliDevice devDevice = FindDeviceBySolrodorId(dcCouplerDevice.ID);

            if (devDevice != null)
            {
                //coupler device found in hierarchy, change Parent is not allowed
                if (!ReferenceEquals(devDevice.Parent.Parent, thePort))
                {
                    throw new AlnoRa(DaliControl.Core.Resources.Commands.CreateDeviceCommand.CouplerDevicePortChanged);
                }

                SetDaliDeviceAttributes_Command(devDevice, dcCouplerDevice.Attributes.ListOfAttributes, ref commands);

                //set parameters of virtualdevice
                if (!object.ReferenceEquals(devDevice.VirtualDevice, null))
                {
                    commands.AddRange(CopyParameterFormDeviceToVirtualDeviceProxyCommand.CreateSetAttributeValueCommands(devDevice, devDevice.VirtualDevice));
                }

                // A coupler device counts as found only when all of its channels are found.
                if (CouplerDeviceFound(dcCouplerDevice))
                {
                    DeviceFoundCommand devFoundCmd = new DeviceFoundCommand()
                    {
                        Device = devDevice,
                        Found = true,
                        SkipInitAllDeviceLists = true
                    };
                    commands.Add(devFoundCmd);
                }
            }
            else
            {
                //coupler device not found in hierarchy, create coupler device
                IVirtualDeviceTemplate vdTemp = null;

                // First-matching-stub search over the port's stubs, as for ports and ballasts.
                for (int i = 0; i < thePort.Stubs.Count && vdTemp == null; i++)
                {
                    vdTemp = FindVirtualDeviceTemplate(thePort.Stubs[i].VirtualDeviceStubTemplate.SubDeviceTemplates, dcCouplerDevice.SolrodorConfigType);

                    if (vdTemp != null)
                    {
                        devStubNr = i;
                    }
                }

                if (vdTemp == null)
                {
                    _notAllVirtualDevicesFound = true;
                    Log.Logger.SLogByLine(TraceLevel.Error, "No VirtualDeviceTemplate found SolrodorId({0}) {1}", dcCouplerDevice.Attributes.Id.Value, dcCouplerDevice.SolrodorConfigType);
                    return;
                }

                // New coupler device with the port number and no address. Addresses belong to its
                // channels.
                devDevice = new DaliDevice(vdTemp, true, dcCouplerDevice.ID, portNumber, null);
                SetDaliDeviceAttributes(devDevice, dcCouplerDevice.Attributes.ListOfAttributes);

                CreateDeviceCommand devCreateCmd = new CreateDeviceCommand()
                {
                    NewDevice = devDevice
                };

                if (devStubNr >= 0)
                {
                    devCreateCmd.DeviceStub = thePort.Stubs[devStubNr];
                }
                else
                {
                    devCreateCmd.DeviceStub = null;
                }

                commands.Add(devCreateCmd);

                if (!CouplerDeviceFound(dcCouplerDevice))
                {
                    DeviceFoundCommand devSolrodorIdCmd = new DeviceFoundCommand()
                    {
                        Device = devDevice,
                        Found = false,
                        SkipInitAllDeviceLists = true
                    };

                    commands.Add(devSolrodorIdCmd);
                }
            }

            // Shared by both branches, so the disabled state is written for existing and new
            // coupler devices alike.
            DisableDeviceCommand devDisableCmd = new DisableDeviceCommand()
            {
                Device = devDevice,
                Disabled = !dcCouplerDevice.Attributes.Enabled.Value
            };
            commands.Add(devDisableCmd);

            // Channels hang under the coupler device and inherit the port number.
            for (int i = 0; i < dcCouplerDevice.Coupler.Count; i++)
            {
                CreateCoupler(devDevice, portNumber, dcCouplerDevice.Coupler[i], ref commands);
            }
        }

        /// <summary>
        /// Returns true only when the channel list exists, is not empty, and every channel has
        /// Found set. The loop stops at the first false. Example: channels found, not found, found
        /// give false at the second channel. No channels give false.
        /// </summary>
        private static bool CouplerDeviceFound(CouplerDeviceType dcCouplerDevice)
        {
            CouplerTypeList coupChannels = dcCouplerDevice.Coupler;
            bool found = ((coupChannels != null) && coupChannels.Count > 0);
            for (int i = 0; found && i < coupChannels.Count; i++)
            {
                CouplerType coupChannel = coupChannels[i];
                found = coupChannel.Attributes.Found.Value;
            }
            return found;
        }

        /// <summary>
        /// Processes one coupler channel the way ballasts are processed, minus light points. It
        /// checks the parent, then handles attributes, address, found, and finally the disabled
        /// state for both paths.
        /// </summary>
        private static void CreateCoupler(IDevice theCouplerDevice, int portNumber, CouplerType dcCoupler, ref List<ICommand> commands)
        {
            if (theCouplerDevice == null || dcCoupler == null)
            {
                return;
            }

            DaliDevice devDevice = FindDeviceBySolrodorId(dcCoupler.ID);

            if (devDevice != null)
            {
                //coupler device found in hierarchy, change Parent is not allowed
                if (!ReferenceEquals(devDevice.Parent.Parent, theCouplerDevice))
                {
                    throw new AlnoRa(DaliControl.Core.Resources.Commands.CreateDeviceCommand.CouplerChannelDeviceChanged);
                }

                SetDaliDeviceAttributes_Command(devDevice, dcCoupler, ref commands);

                commands.Add(new SetDeviceAdressComand()
                {
                    Device = devDevice,
                    SolrodorAdress = dcCoupler.Attributes.Address.Value
                });

                //set parameters of virtualdevice
                if (!object.ReferenceEquals(devDevice.VirtualDevice, null))
                {
                    commands.AddRange(CopyParameterFormDeviceToVirtualDeviceProxyCommand.CreateSetAttributeValueCommands(devDevice, devDevice.VirtualDevice));
                }

                if (dcCoupler.Attributes.Found.Value)
                {
                    DeviceFoundCommand devFoundCmd = new DeviceFoundCommand()
                    {
                        Device = devDevice,
                        Found = true,
                        SkipInitAllDeviceLists = true
                    };
                    commands.Add(devFoundCmd);
                }
            }
            else
            {
                //coupler device not found in hierarchy, create coupler device
                int devStubNr = -1;
                IVirtualDeviceTemplate vdTemp = null;

                // Searches the coupler device's stubs, not the port's, for the channel template.
                for (int i = 0; i < theCouplerDevice.Stubs.Count && vdTemp == null; i++)
                {
                    vdTemp = FindVirtualDeviceTemplate(theCouplerDevice.Stubs[i].VirtualDeviceStubTemplate.SubDeviceTemplates, dcCoupler.SolrodorConfigType);

                    if (vdTemp != null)
                    {
                        devStubNr = i;
                    }
                }

                if (vdTemp == null)
                {
                    _notAllVirtualDevicesFound = true;
                    Log.Logger.SLogByLine(TraceLevel.Error, "No VirtualDeviceTemplate found SolrodorId({0}) {1}", dcCoupler.Attributes.Id.Value, dcCoupler.SolrodorConfigType);
                    return;
                }

                // New channel with the port number and its bus address from the attributes.
                devDevice = new DaliDevice(vdTemp, true, dcCoupler.ID, portNumber, dcCoupler.Attributes.Address.Value);
                SetDaliDeviceAttributes(devDevice, dcCoupler);

                CreateDeviceCommand devCreateCmd = new CreateDeviceCommand()
                {
                    NewDevice = devDevice
                };
                if (devStubNr >= 0)
                {
                    devCreateCmd.DeviceStub = theCouplerDevice.Stubs[devStubNr];
                }
                else
                {
                    devCreateCmd.DeviceStub = null;
                }

                commands.Add(devCreateCmd);

                if (!dcCoupler.Attributes.Found.Value)
                {
                    DeviceFoundCommand devSolrodorIdCmd = new DeviceFoundCommand()
                    {
                        Device = devDevice,
                        Found = false,
                        SkipInitAllDeviceLists = true
                    };

                    commands.Add(devSolrodorIdCmd);
                }
            }
            DisableDeviceCommand devDisableCmd = new DisableDeviceCommand()
            {
                Device = devDevice,
                Disabled = !dcCoupler.Attributes.Enabled.Value
            };

            commands.Add(devDisableCmd);
        }
        #endregion Internal implementation

        #region helper methods

        /// <summary>
        /// Writes directly to a new device. It applies the element's own attributes first and then
        /// those of each nested element in document order, so a name repeated in a nested element
        /// overwrites the earlier value.
        /// </summary>
        private static void SetDaliDeviceAttributes(Device theDevice, ElementBase xmlDevice)
        {
            SetDaliDeviceAttributes(theDevice, xmlDevice.GenericAttributes.ListOfAttributes);

            List<ListBase> eleList = xmlDevice.ElementList;
            if (ReferenceEquals(eleList, null))
            {
                return;
            }
            foreach (ListBase eles in xmlDevice.ElementList)
            {
                if (ReferenceEquals(eles.ElementList, null))
                {
                    continue;
                }
                foreach (ElementBase ele in eles.ElementList)
                {
                    // Nested entries that are missing or carry no attributes are skipped instead
                    // of failing.
                    if (ReferenceEquals(ele, null) ||
                        ReferenceEquals(ele.GenericAttributes, null) ||
                        ReferenceEquals(ele.GenericAttributes.ListOfAttributes, null) ||
                        ele.GenericAttributes.ListOfAttributes.Count == 0)
                    {
                        continue;
                    }

                    SetDaliDeviceAttributes(theDevice, ele.GenericAttributes.ListOfAttributes);
                }
            }
        }

        /// <summary>
        /// Matches each device attribute to the XML attribute named by its SolrodorConfigName, converts
        /// it and sets it. Every other XML attribute except Id and Address is kept in
        /// SolrodorConfigValues, overwriting or adding. Example: device attribute Level and XML
        /// attributes Id, Address, Level and Foo set Level and store Foo.
        /// </summary>
        private static void SetDaliDeviceAttributes(Device theDevice, List<XmlAttribBase> attrList)
        {
            AttributeList devParams = theDevice.GetAttributes();

            List<string> usedAttributeNames = new List<string>();
            for (int i = 0; i < devParams.Count; i++)
            {
                string solrodorAttributeName = devParams.ElementAt(i).ParameterTemplate.ParameterType.SolrodorConfigName;

                XmlAttribBase attrib = attrList.Find(a => a.Name == solrodorAttributeName);

                if (attrib != null)
                {
                    usedAttributeNames.Add(solrodorAttributeName);
                    // SetDaliAttribute ignores empty strings, so an empty XML value leaves the
                    // attribute at its current value.
                    SetDaliAttribute(theDevice, devParams.ElementAt(i), attrib.StringValue);
                }
            }

            //set SolrodorConfigValues which has not been set as an IAttribute
            usedAttributeNames.Add("Id");
            usedAttributeNames.Add("Address");
            // Enabled is not excluded on this path, so a new device stores it among its config
            // values.
            if (theDevice is DaliDevice)
            {
                DaliDevice devDevice = theDevice as DaliDevice;
                for (int i = 0; i < attrList.Count; i++)
                {
                    string name = attrList[i].Name;
                    if (usedAttributeNames.Contains(name))
                    {
                        continue;
                    }
                    string value = attrList[i].StringValue;
                    if (devDevice.SolrodorConfigValues.ContainsKey(name))
                    {
                        devDevice.SolrodorConfigValues[name] = value;
                    }
                    else
                    {
                        devDevice.SolrodorConfigValues.Add(name, value);
                    }
                }
            }
        }

        /// <summary>
        /// Command form for existing devices. One dictionary is shared by the top-level and nested
        /// lists, so at most one UpdateDeviceXMLDataCommand is queued, carrying every collected
        /// value.
        /// </summary>
        private static void SetDaliDeviceAttributes_Command(Device theDevice, ElementBase xmlDevice, ref List<ICommand> commands)
        {
            Dictionary<string, string> newConfigValues = new Dictionary<string, string>();

            bool changed = SetDaliDeviceAttributes_Command(theDevice, xmlDevice.GenericAttributes.ListOfAttributes, ref commands, ref newConfigValues);

            List<ListBase> eleList = xmlDevice.ElementList;
            if (ReferenceEquals(eleList, null))
            {
                if (changed)
                {
                    commands.Add(new UpdateDeviceXMLDataCommand(theDevice as DaliDevice, newConfigValues));
                }
                return;
            }

            foreach (ListBase eles in xmlDevice.ElementList)
            {
                if (ReferenceEquals(eles.ElementList, null))
                {
                    continue;
                }
                foreach (ElementBase ele in eles.ElementList)
                {
                    if (ReferenceEquals(ele, null) ||
                        ReferenceEquals(ele.GenericAttributes, null) ||
                        ReferenceEquals(ele.GenericAttributes.ListOfAttributes, null) ||
                        ele.GenericAttributes.ListOfAttributes.Count == 0)
                    {
                        continue;
                    }

                    // The call sits on the left of || so it runs for every nested element. With
                    // the operands swapped, elements after the first change would be skipped.
                    changed = SetDaliDeviceAttributes_Command(theDevice, ele.GenericAttributes.ListOfAttributes, ref commands, ref newConfigValues) || changed;
                }
            }
            if (changed)
            {
                commands.Add(new UpdateDeviceXMLDataCommand(theDevice as DaliDevice, newConfigValues));
            }
        }

        /// <summary>
        /// Single-list command form with its own dictionary, queuing one update command only when
        /// something differed.
        /// </summary>
        private static void SetDaliDeviceAttributes_Command(IAttributed theDevice, List<XmlAttribBase> attrList, ref List<ICommand> commands)
        {
            Dictionary<string, string> newConfigValues = new Dictionary<string, string>();
            bool changed = SetDaliDeviceAttributes_Command(theDevice, attrList, ref commands, ref newConfigValues);
            if (changed)
            {
                commands.Add(new UpdateDeviceXMLDataCommand(theDevice as DaliDevice, newConfigValues));
            }
        }

        /// <summary>
        /// Queues a SetAttributeValueCommand only where the converted XML value differs from the
        /// current one. Example: current 50 and XML "50" queue nothing, while XML "60" queues a set
        /// to 60. An empty XML value converts to null, which differs from any non-null current
        /// value.
        /// </summary>
        private static bool SetDaliDeviceAttributes_Command(IAttributed theDevice, List<XmlAttribBase> attrList, ref List<ICommand> commands, ref Dictionary<string, string> newConfigValues)
        {
            AttributeList devParams = theDevice.GetAttributes();

            List<string> usedAttributeNames = new List<string>();
            for (int i = 0; i < devParams.Count; i++)
            {
                string solrodorAttributeName = devParams.ElementAt(i).ParameterTemplate.ParameterType.SolrodorConfigName;

                XmlAttribBase attrib = attrList.Find(a => a.Name == solrodorAttributeName);

                if (attrib != null)
                {
                    usedAttributeNames.Add(solrodorAttributeName);

                    IAttribute devAttr = devParams.ElementAt(i);
                    object value = theDevice.GetAttributeValue(devAttr);
                    object newValue = ConvertDaliAttribute(devAttr, attrib.StringValue);
                    // object.Equals compares boxed values by content, so equal numbers of the same
                    // type count as unchanged.
                    if (object.Equals(value, newValue))
                    {
                        continue;
                    }

                    CommandInfrastructure.BaseCommand setAttrCmd = new Attributes.Commands.SetAttributeValueCommand()
                                    {
                                        Attribute = devAttr,
                                        Subject = theDevice,
                                        Value = newValue
                                    };
                    commands.Add(setAttrCmd);
                }
            }

            //set SolrodorConfigValues which has not been set as an IAttribute
            return SetDaliDeviceSolrodorConfigValues(theDevice, attrList, usedAttributeNames, ref newConfigValues);
        }

        //set SolrodorConfigValues which has not been set as an IAttribute
        private static bool SetDaliDeviceSolrodorConfigValues(IAttributed theDevice, List<XmlAttribBase> attrList, List<string> usedAttributeNames, ref Dictionary<string, string> newConfigValues)
        {
            // Non-DaliDevice subjects have no config values, so they always report no change.
            if (theDevice is DaliDevice)
            {
                DaliDevice devDevice = theDevice as DaliDevice;

                bool changed = false;

                // Id and Address have their own commands, and Enabled is handled by
                // DisableDeviceCommand, so none of them count as config changes.
                usedAttributeNames.Add("Id");
                usedAttributeNames.Add("Address");
                usedAttributeNames.Add("Enabled");

                for (int i = 0; i < attrList.Count; i++)
                {
                    string name = attrList[i].Name;
                    if (usedAttributeNames.Contains(name))
                    {
                        continue;
                    }
                    string value = attrList[i].StringValue;

                    if (devDevice.SolrodorConfigValues.ContainsKey(name))
                    {
                        string storedValue = devDevice.SolrodorConfigValues[name];
                        // Values are compared as exact strings. Stored names missing from the XML
                        // never set changed.
                        if (!storedValue.Equals(value))
                        {
                            changed = true;
                        }
                    }
                    else
                    {
                        changed = true;
                    }

                    // Every remaining value is collected, changed or not, so the update carries
                    // the full set, not just the differences.
                    if (newConfigValues.ContainsKey(name))
                    {
                        newConfigValues[name] = value;
                    }
                    else
                    {
                        newConfigValues.Add(name, value);
                    }
                }
                return changed;
            }

            return false;
        }

        /// <summary>
        /// Parses the string by the attribute's data type and writes it directly. Boolean.Parse
        /// accepts True or false in any case but rejects 1. Numbers use invariant formatting, so
        /// "1.5" means one and a half under any locale. Parse failures throw, and unknown data
        /// types are ignored.
        /// </summary>
        private static void SetDaliAttribute(Device theDevice, IAttribute attribute, string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                return;
            }

            switch (attribute.DataType)
            {
                case AttributeDataType.Bool:
                    theDevice.SetAttributeValue(attribute, Boolean.Parse(value)); break;
                case AttributeDataType.Integer:
                    theDevice.SetAttributeValue(attribute, Int32.Parse(value, System.Globalization.NumberFormatInfo.InvariantInfo)); break;
                case AttributeDataType.Double:
                    theDevice.SetAttributeValue(attribute, Double.Parse(value, System.Globalization.NumberFormatInfo.InvariantInfo)); break;
                case AttributeDataType.String:
                    theDevice.SetAttributeValue(attribute, value); break;
                default: return;
            }
        }

        /// <summary>
        /// Same parsing as SetDaliAttribute, but the result is returned for comparison. Empty input
        /// yields null, and unknown data types return the raw string.
        /// </summary>
        private static object ConvertDaliAttribute(IAttribute attribute, string value)
        {
            if (String.IsNullOrEmpty(value))
            {
                return null;
            }

            switch (attribute.DataType)
            {
                case AttributeDataType.Bool:
                    return Boolean.Parse(value);

                case AttributeDataType.Integer:
                    return Int32.Parse(value, System.Globalization.NumberFormatInfo.InvariantInfo);

                case AttributeDataType.Double:
                    return Double.Parse(value, System.Globalization.NumberFormatInfo.InvariantInfo);

                case AttributeDataType.String:
                    return value;

                default:
                    return value;
            }
        }
        #endregion helper methods
    }
}
