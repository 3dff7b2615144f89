/*
 * Event data of Selection.Changed: the item that changed, or null after a bulk change.
 */
using System;

namespace DaliControl.Core.Selections {
	public class SelectionChangedEventArgs : EventArgs {
		public SelectionChangedEventArgs(ISelectable selectable) {
			this.Selectable = selectable;
		}

		public ISelectable Selectable { get; private set; }
	}

	/// <summary>
	/// Event data of SelectionManager.SelectionChanged: the name of the selection that was added,
	/// replaced or removed.
	/// </summary>
	public class SelectionManager2EventArgs : EventArgs {
		public SelectionManager2EventArgs(string name) {
			this.Name = name;
		}

		public string Name { get; private set; }
	}
}
