/*
 * Adds a set of virtual devices to a group as an undoable command. PrepareExecute must run first:
 * it asks the group which device each candidate should connect to, sorts the candidates into
 * addable and problematic ones, and may ask the user to allow devices in more than one group.
 * Execute applies the resulting project flag, adds the addable devices and refreshes the connected
 * devices of every function that is linked to the group. Unexecute removes the same devices and
 * turns the flag off again if it was off before. The attributes name two hooks that run after add,
 * undo and redo.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Devices;
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.Functions;
using DaliControl.Core.Project;

namespace DaliControl.Core.Groups.Commands
{
    [InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "UpdateDynamicSceneFunctionBallastAttributes", 0)]
    [InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "RunFunctionCheck", 1)]
    public class AddElementsToGroupCommand : BaseCommand, IUpdateDynamicSceneFunctionBallastAttributes
    {
        private IGroupCommon _groupCommon;
        /// <summary>
        /// Snapshot of AllowMultipleGroupsPerEvg taken in PrepareExecute; Unexecute uses it to
        /// decide whether to switch the flag back off.
        /// </summary>
        private bool _multipleEvgsPerGroupBefore;
        private bool _multipleEvgsPerGroupAfter;
        /// <summary>
        /// Candidates queued through AddGroupElement before the command runs; CanExecute requires
        /// at least one.
        /// </summary>
        private List<IVirtualDevice> _newDevices = new List<IVirtualDevice>();
        /// <summary>
        /// Holds the devices returned by IsDeviceConnectable, not the candidates themselves, with
        /// no duplicates; these are the devices that Execute adds and Unexecute removes.
        /// </summary>
        private List<IVirtualDevice> _unproblematicDevices = new List<IVirtualDevice>();

        #region Commands

        public void AddGroupElement(IVirtualDevice virtualDevice)
        {
            _newDevices.Add(virtualDevice);
        }

        private ProblemReason IsProblematicGroupElement(IVirtualDevice virtualDevice, out IVirtualDevice deviceToConnect)
        {
            return _groupCommon.IsDeviceConnectable(virtualDevice, out deviceToConnect);
        }

        /// <summary>
        /// A device that is already in a group counts as addable when the project allows multiple
        /// groups, and otherwise only sets the out flag. Such a device is neither added nor listed
        /// as problematic, so if the user declines in PrepareExecute it is left out silently.
        /// </summary>
        private void CheckForProblematicGroupElements(List<ProblematicGroupElement> problematicGroupElements, out bool bMultipleGroupsPerDeviceFound)
        {
            // If devices that are already in a group are found, a MessageBox is shown in which the user decides whether to raise the limit.
            // When hitting "yes" this function is executed again.
            bMultipleGroupsPerDeviceFound = false;

            IVirtualDevice deviceToConnect;
            ProblemReason reason;
            foreach (var newDevice in _newDevices)
            {
                reason = IsProblematicGroupElement(newDevice, out deviceToConnect);
                if (reason != ProblemReason.None)
                {
                    if (reason == ProblemReason.ElementAlreadyInAGroup)
                    {
                        if (Project.Project.Instance.AllowMultipleGroupsPerEvg == true)
                        {
                            // The Contains check keeps a device out of the list twice when two
                            // candidates resolve to the same device to connect.
                            if (_unproblematicDevices.Contains(deviceToConnect) == false) _unproblematicDevices.Add(deviceToConnect);
                        }
                        else bMultipleGroupsPerDeviceFound = true;
                    }
                    else problematicGroupElements.Add(new ProblematicGroupElement(newDevice, reason));
                }
                else
                {
                    if (_unproblematicDevices.Contains(deviceToConnect) == false) _unproblematicDevices.Add(deviceToConnect);
                }
            }
        }

        #endregion

        #region Properties

        public IGroupCommon GroupCommon
        {
            get
            {
                return _groupCommon;
            }
            set
            {
                _groupCommon = value;
            }
        }

        #endregion

        #region Commands

        public override void Execute(ICommandEnvironment env)
        {
            // Applying the flag here as well as in PrepareExecute means that a redo restores it
            // after Unexecute has turned it off.
            Project.Project.Instance.AllowMultipleGroupsPerEvg = _multipleEvgsPerGroupAfter;
            foreach (var device in _unproblematicDevices)
            {
                _groupCommon.Children.Add(device);
            }

            // Refill the connected devices of each stub of the functions which share connections with the group.
            if (_groupCommon.FunctionConnections != null && _groupCommon.FunctionConnections.Count > 0)
            {
                // Several stubs can belong to the same function, so Distinct refreshes each
                // function only once.
                IEnumerable<IFunction> functions = _groupCommon.FunctionConnections.Select(stub => stub.Parent).Distinct();
                foreach (IFunction function in functions)
                {
                    foreach (IFunctionStub stub in function.Stubs)
                    {
                        foreach (IVirtualDevice virtualDevice in stub.VirtualDevices)
                        {
                            ConnectedDevices.FillConnectedDevices(virtualDevice);
                        }
                    }
                }
            }
        }

        public override void Unexecute(ICommandEnvironment env)
        {
            foreach (var device in _unproblematicDevices)
            {
                _groupCommon.Children.Remove(device);
            }
            // The flag is only ever lowered here; if it was already true before the command, undo
            // leaves it true.
            if (_multipleEvgsPerGroupBefore == false)
            {
                Project.Project.Instance.AllowMultipleGroupsPerEvg = false;
            }

            // Refill the connected devices of each stub of the functions which share connections with the group.
            if (_groupCommon.FunctionConnections != null && _groupCommon.FunctionConnections.Count > 0)
            {
                IEnumerable<IFunction> functions = _groupCommon.FunctionConnections.Select(stub => stub.Parent).Distinct();
                foreach (IFunction function in functions)
                {
                    foreach (IFunctionStub stub in function.Stubs)
                    {
                        foreach (IVirtualDevice virtualDevice in stub.VirtualDevices)
                        {
                            ConnectedDevices.FillConnectedDevices(virtualDevice);
                        }
                    }
                }
            }
        }

        public override bool PrepareExecute(ICommandEnvironment env)
        {
            var problematicGroupElements = new List<ProblematicGroupElement>();
            // Both snapshots start equal, so the flag is unchanged after Execute unless the user
            // agrees below.
            _multipleEvgsPerGroupAfter = _multipleEvgsPerGroupBefore = Project.Project.Instance.AllowMultipleGroupsPerEvg;
            bool bMultipleGroupsPerDeviceFound;
            CheckForProblematicGroupElements(problematicGroupElements, out bMultipleGroupsPerDeviceFound);
            if (bMultipleGroupsPerDeviceFound == true)
            {
                if (env.DisplayYesNoMessageBox(Resources.Commands.AddElementsToGroupCommand.AllowMultipleGroupsPerEvgCaption,
                        Resources.Commands.AddElementsToGroupCommand.AllowMultipleGroupsPerEvgMessage) == YesNoResult.Yes)
                {
                    // The flag is set on the project at once, because the second check reads it to
                    // count already grouped devices as addable.
                    _multipleEvgsPerGroupAfter = Project.Project.Instance.AllowMultipleGroupsPerEvg = true;
                    problematicGroupElements.Clear();
                    // Both lists are cleared before the second pass, so the results are rebuilt
                    // from scratch under the new flag.
                    _unproblematicDevices.Clear();
                    CheckForProblematicGroupElements(problematicGroupElements, out bMultipleGroupsPerDeviceFound);
                }
            }
            if (problematicGroupElements.Count > 0)
            {
                // Problems are sorted by element name before they are shown to the user.
                problematicGroupElements.Sort((a, b) => a.Element.Name.CompareTo(b.Element.Name));
                // The form is told whether any device can still be added; if it returns false, the
                // whole command is cancelled.
                if (!env.DisplayAddGroupElementsWarningForm(problematicGroupElements, _unproblematicDevices.Count > 0))
                {
                    Project.Project.Instance.AllowMultipleGroupsPerEvg = _multipleEvgsPerGroupBefore;
                    return false;
                }
            }
            return true;
        }

        public override bool CanExecute(ICommandEnvironment env)
        {
            return _groupCommon != null && _newDevices.Count > 0;
        }

        public override string Description
        {
            get
            {
                return Resources.Commands.AddElementsToGroupCommand.Description;
            }
        }

        public IEnumerable<IFunction> Functions
        {
            get
            {
                // Unlike Execute, this does not remove duplicates, so a function with several
                // linked stubs appears more than once.
                return _groupCommon.FunctionConnections.Select(stub => stub.Parent);
            }
        }

        #endregion
    }

    /// <summary>
    /// Pairs a candidate element with the reason it cannot be added, for display in the warning
    /// form.
    /// </summary>
    public class ProblematicGroupElement
    {
        private IPlanElement _groupElement;
        private ProblemReason _reason;

        public ProblematicGroupElement(IPlanElement element, ProblemReason reason)
        {
            _groupElement = element;
            _reason = reason;
        }

        public IPlanElement Element
        {
            get
            {
                return _groupElement;
            }
            set
            {
                _groupElement = value;
            }
        }

        public ProblemReason Reason
        {
            get
            {
                return _reason;
            }
            set
            {
                _reason = value;
            }
        }
    }
}
