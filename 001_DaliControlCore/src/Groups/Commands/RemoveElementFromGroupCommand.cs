/*
 * Removes one device from one group, and undo puts it back. PrepareExecute asks the user to
 * confirm unless Silent is set. CanExecute requires both the device and the group to be set and
 * the device to list the group. After each change, every function linked to the group has
 * connected devices refilled for all devices on all its stubs, so the connections match the new
 * membership. The properties at the end expose the device and the group's functions through the
 * interfaces the class implements.
 */
using DaliControl.Core.VirtualDevices;
using DaliControl.Core.Attributes;
using System;
using System.Collections.Generic;
using System.Linq;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Functions;

namespace DaliControl.Core.Groups.Commands
{
    /// <summary>
    /// Names four hooks for the command manager, one with AfterAdd and three with AfterAddUndoRedo,
    /// numbered 0 to 3.
    /// </summary>
    [InducesHookCall(CommandManagerHookCallWhen.AfterAdd, "UpdateRefBallastDynamicEnums", 0), InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "UpdateDynamicSceneFunctionBallastAttributes", 1), InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "UpdatePPItems", 2), InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "RunFunctionCheck", 3)]
    public class RemoveElementFromGroupCommand : BaseCommand, IUpdateRefBallastDynamicEnumsCommand, IUpdatePPItemsCommand, IUpdateDynamicSceneFunctionBallastAttributes
    {
        /// <summary>
        /// The group
        /// </summary>
        private IGroupCommon _parentGroup;

        /// <summary>
        /// The inner VD
        /// </summary>
        private IVirtualDevice _virtualDevice;

        /// <summary>
        /// When true, PrepareExecute shows no dialog and always returns true.
        /// </summary>
        private bool _silent;

        public IVirtualDevice VirtualDevice
        {
            get
            {
                return _virtualDevice;
            }
            set
            {
                _virtualDevice = value;
            }
        }

        public IGroupCommon Group
        {
            get
            {
                return _parentGroup;
            }
            set
            {
                _parentGroup = value;
            }
        }

        public bool Silent
        {
            get
            {
                return _silent;
            }
            set
            {
                _silent = value;
            }
        }

        /// <summary>
        /// Executes this command
        /// </summary>
        public override void Execute(ICommandEnvironment env)
        {
            // Do the actual action
            _virtualDevice.Groups.Remove(_parentGroup);
            // Both sides of the link are removed: the group from the device's Groups and the
            // device from the group's Children.
            _parentGroup.Children.Remove(_virtualDevice);

            // Switch groups in connected VD
            if ((_parentGroup.FunctionConnections != null) && (_parentGroup.FunctionConnections.Count > 0))
            {
                // Distinct means a function with several stubs on this group is refreshed once;
                // all of that function's stubs are walked, not only those on this group.
                var functions = _parentGroup.FunctionConnections.Select(stub => stub.Parent).Distinct();

                foreach (var function in functions)
                {
                    foreach (var stub in function.Stubs)
                    {
                        // Update all connections (otherwise we won't control all the ballasts)
                        foreach (var virtualDevice in stub.VirtualDevices)
                        {
                            ConnectedDevices.FillConnectedDevices(virtualDevice);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Unexecutes this command
        /// </summary>
        public override void Unexecute(ICommandEnvironment env)
        {
            // Undo the actual action
            _parentGroup.Children.Add(_virtualDevice);

            // Switch groups in connected VD from grp to all
            if ((_parentGroup.FunctionConnections != null) && (_parentGroup.FunctionConnections.Count > 0))
            {
                // Same refresh as in Execute, run after the device is back in the group's
                // Children.
                var functions = _parentGroup.FunctionConnections.Select(stub => stub.Parent).Distinct();

                foreach (var function in functions)
                {
                    foreach (var stub in function.Stubs)
                    {
                        // Update all connections (otherwise we won't control all the ballasts)
                        foreach (var virtualDevice in stub.VirtualDevices)
                        {
                            ConnectedDevices.FillConnectedDevices(virtualDevice);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Prepares the execution, i.e. shows a dialog to confirm the deletion of the item 
        /// </summary>
        public override bool PrepareExecute(ICommandEnvironment env)
        {
            if (_silent)
            {
                return true; // No messages in silent mode
            }
            var devicename = _virtualDevice.Name;
            // Returns true only when the user answers Yes, and any other answer cancels the
            // command; the question text is formatted with the device's name.
            return env.DisplayYesNoMessageBox(Resources.Commands.RemoveElementFromGroupCommand.RemoveGroupElement_Title, string.Format(Resources.Commands.RemoveElementFromGroupCommand.RemoveGroupElement_Question, devicename)) == YesNoResult.Yes;
        }

        /// <summary>
        /// Determines whether this command can be executed
        /// </summary>
        /// <param name="env">The environment where the this command should be added.</param>
        public override bool CanExecute(ICommandEnvironment env)
        {
            // The command is offered only when both are set and the device's Groups list already
            // contains the group.
            return _virtualDevice != null && _parentGroup != null && _virtualDevice.Groups.Contains(_parentGroup);
        }

        /// <summary>
        /// Gets the localized description of this <see cref="ICommand"/>.
        /// </summary>
        public override string Description
        {
            get { return Resources.Commands.RemoveElementFromGroupCommand.Description; }
        }

        public IFunction Function
        {
            // Always null, and Attributed returns it too, so this command supplies no function or
            // attributes.
            get { return null; }
        }

        public IVirtualDevice[] VirtualDevices
        {
            // One-element array wrapping VirtualDevice, which holds null until it is set.
            get { return new IVirtualDevice[] { VirtualDevice }; }
        }

        public IAttributed Attributed
        {
            get { return Function; }
        }

        public IEnumerable<IFunction> Functions
        {
            // Built lazily by Select from the group's function stubs to their parent functions;
            // unlike Execute, it keeps duplicates.
            get { return Group.FunctionConnections.Select(stub => stub.Parent); }
        }
    }
}
