/*
 * A dictionary that can also be read from value to key.
 */
using System.Collections.Generic;

namespace DaliControl.Core.Collections
{
    public interface IBidiDictionary<K, V> : IDictionary<K, V>
    {
        bool ContainsValue(V value);
        bool RemoveValue(V value);
        bool TryGetKey(V value, out K key);
        K this[V _value] { get; set; }
    }
}
