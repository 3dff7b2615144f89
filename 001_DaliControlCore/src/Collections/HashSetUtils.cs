/*
 * Adds each element of a sequence to a hash set; elements already present are skipped silently.
 */
using System.Collections.Generic;

namespace DaliControl.Core.Collections
{
    public static class HashSetUtils
    {
        public static void AddRange<T>(this HashSet<T> hashSet, IEnumerable<T> elements)
        {
            foreach (T element in elements)
            {
                hashSet.Add(element);
            }
        }
    }
}
