/*
 * Removes a batch of selectables from a Selection as an undoable command. Execute snapshots the
 * current contents and then removes the batch, and Unexecute copies the snapshot back. CanExecute
 * requires both Selection and Selectables to be set.
 */
using System.Collections.Generic;
using DaliControl.Core.CommandInfrastructure;
using Res = DaliControl.Core.Resources.Selections.RemoveFromSelectionCommand;

namespace DaliControl.Core.Selections.Commands {

	[Immediate(true)]
	public class RemoveFromSelectionCommand : BaseCommand {
		public Selection Selection {
			get { return this.selection; }
			set { this.selection = value; }
		}

		public IEnumerable<ISelectable> Selectables {
			get { return this.selectables; }
			set { this.selectables = value; }
		}

		public override void Execute(ICommandEnvironment env) {
			this.savedSelection = new Selection();
			this.savedSelection.CopyFrom(this.selection);
			// Items not present are skipped, and Changed fires only if the count actually dropped.
			this.selection.RemoveRange(this.selectables);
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
