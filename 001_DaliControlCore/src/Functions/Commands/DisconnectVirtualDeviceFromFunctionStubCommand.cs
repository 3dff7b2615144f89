/*
 * Disconnects one virtual device from a function stub with undo. Execute records the device's
 * current role, removes it from the stub, clears its connected plan elements and empties the
 * FunctionConnectionElements selection. Unexecute adds the device back under the recorded role and
 * rebuilds its connected devices. Only this device's data is touched, unlike the group disconnect.
 */
using DaliControl.Core.Attributes;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Devices;
using DaliControl.Core.Selections;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.Functions.Commands
{
	[InducesHookCall(CommandManagerHookCallWhen.AfterAdd, "UpdateRefBallastDynamicEnums", 0)]
	[InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "UpdatePPItems", 1)]
	[InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "RunFunctionCheck", 2)]
	public class DisconnectVirtualDeviceFromFunctionStubCommand : BaseCommand, IUpdateRefBallastDynamicEnumsCommand, IUpdatePPItemsCommand
	{
		private XmlLibraryMappingFunctions.IRoleTemplate roleTemplate;
		public IFunctionStub FunctionStub { get; set; }
		public DaliControl.Core.VirtualDevices.IVirtualDevice VirtualDevice { get; set; }

		public override void Execute(ICommandEnvironment env)
		{
			// Read before the removal so that Unexecute can re-add the device under the same role;
			// Unexecute therefore needs Execute to have run first.
			roleTemplate = VirtualDevice.CurrentRole;
			FunctionStub.VirtualDevices.Remove(VirtualDevice);
			VirtualDevice.ConnectedPlanElements.Clear();
			// Clears the whole shared selection held under this key, whatever it contains.
			SelectionManager.Instance.Get("FunctionConnectionElements").Clear();
		}

		public override void Unexecute(ICommandEnvironment env)
		{
			FunctionStub.VirtualDevices.Add(VirtualDevice,roleTemplate);
			Core.VirtualDevices.ConnectedDevices.FillConnectedDevices(VirtualDevice);
		}

		public override bool CanExecute(ICommandEnvironment env)
		{
			return ((FunctionStub != null) && (VirtualDevice != null));
		}

		public override bool GetIsVisible(CommandUserLevel commandLevel)
		{
			return ((FunctionStub != null) && (VirtualDevice != null));
		}

		public override string Description
		{
			get { return Resources.Commands.DisconnectVirtualDeviceFromFunctionStubCommand.MarkerDisconnectVirtualDeviceFromFunctionStub; }		
		}

		#region IUpdatePPItemsCommand Members

		public DaliControl.Core.VirtualDevices.IVirtualDevice[] VirtualDevices
		{
			// Always a one-element array holding this device.
			get { return new[] { VirtualDevice }; }
		}

		#endregion

		#region IUpdate2Commands Members

		public DaliControl.Core.Functions.IFunction Function
		{
			get { return this.FunctionStub.Parent; }
		}

		public DaliControl.Core.Attributes.IAttributed Attributed
		{
			get { return this.Function; }
		}

		#endregion
	}
}
