/*
 * Empties a Selection as an undoable command. Execute copies the contents into a private snapshot
 * before clearing, and Unexecute copies them back. CanExecute only needs Selection to be set.
 */
using DaliControl.Core.CommandInfrastructure;
using Res = DaliControl.Core.Resources.Selections.ClearSelectionCommand;

namespace DaliControl.Core.Selections.Commands {

	[Immediate(true)]
	[Save]
	public class ClearSelectionCommand : BaseCommand {
		[Save]
		public Selection Selection {
			get { return this.selection; }
			set { this.selection = value; }
		}

		public override void Execute(ICommandEnvironment env) {
			this.savedSelection = new Selection();
			this.savedSelection.CopyFrom(this.selection);
			this.selection.Clear();
		}

		/// <summary>
		/// Refills the same object rather than swapping it, so anything subscribed to its Changed
		/// event stays attached and gets one event.
		/// </summary>
		public override void Unexecute(ICommandEnvironment env) {
			this.selection.CopyFrom(this.savedSelection);
		}

		public override bool CanExecute(ICommandEnvironment env) {
			return this.selection != null;
		}
		public override string Description {
			get { return Res.Description; }
		}

		private Selection selection;
		private Selection savedSelection;
	}

}
