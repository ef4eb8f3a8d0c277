/*
 * Abstract hash-map base that adds only a typed Clone on top of SpcfMap. Every construction path
 * goes through SpcfFactory.Instance, which supplies the concrete implementation.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    [Serializable]
    public abstract class SpcfHashMap<K, V> : SpcfMap<K, V>, ISpcfCloneable<SpcfHashMap<K,V>>
    {
        private const long serialVersionUID = 3058468422619424942L;

        public SpcfHashMap() { }

        #region "Object overrides"

        public abstract SpcfHashMap<K, V> Clone();
        
        #endregion

        #region Static Factory Methods
        /// <summary>
        /// The plain overloads forward nothing; the others add key and value type descriptors, a
        /// capacity, or both.
        /// </summary>
        public static SpcfHashMap<L, W> CreateInstance<L, W>()
        {
            return SpcfFactory.Instance.CreateHashMap<L, W>();
        }
        
        public static SpcfHashMap<L, W> CreateInstance<L, W>(Reflect.SpcfClass param1, Reflect.SpcfClass param2)
        {
            return SpcfFactory.Instance.CreateHashMap<L, W>(param1, param2);
        }

        /// <summary>
        /// initialCapacity is passed straight to the factory with no range check here; param1 and
        /// param2 travel unchanged alongside it in the last overload.
        /// </summary>
        public static SpcfHashMap<L, W> CreateInstance<L, W>(int initialCapacity)
        {
            return SpcfFactory.Instance.CreateHashMap<L, W>(initialCapacity);
        }

        public static SpcfHashMap<L, W> CreateInstance<L, W>(int initialCapacity, Reflect.SpcfClass param1, Reflect.SpcfClass param2)
        {
            return SpcfFactory.Instance.CreateHashMap<L, W>(initialCapacity, param1, param2);
        }
        #endregion
    }
}
