/*
 * Triggers an undo through the shared CommandManager, and can be blocked by nested lock calls.
 */
using DaliControl.Core.CommandInfrastructure;



namespace DaliControl.Core.Commands
{
	[Immediate(true)]
	[NeverIdentifyLocked]
	public class UndoCommand : BaseCommand
	{
		/// <summary>
		/// Nesting depth of BeginLock calls. Each call must be matched by EndLock, since any
		/// nonzero value, negative included, makes CanExecute false.
		/// </summary>
		private int lockCount = 0;

		public void BeginLock()
		{
			lockCount++;
		}

		public void EndLock()
		{
			lockCount--;
		}

		public override void Execute(ICommandEnvironment environment)
		{
			CommandManager.Instance.Undo();
		}

		public override void Unexecute(ICommandEnvironment environment)
		{
			// An undo cannot itself be reverted through this command; calling Unexecute always
			// throws.
			throw new CommandExecutionFailedException();
		}

		public override bool PrepareExecute(ICommandEnvironment environment)
		{
			return true;
		}

		public override bool CanExecute(ICommandEnvironment environment)
		{
			return lockCount == 0 && CommandManager.Instance.CanUndo;
		}
	}
}
