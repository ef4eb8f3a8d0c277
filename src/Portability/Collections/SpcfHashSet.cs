/*
 * Abstract hash-set base that redeclares Add, AddAll, Contains and Remove as abstract, so each
 * concrete subclass must supply its own membership logic. It also adds a typed Clone. Equality and
 * hashing are inherited from SpcfSet, which builds them from these members. Instances come from
 * static CreateInstance overloads that forward to SpcfFactory.Instance.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    [Serializable]
    public abstract class SpcfHashSet<T> : SpcfSet<T>, ISpcfCloneable<SpcfHashSet<T>>
    {
        private const long serialVersionUID = 7120980317568350288L;

        public SpcfHashSet() { }

        #region "Collection methods"

        public abstract override bool Add(T o);
        
        public abstract override bool AddAll(SpcfCollection<T> collection);

        public abstract override bool Contains(T obj);
        
        public abstract override bool Remove(T obj);

        #endregion

        #region "Object overrides"

        public abstract SpcfHashSet<T> Clone();
        
        #endregion

        #region Static Factory Methods
        public static SpcfHashSet<S> CreateInstance<S>()
        {
            return SpcfFactory.Instance.CreateHashSet<S>();
        }
        
        public static SpcfHashSet<S> CreateInstance<S>(Reflect.SpcfClass typeParam)
        {
            return SpcfFactory.Instance.CreateHashSet<S>(typeParam);
        }

        /// <summary>
        /// No range check is made on initialCapacity here; it is handed to the factory as given.
        /// </summary>
        public static SpcfHashSet<S> CreateInstance<S>(int initialCapacity)
        {
            return SpcfFactory.Instance.CreateHashSet<S>(initialCapacity);
        }

        public static SpcfHashSet<S> CreateInstance<S>(int initialCapacity, Reflect.SpcfClass typeParam)
        {
            return SpcfFactory.Instance.CreateHashSet<S>(initialCapacity, typeParam);
        }

        /// <summary>
        /// Passes c unchanged to the factory's CreateHashSet overload that takes a source
        /// collection.
        /// </summary>
        public static SpcfHashSet<S> CreateInstance<S>(SpcfCollection<S> c)
        {
            return SpcfFactory.Instance.CreateHashSet<S>(c);
        }
        #endregion
    }
}
