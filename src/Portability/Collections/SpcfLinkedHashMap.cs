/*
 * Abstract base for a hash map variant whose concrete type comes from
 * SpcfFactory.Instance.CreateLinkedHashMap. Subclasses must supply Equals and GetHashCode again
 * instead of inheriting SpcfMap's versions. Two parallel sets of factories exist: CreateInstance,
 * typed as SpcfHashMap, and CreateInstanceLinked, typed as this class. Both sets reach the same
 * factory calls.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    [Serializable]
    public abstract class SpcfLinkedHashMap<K, V> : SpcfHashMap<K, V>
    {
        private const long serialVersionUID = -7250906152670679611L;

        public SpcfLinkedHashMap() { }

        #region "Object overrides"

        /// <summary>
        /// Redeclared abstract, so SpcfMap's key-by-key Equals and value-sum GetHashCode are no
        /// longer inherited; a subclass must provide both together so that equal maps still hash
        /// equally.
        /// </summary>
        public abstract override bool Equals(object o);

        public abstract override int GetHashCode();

        #endregion

        #region Static Factory Methods

        /// <summary>
        /// These share names and signatures with SpcfHashMap's factories and hide them, so
        /// SpcfLinkedHashMap.CreateInstance returns the linked variant behind the wider SpcfHashMap
        /// type.
        /// </summary>
        public static SpcfHashMap<L, W> CreateInstance<L, W>()
        {
            return SpcfFactory.Instance.CreateLinkedHashMap<L, W>();
        }

        public static SpcfHashMap<L, W> CreateInstance<L, W>(Reflect.SpcfClass param1, Reflect.SpcfClass param2)
        {
            return SpcfFactory.Instance.CreateLinkedHashMap<L, W>(param1, param2);
        }

        public static SpcfHashMap<L, W> CreateInstance<L, W>(int initialCapacity)
        {
            return SpcfFactory.Instance.CreateLinkedHashMap<L, W>(initialCapacity);
        }

        public static SpcfHashMap<L, W> CreateInstance<L, W>(int initialCapacity, Reflect.SpcfClass param1, Reflect.SpcfClass param2)
        {
            return SpcfFactory.Instance.CreateLinkedHashMap<L, W>(initialCapacity, param1, param2);
        }


        /// <summary>
        /// Use these when the caller needs the SpcfLinkedHashMap type itself rather than
        /// SpcfHashMap.
        /// </summary>
        public static SpcfLinkedHashMap<L, W> CreateInstanceLinked<L, W>()
        {
            return SpcfFactory.Instance.CreateLinkedHashMap<L, W>();
        }

        public static SpcfLinkedHashMap<L, W> CreateInstanceLinked<L, W>(Reflect.SpcfClass param1, Reflect.SpcfClass param2)
        {
            return SpcfFactory.Instance.CreateLinkedHashMap<L, W>(param1, param2);
        }

        public static SpcfLinkedHashMap<L, W> CreateInstanceLinked<L, W>(int initialCapacity)
        {
            return SpcfFactory.Instance.CreateLinkedHashMap<L, W>(initialCapacity);
        }

        public static SpcfLinkedHashMap<L, W> CreateInstanceLinked<L, W>(int initialCapacity, Reflect.SpcfClass param1, Reflect.SpcfClass param2)
        {
            return SpcfFactory.Instance.CreateLinkedHashMap<L, W>(initialCapacity, param1, param2);
        }
        #endregion
    }
}
