/*
 * Treats two attributes as equal when their parameter templates have the same Id, whatever their
 * class or object identity. One lazily created shared instance serves every caller.
 */
using System.Collections.Generic;

namespace DaliControl.Core.Attributes
{
    public class AttributeEqualityComparer : IEqualityComparer<IAttribute>
    {
        #region Singleton

        private static AttributeEqualityComparer instance;

        public static AttributeEqualityComparer Instance
        {
            get
            {
                if(instance == null)
                    instance = new AttributeEqualityComparer();
                return instance;
            }
        }

        private AttributeEqualityComparer()
        {
        }

        #endregion


        #region Methods

        public bool Equals(IAttribute x, IAttribute y)
        {
            bool xNull = ReferenceEquals(x, null);
            bool yNull = ReferenceEquals(y, null);
            if (xNull && yNull)
                return true;
            if (xNull || yNull)
                return false;
            // Only the template Id is compared, so a BoolAttribute and a StringAttribute built
            // from templates with the same Id count as equal.
            return x.ParameterTemplate.Id == y.ParameterTemplate.Id;
        }

        public int GetHashCode(IAttribute obj)
        {
            if (ReferenceEquals(obj, null))
                return 0;

            // Hashes the same Id that Equals compares, so equal attributes always share a hash
            // code; null hashes to 0.
            return obj.ParameterTemplate.Id.GetHashCode();
        }

        #endregion
    }
}
