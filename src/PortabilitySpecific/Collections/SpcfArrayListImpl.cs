namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;
    using Intuit.Jalrato.Foundations.Portability;
    using Intuit.Jalrato.Foundations.Portability.Collections;
    using Intuit.Jalrato.Foundations.Portability.Reflect;


    /// <summary>
    /// SpcfArrayListImpl provides an ArrayList portable implementation that comes as close as possible to the .NET
    /// ArrayList.
    /// </summary>
    [Serializable()]
    public class SpcfArrayListImpl<T> : SpcfArrayList<T>
    {

        /// <summary>
        /// Backing list. The constructors that take a capacity create SpcfInternalListImpl, but the
        /// IList&lt;T&gt; constructor wraps any list. Such a list may reject changes, which is why
        /// mutators map NotSupportedException.
        /// </summary>
        protected IList<T> mThirdPartyList;

        /// <summary>
        /// List&lt;S&gt; with a Clone method, which Clone finds by reflection. It also routes the
        /// parameterless Sort and BinarySearch through SpcfNullCheckComparatorDecorator.
        /// </summary>
        [Serializable()]
        private class SpcfInternalListImpl<S> : List<S>, ICloneable
        {
            /// <summary>
            /// Throws only when the list holds exactly one element and that element is null. Value
            /// types are skipped because they cannot be null. Only BinarySearch calls this; Sort
            /// relies on the comparer alone.
            /// </summary>
            private void CheckAndThrowForOneItemNullCompare()
            {
                if (this.Count == 1)
                {
                    //what type is param S object?
                    if (!typeof(S).IsValueType)
                    {
                        //we are dealing with reference or pointer type.
                        if (this[0] == null)
                        {
                            throw new SpcfUnsupportedOperationException("Null compare is not supported in portable sort/searching collection methods.");
                        }
                    }
                }
            }

            internal SpcfInternalListImpl() : base() { }
            internal SpcfInternalListImpl(int initialCapacity) : base(initialCapacity) { }
            internal SpcfInternalListImpl(IEnumerable<S> e) : base(e) { }


            #region BinarySearch & Sort
            /// <summary>
            /// These hide rather than override the List&lt;S&gt; methods, so they run only when
            /// called through a reference typed as SpcfInternalListImpl&lt;S&gt;.
            /// </summary>
            public new int BinarySearch(S item)
            {
                CheckAndThrowForOneItemNullCompare();
                return BinarySearch(item, new SpcfNullCheckComparatorDecorator<S>());
            }

            public new void Sort()
            {
                Sort(new SpcfNullCheckComparatorDecorator<S>());
            }
            #endregion

            public object Clone()
            {
                // Shallow copy: a new list holding the same element references.
                return new SpcfInternalListImpl<S>(this);
            }
        }

        /// <summary>
        /// Creates SpcfArrayListImpl with the specified capacity
        /// </summary>
        /// <param name="initialCapacity"> 
        /// The initial capacity of the list. Must be >= zero
        /// </param>
        /// <exception cref="SpcfIllegalArgumentException">
        /// SpcfIllegalArgumentException is thrown when illegal capacity(= negative number) is specified. 
        /// </exception>
        public SpcfArrayListImpl(int initialCapacity)
        {
            try
            {
                // List<T> throws ArgumentOutOfRangeException for a negative capacity; it is
                // rethrown as the layer's own exception.
                this.mThirdPartyList = new SpcfInternalListImpl<T>(initialCapacity);
            }
            catch (ArgumentOutOfRangeException aorex)
            {
                throw new SpcfIllegalArgumentException(aorex);
            }
        }

        /// <summary>
        /// Creates SpcfArrayListImpl with the specified capacity and specified type parameter
        /// </summary>
        /// <param name="initialCapacity"> 
        /// The initial capacity of the list. Must be >= zero
        /// </param>
        /// <param name="typeParam">
        /// the type parameter to be passed to this SpcfArrayListImpl instance 
        /// </param>
        /// <exception cref="SpcfIllegalArgumentException">
        /// SpcfIllegalArgumentException is thrown when illegal capacity(= negative number) is specified. 
        /// </exception>		
        public SpcfArrayListImpl(int initialCapacity, SpcfClass typeParam)
        {
            try
            {
                this.mTypeParameters = new SpcfClass[] { typeParam };
                // A negative capacity surfaces as SpcfIllegalArgumentException, as in the
                // one-argument constructor.
                this.mThirdPartyList = new SpcfInternalListImpl<T>(initialCapacity);

            }
            catch (ArgumentOutOfRangeException aorex)
            {
                throw new SpcfIllegalArgumentException(aorex);
            }
        }


        /// <summary>
        /// Creates an empty SpcfArrayListImpl
        /// </summary>
        public SpcfArrayListImpl()
        {
            // Starts with room for 10 elements before the first growth.
            this.mThirdPartyList = new SpcfInternalListImpl<T>(10);
        }

        /// <summary>
        /// Creates SpcfArrayListImpl having specified type parameter
        /// </summary>
        /// <param name="typeParam">
        /// the type parameter to be passed to this SpcfArrayListImpl instance 
        /// </param>
        public SpcfArrayListImpl(SpcfClass typeParam)
        {
            this.mTypeParameters = new SpcfClass[] { typeParam };
            this.mThirdPartyList = new SpcfInternalListImpl<T>(10);
        }

        /// <summary>
        /// SpcfArrayListImpl constructor overload to wrap generic List<T> class.
        /// </summary>
        public SpcfArrayListImpl(IList<T> thirdPartyList)
        {
            // Null is rejected. The given list is wrapped, not copied, so changes made through
            // either reference are seen by both, until AddAll swaps in a clone.
            SpcfParamValidator.CheckIsNotNull(thirdPartyList, "thirdPartyList");
            this.mThirdPartyList = thirdPartyList;
        }


        #region SpcfMapImpl
        /// <summary>
        /// Returns the live backing list, not a copy.
        /// </summary>
        public IList<T> ToSpecific()
        {
            return this.mThirdPartyList;
        }

        public IList<T> Specific
        {
            get
            {
                return this.mThirdPartyList;
            }
        }
        #endregion



        #region SpcfList

        /// <summary>
        /// Inserts the specified object into the List at the specified index.
        /// </summary>
        /// <param name="index">The index at which the object is inserted.</param>
        /// <param name="obj">The object to insert.</param>
        /// <exception cref="SpcfIndexOutOfBoundsException">
        /// If index is greater than the size of the List or less than 0.
        /// </exception>
        public override void Add(int index, T obj)
        {
            try
            {
                this.mThirdPartyList.Insert(index, obj);
            }
            catch (ArgumentOutOfRangeException aorex)
            {
                throw new SpcfIndexOutOfBoundsException(aorex);
            }
            catch (NotSupportedException nre)
            {
                throw new SpcfUnsupportedOperationException(nre);
            }
        }


        /// <summary>
        /// Inserts the elements in the specified collection into the List.
        /// </summary>
        /// <param name="collection">The collection of elements to insert.</param>
        /// <returns>
        /// True if the List is modified by this operation, this is always the case if the collection contains at least one element.
        /// False if the List is not modified by this operation.
        /// </returns>
        /// <exception cref="SpcfNullPointerException">
        /// If the specified collection is null.
        /// </exception>
        public override bool AddAll(SpcfCollection<T> collection)
        {
            bool modified = false;
            SpcfParamValidator.CheckIsNotNull(collection, "collection");
            try
            {

                // Items go into a clone that is swapped in only after the whole iteration. A
                // failure midway leaves this list unchanged, and a list can add its own elements
                // because the iterator walks the original while the clone grows.
                SpcfArrayListImpl<T> newList = (SpcfArrayListImpl<T>)this.Clone();
                ISpcfIterator<T> listIterator = collection.Iterator;
                SpcfParamValidator.CheckIsNotNull(listIterator, "list iterator");
                while (listIterator.HasNext())
                {
                    if (newList.Add(listIterator.Next()))
                    {
                        modified = true;
                    }
                }

                // After this swap the backing list is the clone's list, no longer any list passed
                // to the IList<T> constructor.
                this.mThirdPartyList = newList.ToSpecific();

            }
            catch (NotSupportedException nse)
            {
                throw new SpcfUnsupportedOperationException(nse);
            }
            catch (NullReferenceException nre)
            {
                throw new SpcfNullPointerException(nre);
            }
            return modified;
        }


        /// <summary>
        /// Creates a copy of the list.
        /// </summary>
        /// <returns> new cloned List </returns>
        public override SpcfArrayList<T> Clone()
        {
            IList<T> cloned;
            try
            {
                // Clone is looked up by reflection, so any backing list with a no-argument Clone
                // works. A list without one ends in SpcfUnsupportedOperationException. A result
                // that is not an IList<T> ends in SpcfClassCastException.
                cloned = (IList<T>)this.mThirdPartyList.GetType().InvokeMember("Clone",
                                                                BindingFlags.InvokeMethod, null,
                                                                this.mThirdPartyList,
                                                                new object[] { });

            }
            catch (MissingMethodException mme)
            {
                throw new SpcfUnsupportedOperationException(mme);
            }
            catch (TargetException tie)
            {
                throw new SpcfUnsupportedOperationException(tie);
            }
            catch (AmbiguousMatchException ame)
            {
                throw new SpcfUnsupportedOperationException(ame);
            }
            catch (InvalidCastException cce)
            {
                throw new SpcfClassCastException(cce);
            }
            return new SpcfArrayListImpl<T>(cloned);
        }

        /// <summary>
        /// Gets the item at the specified index.
        /// </summary>
        /// <param name="index">The index of the item.</param>
        /// <returns>
        /// The object at the specified index.
        /// </returns>
        /// <exception cref="SpcfIndexOutOfBoundsException">
        /// If index is greater than the size of the List or less than 0.
        /// </exception>
        public override T GetItem(int index)
        {
            T toRet = default(T);
            try
            {
                // A bad index makes the IList<T> indexer throw ArgumentOutOfRangeException, which
                // is mapped to SpcfIndexOutOfBoundsException.
                toRet = this.mThirdPartyList[index];
            }
            catch (ArgumentOutOfRangeException aorex)
            {
                throw new SpcfIndexOutOfBoundsException(aorex);
            }
            return toRet;
        }

        /// <summary>
        /// Gets whether the List contains the specified object.
        /// </summary>
        /// <param name="obj">The object to find.</param>
        /// <returns>
        /// True if the List contains the object.
        /// False if the List does not contain the object.
        /// </returns>
        public override bool Contains(T obj)
        {
            return this.mThirdPartyList.Contains(obj);
        }

        /// <summary>
        /// Finds the index of the specified object, and returns the first one found. This method uses
        /// the equality operator to find the specified object.
        /// </summary>
        /// <param name="obj">The object to search for.</param>
        /// <returns>
        /// The index of the object in the List.
        /// </returns>
        public override int IndexOf(T obj)
        {
            return this.mThirdPartyList.IndexOf(obj);
        }

        /// <summary>
        /// Removes an object from the List.
        /// </summary>
        /// <param name="index">the index of the object to remove.</param>
        /// <exception cref="SpcfIndexOutOfBoundsException">
        /// If index is greater than the size of the List or less than 0.
        /// </exception>
        public override void RemoveAt(int index)
        {
            try
            {
                this.mThirdPartyList.RemoveAt(index);
            }
            catch (ArgumentOutOfRangeException aorex)
            {
                throw new SpcfIndexOutOfBoundsException(aorex);
            }
            catch (NotSupportedException nre)
            {
                throw new SpcfUnsupportedOperationException(nre);
            }
        }

        /// <summary>
        /// Sets the item at the specified index.
        /// </summary>
        /// <param name="index">The index of the object to replace.</param>
        /// <param name="obj">The object to put into the list.</param>
        /// <exception cref="SpcfIndexOutOfBoundsException">
        /// If index is greater than the size of the List or less than 0.
        /// </exception>
        public override void SetItem(int index, T obj)
        {
            try
            {
                // Fixed-size or read-only backing lists throw NotSupportedException here, which is
                // mapped to the layer's exception.
                this.mThirdPartyList[index] = obj;
            }
            catch (ArgumentOutOfRangeException aorex)
            {
                throw new SpcfIndexOutOfBoundsException(aorex);
            }
            catch (NotSupportedException nre)
            {
                throw new SpcfUnsupportedOperationException(nre);
            }
        }

        #endregion

        #region ICollection Implementation 
        /// <summary>
        /// Adds an object to the List.
        /// </summary>
        /// <param name="obj">The object to add to the List.</param>
        /// <returns>
        /// True if the List changed due to the add operation.
        /// False if the List is not changed by this add operation.
        /// </returns>
        public override bool Add(T obj)
        {
            bool modified = false;
            try
            {
                // IList<T>.Add returns nothing, so the count is compared. A backing list whose
                // count does not grow reports false.
                int oldSize = this.mThirdPartyList.Count;
                this.mThirdPartyList.Add(obj);
                modified = (this.mThirdPartyList.Count > oldSize);
            }

            catch (NotSupportedException nre)
            {
                throw new SpcfUnsupportedOperationException(nre);
            }
            return modified;
        }

        /// <summary>
        /// Erases the list.
        /// </summary>
        public override void Clear()
        {
            try
            {
                this.mThirdPartyList.Clear();
            }
            catch (NotSupportedException nre)
            {
                throw new SpcfUnsupportedOperationException(nre);
            }
        }

        /// <summary>
        /// Removes an object from the List.
        /// </summary>
        /// <param name="obj">The object to find and remove.</param>
        /// <returns>
        /// True if the list is changed by the operation (the object was found), otherwise false.
        /// </returns>
        public override bool Remove(T obj)
        {
            try
            {
                // Only the first matching element is removed.
                return this.mThirdPartyList.Remove(obj);
            }
            catch (NotSupportedException nre)
            {
                throw new SpcfUnsupportedOperationException(nre);
            }
        }

        /// <summary>
        /// Gets the number of elements in the list.
        /// </summary>
        /// <returns>The number of elements in this collection</returns>
        public override int Size
        {
            get
            {
                return this.mThirdPartyList.Count;
            }
        }


        /// <summary>
        ///	Gets an ISpcfIterator on the elements of this list.
        /// </summary> 
        /// <returns>An ISpcfIterator on the elements of this collection.</returns>
        public override ISpcfIterator<T> Iterator
        {
            get
            {
                // A fresh enumerator over the backing list each time. For List<T>, changing the
                // list during the walk makes the enumerator throw InvalidOperationException.
                return new SpcfIteratorImpl<T>(this.mThirdPartyList.GetEnumerator());
            }
        }

        /// <summary>
        /// Converts to array of generic objects. 
        /// </summary>
        /// <returns>	The list of collection objects as an array of generic objects rather than a collection.
        /// The array does not need to be of the same type as the collection, nor does it need to have the same size.  
        /// </returns>
        public override object[] ToArray()
        {
            // Any List<T>, including SpcfInternalListImpl, is copied through List.ToArray. Other
            // backing lists go through the generic helper.
            if (this.mThirdPartyList is List<T>)
            {
                List<T> specList = (List<T>)this.mThirdPartyList;
                T[] specArray = specList.ToArray();
                return SpcfArraysUtilImpl.CopyToObjectArray<T>(specArray);
            }
            else
            {
                return SpcfToArrayImpl.ToArray<T>(this);
            }
        }

        /// <summary>
        /// Converts to typed array. 
        /// </summary>
        /// <typeparam name="E"> generic type for array returned. </typeparam>
        /// <param name="a"> array of typeparam E that is a type parameter of array.  </param>
        /// <returns>
        /// An array has the elements of collection in correct order and fill out all the space in array with the type it
        /// specifies. 
        /// If the collection holds more elements than the specified array, this array will allocate and return a new one which holds that type component. 
        /// </returns>
        /// <exception cref="SpcfIndexOutOfBoundsException"> if the array size is too small. </exception>
        /// <exception cref="SpcfArrayStoreException"> if the element types cannot be converted.  </exception>
        /// <exception cref="SpcfNullPointerException"> if array is null. </exception>
        public override E[] ToArray<E>(E[] a)
        {

            // Same split as ToArray(): a List<T> is copied directly, and other lists go through
            // the helper that walks this collection.
            if (this.mThirdPartyList is List<T>)
            {
                List<T> specList = (List<T>)this.mThirdPartyList;
                return SpcfToArrayImpl.CopyArray(a, specList.ToArray());
            }
            else
            {
                return SpcfToArrayImpl.ToArray<E, T>(a, this);
            }
        }

        #endregion



    }
} 
