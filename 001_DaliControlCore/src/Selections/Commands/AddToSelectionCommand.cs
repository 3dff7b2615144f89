/*
 * Adds a batch of selectables to a Selection as an undoable command. Execute first snapshots the
 * selection into a private copy and then adds the batch. Unexecute copies that snapshot back into
 * the same Selection object. CanExecute requires both Selection and Selectables to be set.
 */
using System.Collections.Generic;
using DaliControl.Core.CommandInfrastructure;
using Res = DaliControl.Core.Resources.Selections.AddToSelectionCommand;

namespace DaliControl.Core.Selections.Commands {

	[Immediate(true)]
	public class AddToSelectionCommand : BaseCommand {
		public Selection Selection {
			get { return this.selection; }
			set { this.selection = value; }
		}

		public IEnumerable<ISelectable> Selectables {
			get { return this.selectables; }
			set { this.selectables = value; }
		}

		public override void Execute(ICommandEnvironment env) {
			// A fresh snapshot is taken on every run, so undo returns to the state just before the
			// latest Execute.
			this.savedSelection = new Selection();
			this.savedSelection.CopyFrom(this.selection);
			this.selection.AddRange(this.selectables);
		}

		public override void Unexecute(ICommandEnvironment env) {
			this.selection.CopyFrom(this.savedSelection);
		}

		public override bool CanExecute(ICommandEnvironment env) {
			return this.selection != null && this.selectables != null;
		}

		public override string Description {
			get { return Res.Description; }
		}

		private Selection selection;
		private IEnumerable<ISelectable> selectables;
		private Selection savedSelection;
	}

}
