/*
 * Abstract map base that adds key-ordering queries (FirstKey, LastKey, Comparator) and a typed
 * Clone on top of SpcfMap. It redeclares the storage members as abstract, so every concrete
 * subclass must implement them directly. Equality, hashing and string output still come from
 * SpcfMap's walk over the keys.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    [Serializable]
    public abstract class SpcfTreeMap<K, V> : SpcfMap<K, V>, ISpcfCloneable<SpcfTreeMap<K, V>>
    {
        private const long serialVersionUID = 3047154806865554040L;

        public SpcfTreeMap() { }

        #region "Collection methods"

        /// <summary>
        /// Redeclared abstract; SpcfMap's Equals, ToString and Iterator walk keys in whatever order
        /// this collection yields them.
        /// </summary>
        public abstract override SpcfCollection<K> KeyList { get; }

        public abstract override SpcfCollection<V> ValueList { get; }

        public abstract override int Size { get; }

        #endregion

        #region "Map methods"

        public abstract override V Add(K key, V val);

        public abstract override void AddAll(SpcfMap<K, V> map);

        public abstract override void Clear();

        public abstract override bool ContainsKey(K key);

        public abstract override bool ContainsValue(V val);

        public abstract override V GetItem(K key);

        public abstract override V Remove(K key);
        #endregion

        #region "SpcfTreeMap methods"

        public abstract K FirstKey();

        public abstract K LastKey();

        public abstract ISpcfComparator<K> Comparator();
        
        #endregion

        #region "Object overrides"

        public abstract SpcfTreeMap<K, V> Clone();

        #endregion
        
        #region Static Factory Methods
        public static SpcfTreeMap<L, W> CreateInstance<L, W>()
        {
            return SpcfFactory.Instance.CreateTreeMap<L, W>();
        }
        
        public static SpcfTreeMap<L, W> CreateInstance<L, W>(Reflect.SpcfClass param1, Reflect.SpcfClass param2)
        {
            return SpcfFactory.Instance.CreateTreeMap<L, W>(param1, param2);
        }

        /// <summary>
        /// Passes the comparator c to the factory; the other overloads supply no comparator and
        /// leave the ordering choice to the factory.
        /// </summary>
        public static SpcfTreeMap<L, W> CreateInstance<L, W>(ISpcfComparator<L> c)
        {
            return SpcfFactory.Instance.CreateTreeMap<L, W>(c);
        }
        #endregion
    }
}
