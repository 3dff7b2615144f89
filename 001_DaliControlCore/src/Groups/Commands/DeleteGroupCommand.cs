/*
 * Removes a group from the project as an undoable command. Execute detaches every member device
 * from the group, handles sub groups, detaches the group from every function stub that holds it,
 * refreshes the connected devices of the affected functions and finally removes the group from the
 * group repository. Each step records what it undid, in _deleteUndoInfo and functionStubs, so
 * Unexecute can restore the repository entry, the stub attachments with their roles, and the
 * children. PrepareExecute has to run before Execute: it snapshots the children exposed through
 * VirtualDevices and asks the user to confirm unless Silent is set. The class attributes register
 * named hooks with the command infrastructure, one for AfterAdd and three for AfterAddUndoRedo.
 */
using System.Linq;
using System.Collections.Generic;

using XmlLibraryMappingFunctions;

using DaliControl.Core.Attributes;
using DaliControl.Core.Common;
using DaliControl.Core.Functions;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.Groups.Commands
{
    /// <summary>
    /// Delete the group and ignore members
    /// </summary>
    [DaliControl.Core.CommandInfrastructure.InducesHookCall(CommandInfrastructure.CommandManagerHookCallWhen.AfterAddUndoRedo, "RunFunctionCheck", 3)]
    [DaliControl.Core.CommandInfrastructure.InducesHookCall(CommandInfrastructure.CommandManagerHookCallWhen.AfterAdd, "UpdateRefBallastDynamicEnums", 0)]
    [DaliControl.Core.CommandInfrastructure.InducesHookCall(CommandInfrastructure.CommandManagerHookCallWhen.AfterAddUndoRedo, "UpdatePPItems", 2)]
    [DaliControl.Core.CommandInfrastructure.InducesHookCall(CommandInfrastructure.CommandManagerHookCallWhen.AfterAddUndoRedo, "UpdateDynamicSceneFunctionBallastAttributes", 1)]
    public class DeleteGroupCommand : DaliControl.Core.CommandInfrastructure.BaseCommand, 
            DaliControl.Core.CommandInfrastructure.IUpdateRefBallastDynamicEnumsCommand,
            DaliControl.Core.CommandInfrastructure.IUpdatePPItemsCommand,
            DaliControl.Core.CommandInfrastructure.IUpdateDynamicSceneFunctionBallastAttributes
    {
        #region private fields

        private DaliControl.Core.Buildings.IBuilding _building;
        private IGroup _group;
        /// <summary>
        /// Holds one entry per emptied container. The first entry, with a null subGroup, holds the
        /// group's own former children, and entries added by DeleteSubGroup carry their sub group.
        /// Unexecute uses that null check to decide where each list goes back.
        /// </summary>
        private List<DeleteUndoInfo> _deleteUndoInfo;
        private bool _silent = false;
        /// <summary>
        /// Snapshot taken in PrepareExecute and returned by VirtualDevices. Hook consumers
        /// therefore still see the former members after Execute has emptied the group.
        /// </summary>
        private IVirtualDevice[] _groupChildren;

        #endregion

        #region private types

        /// <summary>
        /// Records which devices go back into which container on undo; a null subGroup stands for
        /// the deleted group itself.
        /// </summary>
        private class DeleteUndoInfo
        {
            public ISubGroup subGroup;
            public List<IVirtualDevice> groupElements = new List<IVirtualDevice>();
        }

        #endregion

        #region private methods

        /// <summary>
        /// Add elements again to groupCommon
        /// </summary>
        /// <param name="groupCommon"></param>
        /// <param name="groupElements"></param>
        private static void AddChildren(IGroupCommon groupCommon, List<IVirtualDevice> groupElements)
        {
            // Devices are re-added in the order they were recorded, and only the container's
            // Children collection is changed here.
            foreach (IVirtualDevice gwgroupElement in groupElements)
            {
                groupCommon.Children.Add(gwgroupElement);
            }
        }

        /// <summary>
        /// Adds an undo entry tagged with the sub group, removes the sub group from the Groups of
        /// each of its devices, and removes the sub group from the group repository.
        /// </summary>
        private void DeleteSubGroup(ISubGroup subGroup)
        {
            DeleteUndoInfo undoInfo = new DeleteUndoInfo();

            _deleteUndoInfo.Add(undoInfo);

            undoInfo.subGroup = subGroup;

            foreach (IVirtualDevice gwgroupElement in subGroup.Children.ToArray())
            {
                undoInfo.groupElements.Add(gwgroupElement);
                gwgroupElement.Groups.Remove(subGroup);
            }

            DaliControl.Core.Repository.IRepository<IGroupCommon> groupRepository = DaliControl.Core.Repository.RepositoryService.GetGroupRepository();
                    
            groupRepository.Remove(subGroup);

        }

        #endregion

        #region properties

        /// <summary>
        /// Containing building of group to be deleted. Must be specified.
        /// </summary>
        public DaliControl.Core.Buildings.IBuilding Building
        {
            get { return _building; }
            set { _building = value; }
        }

        /// <summary>
        /// Group to be deleted. Must be specified.
        /// </summary>
        public IGroup Group
        {
            get { return _group; }
            set { _group = value; }
        }

        public bool Silent
        {
            get { return _silent; }
            set { _silent = value; }
        }
        #endregion

        #region functions

        #region BaseCommand

        public override void Execute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
        {
            // A new list is created on every run, so a redo starts from empty undo records instead
            // of adding to those of the previous run.
            _deleteUndoInfo = new List<DeleteUndoInfo>();

            DeleteUndoInfo undoInfo = new DeleteUndoInfo();

            _deleteUndoInfo.Add(undoInfo);

            // Iterates over an array copy because the loop removes items from Group.Children, and
            // enumerating that collection while changing it would fail.
            IVirtualDevice[] groupChildrenArray = _group.Children.ToArray();

            foreach (IVirtualDevice gwgroupElement in groupChildrenArray)
            {
                undoInfo.groupElements.Add(gwgroupElement);
                // The link is cut on both sides: the device drops the group, and the group drops
                // the device.
                gwgroupElement.Groups.Remove(Group);
                // delete element from group
                Group.Children.Remove(gwgroupElement);
            }

            if (_group.HasSubGroups)
            {
                // delete subgroups
                foreach (ISubGroup subgroup in _group.SubGroups)
                {
                    DeleteSubGroup(subgroup);
                }
            }

            // detach the group from all function stubs and remember the role for undo
            HashSet<IFunction> changedFunctions = new HashSet<IFunction>();
            // Scans every function in the repository. A stub that holds the group has the group's
            // current role stored in functionStubs, keyed by that stub, so Unexecute can pass the
            // same role back to Groups.Add.
            foreach (IFunction function in DaliControl.Core.Repository.RepositoryService.GetFunctionRepository())
            {
                IFunctionStub[] stubs = function.Stubs.ToArray();
                foreach (IFunctionStub stub in stubs)
                {
                    if (stub.Groups.Contains(_group))
                    {
                        // If the same stub is met again, the later role overwrites the earlier one
                        // in the dictionary.
                        functionStubs[stub] = _group.CurrentRole;
                        stub.Groups.Remove(_group);
                        changedFunctions.Add(function);
                    }
                }
            }

            // Connected devices are rebuilt once per changed function. The HashSet keeps a
            // function with several affected stubs from being processed more than once.
            foreach (IFunction changedFunction in changedFunctions)
            {
                foreach (IFunctionStub stub in changedFunction.Stubs)
                {
                    foreach (IVirtualDevice virtualDevice in stub.VirtualDevices)
                    {
                        ConnectedDevices.FillConnectedDevices(virtualDevice);
                    }
                }
            }

            DaliControl.Core.Repository.IRepository<DaliControl.Core.Groups.IGroupCommon> groupCommonRepository = DaliControl.Core.Repository.RepositoryService.GetGroupRepository();

            // Removal from the repository comes last, after the references from devices and stubs
            // are gone.
            groupCommonRepository.Remove(_group);
        }

        /// <summary>
        /// The snapshot is taken before the Silent check, so VirtualDevices is filled whenever
        /// PrepareExecute has run. Returns true only when Silent is set or the user answers Yes.
        /// </summary>
        public override bool PrepareExecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
        {
            _groupChildren = _group.Children.ToArray();

            if (_silent)
            {
                return true;
            }

            return env.DisplayYesNoMessageBox(DaliControl.Core.Resources.Commands.DeleteGroupCommand.DeleteGroup,
                                              string.Format(DaliControl.Core.Resources.Commands.DeleteGroupCommand.ReallyDeleteGroup, _group.Name))
                   == DaliControl.Core.CommandInfrastructure.YesNoResult.Yes;
        }

        /// <summary>
        /// Both Building and Group must be set before the command may run.
        /// </summary>
        public override bool CanExecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
        {
            return _building != null && _group != null;
        }

        #endregion

        #region UnexecutableCommand implementation

        /// <summary>
        /// Undoes Execute in reverse order: first the repository entry, then the stub attachments
        /// with their recorded roles, then the connected devices, then the children.
        /// </summary>
        public override void Unexecute(DaliControl.Core.CommandInfrastructure.ICommandEnvironment env)
        {
            // re-add group
            DaliControl.Core.Repository.IRepository<IGroupCommon> groupRepository = DaliControl.Core.Repository.RepositoryService.GetGroupRepository();
            groupRepository.Add(_group);

            // re-attach the group to the function stubs
            HashSet<IFunction> changedFunctions = new HashSet<IFunction>();
            foreach (KeyValuePair<IFunctionStub, IRoleTemplate> entry in functionStubs)
            {
                entry.Key.Groups.Add(_group, entry.Value);
                // Parent is the function that owns the stub. Collecting it in a set means each
                // function is refreshed only once below.
                changedFunctions.Add(entry.Key.Parent);
            }

            foreach (IFunction changedFunction in changedFunctions)
            {
                foreach (IFunctionStub stub in changedFunction.Stubs)
                {
                    foreach (IVirtualDevice virtualDevice in stub.VirtualDevices)
                    {
                        ConnectedDevices.FillConnectedDevices(virtualDevice);
                    }
                }
            }

            // Entries with a null subGroup go back into the group itself, and the others go back
            // into their recorded sub group.
            foreach (DeleteUndoInfo undoInfo in _deleteUndoInfo)
            {
                if (undoInfo.subGroup == null)
                {
                    // re-add elements
                    AddChildren(_group, undoInfo.groupElements);
                }
                else
                {
                    groupRepository.Add(undoInfo.subGroup);
                    AddChildren(undoInfo.subGroup, undoInfo.groupElements);
                }
            }
        }

        #endregion


        #region IDescribedCommand Members

        public override string Description
        {
            get { return DaliControl.Core.Resources.Commands.DeleteGroupCommand.Description; }
        }

        #endregion

        #endregion

        #region StubGroups
        /// <summary>
        /// Filled in Execute with each stub that held the group, mapped to the role the group had
        /// there; Unexecute and Functions read it.
        /// </summary>
        private Dictionary<IFunctionStub, IRoleTemplate> functionStubs = new Dictionary<IFunctionStub, IRoleTemplate>();        

        /// <summary>
        /// Gets a Function or null.
        /// </summary>
        public IFunction Function
        {
            // Always null, so Attributed is null as well.
            get { return null; }
        }

        /// <summary>
        /// The virtual devices of the group.
        /// </summary>
        public IVirtualDevice[] VirtualDevices
        {
            get { return _groupChildren; }
        }

        public IAttributed Attributed
        {
            get { return Function; }
        }

        /// <summary>
        /// Lists the distinct functions that own the stubs the group was detached from. It is empty
        /// until Execute has run.
        /// </summary>
        public IEnumerable<IFunction> Functions
        {
            get
            {
                return (from stub in functionStubs select stub.Key.Parent).Distinct();
            }
        }
        #endregion
    }
}
