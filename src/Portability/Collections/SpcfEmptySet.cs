/*
 * Abstract base for a set that is always empty. Size is 0, membership tests answer false, and
 * mutators keep nothing. Any ISpcfSet of size zero compares equal. Subclasses provide only the
 * ToArray forms, and instances come from SpcfFactory.Instance.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    [Serializable]
    public abstract class SpcfEmptySet<T> : SpcfSet<T>
    {
        private const long serialVersionUID = -5148164565571813171L;

        public SpcfEmptySet() {}

        #region "Collection methods"

        public override int Size
        {
            get
            {
                return 0;
            }
        }

        public abstract override object[] ToArray();

        public abstract override E[] ToArray<E>(E[] a);

        #endregion

        #region "Collection methods"

        public override void Clear() { }

        public override bool Contains(T obj)
        {
            return false;
        }

        /// <summary>
        /// Add and AddAll return false and store nothing, so Contains stays false for every value.
        /// </summary>
        public override bool Add(T obj)
        {
            return false;
        }

        public override bool AddAll(SpcfCollection<T> collection)
        {
            return false;
        }

        public override bool Remove(T obj)
        {
            return false;
        }

        #endregion

        #region "Object overrides"

        /// <summary>
        /// Matches any ISpcfSet of Size 0, regardless of element type; the hash of 0 below equals
        /// what SpcfSet.GetHashCode sums for an empty set.
        /// </summary>
        public override bool Equals(object o)
        {
            return o is ISpcfSet && ((ISpcfSet)o).Size == 0;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        #endregion
        
        #region Static Factory Methods
        public static SpcfSet<S> CreateInstance<S>()
        {
            return SpcfFactory.Instance.CreateEmptySet<S>();
        }
        
        public static SpcfSet<S> CreateInstance<S>(Reflect.SpcfClass typeParam)
        {
            return SpcfFactory.Instance.CreateEmptySet<S>(typeParam);
        }
        #endregion        
    }
}
