/*
 * Tests the geometry checker and the structure trees on the sample project. PlanningViewStandIn
 * lets GeometryChecker2 run without a UI and records which elements it marks invalid.
 * CheckGeometry runs the check, the highlighting and the placement updates in that order, then
 * sets a marker. Tree renders a node as indented text, two spaces per level, so a whole tree can
 * be compared as one string. The tests cover the room, group, device and function trees, deleting
 * a room, and undoing moved shapes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core;
using DaliControl.Core.Buildings;
using DaliControl.Core.Floors;
using DaliControl.Core.GeometryCheck;
using DaliControl.Core.PlanElements.Commands;
using DaliControl.Core.Rooms;
using DaliControl.Core.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;
using GeometryLib;
using Xunit;

namespace DaliControl.Tests.Core
{
    /// <summary>The planning view as the geometry checker sees it: nothing moved, invalid marks recorded.</summary>
    class PlanningViewStandIn : IPlanningViewControl
    {
        /// <summary>
        /// Elements currently marked invalid. A later false mark removes the element, so the set
        /// reflects the last call for each element.
        /// </summary>
        public readonly HashSet<IPlanElement> Invalid = new HashSet<IPlanElement>();
        readonly SampleProject project;
        public PlanningViewStandIn(SampleProject project) { this.project = project; }
        public void BeginUpdateLock() { }
        public void EndUpdateLock() { }
        public void SetEditElementsInvalid(bool isInvalid, IPlanElement planElement) { if (isInvalid) Invalid.Add(planElement); else Invalid.Remove(planElement); }
        public void SetEditElementsHighlighted(bool isHighlighted, bool isInverseHighlighted, IPlanElement virtualDevice) { }
        /// <summary>
        /// Nothing is being dragged: the checker sees no moving elements and a zero offset.
        /// </summary>
        public IEnumerable<IPlanElement> GetMoversPlanElements() { return new IPlanElement[0]; }
        public Vec2 GetMoversPlanElementsOffset() { return Vec2.Zero; }
        public IBuilding GetCurrentBuilding() { return project.Building; }
        public IFloor GetCurrentFloor() { return project.Floor; }
        /// <summary>
        /// Fixed 16 by 16 bounds for a logical device symbol.
        /// </summary>
        public RectangleD CalcLogicalDeviceBounds() { return new RectangleD(0, 0, 16, 16); }
    }

    [Collection("CoreProject")]
    public class GeometryAndTreeTests
    {
        /// <summary>
        /// Writes the node, then each child one level deeper. Every line ends with a newline, so
        /// expected strings are joined with an empty last item to match the trailing one.
        /// </summary>
        static string Tree(BaseStructureTreeNode node, string indent = "")
        {
            return indent + node.DisplayText + Environment.NewLine + string.Concat(node.Children.Select(c => Tree(c, indent + "  ")));
        }

        static void CheckGeometry(SampleProject p, PlanningViewStandIn view)
        {
            // Check finds errors and HighlightGeometryErrors passes them to the view.
            // PerformPlacementUpdates then updates placements, and the marker closes whatever
            // commands were added.
            var checker = new GeometryChecker2(view);
            checker.Check();
            checker.HighlightGeometryErrors();
            checker.PerformPlacementUpdates();
            SampleProject.Commands.SetMarker("geometry");
        }

        [Fact]
        public void DevicesDrawnInRoomAndFixtureArePlacedThereAndShownThereInTheRoomTree()
        {
            var p = SampleProject.Build();
            var view = new PlanningViewStandIn(p);
            CheckGeometry(p, view);

            Assert.Empty(view.Invalid);
            Assert.Same(p.LightFixture, p.Ballast1.Placement.LightFixture);
            // A second check on unchanged geometry must leave the project unmodified, so the flag
            // is cleared before it runs.
            DaliControl.Core.Project.Project.Instance.Modified = false;
            CheckGeometry(p, view);
            Assert.False(DaliControl.Core.Project.Project.Instance.Modified);
            Assert.Same(p.Room, p.Sensor.Placement.Room);
            var tree = StructureTreeManager.Instance.GetTreeCreator(TreeType.Rooms);
            tree.Update();
            Assert.Equal(string.Join(Environment.NewLine, "Building", "  Floor", "    Office", "      Fixture",
                "        " + p.Ballast1.Name, "        " + p.Ballast2.Name, "      " + p.Controller.Name, "      " + p.Sensor.Name, ""),
                Tree(tree.GetRootNode()));
        }

        [Fact]
        public void OverlappingRoomsAreMarkedInvalid()
        {
            var p = SampleProject.Build();
            // The test relies on this 400..600 by 200..400 rectangle overlapping the sample's
            // room.
            var second = new Room { Name = "Store", Placement = new Placement(p.Building, p.Floor), Shape = SampleProject.Rectangle(400, 200, 600, 400) };
            SampleProject.Commands.Add(new AddPlanElementCommand { NewPlanElement = second, ParentBuilding = p.Building });
            var view = new PlanningViewStandIn(p);

            // Check returns false once it finds an error; only the later run marks the view.
            Assert.False(new GeometryChecker2(view).Check());
            CheckGeometry(p, view);
            Assert.Contains(second, view.Invalid);
        }

        [Fact]
        public void GroupTreeListsGroupMembersAndTheUngroupedRest()
        {
            var p = SampleProject.Build();
            // A third ballast on the first stub of the controller's first port child, in no group,
            // so it is listed under Ungrouped devices.
            var ballast3 = p.AddDevice("id-Solrodor-VirtDev-Ballast-DevType0", p.Controller.Stubs[0].Children[0].Stubs[0], 240, 112);
            var tree = StructureTreeManager.Instance.GetTreeCreator(TreeType.Groups);
            tree.Update();
            Assert.Equal(string.Join(Environment.NewLine, "Building", "  Light groups", "    " + p.Group.Name,
                "      " + p.Ballast1.Name, "      " + p.Ballast2.Name, "  Ungrouped devices", "    " + ballast3.Name, ""),
                Tree(tree.GetRootNode()));
        }
    
        [Fact]
        public void DeletingARoomDeletesItsDoorWindowAndHelperLineAndLeavesTheRestOnTheFloor()
        {
            var p = SampleProject.Build();
            var view = new PlanningViewStandIn(p);
            // The geometry check runs first so the fixture and ballast placements are set before
            // the room is deleted.
            CheckGeometry(p, view);

            SampleProject.Commands.Add(new DeletePlanElementProxyCommand { PlanElements = new List<IPlanElement> { p.Room }, PlanningView = view, Silent = true });

            var left = DaliControl.Core.Repository.RepositoryService.GetPlanElementRepository().ToList();
            Assert.DoesNotContain(p.Room, left);
            Assert.DoesNotContain(p.Door, left);
            Assert.DoesNotContain(p.Window, left);
            Assert.DoesNotContain(p.HelperLine, left);
            Assert.Contains(p.LightFixture, left);
            // The fixture loses only its room link; the ballast's placement in the fixture is
            // kept.
            Assert.Null(p.LightFixture.Placement.Room);
            Assert.Same(p.LightFixture, p.Ballast1.Placement.LightFixture);
        }
    
        [Fact]
        public void DeviceTreeNestsDevicesInTheirStubsAndFunctionTreeShowsWhatIsConnected()
        {
            var p = SampleProject.Build();
            var devices = StructureTreeManager.Instance.GetTreeCreator(TreeType.DeviceSelection);
            devices.Update();
            var functions = StructureTreeManager.Instance.GetTreeCreator(TreeType.Functions);
            functions.Update();

            // Two single-child levels below the root lead to a list whose first node is Port 0.
            var port0 = devices.GetRootNode().Children.Single().Children.Single().Children[0];
            Assert.Equal(string.Join(Environment.NewLine, "Port 0", "  Ballasts", "    " + p.Ballast1.Name, "    " + p.Ballast2.Name,
                "  Couplers", "    " + p.Sensor.Name, "      Presence", "      Brightness", ""), Tree(port0));
            Assert.Equal(string.Join(Environment.NewLine, "Building", "  Lighting", "    " + p.Function.Name, "      Lights", "        " + p.Group.Name,
                "      On", "      Off", "      On/Off", "        Presence", ""), Tree(functions.GetRootNode()));
        }
    
        [Fact]
        public void MovedRoomAndDeviceGoBackOnUndo()
        {
            var p = SampleProject.Build();
            var oldShape = p.Room.Shape;
            // The room's shape is replaced and the sensor's first vertex is moved to x 364, both
            // in one undo group. Undo must restore the very same shape object and put the sensor
            // back at x 424.
            SampleProject.Commands.Add(new DaliControl.Core.Shapes.Commands.SetShapeCommand { PlanElement = p.Room, NewShape = SampleProject.Rectangle(100, 72, 380, 280) });
            SampleProject.Commands.Add(new DaliControl.Core.Shapes.Commands.SetShapeVertexPositionCommand { PlanElement = p.Sensor, ShapeVertexIndex = 0, NewPosition = new Vec2(364, 256) });
            SampleProject.Commands.SetMarker("move");
            Assert.Equal(100, p.Room.GetBounds().X);
            Assert.Equal(364, p.Sensor.GetBounds().X);

            SampleProject.Commands.Undo();
            Assert.Same(oldShape, p.Room.Shape);
            Assert.Equal(424, p.Sensor.GetBounds().X);
        }
    }
}
