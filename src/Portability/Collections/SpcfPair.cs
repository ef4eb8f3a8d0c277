/*
 * Mutable key-value holder used as the element type of map iteration. Hashing and ordering are
 * both based on the key alone.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    public class SpcfPair<K, V>: IComparable
    {
        #region "Constructors"

        public SpcfPair(K key, V val)
        {
            mKey = key;
            mValue = val;
        }
        public SpcfPair(){}

        #endregion

        #region "Object overrides"

        /// <summary>
        /// Hashes the key only, so pairs with equal keys but different values share a hash; the key
        /// must be non-null when hashed.
        /// </summary>
        public override int GetHashCode()
        {
            return mKey.GetHashCode();
        }

        /// <summary>
        /// Pairs order by their keys, which must be comparable.
        /// </summary>
        public virtual int CompareTo(object obj)
        {
            // obj must be a SpcfPair<K, V>; any other argument fails the cast with
            // InvalidCastException.
            return ((IComparable)mKey).CompareTo(((SpcfPair<K, V>)obj).mKey);
        }

        #endregion

        #region "SpcfPair methods"

        internal K mKey = default(K);
        public virtual K KeyItem
        {
            get
            {
                return mKey;
            }
            set
            {
                mKey = value;
            }
        }

        internal V mValue = default(V);
        public virtual V ValueItem
        {
            get
            {
                return mValue;
            }
            set
            {
                mValue = value;
            }
        }

        #endregion
    }
}
