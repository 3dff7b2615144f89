/*
 * Splits every group that holds some, but not all, of the selected devices. The unselected members
 * stay in the original group, and the selected ones move into a new group built from the same
 * template, in the same namespace and building. PrepareExecute works out the whole plan: member
 * lists before and after, the new groups, and which original each new group came from. It also
 * copies the selection. Execute and Unexecute only replay those stored lists, so PrepareExecute
 * must run first; Unexecute reverses Execute's steps in the opposite order.
 */
using XmlLibraryMappingFunctions;
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Repository;
using DaliControl.Core.Selections;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.Groups.Commands
{
    public class PartitionGroupCommand : BaseCommand
    {
        /// <summary>
        /// Groups created by PrepareExecute; Execute adds them to the repository and Unexecute
        /// removes them again.
        /// </summary>
        private List<IGroup> _newGroupsAfterSplit = new List<IGroup>();
        /// <summary>
        /// Each affected original group with a copy of its children taken before the split, which
        /// Unexecute writes back.
        /// </summary>
        private Dictionary<IGroup, List<IVirtualDevice>> _groupsBeforeSplit = new Dictionary<IGroup, List<IVirtualDevice>>();
        /// <summary>
        /// Target member list for every affected group, original and new, that Execute writes into
        /// Children.
        /// </summary>
        private Dictionary<IGroup, List<IVirtualDevice>> _groupsAfterSplit = new Dictionary<IGroup, List<IVirtualDevice>>();
        /// <summary>
        /// Maps each new group to the group it was split from, whose role and function stubs
        /// Execute copies onto it.
        /// </summary>
        private Dictionary<IGroup, IGroup> _newGroupAncestryInfo = new Dictionary<IGroup, IGroup>();

        private Selection _currentSelection;
        /// <summary>
        /// Snapshot taken in PrepareExecute and set as the "Default" selection after both Execute
        /// and Unexecute.
        /// </summary>
        private Selection _copyOfCurrentSelection;

        /// <summary>
        /// Walks up the group tree from the device and returns the first device there whose Groups
        /// list is non-empty, or null when there is none or the input is null.
        /// </summary>
        private IVirtualDevice FindGroupedDevice(IVirtualDevice virtualDevice)
        {
            if (virtualDevice != null)
            {
                virtualDevice = virtualDevice.GetVirtualDeviceGroup(TraverseGroupTreeDirection.OnlyUp).FirstOrDefault(
                    a => a.Groups != null && a.Groups.Count > 0);
            }
            return virtualDevice;
        }

        public Selection CurrentSelection
        {
            get
            {
                return _currentSelection;
            }
            set
            {
                _currentSelection = value;
            }
        }

        public override void Execute(ICommandEnvironment env)
        {
            // Create the new groups after the split (order could be incorrect when added to repository,
            // because we may want to add a subgroup to a group before the latter has been added)
            foreach (var newGroup in _newGroupsAfterSplit)
            {
                RepositoryService.GetGroupRepository().Add(newGroup);
            }
            // Add all the devices to the new groups created in the do part
            foreach (var groupsAfterSplit in _groupsAfterSplit)
            {
                // Clearing before adding makes the result exactly the planned list, so Execute run
                // again after Unexecute gives the same membership.
                groupsAfterSplit.Key.Children.Clear();
                foreach (var child in groupsAfterSplit.Value)
                {
                    groupsAfterSplit.Key.Children.Add(child);
                }
            }
            // Set functions for new groups
            foreach (var newGroup in _newGroupsAfterSplit)
            {
                // The indexer always finds an entry, since PrepareExecute records ancestry for
                // every group it adds to _newGroupsAfterSplit.
                var ancestry = _newGroupAncestryInfo[newGroup];
                var currentRole = ancestry.CurrentRole;
                // The original's stubs and CurrentRole are read at Execute time, so a redo links
                // the new group to the functions and role the original has then.
                foreach (var functionStub in ancestry.FunctionConnections)
                {
                    functionStub.Groups.Add(newGroup, currentRole);
                }
            }

            SelectionManager.Instance.Set("Default", _copyOfCurrentSelection);
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            // Remove from functions
            foreach (var newGroup in _newGroupsAfterSplit)
            {
                // ToArray takes a snapshot so the loop does not enumerate FunctionConnections
                // while the removals may change it.
                foreach (var functionStub in newGroup.FunctionConnections.ToArray())
                {
                    functionStub.Groups.Remove(newGroup);
                }
            }

            // Remove all devices and children from new groups in the undo part
            foreach (var newGroup in _newGroupsAfterSplit)
            {
                newGroup.Children.Clear();
            }

            // Restore all the devices to what it was before the split in the undo part
            foreach (var groupBeforeSplit in _groupsBeforeSplit)
            {
                // The original groups get their full membership back, including the devices that
                // were moved into new groups.
                groupBeforeSplit.Key.Children.Clear();
                foreach (var child in groupBeforeSplit.Value)
                {
                    groupBeforeSplit.Key.Children.Add(child);
                }
            }

            // Remove the newly created groups
            foreach (var newGroup in _newGroupsAfterSplit)
            {
                // Removed last, once the group has no children or function links left.
                RepositoryService.GetGroupRepository().Remove(newGroup);
            }

            SelectionManager.Instance.Set("Default", _copyOfCurrentSelection);
        }

        public override bool PrepareExecute(ICommandEnvironment env)
        {
            // Only selected items that are IVirtualDevice count; other selectables are ignored.
            var devicesToSplit = from selectable in CurrentSelection.Cast<ISelectable>()
                                 select new { selectable = selectable, virtualDevice = selectable as IVirtualDevice } into a
                                 where a.virtualDevice != null
                                 select a.virtualDevice;

            // Collects every IGroup that the grouped device of a selected device belongs to;
            // devices without a grouped device and memberships that are only IGroupCommon are
            // skipped.
            var groupsContainingDevicesToSplit = new HashSet<IGroup>(from a in 
                                                                         (from virtualDevice in devicesToSplit.Cast<IVirtualDevice>()
                                                                          select new { virtualDevice, groupedDevice = FindGroupedDevice(virtualDevice) } into a
                                                                          where a.groupedDevice != null
                                                                          from groupCommon in a.groupedDevice.Groups.Cast<IGroupCommon>()
                                                                          select new { a, groupCommon }
                                                                         )
                                                                     where a.groupCommon is IGroup
                                                                     select a.groupCommon as IGroup);
            // Membership is compared by grouped device, so selecting a device counts as selecting
            // the grouped device found above it.
            var selectedDevices = new HashSet<IVirtualDevice>(from x in devicesToSplit select FindGroupedDevice(x));
            _groupsAfterSplit.Clear();
            foreach (var group in groupsContainingDevicesToSplit)
            {
                var currentDevices = new HashSet<IVirtualDevice>(group.Children);
                var currentDevicesMinusSelected = new HashSet<IVirtualDevice>(currentDevices);
                currentDevicesMinusSelected.ExceptWith(selectedDevices);
                var currentDevicesIntersectedWithSelected = new HashSet<IVirtualDevice>(currentDevices);
                currentDevicesIntersectedWithSelected.IntersectWith(selectedDevices);

                // Example: with children {A,B,C} and A and B selected, the minus set is {C} and
                // the intersection is {A,B}, so the original keeps {C}. When every child is
                // selected the minus set is empty and the original keeps all of them.
                if (currentDevicesMinusSelected.Count > 0)
                {
                    _groupsAfterSplit.Add(group, (from virtualDevice in currentDevicesMinusSelected
                                                  select virtualDevice).ToList());
                }
                else
                {
                    _groupsAfterSplit.Add(group, (from virtualDevice in currentDevicesIntersectedWithSelected
                                                  select virtualDevice).ToList());
                }

                // A new group is made only when both parts are non-empty; in the {A,B,C} example
                // it receives {A,B}. If all or none of the children are selected, the group stays
                // as it was.
                if ((currentDevicesIntersectedWithSelected.Count > 0) && (currentDevicesMinusSelected.Count != 0))
                {
                    var newGroup = new Group(group.GroupTemplate);
                    newGroup.Name = Names.NamingService.CreateNewName(group.Name, group.NamespaceID);
                    newGroup.Building = group.Building;
                    _groupsAfterSplit.Add(newGroup, (from virtualDevice in currentDevicesIntersectedWithSelected
                                                     select virtualDevice).ToList());
                    _newGroupsAfterSplit.Add(newGroup);

                    _newGroupAncestryInfo[newGroup] = group;
                }
                // Recorded for every affected group, split or not, so Unexecute restores them all.
                _groupsBeforeSplit.Add(group, new List<IVirtualDevice>(currentDevices));
            }
            // Copied so later changes to the live selection do not alter what Execute and
            // Unexecute set.
            _copyOfCurrentSelection = new Selection(CurrentSelection);
            // Always true, so an empty plan still runs and only resets the selection.
            return true;
        }

        public override bool CanExecute(ICommandEnvironment env)
        {
            if (CurrentSelection == null)
            {
                return false;
            }
            var devicesToSplit = from selectable in CurrentSelection.Cast<ISelectable>()
                                 select new { selectable, virtualDevice = selectable as IVirtualDevice } into a
                                 where a.virtualDevice != null
                                 select a.virtualDevice;
            // Enabled whenever the selection holds at least one virtual device, even if no group
            // would actually be split.
            return (devicesToSplit.Count() > 0);
        }

        public override string Description
        {
            get { return Resources.Commands.PartitionGroup.Description; }
        }
    }
}
