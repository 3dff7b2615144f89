/*
 * Disconnects a group from a function stub with undo. Execute remembers the group's current role
 * and removes the group from the stub. It then refills connected-device data for every virtual
 * device on every stub of the stub's parent function. Unexecute adds the group back under the
 * remembered role and refills the same data. The remaining properties expose the affected function
 * and the group's devices to the hooks named in the attributes.
 */
using System.Linq;
using DaliControl.Core.Attributes;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Groups;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.Functions.Commands
{
	[InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "UpdatePPItems", 2)]
	[InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "RunFunctionCheck", 3)]
	[InducesHookCall(CommandManagerHookCallWhen.AfterAdd, "UpdateRefBallastDynamicEnums", 0)]
	[InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "UpdateDynamicSceneFunctionBallastAttributes",1)]
	public class DisconnectGroupFromFunctionStubCommand : BaseCommand, IUpdateRefBallastDynamicEnumsCommand, IUpdatePPItemsCommand, IUpdateDynamicSceneFunctionBallastAttributes
	{
		private XmlLibraryMappingFunctions.IRoleTemplate roleTemplate;
		public IFunctionStub FunctionStub { get; set; }
		public IGroupCommon Group { get; set; }

		public override void Execute(ICommandEnvironment env)
		{
			// The role must be read before the removal. Unexecute relies on it, so undo restores
			// the original role only after Execute has run.
			roleTemplate = Group.CurrentRole;
			FunctionStub.Groups.Remove(Group);
			foreach (var stub in FunctionStub.Parent.Stubs)
				foreach (var device in stub.VirtualDevices)
					Core.VirtualDevices.ConnectedDevices.FillConnectedDevices(device);
		}

		public override void Unexecute(ICommandEnvironment env)
		{
			FunctionStub.Groups.Add(Group, roleTemplate);
			foreach (var stub in FunctionStub.Parent.Stubs)
				foreach (var device in stub.VirtualDevices)
					Core.VirtualDevices.ConnectedDevices.FillConnectedDevices(device);

		}

		public override bool CanExecute(ICommandEnvironment env)
		{
			return ((FunctionStub != null) && (Group != null));
		}

		public override bool GetIsVisible(CommandUserLevel commandLevel)
		{
			return ((FunctionStub != null) && (Group != null));
		}

		public override string Description
		{
			get { return Resources.Commands.DisconnectGroupFromFunctionStubCommand.MarkerDisconnectGroupFromFunctionStub; }
		}

		#region IUpdatePPItemsCommand Members

		public VirtualDevices.IVirtualDevice[] VirtualDevices
		{
			// Returns a fresh array of the group's children at the time of the call.
			get { return Group.Children.ToArray(); }
		}

		#endregion

		#region IUpdate2Commands Members

		public DaliControl.Core.Functions.IFunction Function
		{
			get { return this.FunctionStub.Parent; }
		}

		public IAttributed Attributed
		{
			get { return this.Function; }
		}

		public System.Collections.Generic.IEnumerable<DaliControl.Core.Functions.IFunction> Functions
		{
			// Always a one-element array holding the stub's parent function.
			get { return new[] {this.FunctionStub.Parent}; }
		}

		#endregion
	}
}
