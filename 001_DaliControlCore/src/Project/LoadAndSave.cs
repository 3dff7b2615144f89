/*
 * Reads a project XML file into the repositories and writes them back out. A checksum guards the
 * file, and a version attribute decides whether conversion runs. Loading verifies the checksum,
 * converts older files step by step until they reach the current version, then rebuilds elements
 * in dependency order: building, floors, plan elements, virtual devices, devices, groups and
 * functions. Each loaded element is registered by ID in a shared map so later elements can resolve
 * references, and links whose target may come later are collected in bundle lists and wired up at
 * the end. Saving walks the repositories in the same order and then writes the checksum.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using DaliControl.Core.Attributes;
using DaliControl.Core.Buildings;
using DaliControl.Core.Devices;
using DaliControl.Core.Floors;
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;
using DaliControl.Core.HelperLines;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Repository;
using DaliControl.Core.Resources;
using DaliControl.Core.Rooms;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.RoomWindows;
using DaliControl.Core.Shapes;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.Util;
using DaliControl.Core.VirtualDevices;
using GeometryLib;
using XmlLibraryMappingFunctions;
using XmlLib;
using XmlLibraryProject;
using EnumShapeType = DaliControl.Core.Shapes.ShapeType;
using ProjectRoot = XmlLibraryProject.ProjectRoot;
using XmlAttribDeviceType = XmlLibraryProject.XmlAttribDeviceType_tEnum.DeviceType_tEnumeration;
using XmlAttribGroupType = XmlLibraryProject.XmlAttribGroupTypeEnum.GroupTypeEnumeration;
using XmlAttribProjectTypeEnumeration = XmlLibraryProject.XmlAttribProjectTypeEnum.ProjectTypeEnumeration;
using XmlAttribShapeType = XmlLibraryProject.XmlAttribShapeType_tEnum.ShapeType_tEnumeration;
using LightFixtureType = XmlLibraryProject.LightFixtureType;
using StubType = XmlLibraryProject.StubType;
using GroupType = XmlLibraryProject.GroupType;
using GeometryLib;
using DaliControl.Core.Interfaces;
using DaliControl.Core.Groups;
using System.IO;
using DaliControl.Core.Util;


namespace DaliControl.Core.Project
{
    /// <summary>
    /// Keeps the working state of a load in instance fields; saving uses none of it and reads
    /// straight from the repositories.
    /// </summary>
    public class LoadAndSave
    {
        /// <summary>
        /// Format version stamped on every saved file and the target that ConvertProject steps
        /// older files toward; files with a higher version are rejected on load.
        /// </summary>
        static int _sProjectVersion = 105;
        /// <summary>
        /// Maps the ID of every loaded building, floor, plan element, virtual device, device, stub
        /// and group to the object itself; functions are not registered. Created at the start of
        /// LoadProjectFile and set to null at its end, so GetPointer and the link methods only work
        /// during a load. Dictionary.Add throws ArgumentException when two elements share an ID, so
        /// IDs must be unique across all kinds.
        /// </summary>
        Dictionary<string, IId> _allLoadedElements;
        /// <summary>
        /// Virtual devices paired with the ID of their parent stub. That stub may belong to a
        /// virtual device read later, so SetVirtualDeviceLinks resolves these only after every
        /// virtual device and stub is registered.
        /// </summary>
        List<VirtualDeviceIdBundle> _bundleVirtualDeviceIdList = new List<VirtualDeviceIdBundle>();
        /// <summary>
        /// Subgroups paired with their parent group ID, resolved at the end of LoadGroups once
        /// every group is registered, so a subgroup may precede its parent in the file.
        /// </summary>
        List<GroupIdBundle> _bundleGroupIdList = new List<GroupIdBundle>();
        /// <summary>
        /// Devices paired with the ID of their parent device stub, connected by SetDeviceLinks
        /// after all devices and their stubs are registered.
        /// </summary>
        List<DeviceStubIdBoundle> _boundleDeviceList = new List<DeviceStubIdBoundle>();

        #region Loading
        /// <summary>
        /// Steps a file up one format at a time. Each converter works on the file named by
        /// fileToConvert and returns the version it produced, and that value selects the next case.
        /// For example, a file at 102 runs Convert102_103, and the version it returns picks the
        /// next step, until the result equals _sProjectVersion. A version with no case throws
        /// IncompatibleProjectVersionException.
        /// </summary>
        private void ConvertProject(Int32 oldVersion, string fileToConvert)
        {
            int i = 0;
            int curVer = oldVersion;
            // oldVersion is never above the target here, because LoadProjectFile rejects newer
            // files before calling this method.
            while (curVer != _sProjectVersion)
            {
                switch (curVer)
                {
                    case 102:
                        {
                            curVer = DaliControl.Core.Project.ConvertProject.Convert102_103(fileToConvert);
                            break;
                        }
                    case 103:
                        {
                            curVer = DaliControl.Core.Project.ConvertProject.Convert103_104(fileToConvert);
                            break;
                        }
                    case 104:
                        {
                            // 105 reads a 104 file as it is; no id was renamed in this step.
                            curVer = 105;
                            break;
                        }
                    default:
                        {
                            Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\Project\\LoadAndSave.cs", 63, "LoadAndSave", "unable to convert version {0} {1}", oldVersion, _sProjectVersion);
                            throw new IncompatibleProjectVersionException("unable to convert version");
                        }
                }
                // Counts steps across the whole chain, not per version, so the limit of 1000 caps
                // a chain of converters that never returns the target version.
                i++;

                //prevent looping forever
                if (i > 1000)
                {
                    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\Project\\LoadAndSave.cs", 70, "LoadAndSave", "unable to convert version {0} {1} {2}", oldVersion, _sProjectVersion, i);
                    throw new IncompatibleProjectVersionException("unable to convert version");
                }
            }
        }

        /// <summary>
        /// Rebuilds the whole project from filename, replacing what Project.Instance held. Any
        /// failure, such as a bad checksum, an unsupported version, a parse error, a missing
        /// reference or a duplicate ID, ends in an exception. Because elements are added to the
        /// repositories as they are read, a failure after the clear leaves them partly filled.
        /// </summary>
        public void LoadProjectFile(string filename)
        {
            // A fresh map per load, so IDs from an earlier load cannot resolve references in this
            // one.
            _allLoadedElements = new Dictionary<string, IId>();
            _bundleVirtualDeviceIdList.Clear();
            _bundleGroupIdList.Clear();
            _boundleDeviceList.Clear();

            //  PlausiCheck
            _allLoadedElements.Clear();
            // The checksum is verified on the file as stored, before any parsing or conversion; a
            // mismatch raises FileChecksumErrorException carrying the error code.
            ErrorCode eRetVal = Checksum.CheckFileChecksum(filename);
            if (eRetVal != ErrorCode.NoError)
            {
                Log.Logger.SLogByLine(TraceLevel.Warning, "DaliControl.Core\\Project\\LoadAndSave.cs", 90, "LoadAndSave", "file checksum error {0}  {1}", filename, eRetVal);
                throw new FileChecksumErrorException("unable to load " + filename + "  " + eRetVal);
            }

            // This first parse only reads the Version attribute; the element tree is built from a
            // second parse below, because conversion may have rewritten the file.
            var loadXDoc = new XmlDocument();
            // With no resolver, parsing fetches no external DTDs or entities that the file refers
            // to.
            loadXDoc.XmlResolver = null;
            loadXDoc.Load(filename);
            string version = loadXDoc.DocumentElement.GetAttribute("Version");
            // A missing Version attribute yields an empty string, which Convert.ToInt32 rejects
            // with a FormatException.
            int tmpVersion = Convert.ToInt32(version);
            if (tmpVersion != _sProjectVersion)
            {
                // Files from a newer format cannot be read at all; only older ones are converted.
                // For example, 102 against 105 goes to ConvertProject, while 106 throws here.
                if (tmpVersion > _sProjectVersion)
                {
                    Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\Project\\LoadAndSave.cs", 105, "LoadAndSave", "incmpatible poject version File({0}) Tool({1})", tmpVersion, _sProjectVersion);
                    throw new IncompatibleProjectVersionException("incmpatible poject version");
                }
                Log.Logger.SLogByLine(TraceLevel.Info, "DaliControl.Core\\Project\\LoadAndSave.cs", 111, "LoadAndSave", "incmpatible poject version conversion required File({0}) Tool({1})", tmpVersion, _sProjectVersion);
                ConvertProject(tmpVersion, filename);
            }

            // Parsed again from disk so that the converters' output, not the content first read,
            // is what gets loaded.
            var xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            xmlDoc.Load(filename);
            XmlLibraryProject.ProjectRoot xProject = new XmlLibraryProject.ProjectRoot();
            xProject.Load(xmlDoc.DocumentElement);
            // The file names a DALI project IxteTia. The type also picks the templates that
            // TemplateManager.Init loads.
            ProjectType type = xProject.Attributes.ProjectType.Value == XmlAttribProjectTypeEnumeration.Knx ? ProjectType.Knx : ProjectType.SolrodorDali;
            // Clearing comes only after checksum, version and parse have passed, so a file
            // rejected by those steps leaves the current project untouched.
            Project.Instance.Clear(true, type);

            //! Template manager must be initialized to be able to load the project since
            //  templates are referenced.
            TemplateManager.TemplateManager.Init(type);
            // The file's PwdAdmin maps to pwdServiceHash and PwdService to pwdFacilityManagerHash;
            // SaveProjectFile writes them back through the same pairing, so the values round-trip
            // unchanged.
            Project.Instance.pwdServiceHash = xProject.Attributes.PwdAdmin.Value;
            Project.Instance.pwdDeveloperHash = xProject.Attributes.PwdDeveloper.Value;
            Project.Instance.pwdFacilityManagerHash = xProject.Attributes.PwdService.Value;
            Project.Instance.AllowMultipleGroupsPerEvg = xProject.Attributes.AllowMultipleGroupsPerEvg.Value;

            // Order matters. Floors look up the building, and each plan element's Placement
            // resolves building, floor, room and light fixture IDs through GetPointer, which only
            // finds elements already registered.
            LoadBuilding(xProject);
            LoadFloors(xProject);
            LoadRooms(xProject);
            LoadLightFixtures(xProject);
            LoadHelperLines(xProject);
            LoadRoomDoor(xProject);
            LoadRoomWindows(xProject);

            // Virtual devices come before devices, which find their virtual device in the
            // repository by ID; groups and functions then refer to virtual devices and groups by
            // ID.
            LoadVirtualDevices(xProject);
            LoadDevices(xProject);
            LoadGroups(xProject);
            LoadFunctions(xProject);

            // Parent links are set last, when every virtual device stub and device stub is
            // registered, whatever its position in the file.
            SetVirtualDeviceLinks();
            SetDeviceLinks();
            // Dropping the map ends the load's reference resolution; GetPointer needs it and works
            // only inside LoadProjectFile.
            _allLoadedElements = null;
        }
        /// <summary>
        /// Exactly one building is accepted; zero or several throw before anything is added. The
        /// building is registered first because floors, groups and placements refer to it by ID.
        /// </summary>
        private void LoadBuilding(ProjectRoot projectRoot)
        {
            if (projectRoot.Building.Count != 1)
            {
                throw new Exception("invalid building count " + projectRoot.Building.Count);
            }
            IBuilding building = new Building(projectRoot.Building.First.Attributes.Name.Value);
            building.Id = projectRoot.Building.First.Attributes.Id.Value;
            building.DisplayId = projectRoot.Building.First.Attributes.DisplayId.Value;

            RepositoryService.GetBuildingRepository().Add(building);
            _allLoadedElements.Add(building.Id, building);
        }
        /// <summary>
        /// Each floor's BuildingIdRef must name an element already in the map. An unknown ID throws
        /// KeyNotFoundException, and an element that is not a building throws InvalidCastException
        /// from the cast.
        /// </summary>
        private void LoadFloors(ProjectRoot projectRoot)
        {
            foreach (XmlLib.ElementBase e in projectRoot.Floor.ElementList)
            {
                var xmlFloor = (FloorType)e;
                IFloor floor = new Floor(xmlFloor.Attributes.Name.Value);

                floor.Id = xmlFloor.Attributes.Id.Value;
                floor.Building = (DaliControl.Core.Buildings.IBuilding)_allLoadedElements[xmlFloor.Attributes.BuildingIdRef.Value];
                floor.BackgroundImageFilename = xmlFloor.Attributes.BackgroundImageFilename.Value;
                // Reads the first Rectangle child; four zeros come back as RectangleD.Empty
                // through LoadRectangle.
                floor.BackgroundImageBounds = LoadRectangle(xmlFloor.Rectangle.First);
                floor.BackgroundImageVisible = xmlFloor.Attributes.BackgroundImageVisible.Value;
                floor.DisplayId = xmlFloor.Attributes.DisplayId.Value;

                RepositoryService.GetFloorRepository().Add(floor);
                _allLoadedElements.Add(floor.Id, floor);
            }
        }
        /// <summary>
        /// Rooms carry no fields of their own in the file; everything, including the ID used as the
        /// map key, comes from the common plan element part.
        /// </summary>
        private void LoadRooms(ProjectRoot projectRoot)
        {
            foreach (XmlLib.ElementBase e in projectRoot.Room.ElementList)
            {
                var xmlRoom = (RoomType)e;
                IRoom room = new Room();

                var xmlPlanElement = xmlRoom.PlanElement.First;
                LoadPlanElement(xmlPlanElement.PlanElemntCommon.First, room);
                RepositoryService.GetRoomRepository().Add(room);
                // Rooms are registered before light fixtures, doors, windows and virtual devices,
                // so the placements of those can refer to a room.
                _allLoadedElements.Add(room.Id, room);
            }
        }
        /// <summary>
        /// Only the RGB flag and the number of light points are stored for a fixture, and
        /// LightPoints is resized to that count.
        /// </summary>
        private void LoadLightFixtures(ProjectRoot projectRoot)
        {
            foreach (XmlLib.ElementBase e in projectRoot.LightFixture.ElementList)
            {
                var xmlLightfixture = (LightFixtureType)e;
                ILightFixture lightFixture = new LightFixture();

                lightFixture.IsRGB = xmlLightfixture.Attributes.IsRGB.Value;
                lightFixture.LightPoints.Resize(xmlLightfixture.Attributes.LightPointCount.Value);

                var xmlPlanElement = xmlLightfixture.PlanElement.First;
                LoadPlanElement(xmlPlanElement.PlanElemntCommon.First, lightFixture);
                RepositoryService.GetLightFixtureRepository().Add(lightFixture);
                // Registered so that placements read later with a LightFixtureIdRef can resolve to
                // this fixture.
                _allLoadedElements.Add(lightFixture.Id, lightFixture);
            }
        }
        /// <summary>
        /// Helper lines, like doors and windows below, consist only of the common plan element
        /// part.
        /// </summary>
        private void LoadHelperLines(ProjectRoot projectRoot)
        {
            foreach (XmlLib.ElementBase e in projectRoot.HelperLine.ElementList)
            {
                var xmlLightfixture = (HelperLineType)e;
                IHelperLine helperLine = new HelperLine();

                var xmlPlanElement = xmlLightfixture.PlanElement.First;
                LoadPlanElement(xmlPlanElement.PlanElemntCommon.First, helperLine);
                RepositoryService.GetHelperLineRepository().Add(helperLine);
                _allLoadedElements.Add(helperLine.Id, helperLine);
            }
        }

        /// <summary>
        /// Room doors are read like rooms; a door whose saved placement carries the room door flag
        /// gets a RoomDoorPlacement from LoadPlanElement.
        /// </summary>
        private void LoadRoomDoor(ProjectRoot projectRoot)
        {
            foreach (XmlLib.ElementBase e in projectRoot.RoomDoor.ElementList)
            {
                var xmlRoomDoor = (RoomDoorType)e;
                IRoomDoor roomDoor = new RoomDoor();

                var xmlPlanElement = xmlRoomDoor.PlanElement.First;
                LoadPlanElement(xmlPlanElement.PlanElemntCommon.First, roomDoor);
                RepositoryService.GetRoomDoorRepository().Add(roomDoor);
                _allLoadedElements.Add(roomDoor.Id, roomDoor);
            }
        }

        /// <summary>
        /// Room windows follow the same pattern, and the room door flag in their placement is
        /// honoured by LoadPlanElement in the same way.
        /// </summary>
        private void LoadRoomWindows(ProjectRoot projectRoot)
        {
            foreach (XmlLib.ElementBase e in projectRoot.RoomWindow.ElementList)
            {
                var xmlRoomDoor = (RoomWindowType)e;
                IRoomWindow roomDoor = new RoomWindow();

                var xmlPlanElement = xmlRoomDoor.PlanElement.First;
                LoadPlanElement(xmlPlanElement.PlanElemntCommon.First, roomDoor);
                RepositoryService.GetRoomWindowRepository().Add(roomDoor);
                _allLoadedElements.Add(roomDoor.Id, roomDoor);
            }
        }

        /// <summary>
        /// Each virtual device is built from its template, which supplies its stubs and parameters;
        /// the file then assigns stub IDs and overwrites parameter values. A stub template ID that
        /// the device lacks throws from GetVirtualDeviceStubByTemplateId.
        /// </summary>
        private void LoadVirtualDevices(ProjectRoot projectRoot)
        {
            foreach (XmlLib.ElementBase e in projectRoot.VirtualDevice.ElementList)
            {
                var xmlVDev = (VirtualDeviceType)e;
                IVirtualDevice virtualDevice = new VirtualDevice(
                    TemplateManager.TemplateManager.GetVirtualDeviceTemplateById(
                        xmlVDev.Attributes.VirtualDeviceTemplateId.Value), false);

                // The parent stub may not be registered yet, so only its ID is kept for
                // SetVirtualDeviceLinks.
                if (!string.IsNullOrEmpty(xmlVDev.Attributes.VirtDevParent.Value))
                {
                    _bundleVirtualDeviceIdList.Add(
                        new VirtualDeviceIdBundle(
                            xmlVDev.Attributes.VirtDevParent.Value,
                            virtualDevice));
                }
                // An empty CurrentRoleIdRef leaves the role as the constructor set it.
                if (!string.IsNullOrEmpty(xmlVDev.Attributes.CurrentRoleIdRef.Value))
                {
                    virtualDevice.CurrentRole = TemplateManager.TemplateManager.GetRoleTemplateById(xmlVDev.Attributes.CurrentRoleIdRef.Value);
                }
                var xmlPlanElement = xmlVDev.PlanElement.First;
                LoadPlanElement(xmlPlanElement.PlanElemntCommon.First, virtualDevice);
                // This runs after LoadPlanElement because that call sets Name from the file.
                // Templates whose name cannot be changed replace it with the template name, so a
                // saved name for such a device is discarded.
                if (!virtualDevice.VirtualDeviceTemplate.NameIsChangeable)
                {
                    virtualDevice.Name = virtualDevice.VirtualDeviceTemplate.Name;
                }

                RepositoryService.GetVirtualDeviceRepository().Add(virtualDevice);
                _allLoadedElements.Add(virtualDevice.Id, virtualDevice);

                //stubs
                foreach (XmlLib.ElementBase es in xmlVDev.Stub.ElementList)
                {
                    var xmlStub = (StubType)es;
                    // The stubs already exist from the template; the file only gives each one its
                    // saved ID, matched by stub template ID.
                    var stub = GetVirtualDeviceStubByTemplateId(virtualDevice, xmlStub.Attributes.StubTypeTemplateId.Value);
                    stub.Id = xmlStub.Attributes.Id.Value;
                    // Stub IDs go into the same map as elements, so they must be unique across the
                    // whole project.
                    _allLoadedElements.Add(stub.Id, stub);
                }

                // Device connections get their saved IDs, so the functions read later can link them.
                foreach (XmlLib.ElementBase dc in xmlVDev.DeviceConnection.ElementList)
                {
                    var xmlDeviceConnection = (DeviceConnectionType)dc;
                    var connection = virtualDevice.Connections.First(c => c.Template.Id == xmlDeviceConnection.Attributes.TemplateId.Value);
                    connection.Id = xmlDeviceConnection.Attributes.Id.Value;
                    _allLoadedElements.Add(connection.Id, connection);
                }

                //Attributes
                {
                    IAttributed attr = virtualDevice;
                    foreach (XmlLib.ElementBase s in xmlVDev.ParameterValue.ElementList)
                    {
                        var xmlAttr = (ParameterValueType)s;
                        // Values are matched to parameters by template ID and parsed by the
                        // attribute's own DeserializeValueFromString, with the owning device
                        // passed in.
                        var attribute = attr.GetAttributes().GetAttributeByParameterTemplate(xmlAttr.Attributes.TemplateId.Value);
                        attr.SetAttributeValue(attribute, attribute.DeserializeValueFromString(attr, xmlAttr.Attributes.Value.Value));
                    }
                }
            }
        }
        /// <summary>
        /// Devices are built from their virtual device template, then linked to an existing virtual
        /// device and given state, stubs and parameter values. Only DALI devices carry bus data;
        /// other types become a plain Device and are logged as unsupported. The device is added to
        /// the repository last, after its stubs and parameters are in place.
        /// </summary>
        private void LoadDevices(ProjectRoot projectRoot)
        {
            foreach (XmlLib.ElementBase e in projectRoot.Device.ElementList)
            {
                var xmlDevice = (DeviceType)e;
                var vDevTemplate = TemplateManager.TemplateManager.GetVirtualDeviceTemplateById(xmlDevice.Attributes.VirtualDeviceTemplateId.Value);

                IDevice device = null;

                // The stored enum value decides the concrete class; a DALI device reads the first
                // DaliDevice child element.
                var deviceType = xmlDevice.Attributes.DeviceType.Value;
                if (deviceType == XmlAttribDeviceType.DaliDevice)
                {
                    var xmlDaliDevice = xmlDevice.DaliDevice[0];
                    // An SolrodorAddress of -1 in the file means no address and becomes a null int?.
                    // SaveDevices writes -1 for a null address, so null saves as -1 and loads back
                    // as null, while 5 stays 5.
                    device = new DaliDevice(vDevTemplate,
                                            false,
                                            xmlDaliDevice.Attributes.SolrodorId.Value,
                                            xmlDaliDevice.Attributes.SolrodorPort.Value,
                                            xmlDaliDevice.Attributes.SolrodorAddress.Value != -1 ? xmlDaliDevice.Attributes.SolrodorAddress.Value : new int?());
                    // Configuration key/value pairs are copied in file order.
                    DaliDevice dd = device as DaliDevice;
                    for (int ii = 0; ii < xmlDaliDevice.SolrodorConfigValues.Count; ii++)
                    {
                        dd.SolrodorConfigValues.Add(xmlDaliDevice.SolrodorConfigValues[ii].Attributes.Key.Value, xmlDaliDevice.SolrodorConfigValues[ii].Attributes.Value.Value);
                    }
                }
                else
                {
                    device = new Device(vDevTemplate, false);
                    Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Project\\LoadAndSave.cs", 608, "LoadAndSave", "device type not supported");
                }

                // The virtual device is found by scanning the repository for its ID. With zero or
                // several matches, VirtualDevice is left unset instead of failing.
                var vDevs = from vDevice in RepositoryService.GetVirtualDeviceRepository().Cast<IVirtualDevice>()
                            where vDevice.Id == xmlDevice.Attributes.VirtualDeviceId.Value
                            select vDevice;

                if (vDevs.Count() == 1)
                {
                    device.VirtualDevice = vDevs.First();
                }
                device.Id = xmlDevice.Attributes.Id.Value;
                device.DisplayId = xmlDevice.Attributes.DisplayId.Value;
                // An empty Name attribute leaves the name the constructor gave; SaveDevices omits
                // the attribute when the name is null or empty.
                if (xmlDevice.Attributes.Name.ValueIsEmpty == false)
                {
                    device.Name = xmlDevice.Attributes.Name.Value;
                }
                device.SortText = xmlDevice.Attributes.SortText.Value;

                // DeviceState is optional in the file; when present, its flags are copied onto the
                // object returned by GetDeviceState.
                if (xmlDevice.DeviceState != null && xmlDevice.DeviceState.Count > 0)
                {
                    DeviceState state = device.GetDeviceState();
                    XmlLibraryProject.DeviceStateType xmlS = xmlDevice.DeviceState.First;
                    state.Disabled = xmlS.Attributes.Disabled.Value;
                    state.Downloaded = xmlS.Attributes.Downloaded.Value;
                    state.Error_General = xmlS.Attributes.Error_General.Value;
                    state.Error_NotPresent = xmlS.Attributes.Error_NotPresent.Value;
                    state.Identified = xmlS.Attributes.Identified.Value;
                    state.Projected = xmlS.Attributes.Projected.Value;
                }

                // The parent is a device stub that may belong to a later device, so the link is
                // deferred to SetDeviceLinks.
                if (xmlDevice.Attributes.DevParent.ValueIsEmpty == false)
                {
                    _boundleDeviceList.Add(new DeviceStubIdBoundle(xmlDevice.Attributes.DevParent.Value, device));
                }


                // Registered before its stubs; the device ID and every stub ID must be unique in
                // the shared map.
                _allLoadedElements.Add(device.Id, device);

                //stubs
                foreach (XmlLib.ElementBase es in xmlDevice.DeviceStub.ElementList)
                {
                    var xmlStub = (DeviceStubType)es;
                    // Device stubs are created here, unlike virtual device stubs. Each wraps the
                    // stub type of the device's virtual device template that matches the saved
                    // template ID, and then gets its saved ID.
                    var stub = new DeviceStub(device, GetVirtualDeviceStubByTemplateId(device, xmlStub.Attributes.StubTypeTemplateId.Value));
                    stub.Id = xmlStub.Attributes.Id.Value;
                    device.Stubs.Add(stub);
                    _allLoadedElements.Add(stub.Id, stub);
                }

                //Attributes
                {
                    IAttributed attr = device;
                    foreach (XmlLib.ElementBase s in xmlDevice.ParameterValue.ElementList)
                    {
                        var xmlAttr = (ParameterValue1Type)s;
                        var attribute = attr.GetAttributes().GetAttributeByParameterTemplate(xmlAttr.Attributes.TemplateId.Value);
                        attr.SetAttributeValue(attribute, attribute.DeserializeValueFromString(attr, xmlAttr.Attributes.Value.Value));
                    }
                }
                // Added only now, so the repository never holds a device without its stubs and
                // parameter values.
                RepositoryService.GetDeviceRepository().Add(device);
            }
        }

        /// <summary>
        /// A group is either a Group, which keeps its name, or a SubGroup, whose parent group is
        /// linked after all groups are read; any other type throws ArgumentOutOfRangeException.
        /// Building, role and member virtual devices are resolved by ID, so buildings and virtual
        /// devices must already be loaded.
        /// </summary>
        private void LoadGroups(ProjectRoot projectRoot)
        {
            foreach (XmlLib.ElementBase e in projectRoot.Group.ElementList)
            {
                var xmlGroup = (GroupType)e;
                IGroupCommon groupCommon = null;

                switch (xmlGroup.Attributes.GroupType.Value)
                {
                    case XmlAttribGroupType.Group:
                        {
                            var group = new Group(TemplateManager.TemplateManager.GetGroupTemplateById(xmlGroup.Attributes.GroupTemplateId.Value));
                            groupCommon = group;
                            group.Name = xmlGroup.Attributes.Name.Value;
                            break;
                        }
                    case XmlAttribGroupType.SubGroup:
                        {
                            var subGroup = new SubGroup(TemplateManager.TemplateManager.GetSubGroupTemplateById(xmlGroup.Attributes.GroupTemplateId.Value));
                            groupCommon = subGroup;
                            // Only the parent ID is recorded, since the parent group may come
                            // later in the file.
                            _bundleGroupIdList.Add(new GroupIdBundle(xmlGroup.Attributes.ParentGroup.Value, subGroup));
                            break;
                        }
                    default:
                        {
                            throw new ArgumentOutOfRangeException();
                        }
                }

                groupCommon.Id = xmlGroup.Attributes.Id.Value;
                // An empty BuildingIdRef gives a null building through GetPointer.
                groupCommon.Building = GetPointer<IBuilding>(xmlGroup.Attributes.BuildingIdRef.Value);
                groupCommon.DisplayId = xmlGroup.Attributes.DisplayId.Value;
                if (!string.IsNullOrEmpty(xmlGroup.Attributes.CurrentRoleIdRef.Value))
                {
                    groupCommon.CurrentRole = TemplateManager.TemplateManager.GetRoleTemplateById(xmlGroup.Attributes.CurrentRoleIdRef.Value);
                }

                // Registered so that function stubs can refer to the group by GroupCommonIdRef.
                _allLoadedElements.Add(groupCommon.Id, groupCommon);
                RepositoryService.GetGroupRepository().Add(groupCommon);

                //virtual devices
                foreach (XmlLib.ElementBase es in xmlGroup.VirtualDevice.ElementList)
                {
                    var xmlVDev = (VirtualDevice1Type)es;
                    // Each member must already be in the map; an unknown IdRef throws
                    // KeyNotFoundException.
                    var vDev = GetPointer<IVirtualDevice>(xmlVDev.Attributes.IdRef.Value);
                    groupCommon.Children.Add(vDev);
                }
            }
            // Runs once after the loop over all groups, so parents and subgroups may appear in any
            // order. The parent must be an IGroup; a subgroup named as parent fails the cast.
            foreach (GroupIdBundle bnd in _bundleGroupIdList)
            {
                bnd.SubGroup.Parent = GetPointer<IGroup>(bnd.Parent);
            }
        }

        /// <summary>
        /// Functions are created from their template, which supplies their stubs. The file assigns
        /// stub IDs and fills each stub with groups and virtual devices looked up in the map.
        /// Functions themselves are not put in the map, since nothing loaded refers to them by ID.
        /// </summary>
        private void LoadFunctions(ProjectRoot projectRoot)
        {
            foreach (XmlLib.ElementBase e in projectRoot.Function.ElementList)
            {
                var xmlFunction = (FunctionType)e;
                IFunction function = new Function(
               TemplateManager.TemplateManager.GetFunctionTemplateById(
                   xmlFunction.Attributes.TemplateId.Value
                   ));
                function.Id = xmlFunction.Attributes.Id.Value;
                function.Name = xmlFunction.Attributes.Name.Value;

                RepositoryService.GetFunctionRepository().Add(function);

                foreach (XmlLib.ElementBase fs in xmlFunction.FunctionStub.ElementList)
                {
                    var xmlFunctionStub = (FunctionStubType)fs;
                    // Matched by stub template ID; a template the function lacks throws.
                    var functionStub = GetFunctionStubByTemplateId(function, xmlFunctionStub.Attributes.StubTemplateId.Value);
                    functionStub.Id = xmlFunctionStub.Attributes.Id.Value;

                    foreach (XmlLib.ElementBase gr in xmlFunctionStub.Group.ElementList)
                    {
                        var xmlGroup = (Group1Type)gr;
                        IGroupCommon g = (IGroupCommon)_allLoadedElements[xmlGroup.Attributes.GroupCommonIdRef.Value];
                        // Each member is stored with the role it has at load time, which was read
                        // earlier from its CurrentRoleIdRef.
                        functionStub.Groups.Add(g, g.CurrentRole);
                    }
                    foreach (XmlLib.ElementBase vd in xmlFunctionStub.VirtualDevice.ElementList)
                    {
                        var xmlVDevice = (VirtualDevice2Type)vd;
                        IVirtualDevice d = (IVirtualDevice)_allLoadedElements[xmlVDevice.Attributes.IdRef.Value];
                        functionStub.VirtualDevices.Add(d, d.CurrentRole);
                    }
                }
                // create dynamic parameters after device stubs have been set
                // Linking a function connection also links the device connection back to it.
                foreach (XmlLib.ElementBase fc in xmlFunction.FunctionConnection.ElementList)
                {
                    var xmlFunctionConnection = (FunctionConnection1Type)fc;
                    var connection = function.Connections.First(c => c.ConnectionTemplate.Id == xmlFunctionConnection.Attributes.TemplateId.Value);
                    foreach (XmlLib.ElementBase vdc in xmlFunctionConnection.VirtualDeviceConnection.ElementList)
                    {
                        connection.VirtualDeviceConnections.Add((IVirtualDeviceConnection)_allLoadedElements[((VirtualDeviceConnectionType)vdc).Attributes.IdRef.Value]);
                    }
                }

                DynamicParameterItems.DynamicParameterItemsUpdater.UpdateFunction(function, true);

                //Attributes
                {
                    // Values are restored only after UpdateFunction has run, so any parameter it
                    // adds is already present when looked up by template ID here.
                    IAttributed attr = function;
                    foreach (XmlLib.ElementBase s in xmlFunction.ParameterValue.ElementList)
                    {
                        var xmlAttr = (ParameterValue2Type)s;
                        var attribute = attr.GetAttributes().GetAttributeByParameterTemplate(xmlAttr.Attributes.TemplateId.Value);
                        attr.SetAttributeValue(attribute, attribute.DeserializeValueFromString(attr, xmlAttr.Attributes.Value.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Linear search over the function's stubs by template ID. A missing template throws, so
        /// the entry is not skipped and the whole load fails.
        /// </summary>
        private IFunctionStub GetFunctionStubByTemplateId(IFunction function, string id)
        {
            foreach (var stub in function.Stubs)
            {
                if (stub.StubTemplate.Id == id)
                {
                    return stub;
                }
            }
            throw new Exception("Stub not found " + id);
        }

        /// <summary>
        /// Returns the existing stub instance on the virtual device whose template ID matches; a
        /// miss throws.
        /// </summary>
        private IVirtualDeviceStub GetVirtualDeviceStubByTemplateId(IVirtualDevice virtualDevice, string id)
        {
            foreach (var stub in virtualDevice.Stubs)
            {
                if (stub.StubTypeTemplate.Id == id)
                {
                    return stub;
                }
            }
            throw new Exception("Stub not found " + id);
        }

        /// <summary>
        /// Overload for devices: searches the stub types of the device's virtual device template
        /// and returns the template stub type itself, which the caller wraps in a new DeviceStub.
        /// </summary>
        private IVirtualDeviceTemplateStubType GetVirtualDeviceStubByTemplateId(IDevice device, string id)
        {
            foreach (var stub in device.VirtualDeviceTemplate.StubTypes)
            {
                if (stub.Id == id)
                {
                    return stub;
                }
            }
            throw new Exception("Stub not found " + id);
        }
        #endregion

        #region Projecting
        /// <summary>
        /// Writes only the first building in the repository, matching LoadBuilding's rule of
        /// exactly one building.
        /// </summary>
        private void SaveBuilding(XmlLibraryProject.ProjectRoot projectRoot)
        {
            DaliControl.Core.Buildings.IBuilding building = RepositoryService.GetBuildingRepository()[0];
            XmlLibraryProject.BuildingType xBuilding = projectRoot.AddNewBuilding();
            xBuilding.Attributes.Name.Value = building.Name;
            xBuilding.Attributes.Id.Value = building.Id;
            xBuilding.Attributes.DisplayId.Value = building.DisplayId;
        }
        /// <summary>
        /// An empty background file name leaves the attribute unset; the other floor fields are
        /// always written.
        /// </summary>
        private void SaveFloors(ProjectRoot projectRoot)
        {
            foreach (IFloor floor in RepositoryService.GetFloorRepository())
            {
                FloorType xmlFloor = projectRoot.AddNewFloor();
                xmlFloor.Attributes.Id.Value = floor.Id;
                xmlFloor.Attributes.Name.Value = floor.Name;
                xmlFloor.Attributes.BuildingIdRef.Value = floor.Building.Id;
                if (!string.IsNullOrEmpty(floor.BackgroundImageFilename))
                {
                    xmlFloor.Attributes.BackgroundImageFilename.Value = floor.BackgroundImageFilename;
                }
                xmlFloor.Attributes.BackgroundImageVisible.Value = floor.BackgroundImageVisible;
                xmlFloor.Attributes.DisplayId.Value = floor.DisplayId;
                // An empty background rectangle is written as four zeros, which LoadRectangle
                // turns back into RectangleD.Empty.
                SaveRectangle(xmlFloor.AddNewRectangle(), floor.BackgroundImageBounds);
            }
        }
        /// <summary>
        /// Each plan element kind has its own wrapper type but the same common part, which
        /// LoadPlanElement reads back.
        /// </summary>
        private void SaveRooms(ProjectRoot projectRoot)
        {
            foreach (IRoom room in RepositoryService.GetRoomRepository())
            {
                RoomType xmlRoom = projectRoot.AddNewRoom();
                XmlLibraryProject.PlanElementType xmlPlanElement = xmlRoom.AddNewPlanElement();
                SavePlanElement(xmlPlanElement.AddNewPlanElemntCommon(), room);
            }
        }
        /// <summary>
        /// Only the light point count is written, which LoadLightFixtures resizes to.
        /// </summary>
        private void SaveLightFixtures(ProjectRoot projectRoot)
        {
            foreach (ILightFixture isRGB in RepositoryService.GetLightFixtureRepository())
            {
                LightFixtureType xmlLightFixture = projectRoot.AddNewLightFixture();
                xmlLightFixture.Attributes.IsRGB.Value = isRGB.IsRGB;
                xmlLightFixture.Attributes.LightPointCount.Value = isRGB.LightPoints.Count;
                var xmlPlanElement = xmlLightFixture.AddNewPlanElement();
                SavePlanElement(xmlPlanElement.AddNewPlanElemntCommon(), isRGB);
            }
        }
        /// <summary>
        /// Helper lines, doors and windows store nothing beyond the common plan element part.
        /// </summary>
        private void SaveHelperLines(ProjectRoot projectRoot)
        {
            foreach (IHelperLine isRGB in RepositoryService.GetHelperLineRepository())
            {
                HelperLineType xmlLightFixture = projectRoot.AddNewHelperLine();
                PlanElement2Type xmlPlanElement = xmlLightFixture.AddNewPlanElement();
                SavePlanElement(xmlPlanElement.AddNewPlanElemntCommon(), isRGB);
            }
        }
        private void SaveRoomDoor(ProjectRoot projectRoot)
        {
            foreach (IRoomDoor isRGB in RepositoryService.GetRoomDoorRepository())
            {
                RoomDoorType xmlRoomDoor = projectRoot.AddNewRoomDoor();
                PlanElement3Type xmlPlanElement = xmlRoomDoor.AddNewPlanElement();
                SavePlanElement(xmlPlanElement.AddNewPlanElemntCommon(), isRGB);
            }
        }

        private void SaveRoomWindows(ProjectRoot projectRoot)
        {
            foreach (IRoomWindow isRGB in RepositoryService.GetRoomWindowRepository())
            {
                RoomWindowType xmlRoomDoor = projectRoot.AddNewRoomWindow();
                PlanElement4Type xmlPlanElement = xmlRoomDoor.AddNewPlanElement();
                SavePlanElement(xmlPlanElement.AddNewPlanElemntCommon(), isRGB);
            }
        }

        /// <summary>
        /// Writes each virtual device with its template, role, plan element, stub IDs, connections
        /// and parameter values. Stubs and parameters are rebuilt from the template on load, so
        /// only their IDs and values are stored.
        /// </summary>
        private void SaveVirtualDevices(XmlLibraryProject.ProjectRoot projectRoot)
        {
            foreach (IVirtualDevice virtDev in RepositoryService.GetVirtualDeviceRepository())
            {
                VirtualDeviceType xmlVDev = projectRoot.AddNewVirtualDevice();
                // The parent stub is stored by ID; LoadVirtualDevices treats an empty value as no
                // parent.
                xmlVDev.Attributes.VirtDevParent.Value = Tools.GetId(virtDev.Parent);
                xmlVDev.Attributes.VirtualDeviceTemplateId.Value = virtDev.VirtualDeviceTemplate.Id;
                // With no role, CurrentRoleIdRef is left unset, and the load skips empty values.
                if (virtDev.CurrentRole != null)
                {
                    xmlVDev.Attributes.CurrentRoleIdRef.Value = virtDev.CurrentRole.Id;
                }

                //PlanElement
                var xmlPlanElement = xmlVDev.AddNewPlanElement();
                SavePlanElement(xmlPlanElement.AddNewPlanElemntCommon(), virtDev);
            
                //Stubs
                foreach (IVirtualDeviceStub stub in virtDev.Stubs)
                {
                    var xmlStub = xmlVDev.AddNewStub();
                    xmlStub.Attributes.Id.Value = stub.Id;
                    // The stub template ID is the key the load uses to find the matching stub on
                    // the rebuilt virtual device.
                    xmlStub.Attributes.StubTypeTemplateId.Value = stub.StubTypeTemplate.Id;
                }
                //<FunctionConnections>
                if (virtDev.Connections != null)
                {
                    // Each connection is written as its template ID followed by the IDs of the
                    // function connections attached to it.
                    foreach (IVirtualDeviceConnection con in virtDev.Connections)
                    {
                        var deviceConnection = xmlVDev.AddNewDeviceConnection();
                        deviceConnection.Attributes.Id.Value = con.Id;
                        deviceConnection.Attributes.TemplateId.Value = con.Template.Id;
                        foreach (IFunctionConnection stub in con.FunctionConnections)
                        {
                            var xmlConnection = deviceConnection.AddNewFunctionConnection();
                            xmlConnection.Attributes.IdRef.Value = stub.Id;
                        }
                    }
                }
                //</FunctionConnections>
                //Attributes
                {
                    IAttributed attr = virtDev;
                    // Every attribute is written as its template ID plus a string produced by the
                    // attribute, the inverse of DeserializeValueFromString on load.
                    foreach (IAttribute attribute in attr.GetAttributes())
                    {
                        var xmlAttr = xmlVDev.AddNewParameterValue();
                        xmlAttr.Attributes.TemplateId.Value = attribute.ParameterTemplate.Id;
                        xmlAttr.Attributes.Value.Value = attribute.SerializeValueToString(attr, attr.GetAttributeValue(attribute));
                    }
                }
            }
        }
        /// <summary>
        /// Writes each device with IDs, naming, links, state, DALI bus data, stubs and parameter
        /// values. Only DaliDevice instances can be saved. Any other type throws after its entry
        /// has been started, and the exception leaves SaveProjectFile before anything is written to
        /// disk.
        /// </summary>
        private void SaveDevices(ProjectRoot projectRoot)
        {
            foreach (IDevice device in RepositoryService.GetDeviceRepository())
            {
                DeviceType xmlDevice = projectRoot.AddNewDevice();
                xmlDevice.Attributes.Id.Value = device.Id;
                xmlDevice.Attributes.DisplayId.Value = device.DisplayId;
                if (!string.IsNullOrEmpty(device.Name))
                {
                    xmlDevice.Attributes.Name.Value = device.Name;
                }
                xmlDevice.Attributes.SortText.Value = device.SortText;
                if (device.Parent != null)
                {
                    xmlDevice.Attributes.DevParent.Value = device.Parent.Id;
                }
                // Template and virtual device IDs are written only when present; LoadDevices
                // leaves VirtualDevice unset when the ID matches no single virtual device.
                if (device.VirtualDeviceTemplate != null)
                {
                    xmlDevice.Attributes.VirtualDeviceTemplateId.Value = device.VirtualDeviceTemplate.Id;
                }
                if (device.VirtualDevice != null)
                {
                    xmlDevice.Attributes.VirtualDeviceId.Value = device.VirtualDevice.Id;
                }

                DeviceState state = device.GetDeviceState();
                // Unknown is the starting value, and the DaliDevice branch below replaces it. The
                // other branch throws, so Unknown never reaches the file.
                xmlDevice.Attributes.DeviceType.Value = XmlAttribDeviceType.Unknown;

                // A new device entry has no DeviceState child, so one is created before the flags
                // are written; LoadDevices treats the element as optional.
                if (xmlDevice.DeviceState.Count == 0)
                {
                    xmlDevice.DeviceState.AddNewDeviceState();
                }
                xmlDevice.DeviceState.First.Attributes.Disabled.Value = state.Disabled;
                xmlDevice.DeviceState.First.Attributes.Downloaded.Value = state.Downloaded;
                xmlDevice.DeviceState.First.Attributes.Error_General.Value = state.Error_General;
                xmlDevice.DeviceState.First.Attributes.Error_NotPresent.Value = state.Error_NotPresent;
                xmlDevice.DeviceState.First.Attributes.Identified.Value = state.Identified;
                xmlDevice.DeviceState.First.Attributes.Projected.Value = state.Projected;



                if (device is DaliDevice)
                {
                    DaliDevice dev = device as DaliDevice;
                    var xmlDaliDevice = xmlDevice.DaliDevice.AddNewDaliDevice();

                    xmlDaliDevice.Attributes.SolrodorId.Value = dev.SolrodorId;
                    // A null address is written as -1, the marker that LoadDevices converts back
                    // to null.
                    xmlDaliDevice.Attributes.SolrodorAddress.Value = !dev.SolrodorAddress.HasValue ? -1 : dev.SolrodorAddress.Value;
                    xmlDaliDevice.Attributes.SolrodorPort.Value = dev.SolrodorPort;
                    xmlDevice.Attributes.DeviceType.Value = XmlAttribDeviceType.DaliDevice;
                    //Config for SOLRODOR Drivers
                    foreach (var cfg in dev.SolrodorConfigValues.Keys)
                    {
                        // One SolrodorConfigValues element per key, in the dictionary's enumeration
                        // order.
                        var cfgValue = xmlDaliDevice.AddNewSolrodorConfigValues();
                        cfgValue.Attributes.Key.Value = cfg;
                        cfgValue.Attributes.Value.Value = dev.SolrodorConfigValues[cfg];
                    }
                }
                else
                {
                    Log.Logger.SLogByLine(TraceLevel.Error, "DaliControl.Core\\Project\\LoadAndSave.cs", 561, "LoadAndSave", "device type not supported");
                    throw new Exception("device type not supported");
                }

                //Stubs
                foreach (var stub in device.Stubs)
                {
                    var xmlStub = xmlDevice.AddNewDeviceStub();
                    xmlStub.Attributes.Id.Value = stub.Id;
                    // Only the stub's ID and template ID are kept; LoadDevices rebuilds the
                    // DeviceStub from the matching template stub type.
                    xmlStub.Attributes.StubTypeTemplateId.Value = stub.VirtualDeviceStubTemplate.Id;
                }

                //Attributes
                {
                    IAttributed attr = device;
                    foreach (IAttribute attribute in attr.GetAttributes())
                    {
                        var xmlAttr = xmlDevice.AddNewParameterValue();
                        xmlAttr.Attributes.TemplateId.Value = attribute.ParameterTemplate.Id;
                        xmlAttr.Attributes.Value.Value = attribute.SerializeValueToString(attr, attr.GetAttributeValue(attribute));
                    }
                }
            }
        }
        /// <summary>
        /// Groups and subgroups share one element, and the GroupType attribute tells them apart. A
        /// Group writes its name and template; a subgroup writes its template and parent group ID,
        /// so its Parent must be set because Parent.Id is read directly.
        /// </summary>
        private void SaveGroups(ProjectRoot projectRoot)
        {
            foreach (IGroupCommon gr in RepositoryService.GetGroupRepository())
            {
                IGroup group = gr as IGroup;
                GroupType xmlGroup = projectRoot.AddNewGroup();
                if (group != null)
                {
                    xmlGroup.Attributes.Name.Value = group.Name;
                    xmlGroup.Attributes.GroupTemplateId.Value = group.GroupTemplate.Id;
                    xmlGroup.Attributes.GroupType.Value = XmlAttribGroupType.Group;
                }
                else
                {
                    // Anything that is not an IGroup is cast to ISubGroup, so any other kind of
                    // group throws InvalidCastException here.
                    ISubGroup subGroup = (ISubGroup)gr;
                    xmlGroup.Attributes.GroupTemplateId.Value = subGroup.SubGroupTemplate.Id;
                    xmlGroup.Attributes.GroupType.Value = XmlAttribGroupType.SubGroup;
                    xmlGroup.Attributes.ParentGroup.Value = subGroup.Parent.Id;
                }
                xmlGroup.Attributes.Id.Value = gr.Id;
                xmlGroup.Attributes.BuildingIdRef.Value = gr.Building.Id;
                xmlGroup.Attributes.DisplayId.Value = gr.DisplayId;
                if (gr.CurrentRole != null)
                {
                    xmlGroup.Attributes.CurrentRoleIdRef.Value = gr.CurrentRole.Id;
                }


                // Members are stored as virtual device IDs, which the load resolves against the
                // map.
                foreach (IVirtualDevice virtDevice in gr.Children)
                {
                    var xmlVDevice = xmlGroup.AddNewVirtualDevice();
                    xmlVDevice.Attributes.IdRef.Value = virtDevice.Id;
                }
            }
        }
        /// <summary>
        /// Writes each function with its template, stub membership, connections and parameter
        /// values. Stub members are stored by ID only; the roles paired with them on load come from
        /// each member's own CurrentRole.
        /// </summary>
        private void SaveFunctions(ProjectRoot projectRoot)
        {
            foreach (IFunction function in RepositoryService.GetFunctionRepository())
            {
                var xmlFunction = projectRoot.AddNewFunction();
                xmlFunction.Attributes.Id.Value = function.Id;
                xmlFunction.Attributes.Name.Value = function.Name;
                xmlFunction.Attributes.TemplateId.Value = function.FunctionTemplate.Id;

                foreach (IFunctionStub functionStub in function.Stubs)
                {
                    var stub = xmlFunction.AddNewFunctionStub();
                    stub.Attributes.Id.Value = functionStub.Id;
                    stub.Attributes.StubTemplateId.Value = functionStub.StubTemplate.Id;

                    foreach (IGroupCommon group in functionStub.Groups)
                    {
                        var gr = stub.AddNewGroup();
                        gr.Attributes.GroupCommonIdRef.Value = group.Id;
                    }
                    foreach (IVirtualDevice device in functionStub.VirtualDevices)
                    {
                        var vd = stub.AddNewVirtualDevice();
                        vd.Attributes.IdRef.Value = device.Id;
                    }
                }
                //<FunctionConnections>
                foreach (IFunctionConnection con in function.Connections)
                {
                    // Each connection records its template ID and the IDs of the virtual device
                    // connections it joins.
                    var functionConnection = xmlFunction.AddNewFunctionConnection();
                    functionConnection.Attributes.TemplateId.Value = con.ConnectionTemplate.Id;

                    foreach (IVirtualDeviceConnection xmlConnection in con.VirtualDeviceConnections)
                    {
                        var xmlVirtualConnection = functionConnection.AddNewVirtualDeviceConnection();
                        xmlVirtualConnection.Attributes.IdRef.Value = xmlConnection.Id;
                    }
                }

                //<FunctionConnections>
                //Attributes
                {
                    // Parameter values are serialised by the attribute itself, the counterpart of
                    // the restore step in LoadFunctions.
                    IAttributed attr = function;
                    foreach (IAttribute attribute in attr.GetAttributes())
                    {
                        var xmlAttr = xmlFunction.AddNewParameterValue();
                        xmlAttr.Attributes.TemplateId.Value = attribute.ParameterTemplate.Id;
                        xmlAttr.Attributes.Value.Value = attribute.SerializeValueToString(attr, attr.GetAttributeValue(attribute));
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new XML tree from the repositories, writes it to filename, then adds a
        /// checksum. Sections are written in the order LoadProjectFile reads them, and the current
        /// version is stamped, so this code never converts its own freshly saved files.
        /// </summary>
        public void SaveProjectFile(string filename)
        {
            XmlLibraryProject.ProjectRoot projectRoot = new XmlLibraryProject.ProjectRoot();
            projectRoot.Attributes.xsi.Value = projectRoot.Attributes.xsi.Xmlns_Xsi;
            projectRoot.Attributes.Version.Value = _sProjectVersion;
            projectRoot.Attributes.PwdAdmin.Value = Project.Instance.pwdServiceHash;
            projectRoot.Attributes.PwdDeveloper.Value = Project.Instance.pwdDeveloperHash;
            projectRoot.Attributes.PwdService.Value = Project.Instance.pwdFacilityManagerHash;
            projectRoot.Attributes.ManufacturerName.Value = Core.Resources.Project.ManufacturerName;
            projectRoot.Attributes.AllowMultipleGroupsPerEvg.Value = Project.Instance.AllowMultipleGroupsPerEvg;
            // A DALI project is written as IxteTia, the file's name for it.
            projectRoot.Attributes.ProjectType.Value = Project.Instance.ProjectType == ProjectType.Knx ? XmlAttribProjectTypeEnumeration.Knx : XmlAttribProjectTypeEnumeration.IxteTia;

            SaveBuilding(projectRoot);
            SaveFloors(projectRoot);
            SaveRooms(projectRoot);
            SaveLightFixtures(projectRoot);
            SaveHelperLines(projectRoot);
            SaveRoomDoor(projectRoot);

            SaveRoomWindows(projectRoot);

            SaveVirtualDevices(projectRoot);
            SaveDevices(projectRoot);
            SaveGroups(projectRoot);
            SaveFunctions(projectRoot);

            XmlDocument xmlDoc = new XmlDocument();
            // The root is serialised into an empty document and saved, replacing any existing file
            // of that name.
            projectRoot.Save(xmlDoc, xmlDoc.DocumentElement);
            xmlDoc.Save(filename);
            uint checksum = 0;
            // The checksum is computed on the saved file and written last; any change to the file
            // afterwards makes CheckFileChecksum fail on the next load.
            Checksum.CalculateChecksum(filename, ref checksum, HashOptions.WriteChecksum);
        }
        #endregion

        /// <summary>
        /// Writes the parts every plan element shares: identity, name, line width, type, colour,
        /// optional shape, label offset and placement. LoadPlanElement reads Color, LabelOffset and
        /// Placement without checking for them, so all three are always written.
        /// </summary>
        private void SavePlanElement(PlanElemntCommonType xmlPlanElement, IPlanElement planElement)
        {
            xmlPlanElement.Attributes.Id.Value = planElement.Id;
            xmlPlanElement.Attributes.DisplayId.Value = planElement.DisplayId;
            xmlPlanElement.Attributes.Name.Value = planElement.Name;
            xmlPlanElement.Attributes.LineWidth.Value = planElement.LineWidth;
            // The enum is stored by name and parsed back by Tools.GetEnum, so renaming a member
            // makes files written with the old name unreadable.
            xmlPlanElement.Attributes.PlanElementType.StringValue = planElement.PlanElementType.ToString();

            ColorType xmlColor = xmlPlanElement.AddNewColor();
            xmlColor.Attributes.R.Value = planElement.Color.R;
            xmlColor.Attributes.G.Value = planElement.Color.G;
            xmlColor.Attributes.B.Value = planElement.Color.B;
            xmlColor.Attributes.A.Value = planElement.Color.A;

            // A null shape writes no Shape element, and LoadPlanElement then skips shape handling;
            // a shape of type Null writes the element with no geometry.
            if (planElement.Shape != null)
            {
                XmlLibraryProject.ShapeType xmlShape = xmlPlanElement.AddNewShape();
                xmlShape.Attributes.ShapeType.StringValue = planElement.Shape.ShapeType.ToString();
                switch (planElement.Shape.ShapeType)
                {
                    case EnumShapeType.Null:
                        break;
                    case EnumShapeType.Rectangle:
                        {
                            DaliControl.Core.Shapes.IRectangularShape rectangle = (DaliControl.Core.Shapes.IRectangularShape)planElement.Shape;
                            // Vertex1 is stored as X and Y and Vertex2 as Width and Height,
                            // without conversion, and LoadPlanElement reverses the same mapping.
                            // For Vertex1 (1, 2) and Vertex2 (5, 7), the file holds X=1, Y=2,
                            // Width=5, Height=7, and the load rebuilds the same two vertices.
                            XmlLibraryProject.IRectangle xmlRect = xmlShape.Choice.AddNewRectangle();
                            xmlRect.X = rectangle.Vertex1.X;
                            xmlRect.Y = rectangle.Vertex1.Y;
                            xmlRect.Height = rectangle.Vertex2.Y;
                            xmlRect.Width = rectangle.Vertex2.X;
                            break;
                        }
                    case EnumShapeType.Point:
                        {
                            DaliControl.Core.Shapes.IPointShape point = (DaliControl.Core.Shapes.IPointShape)planElement.Shape;
                            PointType xmlPoint = xmlShape.Choice.AddNewPoint();

                            xmlPoint.Attributes.X.Value = point.Position.X;
                            xmlPoint.Attributes.Y.Value = point.Position.Y;
                            break;
                        }
                    case EnumShapeType.Polygon:
                        {
                            DaliControl.Core.Shapes.IPolygonalShape polygon = (DaliControl.Core.Shapes.IPolygonalShape)planElement.Shape;
                            PolygonType xmlPolygon = xmlShape.Choice.AddNewPolygon();

                            // Vertices are written in the order GetPoints returns them, which is
                            // the order AddVertex receives them on load.
                            foreach (Vec2 vertex in polygon.GetPoints())
                            {
                                Point1Type xmlVertex = xmlPolygon.AddNewPoint();
                                xmlVertex.Attributes.X.Value = vertex.X;
                                xmlVertex.Attributes.Y.Value = vertex.Y;
                            }

                            break;
                        }
                    case EnumShapeType.Circle:
                        {
                            DaliControl.Core.Shapes.ICircularShape circle = (DaliControl.Core.Shapes.ICircularShape)planElement.Shape;
                            CircleType xmlCircle = xmlShape.Choice.AddNewCircle();

                            xmlCircle.Attributes.X.Value = circle.Center.X;
                            xmlCircle.Attributes.Y.Value = circle.Center.Y;
                            xmlCircle.Attributes.Radius.Value = circle.Radius;
                            break;
                        }
                    case EnumShapeType.Ellipse:
                        {
                            DaliControl.Core.Shapes.IEllipticalShape ellipse = (DaliControl.Core.Shapes.IEllipticalShape)planElement.Shape;
                            EllipseType xmlEllipse = xmlShape.Choice.AddNewEllipse();

                            xmlEllipse.Attributes.X.Value = ellipse.Center.X;
                            xmlEllipse.Attributes.Y.Value = ellipse.Center.Y;
                            xmlEllipse.Attributes.RadiusA.Value = ellipse.RadiusA;
                            xmlEllipse.Attributes.RadiusB.Value = ellipse.RadiusB;
                            break;
                        }
                    case EnumShapeType.Line:
                        {
                            DaliControl.Core.Shapes.ILineShape line = (DaliControl.Core.Shapes.ILineShape)planElement.Shape;
                            LineType lineType = xmlShape.Choice.AddNewLine();

                            lineType.Attributes.X1.Value = line.Start.X;
                            lineType.Attributes.Y1.Value = line.Start.Y;
                            lineType.Attributes.X2.Value = line.End.X;
                            lineType.Attributes.Y2.Value = line.End.Y;
                            break;
                        }
                    // A shape kind with no case throws, stopping the save before the file is
                    // written.
                    default:
                        {
                            throw new ArgumentOutOfRangeException();
                        }
                }
            }
            //LabelOffset
            {
                // Always written, since LoadPlanElement reads LabelOffset.First unconditionally.
                LabelOffsetType xmlOffset = xmlPlanElement.AddNewLabelOffset();
                xmlOffset.Attributes.X.Value = planElement.LabelOffset.X;
                xmlOffset.Attributes.Y.Value = planElement.LabelOffset.Y;
            }

            //Placement
            //!!ACHTUNG!! must be at the end
            {
                // A Placement element is written even when the element has no placement. Its
                // reference attributes then stay unset, and LoadPlanElement maps four empty
                // references to a null placement.
                PlacementType xmlPlacement = xmlPlanElement.AddNewPlacement();
                RoomDoorPlacement roomDoorPlacement = planElement.Placement as RoomDoorPlacement;
                // A room door placement sets the flag plus line index, orientation, start and end.
                // Placement is non-null in that case, so the block below writes its references as
                // well.
                if (roomDoorPlacement != null)
                {
                    xmlPlacement.Attributes.RoomDoorPlacemennt.Value = true;
                    xmlPlacement.Attributes.RoomDoorLineIndex.Value = roomDoorPlacement.LineIndex;
                    xmlPlacement.Attributes.RoomDoorOrientation.StringValue = roomDoorPlacement.Orientation.ToString();
                    xmlPlacement.Attributes.RoomDoorStart.Value = roomDoorPlacement.Start;
                    xmlPlacement.Attributes.RoomDoorEnd.Value = roomDoorPlacement.End;
                }

                if (planElement.Placement != null)
                {
                    xmlPlacement.Attributes.BuildingIdRef.Value = Tools.GetId(planElement.Placement.Building);
                    xmlPlacement.Attributes.FloorIdRef.Value = Tools.GetId(planElement.Placement.Floor);
                    xmlPlacement.Attributes.RoomIdRef.Value = Tools.GetId(planElement.Placement.Room);
                    xmlPlacement.Attributes.LightFixtureIdRef.Value = Tools.GetId(planElement.Placement.LightFixture);
                }
            }
        }
        /// <summary>
        /// Restores the common plan element part written by SavePlanElement. Placement references
        /// resolve through GetPointer, so building, floor, room and light fixture targets must
        /// already be in the map when this runs.
        /// </summary>
        private void LoadPlanElement(PlanElemntCommonType xmlPlanElement, IPlanElement planElement)
        {
            planElement.Id = xmlPlanElement.Attributes.Id.Value;
            planElement.DisplayId = xmlPlanElement.Attributes.DisplayId.Value;
            planElement.Name = xmlPlanElement.Attributes.Name.Value;
            planElement.LineWidth = xmlPlanElement.Attributes.LineWidth.Value;
            // Parsed by name through Tools.GetEnum, the counterpart of ToString in
            // SavePlanElement.
            planElement.PlanElementType = Tools.GetEnum<PlanElementType>(xmlPlanElement.Attributes.PlanElementType.StringValue);
            ColorType xmlColor = xmlPlanElement.Color.First;
            planElement.Color = new DaliControl.Core.Color(xmlColor.Attributes.R.Value, xmlColor.Attributes.G.Value, xmlColor.Attributes.B.Value, xmlColor.Attributes.A.Value);

            //Only one entry
            if (xmlPlanElement.Shape.Count > 0)
            {
                // Only the first Shape is read, and its geometry is the first entry of its choice.
                // With no Shape element, planElement.Shape keeps whatever the new object started
                // with.
                XmlLibraryProject.ShapeType xmlShape = xmlPlanElement.Shape.First;
                switch (xmlShape.Attributes.ShapeType.Value)
                {
                    case XmlAttribShapeType.Rectangle:
                        {
                            RectangleType rectangle = (RectangleType)xmlShape.Choice[0];
                            DaliControl.Core.Shapes.IRectangularShape shape = new DaliControl.Core.Shapes.RectangularShape();
                            shape.Vertex1 = new Vec2(rectangle.Attributes.X.Value, rectangle.Attributes.Y.Value);
                            // Width and Height go straight into Vertex2, matching how
                            // SavePlanElement wrote them.
                            shape.Vertex2 = new Vec2(rectangle.Attributes.Width.Value, rectangle.Attributes.Height.Value);
                            planElement.Shape = shape;

                            break;
                        }
                    case XmlAttribShapeType.Point:
                        {
                            PointType point = (PointType)xmlShape.Choice[0];
                            DaliControl.Core.Shapes.IPointShape shape = new DaliControl.Core.Shapes.PointShape();
                            shape.Position = new Vec2(point.Attributes.X.Value, point.Attributes.Y.Value);
                            planElement.Shape = shape;

                            break;
                        }
                    case XmlAttribShapeType.Polygon:
                        {
                            PolygonType polygon = (PolygonType)xmlShape.Choice[0];
                            DaliControl.Core.Shapes.IPolygonalShape shape = new DaliControl.Core.Shapes.PolygonalShape();

                            // Vertices are added in file order, keeping the polygon's point order
                            // as saved.
                            foreach (XmlLib.ElementBase p in polygon.Point.ElementList)
                            {
                                var vertex = (XmlLibraryProject.Point1Type)p;
                                shape.AddVertex(new Vec2(vertex.Attributes.X.Value, vertex.Attributes.Y.Value));
                            }
                            planElement.Shape = shape;

                            break;
                        }
                    case XmlAttribShapeType.Circle:
                        {
                            CircleType circle = (CircleType)xmlShape.Choice[0];
                            DaliControl.Core.Shapes.ICircularShape shape = new DaliControl.Core.Shapes.CircularShape();
                            shape.Center = new Vec2(circle.Attributes.X.Value, circle.Attributes.Y.Value);
                            shape.Radius = circle.Attributes.Radius.Value;

                            planElement.Shape = shape;

                            break;
                        }
                    case XmlAttribShapeType.Ellipse:
                        {
                            EllipseType ellipse = (EllipseType)xmlShape.Choice[0];
                            DaliControl.Core.Shapes.IEllipticalShape shape = new DaliControl.Core.Shapes.EllipticalShape();
                            shape.Center = new Vec2(ellipse.Attributes.X.Value, ellipse.Attributes.Y.Value);
                            shape.RadiusA = ellipse.Attributes.RadiusA.Value;
                            shape.RadiusB = ellipse.Attributes.RadiusB.Value;
                            planElement.Shape = shape;

                            break;
                        }
                    case XmlAttribShapeType.Line:
                        {
                            LineType line = (LineType)xmlShape.Choice[0];
                            DaliControl.Core.Shapes.ILineShape shape = new DaliControl.Core.Shapes.LineShape();
                            shape.Start = new Vec2(line.Attributes.X1.Value, line.Attributes.Y1.Value);
                            shape.End = new Vec2(line.Attributes.X2.Value, line.Attributes.Y2.Value);
                            planElement.Shape = shape;

                            break;
                        }
                    // A stored Null type clears the shape explicitly.
                    case XmlAttribShapeType.Null:
                        {
                            planElement.Shape = null;
                            break;
                        }
                    default:
                        {
                            // A shape type value with no case throws ArgumentOutOfRangeException
                            // and stops the load.
                            throw new ArgumentOutOfRangeException();
                        }
                }
            }
            //LabelOffset
            {
                // Read unconditionally, since SavePlanElement always writes a LabelOffset.
                LabelOffsetType xmlOffset = xmlPlanElement.LabelOffset.First;
                planElement.LabelOffset = new Vec2(xmlOffset.Attributes.X.Value, xmlOffset.Attributes.Y.Value);
            }
            //Placement
            //!!ACHTUNG!! must be at the end
            {
                PlacementType xmlPlacement = xmlPlanElement.Placement.First;
                // The flag written by SavePlanElement selects a room door placement, which takes
                // building, floor and room but no light fixture. The door's RoomIdRef is resolved
                // here, so rooms must be loaded before doors and windows.
                if (xmlPlacement.Attributes.RoomDoorPlacemennt.Value)
                {
                    planElement.Placement = new RoomDoorPlacement(GetPointer<IBuilding>(xmlPlacement.Attributes.BuildingIdRef.Value),
                                               GetPointer<IFloor>(xmlPlacement.Attributes.FloorIdRef.Value),
                                               GetPointer<IRoom>(xmlPlacement.Attributes.RoomIdRef.Value),
                                               xmlPlacement.Attributes.RoomDoorLineIndex.Value,
                                               xmlPlacement.Attributes.RoomDoorStart.Value,
                                               xmlPlacement.Attributes.RoomDoorEnd.Value,
                                               Tools.GetEnum<RoomDoorOrientation>(xmlPlacement.Attributes.RoomDoorOrientation.StringValue));
                }
                else
                {
                    // All four references empty means the element had no placement when saved. If
                    // any reference is non-empty, a Placement is built, and its empty references
                    // resolve to null through GetPointer.
                    if (xmlPlacement.Attributes.BuildingIdRef.Value == "" && xmlPlacement.Attributes.FloorIdRef.Value == "" && xmlPlacement.Attributes.RoomIdRef.Value == "" &&
                        xmlPlacement.Attributes.LightFixtureIdRef.Value == "")
                    {
                        planElement.Placement = null;
                    }
                    else
                    {
                        planElement.Placement = new Placement(GetPointer<IBuilding>(xmlPlacement.Attributes.BuildingIdRef.Value),
                                               GetPointer<IFloor>(xmlPlacement.Attributes.FloorIdRef.Value),
                                               GetPointer<IRoom>(xmlPlacement.Attributes.RoomIdRef.Value),
                                               GetPointer<ILightFixture>(xmlPlacement.Attributes.LightFixtureIdRef.Value));
                    }
                }
            }
        }

        /// <summary>
        /// Wires each deferred parent in both directions: the virtual device gets its parent stub,
        /// and the stub lists it as a child. The parent ID must belong to a registered
        /// IVirtualDeviceStub, or the lookup or cast throws.
        /// </summary>
        private void SetVirtualDeviceLinks()
        {
            foreach (VirtualDeviceIdBundle bnd in _bundleVirtualDeviceIdList)
            {
                bnd.VirtualDevice.Parent = (IVirtualDeviceStub)_allLoadedElements[bnd.Parent];
                ((IVirtualDeviceStub)_allLoadedElements[bnd.Parent]).Children.Add(bnd.VirtualDevice);
            }
        }

        /// <summary>
        /// Adds each deferred device to the Children of its parent device stub; the ID must name a
        /// registered IDeviceStub, or the lookup or cast throws.
        /// </summary>
        private void SetDeviceLinks()
        {
            foreach (DeviceStubIdBoundle bnd in _boundleDeviceList)
            {
                var x = _allLoadedElements[bnd.Parent];
                ((IDeviceStub)_allLoadedElements[bnd.Parent]).Children.Add(bnd.Device);
            }
        }

        /// <summary>
        /// Resolves a reference from the file. Null or empty means no reference and gives null, an
        /// unknown ID throws KeyNotFoundException, and an element of another type throws
        /// InvalidCastException. Works only during a load, while the map exists.
        /// </summary>
        private T GetPointer<T>(string id) where T : class
        {
            if (String.IsNullOrEmpty(id))
            {
                return null;
            }
            return (T)_allLoadedElements[id];
        }

        /// <summary>
        /// Stores an empty rectangle as four zeros so the file always holds numeric values;
        /// LoadRectangle reads all zeros back as Empty.
        /// </summary>
        private void SaveRectangle(XmlLibraryProject.IRectangle xmlRectangle, RectangleD rectangle)
        {
            if (rectangle.IsEmpty)
            {
                xmlRectangle.X = 0;
                xmlRectangle.Y = 0;
                xmlRectangle.Width = 0;
                xmlRectangle.Height = 0;
            }
            else
            {
                xmlRectangle.X = rectangle.X;
                xmlRectangle.Y = rectangle.Y;
                xmlRectangle.Height = rectangle.Height;
                xmlRectangle.Width = rectangle.Width;
            }
        }

        /// <summary>
        /// Inverse of SaveRectangle: four zeros give RectangleD.Empty. For example, X=0, Y=0,
        /// Width=10, Height=5 keeps its values, while 0, 0, 0, 0 becomes Empty, so a rectangle at
        /// the origin with size 0 by 0 also loads as Empty.
        /// </summary>
        private RectangleD LoadRectangle(XmlLibraryProject.IRectangle xmlRectangle)
        {
            RectangleD rectangle = new RectangleD();
            if (xmlRectangle.X == 0 && xmlRectangle.Y == 0 && xmlRectangle.Width == 0 && xmlRectangle.Height == 0)
            {
                rectangle = RectangleD.Empty;
            }
            else
            {
                rectangle.X = xmlRectangle.X;
                rectangle.Y = xmlRectangle.Y;
                rectangle.Height = xmlRectangle.Height;
                rectangle.Width = xmlRectangle.Width;
            }
            return rectangle;
        }
    }
}
