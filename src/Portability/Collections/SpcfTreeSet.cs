/*
 * Abstract set base with first and last element access and a Comparator, built on SpcfSet's
 * order-independent equality and hashing. Add, AddAll, Contains and Remove are redeclared abstract
 * so each subclass defines membership, and construction goes through SpcfFactory.Instance.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    [Serializable]
    public abstract class SpcfTreeSet<T> : SpcfSet<T>, ISpcfCloneable<SpcfTreeSet<T>>
    {
        private const long serialVersionUID = -519309489124953725L;

        public SpcfTreeSet() { }

        #region "Collection methods"

        public abstract override bool Add(T obj);

        public abstract override bool AddAll(SpcfCollection<T> collection);

        public abstract override bool Contains(T obj);

        public abstract override bool Remove(T obj);
        
        #endregion

        #region "SpcfTreeSet methods"

        public abstract T First();
        
        public abstract T Last();

        public abstract ISpcfComparator<T> Comparator();
        #endregion

        #region "Object overrides"

        public abstract SpcfTreeSet<T> Clone();
        #endregion

        #region Static Factory Methods
        public static SpcfTreeSet<S> CreateInstance<S>()
        {
            return SpcfFactory.Instance.CreateTreeSet<S>();
        }
        
        public static SpcfTreeSet<S> CreateInstance<S>(Reflect.SpcfClass typeParam)
        {
            return SpcfFactory.Instance.CreateTreeSet<S>(typeParam);
        }

        /// <summary>
        /// Hands the comparator c to the factory; the other overloads pass none, leaving the
        /// factory to choose the ordering.
        /// </summary>
        public static SpcfTreeSet<S> CreateInstance<S>(ISpcfComparator<S> c)
        {
            return SpcfFactory.Instance.CreateTreeSet<S>(c);
        }
        #endregion
    }
}
