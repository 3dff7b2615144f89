/*
 * Deletes a function after the user confirms, by queuing a batch of smaller commands instead of
 * doing the work itself. On Yes, PrepareExecute adds a disconnect command for every group and
 * every virtual device on every stub of the function. It then adds a command that removes the
 * function from the repository and sets a marker with the delete description. Answering No returns
 * false and adds nothing.
 */
using System.Linq;
using DaliControl.Core.Buildings;
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Groups;
using DaliControl.Core.VirtualDevices;

namespace DaliControl.Core.Functions.Commands
{
	[Immediate(true)]
	[InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "UpdatePPItems",1)]
	[InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "RunFunctionCheck",2)]
	[InducesHookCall(CommandManagerHookCallWhen.AfterAddUndoRedo, "UpdateSceneDynamicEnums", 0)]
	public class DeleteFunctionProxyCommand : BaseCommand, IUpdateSceneDynamicEnumsHookCommand, IUpdatePPItemsCommand
	{
		private IBuilding building;
		private IFunction function;
		public IBuilding Building { get { return building; } set { building = value; } }
		public IFunction Function { get { return function; } set { function = value; } }

		public override bool PrepareExecute(ICommandEnvironment env)
		{
			// The function's Name is read for the confirmation text, so Function must be set
			// before this runs.
			bool reallyDelete = (env.DisplayYesNoMessageBox(
									 Resources.Commands.DeleteFunctionCommand.DeleteFunction,
									 string.Format(Resources.Commands.DeleteFunctionCommand.ReallyDeleteFunction, function.Name))
								 == YesNoResult.Yes);
			
			if (reallyDelete)
			{
				foreach (var stub in function.Stubs)
				{
					// ToArray snapshots the stub's groups, so the collection being walked is not
					// the one the added disconnect commands remove from.
					foreach (var group in stub.Groups.ToArray())
					{
						CommandManager.Instance.Add(
							new DisconnectGroupFromFunctionStubCommand
							{
								FunctionStub = stub,
								Group = group
							});
					}

					// The same snapshot is taken for the stub's virtual devices.
					foreach (var virtualDevice in stub.VirtualDevices.ToArray())
					{
						CommandManager.Instance.Add(
							new DisconnectVirtualDeviceFromFunctionStubCommand
							{
								FunctionStub = stub,
								VirtualDevice = virtualDevice
							});
					}
				}

				// Removal is added after all disconnections, so the function leaves the repository
				// only once no stub holds any element.
				CommandManager.Instance.Add(new RemoveFunctionFromRepositoryCommand
							   {
								   Building = building,
								   Function = function
							   });
				
				CommandManager.Instance.SetMarker(Resources.Commands.DeleteFunctionCommand.Description);
			}
			return reallyDelete;
		}

		public override bool CanExecute(ICommandEnvironment env)
		{
			// Both Building and Function must be set; the same test decides visibility.
			return (building != null && function != null);
		}

		public override bool GetIsVisible(CommandUserLevel commandLevel)
		{
			return (building != null && function != null);
		}

		public override string Description
		{
			get
			{
				return Resources.Commands.DeleteFunctionCommand.Description;
			}
		}

		#region IUpdatePPItemsCommand Members

		public DaliControl.Core.Attributes.IAttributed Attributed
		{
			get { return this.Function; }
		}

		#endregion
	}
}
