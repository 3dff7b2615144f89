/*
 * Keeps rendered symbol bitmaps for one page mode, keyed by symbol id, a copy of the parameter
 * object and the target size; the copy keeps a later change of the caller's object from altering
 * a stored key. Past Settings.SymbolCacheLimit entries the oldest one is dropped.
 */
using System.Collections.Generic;
using System.Drawing;
using DaliControl.Properties;

namespace DaliControl.Symbols
{
    /// <summary>
    /// Maps a symbol id, a parameter object and a size to a wrapper around the rendered bitmap. Get
    /// returns null on a miss, and Set adds a new entry or replaces an existing one. A queue beside
    /// the dictionary records keys in the order they were first stored. When the count reaches the
    /// limit, Set drops the head of that queue, so eviction follows insertion age and a Get never
    /// refreshes an entry.
    /// </summary>
    class Cache
    {
        public class SymbolBitmapValue
        {
            public Bitmap Bitmap;
        }

        struct Key
        {
            public string Id;
            public ExtendedParameterObject ParameterObject;
            public Size Size;
        }

        class KeyComparer : IEqualityComparer<Key>
        {
            public bool Equals(Key a, Key b)
            {
                // Two null parameter objects match. Otherwise object.Equals leaves the match to
                // the parameter object's own Equals.
                return a.Id == b.Id && a.Size == b.Size && Equals(a.ParameterObject, b.ParameterObject);
            }

            public int GetHashCode(Key key)
            {
                // A null id hashes like an empty string and a null parameter object adds 0; XOR
                // merges the three parts.
                return (key.Id ?? string.Empty).GetHashCode() ^ key.Size.GetHashCode() ^ (key.ParameterObject == null ? 0 : key.ParameterObject.GetHashCode());
            }
        }

        readonly PageMode pageMode;
        readonly Dictionary<Key, SymbolBitmapValue> entries = new Dictionary<Key, SymbolBitmapValue>(new KeyComparer());
        readonly Queue<Key> order = new Queue<Key>();

        public Cache(PageMode pageMode)
        {
            this.pageMode = pageMode;
        }

        public PageMode PageMode
        {
            get { return pageMode; }
        }

        public SymbolBitmapValue Get(string id, ExtendedParameterObject parameterObject, Size size)
        {
            SymbolBitmapValue value;
            entries.TryGetValue(MakeKey(id, parameterObject, size), out value);
            return value;
        }

        public void Set(string id, ExtendedParameterObject parameterObject, Size size, Bitmap bitmap)
        {
            Key key = MakeKey(id, parameterObject, size);
            if (!entries.ContainsKey(key))
            {
                // Replacing an existing key skips this block, so that key keeps its old place in
                // the queue. With a limit of 2, storing A, B, then C removes A, even if A was just
                // read.
                if (order.Count >= Settings.Default.SymbolCacheLimit)
                    entries.Remove(order.Dequeue());
                order.Enqueue(key);
            }
            entries[key] = new SymbolBitmapValue { Bitmap = bitmap };
        }

        static Key MakeKey(string id, ExtendedParameterObject parameterObject, Size size)
        {
            // Get builds a key the same way, so each lookup also copies the parameter object.
            return new Key { Id = id, ParameterObject = parameterObject == null ? null : new ExtendedParameterObject(parameterObject), Size = size };
        }
    }
}
