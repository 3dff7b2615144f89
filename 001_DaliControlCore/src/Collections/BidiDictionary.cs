/*
 * Maps keys to values and values back to keys by keeping two dictionaries, one in each direction.
 * Every member that changes the contents writes both maps, while Count, Keys, Contains, CopyTo and
 * enumeration read only the forward map. Both constructors store the comparers before calling
 * CreateMaps, because the maps are built with whatever comparers the fields hold at that moment.
 */
namespace DaliControl.Core.Collections
{
    using System.Collections.Generic;

    [System.Diagnostics.DebuggerStepThrough()]
    public class BidiDictionary<K, V> :
        IBidiDictionary<K, V>
    {
        /// <summary>
        /// Forward map from key to value, and the only source for Count, Keys, Contains, CopyTo and
        /// enumeration.
        /// </summary>
        private Dictionary<K, V> kToV;

        /// <summary>
        /// Reverse map from value to key; its key collection is what Values returns, so values are
        /// unique under the value comparer.
        /// </summary>
        private Dictionary<V, K> vToK;

        private IEqualityComparer<K> keyComparer;

        private IEqualityComparer<V> valueComparer;

        public BidiDictionary()
        {
            keyComparer = EqualityComparer<K>.Default;
            valueComparer = EqualityComparer<V>.Default;

            CreateMaps();
        }

        public BidiDictionary(IEqualityComparer<K> keyComparer, IEqualityComparer<V> valueComparer)
        {
            this.keyComparer = keyComparer;
            this.valueComparer = valueComparer;

            CreateMaps();
        }

        /// <summary>
        /// Builds both maps from the comparer fields; Dictionary falls back to the default comparer
        /// when one of them is null.
        /// </summary>
        private void CreateMaps()
        {
            kToV = new Dictionary<K, V>(keyComparer);
            vToK = new Dictionary<V, K>(valueComparer);
        }

        public bool ContainsValue(V value)
        {
            return vToK.ContainsKey(value);
        }

        /// <summary>
        /// Finds the key through the reverse map first, so both entries can be removed; an unknown
        /// value leaves both maps unchanged and returns false.
        /// </summary>
        public bool RemoveValue(V value)
        {
            K key;
            if (TryGetKey(value, out key))
            {
                this.vToK.Remove(value);
                this.kToV.Remove(key);
                return true;
            }
            else
                return false;
        }

        public bool TryGetKey(V value, out K key)
        {
            return this.vToK.TryGetValue(value, out key);
        }


        public K this[V _value]
        {
            get { return this.vToK[_value]; }
            // Writes the key for the value _value: the existing entries of _value and of the new key
            // are removed from both maps before both maps are written.
            set
            {
                this.RemoveValue(_value);
                this.Remove(value);
                this.vToK[_value] = value;
                this.kToV[value] = _value;
            }
        }


        #region IDictionary<K,V> members


        /// <summary>
        /// Uses indexer assignment on both maps, so an existing key or value is overwritten instead
        /// of raising an exception.
        /// </summary>
        public void Add(K key, V value)
        {
            Remove(key);
            RemoveValue(value);
            kToV[key] = value;
            vToK[value] = key;
        }

        public bool ContainsKey(K key)
        {
            return kToV.ContainsKey(key);
        }

        public ICollection<K> Keys
        {
            get { return kToV.Keys; }
        }

        /// <summary>
        /// Reads the value before removing anything, because that value is needed to find the
        /// reverse entry; an unknown key returns false.
        /// </summary>
        public bool Remove(K key)
        {
            V value;
            if (kToV.TryGetValue(key, out value))
            {
                kToV.Remove(key);
                vToK.Remove(value);
                return true;
            }
            else
                return false;
        }

        public bool TryGetValue(K key, out V value)
        {
            return kToV.TryGetValue(key, out value);
        }

        public ICollection<V> Values
        {
            get { return vToK.Keys; }
        }

        public V this[K key]
        {
            get { return kToV[key]; }
            // Removes the existing entries of the key and of the new value from both maps first, so
            // neither points at another entry, and then writes both directions.
            set { Remove(key); RemoveValue(value); kToV[key] = value; vToK[value] = key; }
        }

        #endregion

        #region ICollection<KeyValuePair<K, V>> Members

        /// <summary>
        /// Goes through ICollection.Add, which throws on a duplicate key, unlike Add(K, V), which
        /// overwrites.
        /// </summary>
        public void Add(KeyValuePair<K, V> item)
        {
            ((ICollection<KeyValuePair<K, V>>)kToV).Add(item);
            try
            {
                ((ICollection<KeyValuePair<V, K>>)vToK).Add(new KeyValuePair<V, K>(item.Value, item.Key));
            }
            catch
            {
                kToV.Remove(item.Key);
                throw;
            }
        }

        public void Clear()
        {
            kToV.Clear();
            vToK.Clear();
        }

        public bool Contains(KeyValuePair<K, V> item)
        {
            return ((ICollection<KeyValuePair<K, V>>)kToV).Contains(item);
        }

        public void CopyTo(KeyValuePair<K, V>[] array, int arrayIndex)
        {
            ((ICollection<KeyValuePair<K, V>>)kToV).CopyTo(array, arrayIndex);
        }

        public int Count
        {
            get { return kToV.Count; }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        public bool Remove(KeyValuePair<K, V> item)
        {
            // The && short-circuits, so the reverse map is only touched when the forward map held
            // exactly this key with this value.
            return ((ICollection<KeyValuePair<K, V>>)kToV).Remove(item) && ((ICollection<KeyValuePair<V, K>>)vToK).Remove(new KeyValuePair<V, K>(item.Value, item.Key));
        }

        #endregion

        #region IEnumerable<KeyValuePair<K,V>> Members

        public IEnumerator<KeyValuePair<K, V>> GetEnumerator()
        {
            return ((IEnumerable<KeyValuePair<K, V>>)kToV).GetEnumerator();
        }

        #endregion

        #region IEnumerable Members

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return ((System.Collections.IEnumerable)kToV).GetEnumerator();
        }

        #endregion
    }
}
