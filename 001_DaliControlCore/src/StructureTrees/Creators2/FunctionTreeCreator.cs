/*
 * Builds the function tree. The root is the first building, with one node for every function
 * template group and, under each group, its functions. Each function has its visible stubs, and
 * each stub lists the virtual devices and groups bound to it. Every node starts expanded. As in
 * the device tree, the old tree's expanded state is saved before the rebuild and restored
 * afterwards, and GetRootNode builds lazily.
 */
using DaliControl.Core.Buildings;
using DaliControl.Core.Functions;
using DaliControl.Core.Groups;
using DaliControl.Core.Repository;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.VirtualDevices;
using Log;
using System.Linq;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.StructureTrees.Creators2 {
	/// <summary>
	/// This class creates a tree of structure nodes with a root node of type building.
	/// </summary>
	class FunctionTreeCreator : BaseTreeCreator {
		/// <summary>
		/// This is null before the first Update. When it is non-null, it is the tree whose expanded
		/// state gets saved.
		/// </summary>
		BaseStructureTreeNode rootNode = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public FunctionTreeCreator() {
		}

		/// <summary>
		/// Fills the tree with structure nodes.
		/// </summary>
		public override void Update() {
			IRepository<IBuilding> buildingRepo = RepositoryService.GetBuildingRepository();

			// get first building of all buildings (we don't expect more)
			var building = buildingRepo[0];

			// a buidling can be the root for the tree
			// we need the IBuilding object in the representing structure node, so...

			// remember open nodes
			ExpandedMemento expandedMemento = null;
			// The snapshot must come before rootNode is replaced, since the old tree holds the
			// open state being saved.
			if(rootNode != null) {
				expandedMemento = CreateExpandedMemento(rootNode);
			}

			// create a new structure node for the building
			rootNode = new BuildingStructureTreeNode(building);
			rootNode.Expanded = true;

			// Unlike the device tree, every group gets a node here even when it has no functions.
			var functionTemplateGroups = TemplateManager.TemplateManager.GetAvailableFunctionTemplateGroups();
			// for every function template group...
			foreach(var functionTemplateGroup in functionTemplateGroups) {
				// create structure node
				var functionTemplateGroupNode = new FunctionTemplateGroupStructureTreeNode(functionTemplateGroup);
				// add new node to tree
				rootNode.AddChild(functionTemplateGroupNode);
				functionTemplateGroupNode.Expanded = true;

				// get all functions of the current function template group
				var functions = RepositoryService.GetFunctionRepository().Cast<IFunction>().Where(function => function.FunctionTemplate.FunctionTemplateGroupId == functionTemplateGroup.Id);

				// add structure node for function
				foreach(IFunction function in functions) {
					// A function appears only under the group whose Id matches its template's
					// FunctionTemplateGroupId.
					var functionNode = new FunctionStructureTreeNode(function);
					functionTemplateGroupNode.AddChild(functionNode);
					functionNode.Expanded = true;

					// add function stubs
					foreach(IFunctionStub functionStub in function.Stubs) {
						// A hidden stub is skipped together with its bound devices and groups.
						// Unlike the device tree, nothing is moved up a level.
						if(functionStub.IsVisible) {
							var functionStubNode = new FunctionStubStructureTreeNode(functionStub);
							functionNode.AddChild(functionStubNode);
							functionStubNode.Expanded = true;

							// add virtual devices bound to function stub
							foreach(IVirtualDevice vDevice in functionStub.VirtualDevices) {
								// Devices and groups are leaf nodes here, and their own stubs are
								// not expanded into the tree.
								var vDeviceNode = new FunctionTreeVirtualDeviceStructureTreeNode(vDevice);
								functionStubNode.AddChild(vDeviceNode);
								vDeviceNode.Expanded = true;
							}
							// add groups bound to function stub
							foreach(IGroupCommon group in functionStub.Groups) {
								var groupNode = new FunctionTreeGroupStructureTreeNode(group);
								functionStubNode.AddChild(groupNode);
								groupNode.Expanded = true;
							}
						}
					}
				}
			}

			// restore open nodes
			if(expandedMemento != null) {
				// The old open state is applied only after the whole new tree exists.
				RestoreExpandedMemento(expandedMemento, rootNode);
			}
		}

		/// <summary>
		/// Returns the created structure tree's root node.
		/// </summary>
		/// <returns>The root node of the tree.</returns>
		public override BaseStructureTreeNode GetRootNode() {
			if(rootNode == null) {
				// The tree is built lazily on the first request and then reused until Update runs
				// again.
				Update();
			}
			return rootNode;
		}

		/// <summary>
		/// Returns the type of the created structure tree.
		/// </summary>
		public override TreeType TreeType {
			get {
				return TreeType.Functions;
			}
		}
	}
}
