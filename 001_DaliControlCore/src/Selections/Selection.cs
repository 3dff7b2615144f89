/*
 * Keeps an ordered set of selectable items. A hash set answers membership and count, while a
 * parallel list keeps insertion order for indexing and enumeration, and each mutator updates both.
 * Changes raise Changed with the affected item, or with null after bulk changes such as Clear,
 * AddRange, RemoveRange and CopyFrom. Static set operations build new selections, and CopyFrom
 * lets a selection take over another's contents while keeping the instance its listeners hold.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DaliControl.Core.Selections {
	public sealed class Selection : IEnumerable<ISelectable> {
		public Selection() {
			// Both containers start empty. The set uses the shared comparer, which defers to the
			// items' own Equals and GetHashCode.
			this.selectables = new HashSet<ISelectable>(selectableEqualityComparer);
			this.selectablesOrdered = new List<ISelectable>();
			this.debugId = nextDebugId++;
		}

		/// <summary>
		/// The input is enumerated once for each container. The callers here pass a hash set or a
		/// filtered ordered list, so neither container receives duplicates.
		/// </summary>
		public Selection(IEnumerable<ISelectable> selectables) {
			this.selectables = new HashSet<ISelectable>(selectables, selectableEqualityComparer);
			this.selectablesOrdered = new List<ISelectable>(selectables);
			this.debugId = nextDebugId++;
		}

		public ISelectable this[int index] {
			get { return this.selectablesOrdered[index]; }
			set {
				// Assigning the same object is a no-op and raises nothing. Otherwise the old item
				// leaves the set, the new one enters it at the old item's list position (any entry
				// it already had elsewhere is dropped first), and Changed carries the new item.
				if (!object.ReferenceEquals(this.selectablesOrdered[index], value)) {
					this.selectables.Remove(this.selectablesOrdered[index]);
					if (this.selectables.Contains(value)) {
						var otherIndex = this.selectablesOrdered.IndexOf(value);
						this.selectablesOrdered.RemoveAt(otherIndex);
						if (otherIndex < index) {
							index--;
						}
					}
					this.selectablesOrdered[index] = value;
					this.selectables.Add(this.selectablesOrdered[index]);
					this.OnChanged(this.selectablesOrdered[index]);
				}
			}
		}

		/// <summary>
		/// Read from the hash set, which matches the list length while the two containers stay in
		/// step.
		/// </summary>
		public int Count { get { return this.selectables.Count; } }

		public event EventHandler<SelectionChangedEventArgs> Changed;

		public void Clear() {
			this.selectables.Clear();
			this.selectablesOrdered.Clear();
			this.OnChanged(null);
		}

		public void Add(ISelectable selectable) {
			if (!this.selectables.Contains(selectable)) {
				this.selectables.Add(selectable);
				this.selectablesOrdered.Add(selectable);
				this.OnChanged(selectable);
			}
		}

		/// <summary>
		/// Duplicates of existing items and repeats within the batch are skipped. A single
		/// Changed(null) is raised only if the count grew, so adding {a,b} to {a} raises one event
		/// and adding {a} raises none.
		/// </summary>
		public void AddRange(IEnumerable<ISelectable> selectables) {
			var oldCount = this.selectables.Count;
			foreach (var selectable in selectables) {
				if (!this.selectables.Contains(selectable)) {
					this.selectables.Add(selectable);
					this.selectablesOrdered.Add(selectable);
				}
			}
			if (oldCount != this.selectables.Count) {
				this.OnChanged(null);
			}
		}

		public void Remove(ISelectable selectable) {
			if (this.selectables.Contains(selectable)) {
				this.selectables.Remove(selectable);
				this.selectablesOrdered.Remove(selectable);
				this.OnChanged(selectable);
			}
		}

		/// <summary>
		/// Missing items are ignored by both containers. Changed(null) fires once, and only if
		/// something was removed.
		/// </summary>
		public void RemoveRange(IEnumerable<ISelectable> selectables) {
			var oldCount = this.selectables.Count;
			foreach (var selectable in selectables) {
				this.selectables.Remove(selectable);
				this.selectablesOrdered.Remove(selectable);
			}
			if (oldCount != this.selectables.Count) {
				this.OnChanged(null);
			}
		}

		public bool Contains(ISelectable selectable) {
			return this.selectables.Contains(selectable);
		}

		public int IndexOf(ISelectable selectable) {
			return this.selectablesOrdered.IndexOf(selectable);
		}

		/// <summary>
		/// Add and Remove already raise Changed, and this method raises it again, so listeners get
		/// two events for the same item when membership flips. Nothing is raised when the state
		/// already matches.
		/// </summary>
		public void Set(ISelectable selectable, bool selected) {
			if (selected) {
				if (!this.selectables.Contains(selectable)) {
					this.Add(selectable);
					this.OnChanged(selectable);
				}
			} else {
				if (this.selectables.Contains(selectable)) {
					this.Remove(selectable);
					this.OnChanged(selectable);
				}
			}
		}

		#region Set operations
		/// <summary>
		/// The result's order follows hash-set enumeration, not the order of the inputs. With no
		/// arguments it is empty.
		/// </summary>
		public static Selection Union(params Selection[] selections) {
			var result = new HashSet<ISelectable>(selectableEqualityComparer);
			foreach (var selection in selections) {
				result.UnionWith(selection.selectables);
			}
			return new Selection(result);
		}

		/// <summary>
		/// Items of the first selection minus everything in the later ones: {a,b,c} with {b} and
		/// {c} gives {a}. With one argument the result is a copy, and with none it is empty.
		/// </summary>
		public static Selection Difference(params Selection[] selections) {
			var result = new HashSet<ISelectable>(selectableEqualityComparer);
			if (selections.Length > 0) {
				result.UnionWith(selections.First());
				if (selections.Length > 1) {
					foreach (var selection in selections.Skip(1).ToList()) {
						result.ExceptWith(selection.selectables);
					}
				}
			}
			return new Selection(result);
		}

		/// <summary>
		/// Starts from the first selection and keeps only items found in every later one: {a,b,c}
		/// with {b,c} and {c,d} gives {c}. With one argument the result is a copy.
		/// </summary>
		public static Selection Intersection(params Selection[] selections) {
			var result = new HashSet<ISelectable>(selectableEqualityComparer);
			if (selections.Length > 0) {
				result.UnionWith(selections.First());
				if (selections.Length > 1) {
					foreach (var selection in selections.Skip(1).ToList()) {
						result.IntersectWith(selection.selectables);
					}
				}
			}
			return new Selection(result);
		}

		/// <summary>
		/// Unlike the other operations, this one keeps the source's insertion order for the
		/// matching items.
		/// </summary>
		public static Selection Filter(Selection a, Predicate<ISelectable> predicate) {
			var result = a.selectablesOrdered.Where(selectable => predicate(selectable));
			return new Selection(result);
		}
		#endregion

		/// <summary>
		/// Builds new containers instead of sharing the other's, so later changes to either
		/// selection do not leak into the other. It raises one Changed(null).
		/// </summary>
		public void CopyFrom(Selection other) {
			this.selectablesOrdered = new List<ISelectable>(other.selectablesOrdered);
			this.selectables = new HashSet<ISelectable>(other.selectables, selectableEqualityComparer);
			this.OnChanged(null);
		}

		/// <summary>
		/// A null argument tells listeners that several items may have changed at once.
		/// </summary>
		private void OnChanged(ISelectable selectable) {
			if (this.Changed != null) {
				this.Changed(this, new SelectionChangedEventArgs(selectable));
			}
		}

		/// <summary>
		/// Delegates to the items' own Equals and GetHashCode, so the set treats value-equal
		/// selectables as the same entry.
		/// </summary>
		private class ISelectableEqualityComparer : IEqualityComparer<ISelectable> {
			#region IEqualityComparer<ISelectable> Members

			public bool Equals(ISelectable x, ISelectable y) {
				return x.Equals(y);
			}

			public int GetHashCode(ISelectable obj) {
				return obj.GetHashCode();
			}

			#endregion
		}

		#region IEnumerable<Selectable> Members

		/// <summary>
		/// Enumerates in insertion order through the list, not the set.
		/// </summary>
		public IEnumerator<ISelectable> GetEnumerator() {
			return this.selectablesOrdered.GetEnumerator();
		}

		#endregion

		#region IEnumerable Members

		IEnumerator IEnumerable.GetEnumerator() {
			return this.selectablesOrdered.GetEnumerator();
		}

		#endregion

		/// <summary>
		/// One comparer instance is shared by every Selection, since it holds no state.
		/// </summary>
		private static ISelectableEqualityComparer selectableEqualityComparer = new ISelectableEqualityComparer();
		private static int nextDebugId = 0;
		private HashSet<ISelectable> selectables;
		private List<ISelectable> selectablesOrdered;
		private int debugId;

	}

}
