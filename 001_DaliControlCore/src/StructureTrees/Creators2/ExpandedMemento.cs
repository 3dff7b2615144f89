/*
 * Records the expanded flag of each tree node, keyed by an object that identifies the node. Keys
 * are matched with the dictionary's default equality, so identity applies unless the key type
 * overrides Equals and GetHashCode.
 */
using System.Collections.Generic;

namespace DaliControl.Core.StructureTrees.Creators2 {
	class ExpandedMemento {
		/// <summary>
		/// Saves the state of a node.
		/// </summary>
		/// <param name="identifyingData">An object which identifies the node.</param>
		/// <param name="expanded">Expanded state of the node.</param>
		public void Set(object identifyingData, bool expanded) {
			// Setting the same key twice keeps the last value.
			items[identifyingData] = expanded;
		}

		/// <summary>
		/// Gets the expandes state of a node.
		/// </summary>
		/// <param name="identifyingData">A reference object which was used to save the state.</param>
		/// <returns>The saved state, or false if the object was not used to save one.</returns>
		public bool Get(object identifyingData) {
			bool retVal;
			if(items.TryGetValue(identifyingData, out retVal)) {
				return retVal;
			}
			else return false;
		}

		/// <summary>
		/// Returns all used reference objects.
		/// </summary>
		/// <returns>All used reference objects.</returns>
		public IEnumerable<object> GetIdentifyingDatas() {
			// This returns the live key collection, so it reflects any later Set calls.
			return items.Keys;
		}

		private Dictionary<object, bool> items = new Dictionary<object, bool>();
	}
}
