using System;
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;


namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections {

    /// <summary>Hash table and linked list implementation of the SpcfMap interface, with predictable
    /// iteration order. This implementation differs from SpcfHashMap in that
    /// it maintains a doubly-linked list running through all of its entries.
    /// This linked list defines the iteration ordering.</summary>
    [Serializable]
    public class SpcfLinkedHashMapImpl<K, V> : SpcfLinkedHashMap<K, V>
    {
        #region INTERNAL DATA MEMBERS

        /// <summary>
        /// Multiplier for the running hash of the key and value order; multiplying makes the order
        /// of entries change the result.
        /// </summary>
        private const int HASH_CONST = 31;

        /// <summary>
        /// Three stores are kept in step: the hash map answers lookups and size, and the two lists
        /// give the insertion order by position.
        /// </summary>
        protected SpcfHashMapImpl<K, V> mHashMap;
        protected LinkedList<K> mKeyList;
        protected LinkedList<V> mValueList;

        #endregion

        #region CONSTRUCTORS

        /// <summary>Default constructor.</summary>
		public SpcfLinkedHashMapImpl()
			: this(10) {
		}

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="param1">Key type param of the map.</param>
        /// <param name="param2">Value type param of the map.</param>
        public SpcfLinkedHashMapImpl(SpcfClass param1, SpcfClass param2)
            : this(10) {
            // The chained constructor has already built the storage; this only stores the type
            // parameters.
            mTypeParameters = new SpcfClass[2] { param1, param2 };
        }

        /// <summary>Constructor that specifies an initial capacity.</summary>
        /// <param name="initialCapacity">Initial capacity of the SpcfHashMap.</param>
        public SpcfLinkedHashMapImpl(int initialCapacity)
            : base() {
            mHashMap = new SpcfHashMapImpl<K, V>(initialCapacity);
            mKeyList = new LinkedList<K>();
            mValueList = new LinkedList<V>();
        }

        /// <summary>Constructor that specifies an initial capacity.</summary>
        /// <param name="initialCapacity">Initial capacity of the HashMap.</param>
        /// <param name="param1">Key type param.</param>
        /// <param name="param2">Value type param.</param>
        public SpcfLinkedHashMapImpl(int initialCapacity, SpcfClass param1, SpcfClass param2) 
            : base() {
            mTypeParameters = new SpcfClass[2] { param1, param2 };
            mHashMap = new SpcfHashMapImpl<K, V>(initialCapacity);
            mKeyList = new LinkedList<K>();
            mValueList = new LinkedList<V>();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="thirdPartyDictionary">Third party dictionary object.</param>
        public SpcfLinkedHashMapImpl(IDictionary<K, V> thirdPartyDictionary)
            : base() {
            SpcfParamValidator.CheckIsNotNull(thirdPartyDictionary, "thirdPartyDictionary");
            mHashMap = new SpcfHashMapImpl<K, V>(thirdPartyDictionary);

            mKeyList = new LinkedList<K>();
            mValueList = new LinkedList<V>();
            try {
                // The order follows the enumeration order of the given dictionary. The dictionary
                // is wrapped, not copied, so later changes to it reach the map but not the two
                // lists.
                foreach (K key in thirdPartyDictionary.Keys) {
                    mKeyList.AddLast(key);
                    mValueList.AddLast(thirdPartyDictionary[key]);
                }
            } catch (System.InvalidOperationException e) {
                throw new SpcfConcurrentModificationException(e);
            }
        }

        /// <summary>
        /// Copy constructor
        /// </summary>
        /// <param name="toCopy">Original source object.</param>
        protected SpcfLinkedHashMapImpl(SpcfLinkedHashMapImpl<K, V> toCopy)
            : base() {
            SpcfParamValidator.CheckIsNotNull(toCopy, "toCopy");
            // The hash map is cloned and both lists are copied, so the new map's order and
            // contents do not depend on the source.
            mHashMap = (SpcfHashMapImpl<K, V>)toCopy.mHashMap.Clone();
            mKeyList = new LinkedList<K>(toCopy.mKeyList);
            mValueList = new LinkedList<V>(toCopy.mValueList);
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Associate a value with a key.  A new key goes to the end of the order; a key already
        /// in the map keeps its place and only its value is replaced.
        /// <semantics>
        ///     <require>key != null</require>
        ///     <assure>ContainsKey(key)</assure>
        /// </semantics>
        /// </summary>
        /// <param name="key">The key to associate with the new value.</param>
        /// <param name="val">The value to add to the map.</param>
        /// <returns>The previous value associated with <c>key</c>, or
        ///     <c>null</c> if there was no mapping for <c>key</c>.</returns>
        public override V Add(K key, V val)
        {
            bool present = mHashMap.ContainsKey(key);
            V retVal = mHashMap.Add(key, val);
            LinkedListNode<K> keyNode;
            LinkedListNode<V> valueNode;
            if (present && FindNodes(key, out keyNode, out valueNode))
            {
                valueNode.Value = val;
            }
            else
            {
                mKeyList.AddLast(key);
                mValueList.AddLast(val);
            }
            return retVal;
        }

        /// <summary>
        /// Removes a Key-Value pair from the map, and its place in the order.
        /// <semantics>
        /// 	<require>key != null</require>
        /// 	<assure>!ContainsKey(key)</assure>
        /// </semantics>
        /// </summary>
        /// <param name="key">Key mapping to Value we wish to delete.</param>
        /// <returns>The value associated with the key, or <c>null</c> if
        ///     there was no mapping for the key.</returns>
        public override V Remove(K key)
        {
            bool present = mHashMap.ContainsKey(key);
            V retVal = mHashMap.Remove(key);
            LinkedListNode<K> keyNode;
            LinkedListNode<V> valueNode;
            if (present && FindNodes(key, out keyNode, out valueNode))
            {
                mKeyList.Remove(keyNode);
                mValueList.Remove(valueNode);
            }
            return retVal;
        }

        /// <summary>
        /// Walks the two order lists in step to the position of key.
        /// </summary>
        private bool FindNodes(K key, out LinkedListNode<K> keyNode, out LinkedListNode<V> valueNode)
        {
            keyNode = mKeyList.First;
            valueNode = mValueList.First;
            while (keyNode != null && valueNode != null)
            {
                if (EqualityComparer<K>.Default.Equals(keyNode.Value, key))
                    return true;
                keyNode = keyNode.Next;
                valueNode = valueNode.Next;
            }
            return false;
        }

        /// <summary>
        /// Calls <code>Add(key,val)</code> for all key-value pairs
        /// stored in the specified <code>SpcfMap</code>.
        /// 
        /// Note the SpcfHashMap version of this method is faster than
        /// this default implementation.  SpcfHashMapImpl derived classes
        /// should override this method.
        /// <semantics>
        ///     <description>Copy all the elements in the map parameter to this map.</description>
        ///     <require>map != null</require>
        /// </semantics>
        /// </summary>
        /// <param name="map">The <code>SpcfMap</code> from which to add
        /// <code>Key-Value</code> pairs to this map.</param>
        public override void AddAll(SpcfMap<K, V> map)
        {
            SpcfParamValidator.CheckIsNotNull(map, "map");
            try
            {
                // Adds go into a clone, and all three stores are swapped together at the end, so a
                // failure partway leaves this map unchanged.
                SpcfLinkedHashMapImpl<K, V> newMap = (SpcfLinkedHashMapImpl<K, V>)this.Clone();
                SpcfCollection<K> keyList = map.KeyList;
                SpcfCollection<V> valueList = map.ValueList;
                SpcfParamValidator.CheckIsNotNull(keyList, "keyList");
                SpcfParamValidator.CheckIsNotNull(valueList, "valueList");
                ISpcfIterator<K> keyIt = keyList.Iterator;
                ISpcfIterator<V> valueIt = valueList.Iterator;
                SpcfParamValidator.CheckIsNotNull(keyIt, "keyIt");
                SpcfParamValidator.CheckIsNotNull(valueIt, "valueIt");
                // Keys and values are paired by position; if one iterator runs out first, the rest
                // of the other is ignored.
                while (keyIt.HasNext() && valueIt.HasNext())
                {
                    newMap.Add(keyIt.Next(), valueIt.Next());
                }
                mHashMap = newMap.mHashMap;
                mKeyList = newMap.mKeyList;
                mValueList = newMap.mValueList;
            }
            catch (System.NotSupportedException e)
            {
                throw new SpcfUnsupportedOperationException(e);
            }
            catch (System.ArgumentNullException e)
            {
                throw new SpcfNullPointerException(e);
            }
        }

        /// <summary>
        /// Removes all mappings from this map.  For semantic details on this
        /// please see the class description.
        /// <semantics>
        /// 	<assure>Size() == 0</assure>
        /// </semantics>
        /// </summary>
        public override void Clear()
        {
            // All three stores are cleared together so the lists stay in step with the hash map.
            mHashMap.Clear();
            mKeyList.Clear();
            mValueList.Clear();
        }

        /// <summary>
        /// Copy this map.  For semantic details on this please see the
        /// class description.
        /// </summary>
        /// <returns>A cloned map.</returns>
        public override SpcfHashMap<K, V> Clone() {
            return new SpcfLinkedHashMapImpl<K, V>(this);
        }

        /// <summary>
        /// Determines if a key is in this map.  Please see the class description
        /// for more details on the semantics of the Key-Value mappings.
        /// <semantics>
        /// 	<require>key != null</require>
        /// </semantics>
        /// </summary>
        /// <param name="key">The key to search for.</param>
        /// <returns><c>True</c> if the key is in the map, <c>false</c>
        ///     otherwise.</returns>
        public override bool ContainsKey(K key)
        {
            return mHashMap.ContainsKey(key);
        }

        /// <summary>
        /// Determines if a value is in this map.  Please see the class
        /// description for more details on the semantics of the Key-Value mappings.
        /// <semantics>
        /// 	<require>val != null</require>
        /// </semantics>
        /// </summary>
        /// <param name="val">The value to search for.</param>
        /// <returns>Returns <c>True</c> if <c>val</c> is in the map,
        ///     <c>false</c> otherwise.</returns>
        public override bool ContainsValue(V val)
        {
            return mHashMap.ContainsValue(val);
        }

        /// <summary>
        /// Are these two objects equal.
        /// </summary>
        /// <param name="o">Object to compare</param>
        /// <returns>Returns true if the objects are equal, false otherwise.</returns>
        public override bool Equals(object o)
        {
            if (o == null) return false;
            SpcfLinkedHashMapImpl<K, V> oMap = o as SpcfLinkedHashMapImpl<K, V>;
            if (oMap == null) return false;
            if (this == oMap) return true;

            // Comparing SPCF hashmaps also takes into account the key/value order and contents
            if (!mHashMap.Equals(oMap.mHashMap)) return false;
            if (mKeyList.Count != oMap.mKeyList.Count) return false;
            if (mValueList.Count != oMap.mValueList.Count) return false;
            LinkedListNode<K> localKeyIt = mKeyList.First;
            LinkedListNode<V> localValueIt = mValueList.First;
            LinkedListNode<K> foreignKeyIt = oMap.mKeyList.First;
            LinkedListNode<V> foreignValueIt = oMap.mValueList.First;

            while (localKeyIt != null && localValueIt != null)
            {
                // Calling Equals on the key throws when a key is null. The lists have equal
                // counts, so the other map's nodes are never null while this loop runs.
                if (!localKeyIt.Value.Equals(foreignKeyIt.Value)) return false;
                if (localValueIt.Value == null && foreignValueIt.Value != null) return false;
                // A null local value paired with a null foreign value reaches this line and
                // throws.
                if (!localValueIt.Value.Equals(foreignValueIt.Value)) return false;
                localKeyIt = localKeyIt.Next;
                localValueIt = localValueIt.Next;
                foreignKeyIt = foreignKeyIt.Next;
                foreignValueIt = foreignValueIt.Next;
            }

            return true;
        }

        /// <summary>
        /// Return the hash code of this SpcfHashMap.
        /// 
        /// The hash code is computed by XOR'ing the hash codes from the
        /// underlying data structures.
        /// </summary>
        /// <returns>Hash code of this object.</returns>
        public override int GetHashCode() {
            int hashMapCode = mHashMap.GetHashCode();    
            int keyListCode = 0;
            int valueListCode = 0;
            LinkedListNode<K> keyIt = mKeyList.First;
            LinkedListNode<V> valueIt = mValueList.First;

            while (keyIt != null && valueIt != null)
            {
                // The hash is built as sum times 31 for each position, so it depends on order: for
                // hashes a then b it is (a*31 + b)*31. Overflow wraps around because the code is
                // unchecked by default. A null value adds nothing.
                keyListCode += keyIt.Value.GetHashCode();
                valueListCode += valueIt.Value == null ? 0 : valueIt.Value.GetHashCode();
                keyListCode *= HASH_CONST;
                valueListCode *= HASH_CONST;
                keyIt = keyIt.Next;
                valueIt = valueIt.Next;
            }

            // XOR combines the hash map's hash with the key-order and value-order hashes.
            return hashMapCode ^ keyListCode ^ valueListCode;
        }

        /// <summary>
        /// Determines value for the given key.  Please see the class description
        /// for more details on the semantics of the Key-Value mappings.
        /// <semantics>
        ///     <assure>Rval == null ? ContainsKey(key) == false : true</assure>
        ///     <require>key != null</require>
        /// </semantics>
        /// </summary>
        /// <param name="key">The key to search the map with.</param>
        /// <returns>The value associated with <code>key</code> or
        /// <code>null</code> if the key is not in the map.</returns>
        public override V GetItem(K key)
        {
            return mHashMap.GetItem(key);
        }

        /// <summary>Returns a Collection of the keys in this map. The returned
        /// collection is read-only and can not modify this hashmap.</summary>
        /// <returns>A keyset Collection</returns>
        public override SpcfCollection<K> KeyList 
        {
            get {
                // Built on the insertion-ordered list, so iteration follows insertion order and
                // not hash order.
                return new SpcfCollectionReadOnlyImpl<K>(mKeyList); 
            } 
        }

        /// <summary>
        /// Determines the number of Key-Value mappings in this map.  For more
        /// details on the semantics please see the class description.
        /// <semantics>
        /// 	<assure>Rval >= 0</assure>
        /// </semantics>
        /// </summary>
        /// <returns>The number of Key-Value mappings in this map.</returns>
        public override int Size
        {
            get {
                return mHashMap.Size; 
            }
        }

        /// <summary>Returns a Collection of the values in this map. The returned
        /// collection is read-only and can not modify this hashmap.</summary>
        /// <returns>A valueset SpcfCollection</returns>
        public override SpcfCollection<V> ValueList 
        {
            get {
                // Built on the value list, so values come out in the same positions as their keys
                // in KeyList.
                return new SpcfCollectionReadOnlyImpl<V>(mValueList); 
            } 
        }

        /// <summary>
        /// .NET-specific wrapper to expose HashMap data.
        /// </summary>
        /// <returns></returns>
        public IDictionary<K,V> ToSpecific() {
            return mHashMap.ToSpecific();
        }

        #endregion
    }
}
