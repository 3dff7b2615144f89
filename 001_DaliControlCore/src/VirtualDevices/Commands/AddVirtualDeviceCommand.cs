/*
 * Adds a virtual device to the plan element repository and hangs it under an optional parent
 * group, and undo reverses both steps. Execute registers the device first, then sets its Parent to
 * VirtualDeviceStub and appends it to that stub's Children. Unexecute removes it from the
 * repository, clears Parent and takes it out of Children. Both properties are read only when
 * Execute or Unexecute runs, so they must be set before then. CanExecute checks only for a device,
 * so a null VirtualDeviceStub is allowed and leaves the device without a parent.
 */
#region using ------------------------------------------------------------------------------
using System.Collections.Generic;
using System.ComponentModel;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Repository;
using DaliControl.Core.Resources.Commands;
#endregion

namespace DaliControl.Core.VirtualDevices.Commands
{
    /// <summary>
    /// The command to add a device to an existing SubDeviceCollection
    /// The parent of the new device has to be set (or not set) before Execute is called!
    /// </summary>
    [Save]
    public class AddVirtualDeviceCommand : BaseCommand
    {
        /// <summary>
        /// The new VirtualDevice
        /// </summary>
        private IVirtualDevice newVirtualDevice = null;

        /// <summary>
        /// The new VirtualDevice
        /// </summary>
        [Save]
        public IVirtualDevice NewVirtualDevice {
            get {
                return newVirtualDevice;
            }
            set { 
                newVirtualDevice=value;
            }
        }

        /// <summary>
        /// Parent of the new VirtualDevice
        /// </summary>
        [Save]
        public IVirtualDeviceStub VirtualDeviceStub {
            get;
            set;
        }

        /// <summary>
        /// Check if the command can be executed
        /// </summary>
        /// <param name="env"></param>
        /// <returns></returns>
        public override bool CanExecute(ICommandEnvironment env) {
            // The parent stub is not checked, because a null stub is a valid case that the Execute
            // null checks handle.
            return newVirtualDevice != null;
        }

        /// <summary>
        /// Execute the command
        /// </summary>
        /// <param name="env"></param>
        public override void Execute(ICommandEnvironment env) {
            IRepository<IPlanElement> rep=RepositoryService.GetPlanElementRepository();

            rep.Add(newVirtualDevice);

            // Parent is set even when the stub is null, so the device always ends up pointing at
            // exactly the stub this command holds. When the stub is a VirtualDeviceStub, its
            // Children Added handler sets the same Parent a second time.
            newVirtualDevice.Parent=VirtualDeviceStub;
            if (VirtualDeviceStub!=null) VirtualDeviceStub.Children.Add(newVirtualDevice);
        }

        /// <summary>
        /// Undo the command
        /// </summary>
        /// <param name="env"></param>
		public override void Unexecute(ICommandEnvironment env) {
            IRepository<IPlanElement> rep=RepositoryService.GetPlanElementRepository();
            
            // Undo works only on the same device instance that Execute added, so NewVirtualDevice
            // must not be replaced between the two calls.
            rep.Remove(newVirtualDevice);
 
            newVirtualDevice.Parent=null;
            if (VirtualDeviceStub!=null) VirtualDeviceStub.Children.Remove(newVirtualDevice);
        }

        /// <summary>
        /// Description of the command
        /// </summary>
        public override string Description {
            get { return CommonCommandResources.AddVirtualDeviceCommand_Description; }
        }
    }
}
