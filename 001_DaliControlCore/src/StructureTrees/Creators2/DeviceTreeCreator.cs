/*
 * Builds the bus topology tree: the building as root, below it the physical devices that have no
 * parent (the controllers), and below each device its stubs with the devices connected to them, as
 * read from the controller. Like the other creators it rebuilds on Update and keeps the expanded
 * state of the previous tree.
 */
using System.Linq;
using DaliControl.Core.Devices;
using DaliControl.Core.Repository;
using DaliControl.Core.StructureTrees.Nodes;

namespace DaliControl.Core.StructureTrees.Creators2
{
    class DeviceTreeCreator : BaseTreeCreator
    {
        private BaseStructureTreeNode rootNode = null;

        public DeviceTreeCreator()
        {
        }

        public override void Update()
        {
            var building = RepositoryService.GetBuildingRepository()[0];
            ExpandedMemento expandedMemento = null;
            if (this.rootNode != null)
            {
                expandedMemento = CreateExpandedMemento(this.rootNode);
            }

            this.rootNode = new BuildingStructureTreeNode(building);
            this.rootNode.Expanded = true;
            foreach (IDevice device in RepositoryService.GetDeviceRepository().Where(device => device.Parent == null))
            {
                AddDevice(device, this.rootNode);
            }

            if (expandedMemento != null)
            {
                RestoreExpandedMemento(expandedMemento, this.rootNode);
            }
        }

        /// <summary>
        /// Adds the device and, recursively, its stubs and the devices on them. A stub the template
        /// hides in the tree is left out and its devices hang directly below the device.
        /// </summary>
        private void AddDevice(IDevice device, BaseStructureTreeNode parent)
        {
            bool expand = device.VirtualDeviceTemplate == null || device.VirtualDeviceTemplate.ExpandInTopologyTree;
            var deviceNode = new DeviceStructureTreeNode(device);
            deviceNode.Expanded = expand;
            parent.AddChild(deviceNode);
            foreach (IDeviceStub stub in device.Stubs)
            {
                BaseStructureTreeNode stubParent = deviceNode;
                if (stub.VirtualDeviceStubTemplate != null && stub.VirtualDeviceStubTemplate.VisibleInTree)
                {
                    stubParent = new DeviceStubStructureTreeNode(stub);
                    stubParent.Expanded = expand;
                    deviceNode.AddChild(stubParent);
                }
                foreach (IDevice child in stub.Children)
                {
                    AddDevice(child, stubParent);
                }
            }
        }

        public override BaseStructureTreeNode GetRootNode()
        {
            if (rootNode == null)
            {
                Update();
            }
            return rootNode;
        }

        public override TreeType TreeType
        {
            get { return TreeType.BusTopology; }
        }
    }
}
