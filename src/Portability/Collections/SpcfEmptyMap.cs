/*
 * Abstract base for a map that holds nothing. Size is fixed at 0, lookups report no key and return
 * default(V), and mutators discard their input. Any ISpcfMap of size zero compares equal. The key
 * and value views are array lists obtained from SpcfFactory.Instance on every read, and instances
 * come from the CreateInstance overloads.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    [Serializable]
    public abstract class SpcfEmptyMap<K, V> : SpcfMap<K, V>
    {
        private const long serialVersionUID = -5449860493411905690L;

        public SpcfEmptyMap() { }

        #region "Collection methods"
        
        public override int Size
        {
            get
            {
                return 0;
            }
        }
        
        /// <summary>
        /// Each read asks the factory for an array list; adding to that list does not affect this
        /// map, whose Size stays 0.
        /// </summary>
        public override SpcfCollection<K> KeyList
        {
            get
            {
                return SpcfFactory.Instance.CreateArrayList<K>();
            }
        }

        public override SpcfCollection<V> ValueList
        {
            get
            {
                return SpcfFactory.Instance.CreateArrayList<V>();
            }
        }

        #endregion

        #region "Map methods"

        /// <summary>
        /// Discards the pair and returns default(V); AddAll, Clear and Remove leave the map equally
        /// untouched.
        /// </summary>
        public override V Add(K key, V val)
        {
            return default(V);
        }

        public override void AddAll(SpcfMap<K, V> map) { }

        public override void Clear()
        {
        }

        public override bool ContainsKey(K key)
        {
            return false;
        }

        public override bool ContainsValue(V val)
        {
            return false;
        }

        public override V GetItem(K key)
        {
            return default(V);
        }

        public override V Remove(K key)
        {
            return default(V);
        }
        #endregion

        #region "Object overrides"

        /// <summary>
        /// Matches any ISpcfMap of Size 0, whatever its key and value types.
        /// </summary>
        public override bool Equals(object o)
        {
            return o is ISpcfMap && ((ISpcfMap)o).Size == 0;
        }

        /// <summary>
        /// Zero agrees with SpcfMap.GetHashCode, whose sum over values is 0 for any empty map.
        /// </summary>
        public override int GetHashCode()
        {
            return 0;
        }

        #endregion
        
        #region Static Factory Methods
        public static SpcfMap<L, W> CreateInstance<L, W>()
        {
            return SpcfFactory.Instance.CreateEmptyMap<L, W>();
        }
        
        public static SpcfMap<L, W> CreateInstance<L, W>(Reflect.SpcfClass param1, Reflect.SpcfClass param2)
        {
            return SpcfFactory.Instance.CreateEmptyMap<L, W>(param1, param2);
        }
        #endregion
    }
}
