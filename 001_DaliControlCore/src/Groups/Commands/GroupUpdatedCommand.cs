/*
 * Two commands that only raise the change event of a group parameter proxy, one when executed and
 * one when undone. Each overrides only one direction. CreateSetAttributeValueCommands places the
 * undo one first and the execute one last around the per-device changes.
 */
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Attributes;

namespace DaliControl.Core.Groups.Commands
{
	class GroupUpdatedExecCommand : BaseCommand
	{
		private GroupDeviceParamProxy _attributed;

		private IAttribute _attribute;

		public GroupUpdatedExecCommand(GroupDeviceParamProxy attributed, IAttribute attribute)
		{
			this._attributed = attributed;
			this._attribute = attribute;
		}

		public override void Execute(ICommandEnvironment env)
		{
			// Nothing is raised when no proxy was given.
			if (_attributed != null)
			{
				_attributed.OnAttributeValueChanged(_attribute);
			}
		}
	}

	class GroupUpdatedUndoCommand : BaseCommand
	{
		private GroupDeviceParamProxy _attributed;

		private IAttribute _attribute;

		public GroupUpdatedUndoCommand(GroupDeviceParamProxy attributed, IAttribute attribute)
		{
			this._attributed = attributed;
			this._attribute = attribute;
		}


		public override void Unexecute(ICommandEnvironment env)
		{
			if (_attributed != null)
			{
				_attributed.OnAttributeValueChanged(_attribute);
			}
		}
	}
}
