/*
 * Keeps one process-wide collection of 16x16 symbol images and a dictionary from (symbol id,
 * parameter object) to each image's position in it, so each pair is rendered only once. Get and
 * GetIndex share the same lookup. On a miss they render through Manager.Instance, append the
 * bitmap and record its index. Get returns the image and GetIndex returns the position, for
 * controls bound to the ImageCollection property. Entries are never removed, so a stored index
 * keeps pointing at the same image for the life of the instance.
 */
using System;
using System.Collections.Generic;
using DevExpress.Utils;
using DaliControl.Symbols;
using System.Drawing;

namespace DaliControl.Controls.StructureTree
{
    internal class SymbolImageCollectionCache
    {
        private static SymbolImageCollectionCache instance;

        private ImageCollection imageCollection;

        /// <summary>
        /// Every index stored here is taken right after its image is appended, so it points at that
        /// key's own image.
        /// </summary>
        private Dictionary<SymbolImageKey, int> cache = new Dictionary<SymbolImageKey, int>();

        private SymbolImageCollectionCache()
        {
            this.imageCollection = new ImageCollection();
            this.imageCollection.ImageSize = new Size(16, 16);
        }

        private class SymbolImageKey : IEquatable<SymbolImageKey>
        {
            private string symbolId;
            private ExtendedParameterObject parameterObject;

            public SymbolImageKey(string symbolId, ExtendedParameterObject parameterObject)
            {
                this.symbolId = symbolId != null ? (string)symbolId.Clone() : null;
                this.parameterObject = parameterObject;
            }

            public override bool Equals(object obj)
            {

                if (!(obj is SymbolImageKey))
                {
                    return false;
                }
                return ((IEquatable<SymbolImageKey>)this).Equals((SymbolImageKey)obj);

            }

            public override int GetHashCode()
            {
                int ret = this.symbolId != null ? this.symbolId.GetHashCode() : 0;
                ret ^= this.parameterObject.GetHashCode();
                return ret;
            }

            #region IEquatable<SymbolImageKey> Member

            /// <summary>
            /// Two keys match only when both parts compare equal. The symbol ids are compared by
            /// content, because string != compares values, and the parameter objects are compared
            /// through the != of ExtendedParameterObject.
            /// </summary>
            bool IEquatable<SymbolImageKey>.Equals(SymbolImageKey other)
            {
                if (this.symbolId != other.symbolId)
                {
                    return false;
                }
                if (this.parameterObject != other.parameterObject)
                {
                    return false;
                }
                return true;
            }

            #endregion
        }

        public Image Get(string symbolId, ExtendedParameterObject parameterObject)
        {
            SymbolImageKey key = new SymbolImageKey(symbolId, parameterObject);
            int index;
            if (this.cache.TryGetValue(key, out index))
            {

                return this.imageCollection.Images[index];
            }
            Bitmap bmp = Manager.Instance.Get(symbolId, parameterObject, PageMode.SinglePage, false, new Size(16, 16));
            this.imageCollection.AddImage(bmp);

            // The bitmap was just appended, so it sits in the last position. For example, with
            // three images already cached the new one gets index 3.
            index = this.imageCollection.Images.Count - 1;
            this.cache[key] = index;

            return bmp;
        }

        public int GetIndex(string symbolId, ExtendedParameterObject parameterObject)
        {
            SymbolImageKey key = new SymbolImageKey(symbolId, parameterObject);
            int index;
            if (this.cache.TryGetValue(key, out index))
            {

                return index;
            }
            Bitmap bmp = Manager.Instance.Get(symbolId, parameterObject, PageMode.SinglePage, false, new Size(16, 16));
            this.imageCollection.AddImage(bmp);

            index = this.imageCollection.Images.Count - 1;
            this.cache[key] = index;

            return index;
        }

        /// <summary>
        /// The instance is created on first access and then reused, so all callers share one image
        /// collection and one index map.
        /// </summary>
        public static SymbolImageCollectionCache Instance
        {
            get 
            {
                if (instance == null)
                {
                    instance = new SymbolImageCollectionCache();
                }
                return instance;
            }
        }

        public ImageCollection ImageCollection
        {
            get 
            {
                return this.imageCollection; 
            }
        }
    }
}
