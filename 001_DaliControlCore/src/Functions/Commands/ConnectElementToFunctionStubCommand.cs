/*
 * Connects either a virtual device or a group to a function stub as an undoable command.
 * PrepareExecute asks the stub whether the connection is allowed and which role it would take. It
 * keeps that role in Role, or shows a message when the connection is refused. Execute then adds
 * the element under that role and rebuilds connected-device data, and Unexecute reverses the add.
 * In every method the Connectable is tested as a virtual device first and is otherwise treated as
 * a group.
 */
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Devices;
using DaliControl.Core.Groups;
using DaliControl.Core.Selections;
using DaliControl.Core.VirtualDevices;
using XmlLibraryMappingFunctions;

namespace DaliControl.Core.Functions.Commands
{
	[InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "UpdatePPItems",1)]
	[InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "RunFunctionCheck",2)]
	[InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "UpdateDynamicSceneFunctionBallastAttributes",0)]
	public class ConnectElementToFunctionStubCommand : BaseCommand, IUpdatePPItemsCommand, IUpdateDynamicSceneFunctionBallastAttributes
	{
		/// <summary>
		/// Filled by PrepareExecute from the stub's answer. Execute passes it to the add, so
		/// PrepareExecute has to run first; otherwise the element is added under whatever Role held
		/// before.
		/// </summary>
		public IRoleTemplate Role { get; set; }
		public IFunctionStub FunctionStub { get; set; }
		public IFunctionConnectable Connectable { get; set; }

		public override void Execute(ICommandEnvironment env)
		{
			// Both casts are taken. A Connectable that is a virtual device goes down the device
			// branch even if it is also a group, and any other Connectable falls to the group
			// branch.
			IGroupCommon group = Connectable as IGroupCommon;
			IVirtualDevice virtualDevice = Connectable as IVirtualDevice;
			if (virtualDevice != null)
			{
				FunctionStub.VirtualDevices.Add(virtualDevice, Role);
				// Only the newly connected device's connection data is refilled here.
				Core.VirtualDevices.ConnectedDevices.FillConnectedDevices(virtualDevice);
			}
			else
			{
				FunctionStub.Groups.Add(group, Role);
				// A group change refills every virtual device on every stub of the parent
				// function, not just the devices on this stub.
				foreach (var stub in FunctionStub.Parent.Stubs)
					foreach (var device in stub.VirtualDevices)
						Core.VirtualDevices.ConnectedDevices.FillConnectedDevices(device);
			}
		}

		public override void Unexecute(ICommandEnvironment env)
		{
			IGroupCommon group = Connectable as IGroupCommon;
			IVirtualDevice virtualDevice = Connectable as IVirtualDevice;
			if (virtualDevice != null)
			{
				FunctionStub.VirtualDevices.Remove(virtualDevice);
				// Undoing a device connection empties the device's ConnectedPlanElements rather
				// than refilling them.
				virtualDevice.ConnectedPlanElements.Clear();
			}
			else
			{
				FunctionStub.Groups.Remove(group);
				foreach (var stub in FunctionStub.Parent.Stubs)
					foreach (var device in stub.VirtualDevices)
						Core.VirtualDevices.ConnectedDevices.FillConnectedDevices(device);
			}
		}

		public override bool PrepareExecute(ICommandEnvironment env)
		{
			IRoleTemplate role;
			// CanConnect reports the role through the out parameter, and the role is kept only
			// when the reason is NoProblem.
			var reason = FunctionStub.CanConnect(Connectable, out role);

			if (reason == FunctionConnectProblemReason.None)
			{
				Role = role;
				return true;
			}

			// Each refusal reason maps to its own resource message. A reason not listed here shows
			// nothing, but every refusal still returns false, so the command does not execute.
			switch (reason)
			{
				case FunctionConnectProblemReason.DeviceHasNoConnectionPointSet:
					env.Message(Resources.Functions.Commands.ConnectElementToFunctionStubCommand.FunctionConnectProblemReason_DeviceHasNoConnectionPointSet);
					break;
				case FunctionConnectProblemReason.ElementIsAlreadyConnected:
					env.Message(Resources.Functions.Commands.ConnectElementToFunctionStubCommand.FunctionConnectProblemReason_ElementIsAlreadyConnected);
					break;
				case FunctionConnectProblemReason.MaxConnectionCountIsReached:
					env.Message(Resources.Functions.Commands.ConnectElementToFunctionStubCommand.FunctionConnectProblemReason_MaxConnectionCountIsReached);
					break;
				case FunctionConnectProblemReason.NoExclusiveConnectionPossible:
					env.Message(Resources.Functions.Commands.ConnectElementToFunctionStubCommand.FunctionConnectProblemReason_NoExclusiveConnectionPossible);
					break;
				case FunctionConnectProblemReason.NoPossibleRoleFound:
					env.Message(Resources.Functions.Commands.ConnectElementToFunctionStubCommand.FunctionConnectProblemReason_NoPossibleRoleFound);
					break;
				case FunctionConnectProblemReason.VirtualDeviceHasNoParentStub:
					env.Message(Resources.Functions.Commands.ConnectElementToFunctionStubCommand.FunctionConnectProblemReason_VirtualDeviceHasNoParentStub);
					break;
				case FunctionConnectProblemReason.VirtualDeviceIsConnectedWithSingleStubUseFunctionStub:
					env.Message(Resources.Functions.Commands.ConnectElementToFunctionStubCommand.FunctionConnectProblemReason_VirtualDeviceIsConnectedWithSingleStubUseFunctionStub);
					break;
				case FunctionConnectProblemReason.VirtualDeviceIsNotGroupable:
					env.Message(Resources.Functions.Commands.ConnectElementToFunctionStubCommand.FunctionConnectProblemReason_VirtualDeviceIsNotGroupable);
					break;
			}
			return false;
		}

		public override bool CanExecute(ICommandEnvironment env)
		{
			if (FunctionStub == null)
				return false;
			IGroupCommon group = Connectable as IGroupCommon;
			IVirtualDevice virtualDevice = Connectable as IVirtualDevice;
			// A virtual device is accepted only when its Parent is set. Any other Connectable must
			// be a group.
			if (virtualDevice != null)
				return virtualDevice.Parent != null;

			return group != null;
		}

		#region IUpdatePPItemsCommand Members

		public DaliControl.Core.Attributes.IAttributed Attributed
		{
			get { return FunctionStub.Parent; }
		}

		public System.Collections.Generic.IEnumerable<DaliControl.Core.Functions.IFunction> Functions
		{
			get
			{
				// The parent function is reported only for group connections; for a virtual device
				// the result is null.
				if (Connectable is DaliControl.Core.Groups.IGroupCommon)
					return new[] {FunctionStub.Parent};
				return null;
			}
		}

		#endregion
	}
}
