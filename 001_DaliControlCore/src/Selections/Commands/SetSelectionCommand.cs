/*
 * Applies a map of selectables to flags to a Selection as one undoable step. True adds an item and
 * false removes it. The result is built in a separate scratch selection that starts empty when
 * ClearFirst is set, or as a copy otherwise. It is then copied into the target once, so the
 * target's listeners see one Changed event instead of one per entry.
 */
using System.Collections.Generic;
using DaliControl.Core.CommandInfrastructure;
using Res = DaliControl.Core.Resources.Selections.SetSelectionCommand;

namespace DaliControl.Core.Selections.Commands {
	[Immediate(true)]
	public class SetSelectionCommand : BaseCommand {
		public Selection Selection {
			get { return this.selection; }
			set { this.selection = value; }
		}

		public Dictionary<ISelectable, bool> Selectables {
			get { return this.selectables; }
			set { this.selectables = value; }
		}

		public bool ClearFirst {
			get { return this.clearFirst; }
			set { this.clearFirst = value; }
		}

		/// <summary>
		/// With {a,b} selected and entries {b:false, c:true}, the result is {a,c}. With ClearFirst
		/// it is {c}.
		/// </summary>
		public override void Execute(ICommandEnvironment env) {
			this.savedSelection = new Selection();
			this.savedSelection.CopyFrom(this.selection);

			var newSelection = new Selection();

			if (!this.clearFirst) {
				newSelection.CopyFrom(this.selection);
			}

			foreach (var item in this.selectables) {
				newSelection.Set(item.Key, item.Value);
			}

			this.selection.CopyFrom(newSelection);
		}

		/// <summary>
		/// Restores the snapshot taken at the start of the latest Execute.
		/// </summary>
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
		private Dictionary<ISelectable, bool> selectables = new Dictionary<ISelectable, bool>();
		private Selection savedSelection;
		private bool clearFirst;
	}

}
