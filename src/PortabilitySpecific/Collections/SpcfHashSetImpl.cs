using System;
using System.Collections;
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections {

    /// <summary>
    /// SpcfHashSet encapsulates a Dictionary object.  The dictionary serves
    /// a set storage structure and provides fast look up times.  Requires the
    /// use of a has function to uniquely identify elements being stored in
    /// the dicationary.
    /// </summary>

    [Serializable]
    public class SpcfHashSetImpl<T> : SpcfHashSet<T>
    {

        #region Protected Classes

        /// <summary>
        /// Comparer for nullable key type.
        /// </summary>
        /// <typeparam name="V"></typeparam>
        [Serializable]
        protected class NullableKeyEqualityComparer<V> : IEqualityComparer<object>
        {
            /// <summary>
            /// Every null element hashes to this fixed value. It only has to be the same for each
            /// null; Equals then tells nulls apart from other elements that share the hash.
            /// </summary>
            protected int sHashConst = 65535;
            bool isValueType = typeof(V).IsValueType;

            public bool Equals(object x, object y)
            {
                // Every key in the set's dictionary is a NullableKey<V>, so these casts hold for
                // keys the set itself stores.
                NullableKey<V> nullableX = (NullableKey<V>)x;
                NullableKey<V> nullableY = (NullableKey<V>)y;
                // Two null elements compare equal here, which lets one null element sit in the
                // set.
                return EqualityComparer<V>.Default.Equals(nullableX.Value, nullableY.Value);
            }

            public int GetHashCode(object obj)
            {
                NullableKey<V> nullableKey = (NullableKey<V>)obj;
                // The value-type branch throws away its result, so the method always continues to
                // the null check and the final GetHashCode below.
                if (isValueType)
                    nullableKey.Value.GetHashCode();
                if (nullableKey.Value == null)
                    return sHashConst;
                return nullableKey.Value.GetHashCode();
            }
        }

        /// <summary>
        /// Key that is strictly nullable.
        /// Dictionary in .NET does not allow null value as Key.
        /// Therefore, we wrap every Key object around a NullableKey object, and then further
        /// delegate the underlying Dictionary Key with the NullableKey object.
        /// </summary>
        /// <typeparam name="U"></typeparam>
        [Serializable]
        protected class NullableKey<U>
        {
            private U u;

            public NullableKey(U u){
                this.u = u;
            }
            public U Value
            {
                get
                {
                    return u;
                }
            }
        }

        /// <summary>
        /// Enumerator over the nullable key.
        /// </summary>
        /// <typeparam name="U"></typeparam>
        protected class NullableKeyEnumerator<U> : IEnumerator<U>
        {
            /// <summary>
            /// This walks the set's dictionary pairs and hands out only the unwrapped element of
            /// each key.
            /// </summary>
            IEnumerator<KeyValuePair<object, object>> it;

            protected internal NullableKeyEnumerator(IEnumerator<KeyValuePair<object, object>> it) {
                this.it = it;
            }

            /// <summary>
            /// With no key at hand (the set changed after the last element was read) the change is
            /// reported as the dictionary's own enumerator does, with InvalidOperationException.
            /// </summary>
            public U Current
            {
                get
                {
                    NullableKey<U> key = (NullableKey<U>)it.Current.Key;
                    if (key == null)
                        throw new InvalidOperationException("The set was modified after the enumerator was created.");
                    return key.Value;
                }
            }

            public void Dispose()
            {
                it.Dispose();
            }

            object System.Collections.IEnumerator.Current
            {
                get { return Current; }
            }

            public bool MoveNext()
            {
                return it.MoveNext();
            }

            public void Reset()
            {
                it.Reset();
            }
        }

        #endregion

        #region INTERNAL DATA MEMBERS

        /// <summary>
        /// Keys are NullableKey&lt;T&gt; objects and values are always null; only the keys carry
        /// elements.
        /// </summary>
        private Dictionary<object, object> mThirdPartySet;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Create an empty set.
        /// <semantics>
        ///     <assure>Size() == 0</assure>
        ///     <assure>Iterator().HasNext() == false</assure>
        /// </semantics>
        /// </summary>
        public SpcfHashSetImpl()
            : base()
        {
            mThirdPartySet = new Dictionary<object, object>(10, new NullableKeyEqualityComparer<T>());
        }

        /// <summary>
        /// Create an empty set.
        /// </summary>
        /// <param name="typeParam">type param of the set class.</param>
        public SpcfHashSetImpl(SpcfClass typeParam)
            : base()
        {
            mTypeParameters = new SpcfClass[1] { typeParam };
            mThirdPartySet = new Dictionary<object, object>(10, new NullableKeyEqualityComparer<T>());
        }

        /// <summary>
        /// Create a copy of an existing set.
        /// 
        /// Note: the copy will be a shallow copy.  The elements of the set
        /// will not be replicated, only the pointers are copied.
        /// 
        /// Note: minor performance improvements may be obtained by
        /// subclass implementations of this method.
        /// <semantics>
        ///     <require>c != null</require>
        /// </semantics>
        /// </summary>
        /// <param name="c">The collection used to populate this collection.</param>
        public SpcfHashSetImpl(SpcfCollection<T> c)
            : base()
        {
            SpcfParamValidator.CheckIsNotNull(c,"collection is null");
            // No capacity is given here, so the dictionary grows as AddAll fills it.
            mThirdPartySet = new Dictionary<object, object>(new NullableKeyEqualityComparer<T>());
            AddAll(c);
        }

        /// <summary>
        /// Create an empty set.
        /// <semantics>
        ///     <assure>Size() == 0</assure>
        /// </semantics>
        /// </summary>
        /// <param name="initialCapacity">Initial capacity of set.</param>
        public SpcfHashSetImpl(int initialCapacity)
            : base()
        {
            mThirdPartySet = new Dictionary<object, object>(initialCapacity, new NullableKeyEqualityComparer<T>());
        }
        
        /// <summary>
        /// Create an empty set.
        /// <semantics>
        ///     <assure>Size() == 0</assure>
        /// </semantics>
        /// </summary>
        /// <param name="initialCapacity">Initial capacity of set.</param>
        /// <param name="typeParam">The type param of the set class.</param>
        public SpcfHashSetImpl(int initialCapacity, SpcfClass typeParam)
        {
            try {
                mTypeParameters = new SpcfClass[1] { typeParam };
                // A negative capacity is rethrown as the portable illegal-argument exception. The
                // type parameters have already been stored by then.
                mThirdPartySet = new Dictionary<object, object>(initialCapacity, new NullableKeyEqualityComparer<T>()); // can throw exceptions too
            } catch (ArgumentOutOfRangeException e) {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        /// <summary>
        /// Clone constructor.
        /// </summary>
        /// <param name="hashSet"></param>
        protected SpcfHashSetImpl(Dictionary<object,object> hashSet)
        {
            SpcfParamValidator.CheckIsNotNull(hashSet, "hashSet is null");
            // Every key has to be a NullableKey<T>; the comparer casts keys to that type and would
            // fail on anything else.
            foreach (object key in hashSet.Keys)
            {
                if (key == null || !(key is NullableKey<T>))
                {
                    throw new SpcfIllegalArgumentException("Key is not the expected object of Nullable<T> type.");
                }
            }
            mThirdPartySet = hashSet;
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Add the element to the collection if it is not already in
        /// the collection.
        /// <semantics>
        /// 	<assure>!RetVal || Contains(element)</assure>
        /// 	<assure>Size() - Size()@pre <= 1</assure>
        /// </semantics>
        /// </summary>
        /// <param name="o">Element to be added.</param>
        /// <returns><c>true</c> if the item was added to the list,
        ///     <c>false</c> otherwise.</returns>
        public override bool Add(T o)
        {
            bool retBool = false;
            // Each element is wrapped in a new NullableKey. The comparer looks at the element
            // inside, so two separate wrappers of the same element match.
            NullableKey<T> nullableKey = new NullableKey<T>(o);
            if (!mThirdPartySet.ContainsKey(nullableKey))
            {
                // The stored value is always null, because the set only needs keys.
                mThirdPartySet.Add(nullableKey, null);
                retBool = true;
            }
            return retBool;
        }

        /// <summary>
        /// Adds all of the elements in the specified collection to this
        /// set if they are not already present.
        /// <semantics>
        /// 	<require>c != null</require>
        /// </semantics>
        /// </summary>
        /// <param name="c">Elements to be added.</param>
        /// <returns><c>true</c> if one of the items was added to the list,
        ///     <c>false</c> otherwise.</returns>
        public override bool AddAll(SpcfCollection<T> c)
        {
            SpcfParamValidator.CheckIsNotNull(c,"collection is null");
            bool changed = false;
            try {
                // If the source collection changes while it is being read, that is reported as a
                // concurrent modification. Elements added before the failure stay in the set.
                foreach (T element in c) {
                    if (Add(element)) changed = true;
                }
            } catch (System.InvalidOperationException e) {
                throw new SpcfConcurrentModificationException(e);
            }
            return changed;
        }

        /// <summary>
        /// Shallow copies of the SpcfHashSet.
        /// 
        /// Returns a shallow copy of this instance: the elements themselves
        /// are not cloned. 
        /// </summary>
        /// <returns>A copy of this object.</returns>
        public override SpcfHashSet<T> Clone()
        {
            // Shallow copy that keeps the null-aware comparer; without it, wrapped keys would
            // compare by reference and lookups would fail.
            Dictionary<object, object> hashSet = new Dictionary<object, object>(mThirdPartySet, mThirdPartySet.Comparer);
            return new SpcfHashSetImpl<T>(hashSet);
        }

        /// <summary>
        /// Determine if an item is present in this set.
        /// <semantics>
        /// 	<require>obj != null</require>
        /// </semantics>
        /// </summary>
        /// <param name="obj">Item to find.</param>
        /// <returns>Returns true if the set contains the item,
        ///     false otherwise.</returns>
        public override bool Contains(T obj)
        {
            return (mThirdPartySet.ContainsKey(new NullableKey<T>(obj)));
        }

        /// <summary>
        /// Remove an element from the set if it is present.
        /// <semantics>
        /// 	<require>obj != null</require>
        /// 	<assure>Size() - Size()@pre == 1 || Size() - Size()@pre == 0</assure>
        /// </semantics>
        /// </summary>
        /// <param name="obj">Object to be removed.</param>
        /// <returns>Returns true if the object was removed,
        ///     false otherwise.</returns>
        public override bool Remove(T obj)
        {
            return mThirdPartySet.Remove(new NullableKey<T>(obj));
        }

        /// <summary>
        /// Remove all the elements from the set.
        /// <semantics>
        /// 	<assure>Size() == 0</assure>
        /// </semantics>
        /// </summary>
        public override void Clear()
        {
            mThirdPartySet.Clear();
        }

        /// <summary>
        /// Retrieve the size of the set.
        /// <semantics>
        ///      <assure>RetVal >= 0</assure>
        /// 	<assure>RetVal == 0 &lt;-> !Iterator().HasNext()</assure>
        /// </semantics>
        /// </summary>
        /// <returns>The set's size.</returns>
        public override int Size
        {
            get
            {
                return mThirdPartySet.Count;
            }
        }

        /// <summary>
        /// Retrieves an iterator over the collection.  The default
        /// iteration order of the elements in the collection is not
        /// specified.
        /// <semantics>
        ///     <assure>RetVal != null </assure>
        /// </semantics>
        /// </summary>
        public override ISpcfIterator<T> Iterator
        {
            get
            {
                // The NullableKeyEnumerator strips the wrappers so the caller gets the plain
                // elements.
                return new SpcfIteratorImpl<T>(new NullableKeyEnumerator<T>(mThirdPartySet.GetEnumerator()));
            }
        }

        #endregion

        #region PUBLIC

        /// <summary>
        /// .NET-specific wrapper.
        /// </summary>
        /// <returns></returns>
        public IEnumerator<T> GetEnumerator()
        {
            // Returns the portable iterator as a .NET enumerator, so the set works with foreach.
            return Iterator;
        }

        /// <summary>
        /// ToArray overloading.
        /// </summary>
        /// <returns></returns>
        public override System.Object[] ToArray()
        {
            return SpcfToArrayImpl.ToArray<T>(this);
        }

        /// <summary>Copies all of the elements in this collection to a new array
        /// of the specified (runtime) type.</summary>
        /// <returns>An Object array containing all of the elements in this
        /// collection.</returns>
        public override E[] ToArray<E>(E[] a)
        {
            return SpcfToArrayImpl.ToArray<E, T>(a, this);
        }

        #endregion
    }
}
