/*
 * Builds the sample projects for trying the DALI Professional controller: each clears the project
 * and plans one building and floor with rooms, light fixtures, the controller device and ballasts
 * on its first port (project 3 also a sensor coupler), groups the ballasts of a
 * room, and runs the geometry check on the planning view. Devices are added through the same
 * commands the planning tools use, with a marker after each device.
 */
using System.Collections.Generic;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Floors;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.Groups;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Repository;
using DaliControl.Core.Rooms;
using DaliControl.Core.Shapes;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.Util;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.VirtualDevices.Commands;
using GeometryLib;

namespace DaliControl.Core.Project.TestProject
{
    /// <summary>
    /// Each CreateProjectDaliProf method must call Begin first and End last. Begin resets the
    /// project and sets the building and floor fields, and every Add helper places its elements on
    /// those fields. End checks the geometry once all shapes and devices exist.
    /// </summary>
    public class CreateTestDPProject1
    {
        /// <summary>
        /// Kept only to hand to the geometry checker in End.
        /// </summary>
        private readonly IPlanningViewControl planningView;
        /// <summary>
        /// Null until Begin runs. AddRoom, AddLightFixture and AddDevice all read these two fields,
        /// so none of them may be called before Begin.
        /// </summary>
        private IBuilding building;
        private IFloor floor;

        public CreateTestDPProject1(IPlanningViewControl planningView)
        {
            this.planningView = planningView;
        }

        /// <summary>One room, one light fixture, the controller and four ballasts in the fixture.</summary>
        public void CreateProjectDaliProf1()
        {
            // port0 is the controller's port 0 that Begin returns. Every ballast hangs on its
            // first stub.
            IVirtualDevice port0 = Begin();
            IRoom room = AddRoom("Room 1", 160, 72, 440, 280);
            AddLightFixture("Light fixture 1", room, 176, 96, 272, 256);
            // The ballasts step 24 to the right from x 192, giving 192, 216, 240 and 264. All of
            // them lie inside the fixture's x range of 176 to 272, and y 112 lies inside 96 to
            // 256.
            for (int i = 0; i < 4; i++)
            {
                AddDevice("Ballast " + (i + 1), "id-Solrodor-VirtDev-Ballast-DevType0", port0.Stubs[0], 192 + 24 * i, 112);
            }
            End();
        }

        /// <summary>Two rooms with a light fixture and two ballasts each, one group per room.</summary>
        public void CreateProjectDaliProf2()
        {
            IVirtualDevice port0 = Begin();
            // Each room is shifted 320 to the right. Room 1 spans x 160 to 440 and room 2 spans
            // 480 to 760, leaving a gap of 40 between them.
            for (int r = 0; r < 2; r++)
            {
                int left = 160 + 320 * r;
                IRoom room = AddRoom("Room " + (r + 1), left, 72, left + 280, 280);
                AddLightFixture("Light fixture " + (r + 1), room, left + 16, 96, left + 112, 256);
                // Both AddDevice calls run, in argument order, before AddGroup. Each ballast's
                // commands are therefore already added when its group is made. For r = 1 the group
                // holds Ballast 3 at x 512 and Ballast 4 at x 536.
                AddGroup("Group " + (r + 1),
                    AddDevice("Ballast " + (2 * r + 1), "id-Solrodor-VirtDev-Ballast-DevType0", port0.Stubs[0], left + 32, 112),
                    AddDevice("Ballast " + (2 * r + 2), "id-Solrodor-VirtDev-Ballast-DevType0", port0.Stubs[0], left + 56, 112));
            }
            End();
        }

        /// <summary>One room with two grouped ballasts and a sensor coupler.</summary>
        public void CreateProjectDaliProf3()
        {
            IVirtualDevice port0 = Begin();
            IRoom room = AddRoom("Room 1", 160, 72, 440, 280);
            AddLightFixture("Light fixture 1", room, 176, 96, 272, 256);
            AddGroup("Group 1",
                AddDevice("Ballast 1", "id-Solrodor-VirtDev-Ballast-DevType0", port0.Stubs[0], 192, 112),
                AddDevice("Ballast 2", "id-Solrodor-VirtDev-Ballast-DevType0", port0.Stubs[0], 216, 112));
            // The sensor coupler goes on stub 1 of port 0, not on stub 0 that the ballasts use.
            // Its position of 424, 256 lies inside the room.
            AddDevice("Sensor coupler 1", "id-Solrodor-Sensor-Coupler", port0.Stubs[1], 424, 256);
            End();
        }

        private IVirtualDevice Begin()
        {
            // Runs before any element is added, so each sample starts from a cleared project.
            Project.Instance.Clear(true, ProjectType.SolrodorDali);

            building = new Building("Building 1");
            RepositoryService.GetBuildingRepository().Add(building);
            floor = new Floor("Floor 1");
            // The floor gets a zero-sized, hidden background with no image file.
            floor.BackgroundImageBounds = new RectangleD(0, 0, 0, 0);
            floor.BackgroundImageFilename = "";
            floor.BackgroundImageVisible = false;
            floor.Building = building;
            RepositoryService.GetFloorRepository().Add(floor);

            // The devices go on the controller's port 0, as a read-in puts the found ones there.
            return AddDevice("DALI Professional 1", "id-Solrodor-VirtDev-DaliProf", null, 424, 96).Stubs[0].Children[0];
        }

        private void End()
        {
            // Check runs first, and its placement updates are applied after it. Project.Update
            // comes last, once all placements are final.
            GeometryChecker2 checker = new GeometryChecker2(planningView, null, null, -1, null);
            checker.Check();
            checker.PerformPlacementUpdates();
            Project.Instance.Update();
        }

        private IRoom AddRoom(string name, double x1, double y1, double x2, double y2)
        {
            // Rooms are black with line width 5. A room's placement names the building and floor
            // but no parent room.
            IRoom room = new Room();
            room.Name = name;
            room.LineWidth = 5;
            room.Color = new Color(0x00, 0x00, 0x00, 0xff);
            room.LabelOffset = new Vec2(0, 0);
            room.Placement = new Placement(building, floor, null, null);
            room.PlanElementType = PlanElementType.Rectangle;
            room.Shape = Rectangle(x1, y1, x2, y2);
            RepositoryService.GetRoomRepository().Add(room);
            return room;
        }

        private void AddLightFixture(string name, IRoom room, double x1, double y1, double x2, double y2)
        {
            ILightFixture lightFixture = new LightFixture();
            lightFixture.Name = name;
            lightFixture.LineWidth = 2;
            lightFixture.Color = new Color(0xff, 0xcc, 0x00, 0xff);
            lightFixture.LabelOffset = new Vec2(0, 0);
            // Unlike a room, the fixture's placement includes its room, which ties the fixture to
            // that room.
            lightFixture.Placement = new Placement(building, floor, room, null);
            lightFixture.PlanElementType = PlanElementType.Rectangle;
            lightFixture.IsRGB = false;
            lightFixture.Shape = Rectangle(x1, y1, x2, y2);
            // Each fixture gets four light points.
            lightFixture.LightPoints.Resize(4);
            RepositoryService.GetLightFixtureRepository().Add(lightFixture);
        }

        private static IShape Rectangle(double x1, double y1, double x2, double y2)
        {
            // The cast relies on the factory returning a rectangular shape for
            // ShapeType.Rectangle. The two vertices are the opposite corners as passed.
            IRectangularShape shape = (IRectangularShape)ShapeFactory.CreateNewShape(ShapeType.Rectangle);
            shape.Vertex1 = new Vec2(x1, y1);
            shape.Vertex2 = new Vec2(x2, y2);
            return shape;
        }

        private IVirtualDevice AddDevice(string name, string templateId, IVirtualDeviceStub parentStub, double x, double y)
        {
            IVirtualDevice device;
            // Returns the commands that create the device and its subdevices, and hands the device
            // back through the out parameter. Begin relies on this to reach the controller's port
            // through Stubs[0].Children[0]. A null parentStub, as Begin passes for the controller,
            // gives a device with no parent stub.
            List<ICommand> commands = AddVirtualDeviceProxyCommand.CreateDeviceWithSubdevices(name, TemplateManager.TemplateManager.GetVirtualDeviceTemplateById(templateId), parentStub, building, floor, new Vec2(x, y), out device, null);
            // The commands go to the command manager in the order they were returned. The marker
            // that follows closes them as one entry of the command history per device.
            foreach (ICommand command in commands)
            {
                CommandManager.Instance.Add(command);
            }
            CommandManager.Instance.SetMarker("");
            return device;
        }

        private static void AddGroup(string name, params IVirtualDevice[] devices)
        {
            // The group is built from a fixed group template and stored before its devices are
            // added. Called with no devices, it stays an empty group.
            IGroupCommon group = new Group(TemplateManager.TemplateManager.GetGroupTemplateById("id-SolrodorGenericGroup"));
            group.Name = name;
            RepositoryService.GetGroupRepository().Add(group);
            foreach (IVirtualDevice device in devices)
            {
                group.Children.Add(device);
            }
        }
    }
}
