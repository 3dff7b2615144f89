/*
 * Builds the group tree for the first building in the repository. The tree has a building root and
 * one expanded node per group-group template; each template node holds its groups, and each group
 * holds its devices and subgroups. A final branch holds groupable devices that are in no group.
 * Update rebuilds the whole tree from the repositories and carries over the expanded state of the
 * previous tree. GetRootNode builds the tree on first use and otherwise returns the cached root.
 */
using DaliControl.Core.Buildings;
using DaliControl.Core.Groups;
using DaliControl.Core.Repository;
using DaliControl.Core.Resources.StructureTrees;
using DaliControl.Core.StructureTrees.Nodes;
using DaliControl.Core.TemplateManager;
using DaliControl.Core.VirtualDevices;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using XmlLibraryMappingFunctions;
using DaliControl.Core.Rooms;
namespace DaliControl.Core.StructureTrees.Creators2
{
    class GroupsTreeCreator : BaseTreeCreator
    {
        /// <summary>
        /// Root of the last built tree; it is null until the first Update, and GetRootNode uses
        /// that null as the signal to build.
        /// </summary>
        private BaseStructureTreeNode rootNode = null;

        private void CreateGroupNode(BaseStructureTreeNode parentNode, IGroupCommon groupCommon)
        {
            // Only IGroup entries get a node; any other IGroupCommon is passed over without adding
            // anything to parentNode.
            IGroup group = groupCommon as IGroup;

            if (group != null)
            {
                var node = new Nodes.GroupStructureTreeNode(group);
                node.Expanded = true;
                parentNode.AddChild(node);
                // Direct devices are added before any subgroup node, so they come before the
                // subgroups in insertion order.
                foreach (IVirtualDevice device in group.Children)
                {
                    var dNode = new Nodes.VirtualDeviceStructureTreeNode(device);
                    dNode.Expanded = true;
                    dNode.Data = device;
                    node.AddChild(dNode);
                }

                if (group.HasSubGroups)
                {
                    foreach (ISubGroup subGroup in group.SubGroups)
                    {
                        var subnode = new Nodes.SubGroupStructureTreeNode(subGroup);
                        subnode.Expanded = true;
                        subnode.Data = subGroup;
                        node.AddChild(subnode);
                        foreach (IVirtualDevice device in subGroup.Children)
                        {
                            var dNode = new Nodes.VirtualDeviceStructureTreeNode(device);
                            dNode.Expanded = true;
                            dNode.Data = device;
                            subnode.AddChild(dNode);
                        }

                    }
                }
            }
        }

        private void CreateUngroupedElementsNode(BaseStructureTreeNode parentNode, IBuilding building)
        {
            // The branch is added on every Update, even when no ungrouped device exists. Update
            // calls this after the group-group loop, so it is always the root's last child.
            UngroupedVirtualDevicesStructureTreeNode node = new UngroupedVirtualDevicesStructureTreeNode(Core.Resources.StructureTrees.GroupsTreeCreator.UngroupedElements, "GROUP_NONGROUPED", "\xFFFF");
            node.Expanded = true;
            parentNode.AddChild(node);

            foreach (IVirtualDevice device in building.GetGroupableUngroupedDevices())
            {
                var dNode = new Nodes.VirtualDeviceStructureTreeNode(device);
                node.AddChild(dNode);
            }
        }

        private GroupGroupStructureTreeNode CreateGroupGroupNode(BaseStructureTreeNode parentNode, IGroupGroupTemplate templateGroupable)
        {
            var node = new GroupGroupStructureTreeNode(templateGroupable);
            node.Expanded = true;
            parentNode.AddChild(node);
            return node;
        }

        public override void Update()
        {
            var bldRepository = RepositoryService.GetBuildingRepository();
            var groupRepository = RepositoryService.GetGroupRepository();
            // Only the building at index 0 is shown, so the repository must hold at least one
            // building.
            var building = bldRepository[0];
            ExpandedMemento expandedMemento = null;
            // The expanded state is captured before rootNode is replaced, because afterwards the
            // old nodes are no longer reachable; on the first run there is nothing to save.
            if (this.rootNode != null)
            {
                expandedMemento = CreateExpandedMemento(this.rootNode);
            }
            this.rootNode = new BuildingStructureTreeNode(building);
            this.rootNode.Expanded = true;


            IGroupGroupTemplate[] templatesGroupable = TemplateManager.TemplateManager.GetAvailableGroupGroupTemplates();
            foreach (IGroupGroupTemplate templateGroupGroup in templatesGroupable)
            {
                // The query is lazy: Count() below and the foreach each run this filter over the
                // whole group repository. Groups are matched to the template by Id, not by
                // reference.
                IEnumerable<IGroupCommon> queryGroupGroup = ((IEnumerable<IGroupCommon>)groupRepository).Where(groupParam =>
                {
                    IGroup groupItem = groupParam as IGroup;
                    if (groupItem != null)
                    {
                        Trace.WriteLine(((IIdRo)groupItem.GroupTemplate.Groupable).Id);
                        if (groupItem.GroupTemplate.GroupGroup.Id == templateGroupGroup.Id)
                        {
                            return true;
                        }
                    }
                    return false;
                });
                // A template is shown if it is marked visible, if it has at least one group, or if
                // invisible items are shown globally. For example, a hidden template with no
                // groups is left out unless ShowInvisibleItems is true.
                if ((templateGroupGroup.VisibleInMenue == true) || (queryGroupGroup.Count() > 0) || (CoreGlobals.ShowInvisibleItems))
                {
                    var groupGroupNode = CreateGroupGroupNode(this.rootNode, templateGroupGroup);
                    foreach (IGroupCommon group in queryGroupGroup)
                    {
                        CreateGroupNode(groupGroupNode, group);
                    }
                }
            }
            CreateUngroupedElementsNode(this.rootNode, building);

            // Restoring runs last, after every node has been created with its default expansion,
            // so the states saved from the old tree are applied to the complete new one.
            if (expandedMemento != null)
            {
                RestoreExpandedMemento(expandedMemento, this.rootNode);
            }
        }

        public override BaseStructureTreeNode GetRootNode()
        {
            if (rootNode == null) {
                Update();
            }
            return rootNode;
        }

        public override TreeType TreeType
        {
            get 
            {
                return TreeType.Groups;
            }
        }
    }
}
