using System;
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// SpcfMap is an object that maps keys to values.  A map cannot contain
    /// duplicate keys; each key can map to at most one value.
    /// </summary>
    [Serializable]
    public class SpcfHashMapImpl<K, V> : SpcfHashMap<K, V>, ICloneable {

        #region INTERNAL DATA MEMBERS

        /// <summary>
        /// Every constructor fills this field; the ones taking only a capacity or type parameters
        /// use a cloneable dictionary, so Clone and AddAll work on them.
        /// </summary>
        protected IDictionary<K, V> mThirdPartyDictionary;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        ///  Construct an empty map.    
        /// <semantics>
        ///      <assure>Size() == 0</assure>
        ///      <assure>!KeyList.HasNext()</assure>
        ///      <assure>!ValueList.HasNext()</assure>
        ///  </semantics>
        /// </summary>
		public SpcfHashMapImpl()
            : base()
        {
            // Uses the cloneable dictionary so Clone can hand copying to the storage instead of
            // rejecting it.
            mThirdPartyDictionary = new SpcfCloneableDictionary<K, V>(10);
        }

        /// <summary>
        /// Construct an empty map.
        /// </summary>
        /// <param name="param1">type param of the Key class.</param>
        /// <param name="param2">type param of the Value class.</param>
        public SpcfHashMapImpl(SpcfClass param1, SpcfClass param2)
            : base()
        {
            mTypeParameters = new SpcfClass[2] { param1, param2 };
            mThirdPartyDictionary = new SpcfCloneableDictionary<K, V>(10);
        }

        /// <summary>
        /// Construct an empty map.
        /// </summary>
        /// <param name="initialCapacity">The initial capacity of the map.</param>
        public SpcfHashMapImpl(int initialCapacity)
            : base() {
            try {
                // A negative capacity makes Dictionary throw ArgumentOutOfRangeException, which is
                // rethrown as the portable illegal-argument exception.
                mThirdPartyDictionary = new SpcfCloneableDictionary<K, V>(initialCapacity);                
            }
            catch (System.ArgumentOutOfRangeException e) {
                throw new SpcfIllegalArgumentException(e);
            }
        }
        
        /// <summary>
        /// Construct an empty map.
        /// </summary>
        /// <param name="initialCapacity">The inital capacity of the map.</param>
        /// <param name="param1">type param of the Key class.</param>
        /// <param name="param2">type param of the Value class.</param>
        public SpcfHashMapImpl(int initialCapacity, SpcfClass param1, SpcfClass param2)
        {
            try {
                // The type parameters are stored first, so they stay set even when the capacity
                // turns out to be out of range.
                mTypeParameters = new SpcfClass[2] { param1, param2 };
                mThirdPartyDictionary = new SpcfCloneableDictionary<K, V>(initialCapacity);
            } catch (System.ArgumentOutOfRangeException e) {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        /// <summary>
        /// Construct a fully populated map.
        /// 
        /// Note: minor performance improvements may be obtained by
        /// subclass implementations of this method.
        /// </summary>
        /// <param name="thirdPartyDictionary">the third party dictionary, which must be cloneable.</param>
        public SpcfHashMapImpl(IDictionary<K,V> thirdPartyDictionary)
        {
            SpcfParamValidator.CheckIsNotNull(thirdPartyDictionary,"thirdPartyDictionary");
            // The given dictionary is kept by reference and not copied, so later changes through
            // either reference show in both. Clone and AddAll only work if it implements
            // ICloneable.
            mThirdPartyDictionary = thirdPartyDictionary;
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Returns the third party dictionary.
        /// </summary>  
        /// <returns></returns>
        public IDictionary<K,V> ToSpecific()
        {
            return mThirdPartyDictionary;
        }

        /// <summary>
        /// Associate a value with a key.  Duplicate key values are not allowed,
        /// so add() will override any value currently stored at 'key' in the
        /// map.
        /// <semantics>
        ///  <description>If an element already exists in the map with the same key,
        /// remove it from the map.</description>
        ///     <require>!ContainsKey(key)</require>
        ///     <require>!ContainsValue(val)</require>
        ///     <assure>ContainsKey(key)</assure>
        ///     <assure>ContainsValue(val)</assure>
        ///     <assure>(Size() - Size()@pre) &lt;= 1</assure>
        /// </semantics>
        /// </summary>
        /// <param name="key">The key to associate with the new value.</param>
        /// <param name="val">The value to add to the map.</param>
        /// <returns>The previous value associated with <c>key</c>, or
        ///     <c>null</c> if there is no mapping for <c>key</c>.  A
        ///     <c>null</c> return can also indicate that the map previously
        ///     associated <c>null</c> with <c>key</c>.</returns>
        public override V Add(K key, V val)
        {
            // For a new key TryGetValue leaves default(V) here, so a new key and a key that held
            // default both return default.
            V retVal = default(V);
            try {
                // The old value has to be read before the indexer replaces it. The indexer
                // overwrites, where Add would throw on a duplicate key.
                mThirdPartyDictionary.TryGetValue(key, out retVal);
                mThirdPartyDictionary[key] = val;
            }
            catch (System.ArgumentNullException e) {
                throw new SpcfArgumentNullException(e);
            }
            catch (System.NotSupportedException e) {
                throw new SpcfUnsupportedOperationException(e);
            }
            return retVal;
        }

        /// <summary>
        /// Calls <code>Add(key,val)</code> for all key-value pairs
        /// stored in the specified <code>SpcfMap</code>.
        /// 
        /// Note the HashMap version of this method is faster than
        /// this default implementation.  HashMap derived classes
        /// should override this method.
        /// <semantics>
        /// 	<description>Copy all the elements in the map parameter to this map.</description>
        /// 	<require>map != null</require>
        /// </semantics>
        /// </summary>
        /// <param name="map">The <code>SpcfMap</code> from which to add
        /// <code>Key-Value</code> pairs to this map.</param>
        public override void AddAll(SpcfMap<K, V> map)
        {
            SpcfParamValidator.CheckIsNotNull(map, "map");
            try {
                // Adds go into a clone, and the field is swapped only after every pair has gone
                // in. If an add throws partway, this map stays unchanged.
                SpcfHashMapImpl<K, V> newMap = (SpcfHashMapImpl<K, V>)this.Clone();
                SpcfCollection<K> keyList = map.KeyList;
                SpcfCollection<V> valueList = map.ValueList;
                SpcfParamValidator.CheckIsNotNull(keyList, "keyList");
                SpcfParamValidator.CheckIsNotNull(valueList, "valueList");
                ISpcfIterator<K> keyIt = keyList.Iterator;
                ISpcfIterator<V> valueIt = valueList.Iterator;
                SpcfParamValidator.CheckIsNotNull(keyIt, "keyIt");
                SpcfParamValidator.CheckIsNotNull(valueIt, "valueIt");
                // Keys and values are paired by position across two separate iterators. If one
                // runs out first, the remaining items of the other are ignored.
                while (keyIt.HasNext() && valueIt.HasNext()) {
                    newMap.Add(keyIt.Next(), valueIt.Next());
                }
                // The clone's dictionary replaces ours, so an outside dictionary passed to the
                // constructor is no longer shared after this call.
                mThirdPartyDictionary = newMap.ToSpecific();
            } catch (System.NotSupportedException e) {
                throw new SpcfUnsupportedOperationException(e);
            } catch (System.ArgumentNullException e) {
                throw new SpcfNullPointerException(e);
            }
        }

        /// <summary>
        /// Remove all of the mappings from this map.  The map will be empty
        /// after this call returns.
        /// <semantics>
        ///     <assure>Size() == 0</assure>
        ///     <assure>KeyList == 0</assure>
        ///     <assure>ValueList == 0</assure>
        /// </semantics>
        /// </summary>
        public override void Clear()
        {
            try {
                mThirdPartyDictionary.Clear();
            } catch (System.NotSupportedException e) {
                throw new SpcfUnsupportedOperationException(e);
            }
        }
        
        /// <summary>
        /// Copy this map.  The copy will have all of the same Key-Value
        /// mappings as the original map.  Neither the Keys nor the Values
        /// will be cloned (only the references will be copied).  This is
        /// a shallow copy of the map.
        /// <semantics>
        /// 	<assure>ContainsValue(new) && ContainsKey(new)</assure>
        /// </semantics>
        /// </summary>
        /// <returns>A clone of this map.</returns>
        public override SpcfHashMap<K,V> Clone()
        {
            // This holds for every constructor except the one that takes an outside dictionary,
            // which can hold a non-cloneable one.
            if (!(mThirdPartyDictionary is ICloneable))
                throw new SpcfUnsupportedOperationException("third party obj is not cloneable");

            // The copy is shallow, and the cloneable dictionary keeps its comparer, so the clone
            // looks up keys the same way as the original.
            IDictionary<K, V> newObj = (IDictionary<K, V>)((ICloneable)mThirdPartyDictionary).Clone();
            return new SpcfHashMapImpl<K, V>(newObj);
        }

        /// <summary>
        /// Determine if a key is associated with a Value in this map.
        /// <semantics>
        ///     <require>key != null</require>
        /// </semantics>
        /// </summary>
        /// <param name="key">The key to search for.</param>
        /// <returns><c>True</c> if the <c>key</c> is in the map,
        ///     <c>false</c> otherwise.</returns>
        public override bool ContainsKey(K key)
        {
            bool retBool = false;
            try {
                // A null key makes Dictionary throw ArgumentNullException, which comes out as the
                // portable null exception.
                retBool = mThirdPartyDictionary.ContainsKey(key);
            } catch (System.ArgumentNullException e) {
                throw new SpcfArgumentNullException(e);
            }
            return retBool;
        }

        /// <summary>
        /// Determine if the 'val' is associated with any key in this map.
        /// 
        /// Expected Performance: O(n) where n is the size of the map.
        /// <semantics>
        ///     <require>val != null</require>
        /// </semantics>
        /// </summary>
        /// <param name="val">Value to search for.</param>
        /// <returns><c>True</c> if the object is in the map,
        ///     <c>false</c> otherwise.</returns>
        public override bool ContainsValue(V val)
        {
            try {
                // This is a linear scan that compares values with the default equality comparer,
                // so a null value matches a stored null. Changing the map during the scan is
                // reported as a concurrent modification.
                foreach (KeyValuePair<K, V> keyValue in this.mThirdPartyDictionary)
                {
                    if (EqualityComparer<V>.Default.Equals(keyValue.Value,val)) return true;
                }
            } catch (System.InvalidOperationException e) {
                throw new SpcfConcurrentModificationException(e);
            }

            // no value found
            return false;
        }

        /// <summary>
        /// Get the obj associated with a key.
        /// <semantics>
        /// 	<require>key != null</require>
        /// </semantics>
        /// </summary>
        /// <param name="key">The key to search the map with.</param>
        /// <returns>The Value associated with the key, or <c>null</c> if
        ///     the key is not contained in the map.</returns>
        public override V GetItem(K key)
        {
            V retVal = default(V);
            try {
                mThirdPartyDictionary.TryGetValue(key, out retVal);
            } catch (System.ArgumentNullException e) {
                throw new SpcfArgumentNullException(e);
            }
            return retVal;
        }

        /// <summary>
        /// Removes a Key-Value pair from the map.
        /// <semantics>
        /// 	<require>key != null</require>
        /// 	<assure>RetVal == null || !ContainsKey(key)</assure>
        /// </semantics>
        /// </summary>
        /// <param name="key">Key mapping to Value we wish to delete.</param>
        /// <returns>The value associated with the key, or <c>null</c> if
        ///     there was no mapping for the key.</returns>
        public override V Remove(K key)
        {
            V retVal = default(V);
            try {
                // Remove is called only when the key is present, so a missing key returns
                // default(V) and never touches the storage.
                if (mThirdPartyDictionary.TryGetValue(key, out retVal)) {
                    mThirdPartyDictionary.Remove(key);
                }
            } catch (System.NotSupportedException e) {
                throw new SpcfUnsupportedOperationException(e);
            } catch (System.ArgumentNullException e) {
                throw new SpcfArgumentNullException(e);
            }
            return retVal;
        }

        /// <summary>
        /// Indicates the number of key-value mappings contained in this map.
        /// <semantics>
        /// 	<assure>RetVal >= 0 &amp;&amp; RetVal >= KeyList.Size()</assure>
        /// </semantics>
        /// </summary>
        /// <returns>The number of key-value mappings in this map.</returns>
        public override int Size
        {
            get {
                return mThirdPartyDictionary.Count;
            }
        }

        /// <summary>Returns a Collection of the keys in this map. The returned
        /// collection is read-only and can not modify this hashmap.</summary>
        /// <returns>A keyset Collection</returns>
        public override SpcfCollection<K> KeyList 
        {
            get {
                // The key and value wrappers are built on live dictionary views, so they follow
                // later changes to the map.
                return new SpcfCollectionReadOnlyImpl<K>(mThirdPartyDictionary.Keys);
            }
        }

        /// <summary>Returns a Collection of the values in this map. The returned
        /// collection is read-only and can not modify this hashmap.</summary>
        /// <returns>A valueset SpcfCollection</returns>
        public override SpcfCollection<V> ValueList 
        {
            get {
                return new SpcfCollectionReadOnlyImpl<V>(mThirdPartyDictionary.Values); 
            }
        }

        /// <summary>
        /// Java clone implementation.
        /// </summary>
        /// <returns></returns>
        object ICloneable.Clone() {
            return Clone();
        }

        /// <summary>
        /// 
        /// The cloneable dictionary is used as the underlying data structure for the JALRATO Foundation Portability
        /// wrapper over Dictionary, so that we can delegate the clone functionality to the underlying data structure.
        /// 
        /// </summary>
        /// <typeparam name="L"></typeparam>
        /// <typeparam name="W"></typeparam>
        [Serializable]
        internal class SpcfCloneableDictionary<L, W> : Dictionary<L, W>, ICloneable
        {
            /// <summary>
            /// Create a dictionary
            /// </summary>
            internal SpcfCloneableDictionary()
                : base()
            {
            }
            /// <summary>
            /// Create a dictionary
            /// </summary>
            /// <param name="capacity"></param>
            internal SpcfCloneableDictionary(int capacity)
                : base(capacity)
            {
            }

            /// <summary>
            /// Keeping the comparer means a clone finds keys the same way the original does.
            /// </summary>
            internal SpcfCloneableDictionary(IDictionary<L, W> dictionary, IEqualityComparer<L> comparer)
                : base(dictionary, comparer)
            {
            }

            /// <summary>
            /// Deserialization constructor; Dictionary's serialization needs it to rebuild the
            /// instance.
            /// </summary>
            protected SpcfCloneableDictionary(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
                : base(info, context)
            {
            }

            /// <summary>
            /// Returns a shallow copy of this dictionary object (a new instance is created)
            /// </summary>
            /// <returns></returns>
            public object Clone()
            {
                // A new dictionary with the same entries and comparer. Keys and values are shared
                // by reference, not cloned.
                return new SpcfCloneableDictionary<L, W>((IDictionary<L,W>)this,Comparer);
            }
        }

        #endregion
    }
}
