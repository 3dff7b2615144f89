/*
 * Renames any ICommon item to a name fixed by the caller, with no dialog. Execute remembers the
 * name in place at that moment and Unexecute writes it back. NewName must be set before execution,
 * since it is written as is.
 */
using DaliControl.Core.CommandInfrastructure;
using DaliControl.Core.Common;
using DaliControl.Core.Resources.Commands;

namespace DaliControl.Core.Groups.Commands
{
    public class SetCommonNameCommand : BaseCommand
	{
		private ICommon common;
		private string previousName;
		private string newName;

		public ICommon Common
		{
			get { return common; }
			set { common = value; }
		}

        public string NewName
        {
            get { return newName; }
            set { newName = value; }
        }


		public override void Execute(ICommandEnvironment env)
		{
			this.previousName = this.common.Name;
			this.common.Name = this.newName;
		}

		public override void Unexecute(ICommandEnvironment env)
		{
			this.common.Name = this.previousName;
		}

        public override string Description
        {
            get { return CommonCommandResources.SetCommonNameCommand_Description; }
        }
    }
}
