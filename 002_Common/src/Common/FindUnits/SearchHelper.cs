/*
 * Finds FoundUnit entries in a list by id alone. The searched unit is stored in a field that the
 * Equals predicate passed to FindIndex reads, so each call overwrites that field, and one instance
 * used from several threads at once would mix up searches.
 */
using System;
using System.Collections.Generic;

namespace Common.FindUnits
{
    // Helfer zum sortierten Einfügen in Listen vom Typ FoundUnit
    public class SearchHelper
    {
        private List<FoundUnit> units;
        private FoundUnit fu;

        public SearchHelper(List<FoundUnit> units)
        {
            this.units = units;
        }

        private bool Equals(FoundUnit fu)
        {
            return (fu.id == this.fu.id);
        }

        public bool Contains(FoundUnit fu)
        {
            this.fu = fu;
            return (-1 != units.FindIndex(this.Equals));
        }

        /// <summary>
        /// Returns 0 both when the unit is not found and when it is the first entry, so Contains is
        /// needed to tell the two cases apart.
        /// </summary>
        public int GetIndex(FoundUnit fu)
        {
            this.fu = fu;
            int index = units.FindIndex(Equals);
            if (-1 == index)
            {
                index = 0;
            }
            return index;
        }
    }
}
