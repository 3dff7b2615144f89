/*
 * Builds the device-selection tree. The root is the first building, with one node per virtual
 * device group below it, and each device is nested with its stubs and inner devices. Update throws
 * away the old tree and builds a new one. It saves the old tree's expanded state before the
 * rebuild and restores it onto the new tree afterwards. GetRootNode builds the tree lazily on its
 * first call and otherwise returns the last tree built.
 */
using DaliControl.Core.Buildings;
using DaliControl.Core.Repository;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.VirtualDevices;
using Log;
using System;
using System.Linq;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.StructureTrees.Creators2 {
	/// <summary>
	/// This class creates a tree of structur nodes with a root node of type building.
	/// The tree serves to select virtual devices.
	/// </summary>
	class VirtualDeviceTreeCreator : BaseTreeCreator {
		/// <summary>
		/// This stays null until the first Update. Once it is non-null, there is an old tree whose
		/// expanded state must be kept.
		/// </summary>
		BaseStructureTreeNode _rootNode = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public VirtualDeviceTreeCreator() {
		}

		/// <summary>
		/// Fills the tree with structur nodes.
		/// </summary>
		public override void Update() {

			// get all virtual devices from repository
			IRepository<IBuilding> buildingRepo = RepositoryService.GetBuildingRepository();
			IRepository<IVirtualDevice> virtualDeviceRepo = RepositoryService.GetVirtualDeviceRepository();

			// get first building of all buildings (we don't expect more)
			var building = buildingRepo[0];

			// a buidling can be the root for the tree
			// we need the IBuilding object in the representing structur node, so...

			// remember open nodes
			ExpandedMemento expandedMemento = null;
			// The snapshot must be taken before _rootNode is replaced, because the old tree is the
			// only record of which nodes were open. On the first build there is nothing to save.
			if(_rootNode != null) {
				expandedMemento = CreateExpandedMemento(_rootNode);
			}

			// create a new structure node for the building
			_rootNode = new BuildingStructureTreeNode(building);
			// The expanded flags set during the build are only defaults. The saved state is
			// applied after every node exists.
			_rootNode.Expanded = true;

			// now get all virtual device groups
			var virtualDeviceGroups = TemplateManager.TemplateManager.GetAvailableVirtualDeviceGroups();

			// for every group
			foreach(var virtualDeviceGroup in virtualDeviceGroups) {
				// get virtual devices within that group
				var groupDevices = virtualDeviceRepo.Cast<IVirtualDevice>().Where(device => device.VirtualDeviceTemplate.VirtualDeviceGroupIdRef == virtualDeviceGroup.Id);
				// if there is at least one device in this group, create a structure node and add it to the root node.
				// also, add every device to the group structure node.
				if(groupDevices.Count() > 0 || virtualDeviceGroup.Visible || CoreGlobals.ShowInvisibleItems) {
					// create group node
					var groupNode = new VirtualDeviceGroupStructureTreeNode((((object)virtualDeviceGroup) as IVirtualDeviceGroupTreeElement));
					BaseStructureTreeNode group = groupNode;	// store as actual parent (node to add devices to)
					// always expand group nodes
					groupNode.Expanded = true;
					// add group note to tree
					_rootNode.AddChild(groupNode);
					// now add one node for every device
					foreach(IVirtualDevice device in groupDevices) {
						// specified with the separate method
						AddVirtualDevice(device, group);
					}
				}
			}

			// restore open nodes
			if(expandedMemento != null) {
				// This runs last, so nodes in the new tree that match the old tree get back their
				// previous open state.
				RestoreExpandedMemento(expandedMemento, _rootNode);
			}
		}

		/// <summary>
		/// Adds a virtual device to the parent structur node.
		/// Every virtual device stub of the virtual device is added, too.
		/// </summary>
		/// <param name="virtualDevice"></param>
		/// <param name="parent"></param>
		private void AddVirtualDevice(IVirtualDevice virtualDevice,
			BaseStructureTreeNode parent
		) {
			// The template's flag decides whether the device node and its visible stub nodes start
			// expanded.
			bool needToExpandNode = virtualDevice.VirtualDeviceTemplate.ExpandInDeviceTree;
			// create structure note for device
			Log.Logger.SLogByLine(System.Diagnostics.TraceLevel.Verbose, "DaliControl.Core\\StructureTrees\\Creators2\\VirtualDeviceTreeCreator.cs", 84u, "VirtualDeviceTreeCreator", "virtualDevice=" + virtualDevice.Name + ": needToExpandNode=" + needToExpandNode);
			var virtualDeviceNode = new VirtualDeviceStructureTreeNode(virtualDevice);
			virtualDeviceNode.Expanded = needToExpandNode;
			// add device to structure tree
			parent.AddChild(virtualDeviceNode);
			// add all device stubs to virtual device structure node
			foreach(IVirtualDeviceStub virtualStub in virtualDevice.Stubs) {
				// set default parent for virtual devices within that stub (could be overwritten by stub node)
				BaseStructureTreeNode defaultParent = virtualDeviceNode;
				// only if the stub wants to be shown
				if(virtualStub.VisibleInTree) {
					// create a structure node for the stub
					var stubNode = new VirtualDeviceStubStructureTreeNode(virtualStub);
					// Stub nodes take the same starting state as their device.
					stubNode.Expanded = needToExpandNode;
					virtualDeviceNode.AddChild(stubNode);
					// set this node as default parent for children
					defaultParent = stubNode;
				}
				// add all containing virtual devices
				foreach(IVirtualDevice innerVirtualDevice in virtualStub.Children) {
					// This recursion follows nested stubs. When a stub is hidden, its devices are
					// attached directly under the device node, so one level is flattened rather
					// than lost.
					AddVirtualDevice(innerVirtualDevice, defaultParent);
				}
			}
		}

		/// <summary>
		/// Returns the created structure tree's root node.
		/// </summary>
		/// <returns>The root node of the tree.</returns>
		public override BaseStructureTreeNode GetRootNode() {
			// The tree is built only once here. Later calls return the same tree until Update is
			// called again.
			if(_rootNode == null) {
				Update();
			}
			return _rootNode;
		}

		/// <summary>
		/// Returns the type of the created structure tree.
		/// </summary>
		public override TreeType TreeType {
			get {
				return TreeType.DeviceSelection;
			}
		}
	}
}
