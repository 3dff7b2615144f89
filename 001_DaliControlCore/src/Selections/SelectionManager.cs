/*
 * Holds named selections as a lazily created singleton and ties their state to the command
 * history. Each time the command manager sets a marker, every selection is copied into a snapshot
 * list and any snapshots after the cursor are dropped. Undo and redo move the cursor and copy the
 * stored snapshot of the state they return to back into the live selection objects. Changes to any registered selection are
 * forwarded as SelectionItemChanged, while adding, replacing or removing a name raises
 * SelectionChanged.
 */
using System;
using System.Collections.Generic;
using DaliControl.Core.CommandInfrastructure;

namespace DaliControl.Core.Selections {
	public class SelectionManager {
		private SelectionManager() {
			// Clearing the command history drops all snapshots and resets the cursor, while the
			// live selections keep their contents.
			// mementos[0] is the state when the history starts, mementos[k] the state after the k-th
			// group; nextMemento counts the snapshots that are still valid.
			this.mementos.Add(this.CreateMemento());
			CommandManager.Instance.Cleared += new EventHandler(delegate(object sender, EventArgs e) {
				this.mementos.Clear();
				this.mementos.Add(this.CreateMemento());
				nextMemento = 1;
				this.DumpMementos();
			});
			CommandManager.Instance.MarkerSet += new EventHandler(delegate(object sender, EventArgs e) {
				// A new marker after some undos discards the snapshots beyond the cursor. With
				// snapshots [S0,S1,S2] and the cursor at 1, S1 and S2 are removed before the new
				// snapshot is appended, and the cursor becomes 2.
				if (this.mementos.Count - nextMemento > 0) {
					this.mementos.RemoveRange(nextMemento, this.mementos.Count - nextMemento);
				}
				mementos.Add(this.CreateMemento());
				nextMemento++;
				this.DumpMementos();
			});
			// Redo restores the snapshot after the redone group and advances; undo steps back and
			// restores the snapshot before the undone group. With cursor 3, an undo restores index
			// 1 and leaves the cursor at 2; a following redo restores index 2 again.
			CommandManager.Instance.AfterRedo += new EventHandler(delegate(object sender, EventArgs e) {
				this.RestoreMemento(this.mementos[this.nextMemento]);
				nextMemento++;
				this.DumpMementos();
			});
			CommandManager.Instance.AfterUndo += new EventHandler(delegate(object sender, EventArgs e) {
				nextMemento--;
				this.RestoreMemento(this.mementos[this.nextMemento - 1]);
				this.DumpMementos();
			});
		}

		private void selection_Changed(object sender, SelectionChangedEventArgs e) {
			this.OnSelectionItemChanged();
		}

		/// <summary>
		/// The name must already exist, since the dictionary indexer throws for a missing key. The
		/// Changed subscription moves from the old object to the new one so item events keep
		/// flowing.
		/// </summary>
		public void Set(string name, Selection selection) {
			if (!object.ReferenceEquals(this.selections[name], selection)) {
				this.selections[name].Changed -= selection_Changed;
				this.selections[name] = selection;
				this.selections[name].Changed += selection_Changed;
				this.OnSelectionChanged(name);
			}
		}

		/// <summary>
		/// Unknown names are created empty on first access and announced through SelectionChanged,
		/// so Get never returns null.
		/// </summary>
		public Selection Get(string name) {
			Selection selection;
			if (!this.selections.TryGetValue(name, out selection)) {
				selection = new Selection();
				this.selections[name] = selection;
				this.selections[name].Changed += selection_Changed;
				this.OnSelectionChanged(name);
			}
			return selection;
		}

		/// <summary>
		/// Throws for an unknown name, for the same reason as Set.
		/// </summary>
		public void Remove(string name) {
			this.selections[name].Changed -= selection_Changed;
			this.selections.Remove(name);
			this.OnSelectionChanged(name);
		}

		public IEnumerable<string> GetSelectionNames() {
			return this.selections.Keys;
		}

		/// <summary>
		/// Each Clear raises that selection's Changed event, so SelectionItemChanged fires once per
		/// registered selection.
		/// </summary>
		public void ClearAllSelections() {
			foreach (var selection in this.selections) {
				selection.Value.Clear();
			}
		}

		/// <summary>
		/// Creating the instance also subscribes it to the command manager's events, so the first
		/// access starts the snapshot tracking.
		/// </summary>
		public static SelectionManager Instance {
			get {
				return instance ?? (instance = new SelectionManager());
			}
		}

		public event EventHandler<SelectionManager2EventArgs> SelectionChanged;
		public event EventHandler SelectionItemChanged;

		protected virtual void OnSelectionChanged(string name) {
			if (this.SelectionChanged != null) {
				this.SelectionChanged(this, new SelectionManager2EventArgs(name));
			}
		}

		protected virtual void OnSelectionItemChanged() {
			if (this.SelectionItemChanged != null) {
				this.SelectionItemChanged(this, new System.EventArgs());
			}
		}

		private class Memento {
			public Dictionary<string, Selection> selections = new Dictionary<string, Selection>();
		}

		/// <summary>
		/// Copies into the existing objects, so subscriptions survive. A name removed since the
		/// snapshot is registered again through Get. Names added after the snapshot are left
		/// as they are.
		/// </summary>
		private void RestoreMemento(Memento memento) {
			foreach (var selKvp in memento.selections) {
				this.Get(selKvp.Key).CopyFrom(selKvp.Value);
			}
		}

		/// <summary>
		/// Each selection is deep-copied, so later edits to the live selections do not change
		/// stored snapshots.
		/// </summary>
		private Memento CreateMemento() {
			var memento = new Memento();
			memento.selections = new Dictionary<string, Selection>();
			foreach (var selKvp in this.selections) {
				var sel = new Selection();
				sel.CopyFrom(selKvp.Value);
				memento.selections[selKvp.Key] = sel;
			}

			var currentKeys = new HashSet<string>(this.selections.Keys);
			var mementoKeys = new HashSet<string>(memento.selections.Keys);
			currentKeys.ExceptWith(mementoKeys);
			foreach (var key in currentKeys) {
				this.selections.Remove(key);
			}

			return memento;
		}

		private void DumpMementos() {
		}

		private static SelectionManager instance = null;
		private Dictionary<string, Selection> selections = new Dictionary<string, Selection>();
		private List<Memento> mementos = new List<Memento>();
		private int nextMemento = 1;
	}

}
