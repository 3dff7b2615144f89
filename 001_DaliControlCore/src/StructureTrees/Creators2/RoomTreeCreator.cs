/*
 * Builds the room tree for the first building: a building root, one expanded node per floor, and
 * beneath each floor the visible plan elements that sit directly on it. Rooms and light fixtures
 * are expanded recursively by asking the building for the plan elements placed in them. Devices
 * therefore end up under the room or fixture that holds them. Update rebuilds the tree from
 * scratch and reapplies the previous tree's expanded state; GetRootNode builds it on first use.
 */
using DaliControl.Core.Floors;
using DaliControl.Core.Repository;
using DaliControl.Core.Rooms;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.LightFixtures;
using DaliControl.Core.Buildings;

namespace DaliControl.Core.StructureTrees.Creators2
{
    class RoomTreeCreator : BaseTreeCreator
    {
        private BaseStructureTreeNode rootNode = null;

        private void CreateFloorNode(BaseStructureTreeNode parentNode, IBuilding building, IFloor floor)
        {
            BaseStructureTreeNode floorNode = new Nodes.FloorStructureTreeNode(floor);
            floorNode.Expanded = true;
            parentNode.AddChild(floorNode);

            foreach (IPlanElement pe in floor.GetPlanElements(PlanElementVisibility.AllVisibleObjects))
            {
                // Elements placed in a room or light fixture are skipped here and appear only if
                // the room or fixture query in CreatePlanElementNode returns them. This keeps them
                // from also showing at floor level.
                if ((pe.Placement.Room == null)
                    && (pe.Placement.LightFixture == null))
                {
                    CreatePlanElementNode(floorNode, building, pe);
                }
            }
        }

        /// <summary>
        /// Dispatches on the element's type: devices become leaves, while fixtures and rooms become
        /// nodes whose children come from a building query and are built by recursive calls. Any
        /// other plan element type adds nothing.
        /// </summary>
        private void CreatePlanElementNode(BaseStructureTreeNode parentNode, IBuilding building, IPlanElement planElement)
        {
            if (planElement is IVirtualDevice)
            {
                var virtualDevice = (IVirtualDevice)planElement;
                BaseStructureTreeNode virtualDeviceNode = new Nodes.VirtualDeviceStructureTreeNode(virtualDevice);
                parentNode.AddChild(virtualDeviceNode);
            }
            else if (planElement is ILightFixture)
            {
                // for light fixtures check whether any virtual device with this light fixture as placement
                // were added. 
                var lightFixture = (ILightFixture)planElement;
                BaseStructureTreeNode lightFixtureNode = new Nodes.LightFixtureStructureTreeNode(lightFixture);
                // Fixture nodes start collapsed, while floor and room nodes start expanded.
                lightFixtureNode.Expanded = false;
                parentNode.AddChild(lightFixtureNode);
                // The query uses the fixture's own floor and room plus the fixture itself. For a
                // fixture in room R on floor F, it asks for elements on F, in R and in this
                // fixture.
                foreach (IPlanElement planElementInLFs in building.GetPlanElementsForFloorRoomAndLightFixture(lightFixture.Placement.Floor,
                                                                                                              lightFixture.Placement.Room,
                                                                                                              lightFixture,
                                                                                                              PlanElementVisibility.AllVisibleObjects))
                {
                    CreatePlanElementNode(lightFixtureNode, building, planElementInLFs);
                }
            }
            else if (planElement is IRoom)
            {
                var room = (IRoom)planElement;

                BaseStructureTreeNode roomNode = new Nodes.RoomStructureTreeNode(room);
                roomNode.Expanded = true;
                parentNode.AddChild(roomNode);

                // The room is queried with a null fixture; any fixture it returns recurses through
                // the branch above and collects its own elements.
                foreach (IPlanElement planElementInRooms in building.GetPlanElementsForFloorRoomAndLightFixture(room.Placement.Floor,
                                                                                                              room,
                                                                                                              null,
                                                                                                              PlanElementVisibility.AllVisibleObjects))
                {
                    CreatePlanElementNode(roomNode, building, planElementInRooms);
                }
            }
        }

        public override void Update()
        {
            var buildingRepository = RepositoryService.GetBuildingRepository();
            var virtualDeviceRepository = RepositoryService.GetVirtualDeviceRepository();
            // As in the group tree, only the first building is shown.
            var building = buildingRepository[0];
            ExpandedMemento expandedMemento = null;
            // Expansion is saved before the old root is dropped and restored only after all floors
            // are built.
            if (this.rootNode != null) {
                expandedMemento = CreateExpandedMemento(this.rootNode);
            }

            this.rootNode = new BuildingStructureTreeNode(building);
            this.rootNode.Expanded = true;

            foreach (IFloor floor in building.GetFloors())
            {
                CreateFloorNode(this.rootNode, building, floor);
            }

            if (expandedMemento != null) {
                RestoreExpandedMemento(expandedMemento, this.rootNode);
            }
        }

        public override BaseStructureTreeNode GetRootNode()
        {
            // The first call builds the tree; later calls return the cached root until Update runs
            // again.
            if (rootNode == null) {
                Update();
            }
            return rootNode;
        }

        public override TreeType TreeType
        {
            get { return TreeType.Rooms; }
        }
    }
}
