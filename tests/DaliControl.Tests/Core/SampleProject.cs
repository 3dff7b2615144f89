// Test helper: a project built the way the program's tools build it (commands through the
// CommandManager): one room with a door, a window, a helper line and a light fixture, a DALI controller with two ballasts in the
// fixture and a presence/brightness sensor, a group of the two ballasts and a switch function
// with the group on its actuator stub and the presence channel on its on/off stub.
using System;
using System.Linq;
using DaliControl.Core;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Expressions;
using DaliControl.Core.Floors;
using DaliControl.Core.Functions;
using DaliControl.Core.Functions.Commands;
using DaliControl.Core.Groups;
using DaliControl.Core.Groups.Commands;
using DaliControl.Core.HelperLines;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Project;
using DaliControl.Core.Repository;
using DaliControl.Core.RoomDoors;
using DaliControl.Core.Rooms;
using DaliControl.Core.RoomWindows;
using DaliControl.Core.Shapes;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.VirtualDevices.Commands;
using GeometryLib;
using Xunit;

namespace DaliControl.Tests.Core
{
    /// <summary>The core keeps one project, one command history and one set of stores per process.</summary>
    [CollectionDefinition("CoreProject", DisableParallelization = true)]
    public class CoreProjectCollection { }

    /// <summary>
    /// Holds every element Build creates, so tests reach them directly instead of searching the
    /// repositories.
    /// </summary>
    public class SampleProject
    {
        public IBuilding Building;
        public IFloor Floor;
        public IRoom Room;
        public ILightFixture LightFixture;
        public IPlanElement Door, Window, HelperLine;
        public IVirtualDevice Controller, Ballast1, Ballast2, Sensor;
        public IGroup Group;
        public IFunction Function;

        /// <summary>
        /// The single CommandManager; all of Build's steps go through it, so each step can be
        /// undone.
        /// </summary>
        public static CommandManager Commands { get { return CommandManager.Instance; } }

        /// <summary>A new, empty project, as File > New leaves it; gives the command environment the tests answer dialogs through.</summary>
        public static DummyCommandEnvironment New()
        {
            // DaliLocation is set to the test output folder before any project is created.
            ClassReferenceCreator.DaliLocation = AppDomain.CurrentDomain.BaseDirectory;
            // The Project constructor runs once per process; later calls reuse Project.Instance
            // and clear it.
            if (Project.Instance == null)
            {
                new Project(ProjectType.SolrodorDali);
            }
            // A fresh environment on each call, so settings a test changed on the previous one,
            // such as RequestFilenameResult, do not carry over.
            var environment = new DummyCommandEnvironment(Project.Instance);
            Commands.Environment = environment;
            // Clear leaves one building with one floor; the command history is cleared afterwards
            // so undo cannot reach the previous test's project.
            Project.Instance.Clear(ProjectType.SolrodorDali);
            Commands.Clear();
            environment.CurrentFloor = RepositoryService.GetFloorRepository()[0];
            return environment;
        }

        public static IRectangularShape Rectangle(double x1, double y1, double x2, double y2)
        {
            // Vertex1 and Vertex2 are opposite corners: Rectangle(160, 72, 440, 280) gives the 280
            // by 208 office.
            var shape = (IRectangularShape)ShapeFactory.CreateNewShape(ShapeType.Rectangle);
            shape.Vertex1 = new Vec2(x1, y1);
            shape.Vertex2 = new Vec2(x2, y2);
            return shape;
        }

        public IVirtualDevice AddDevice(string templateId, IVirtualDeviceStub parent, double x, double y)
        {
            IVirtualDevice device;
            // Returns the commands that create the device together with its subdevices and hands
            // back the top device through out; all are added before one marker, so one undo
            // removes the device with its subdevices.
            foreach (var command in AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices(
                "Device", TemplateManager.GetVirtualDeviceTemplateById(templateId), parent, Building, Floor, new Vec2(x, y), out device, null))
            {
                Commands.Add(command);
            }
            Commands.SetMarker("device");
            return device;
        }

        public static SampleProject Build()
        {
            // Starts from an empty project, so each test gets the same elements whatever earlier
            // tests did.
            New();
            var p = new SampleProject();
            p.Building = RepositoryService.GetBuildingRepository()[0];
            p.Floor = RepositoryService.GetFloorRepository()[0];

            p.Room = new Room { Name = "Office", Placement = new Placement(p.Building, p.Floor), Shape = Rectangle(160, 72, 440, 280) };
            Commands.Add(new AddPlanElementCommand { NewPlanElement = p.Room, ParentBuilding = p.Building });
            // Each SetMarker closes one undo step, so a test's Undo reverts only the last marked
            // step.
            Commands.SetMarker("room");
            p.LightFixture = new LightFixture { Name = "Fixture", Placement = new Placement(p.Building, p.Floor, p.Room), Shape = Rectangle(176, 96, 272, 256) };
            p.LightFixture.LightPoints.Resize(2);
            Commands.Add(new AddPlanElementCommand { NewPlanElement = p.LightFixture, ParentBuilding = p.Building });
            Commands.SetMarker("fixture");
            // Door and window are placed with RoomDoorPlacement on the room and, unlike room and
            // fixture, get no shape of their own.
            p.Door = new RoomDoor { Placement = new RoomDoorPlacement(p.Building, p.Floor, p.Room, 0, 0.2, 0.4, RoomDoorOrientation.LeftIn) };
            p.Window = new RoomWindow { Placement = new RoomDoorPlacement(p.Building, p.Floor, p.Room, 2, 0.5, 0.7, RoomDoorOrientation.RightOut) };
            var line = (ILineShape)ShapeFactory.CreateNewShape(ShapeType.Line);
            line.Start = new Vec2(300, 80);
            line.End = new Vec2(300, 270);
            // The helper line runs vertically at x = 300 across the office, from y = 80 to y =
            // 270.
            p.HelperLine = new HelperLine { Name = "Line", Placement = new Placement(p.Building, p.Floor, p.Room), Shape = line };
            foreach (var element in new[] { p.Door, p.Window, p.HelperLine })
            {
                Commands.Add(new AddPlanElementCommand { NewPlanElement = element, ParentBuilding = p.Building });
            }
            Commands.SetMarker("door, window, helper line");

            p.Controller = p.AddDevice("id-Solrodor-VirtDev-DaliProf", null, 424, 96);
            // The controller has no parent stub; port 0 is the first child of its first stub.
            var port0 = p.Controller.Stubs[0].Children[0];
            // Ballasts go on port 0's first stub and the sensor on its second; tests rely on these
            // positions, e.g. p.Sensor.Stubs[0].Children[0] is the channel linked to the on/off
            // stub.
            p.Ballast1 = p.AddDevice("id-Solrodor-VirtDev-Ballast-DevType0", port0.Stubs[0], 192, 112);
            p.Ballast2 = p.AddDevice("id-Solrodor-VirtDev-Ballast-DevType0", port0.Stubs[0], 216, 112);
            p.Sensor = p.AddDevice("id-Solrodor-Sensor-Coupler", port0.Stubs[1], 424, 256);

            var addGroup = new AddGroupCommand { Building = p.Building, GroupTemplate = TemplateManager.GetGroupTemplateById("id-SolrodorGenericGroup") };
            Commands.Add(addGroup);
            Commands.SetMarker("group");
            // NewGroup is read only after the command has run.
            p.Group = addGroup.NewGroup;
            // Both ballasts join in one command, so one undo removes both memberships.
            var addMembers = new AddElementsToGroupCommand { GroupCommon = p.Group };
            addMembers.AddGroupElement(p.Ballast1);
            addMembers.AddGroupElement(p.Ballast2);
            Commands.Add(addMembers);
            Commands.SetMarker("members");

            var addFunction = new AddNewFunctionCommand { Building = p.Building, FunctionTemplate = TemplateManager.GetFunctionTemplateById("id-Solrodor-FunctionSyrovioSwitch") };
            Commands.Add(addFunction);
            Commands.SetMarker("function");
            p.Function = addFunction.NewFunction;
            // Both connections share the marker below, so they are undone together.
            Commands.Add(new ConnectElementToFunctionStubCommand { FunctionStub = p.Stub("ActuatorStub"), Connectable = p.Group });
            Commands.Add(new ConnectElementToFunctionStubCommand { FunctionStub = p.Stub("SensorStubOnOff"), Connectable = p.Sensor.Stubs[0].Children[0] });
            Commands.SetMarker("connect");
            return p;
        }

        public IFunctionStub Stub(string suffix)
        {
            // First stub whose template id ends with suffix; throws when none matches.
            return Function.Stubs.First(s => s.StubTemplate.Id.EndsWith(suffix));
        }
    }
}
