/*
 * Sets a function stub's visibility flag and restores the earlier value on undo. FunctionStub and
 * IsVisible must be set before Execute, which saves the old value that Unexecute puts back.
 */
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Core.Functions.Commands
{
	public class SetFunctionStubVisibilityCommand : BaseCommand
	{
		private bool _prevIsVisible;
		public override void Execute(ICommandEnvironment env)
		{
			_prevIsVisible = FunctionStub.IsVisible;
			FunctionStub.IsVisible = IsVisible;
		}

		public override void Unexecute(ICommandEnvironment env)
		{
			FunctionStub.IsVisible = _prevIsVisible;
		}

		public override bool CanExecute(ICommandEnvironment env)
		{
			return FunctionStub != null;
		}

		public IFunctionStub FunctionStub { get; set; }
		public bool IsVisible { get; set; }
	}
}
