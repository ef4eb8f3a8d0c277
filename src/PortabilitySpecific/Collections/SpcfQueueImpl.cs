using System;
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;


namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    /// <summary>
    /// SpcfQueueImpl is an internal data structure used to delegate all the functionalities
    /// to the underlying data structure from the 3rd party library (Queue in .NET).
    /// </summary>
    /// <typeparam name="T"></typeparam>
    [Serializable]
    internal class SpcfQueueImpl<T> : SpcfQueue<T>
    {

        #region INTERNAL DATA MEMBERS

        /// <summary>
        /// A standard FIFO queue that accepts duplicates and null elements.
        /// </summary>
        protected Queue<T> mThirdPartyQueue;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Create a queue with empty constructor.
        /// </summary>  
        public SpcfQueueImpl()
        {
            mThirdPartyQueue = new Queue<T>();
        }

        /// <summary>
        /// Create an empty queue with type parameter.
        /// </summary>
        /// <param name="typeParam">type param of the queue class.</param>
        public SpcfQueueImpl(SpcfClass typeParam) : base()
        {
            mTypeParameters = new SpcfClass[1] { typeParam };
            mThirdPartyQueue = new Queue<T>();
        }

        #endregion

        #region PUBLIC METHODS

        /// <summary>
        /// Queues the specified data at the end of the queue.
        /// </summary>
        /// <param name="o"></param>
        /// <returns></returns>
        public override bool Enqueue(T o)
        {

            // If the insert succeeded return true, otherwise false
            try
            {
                // Any exception from Enqueue becomes a false return, so a failed insert is
                // reported instead of thrown.
                mThirdPartyQueue.Enqueue(o);
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Dequeues the data at the front of the queue and removes it from
        /// the list.
        /// </summary>
        /// <returns></returns>
        public override T Dequeue() {
            // An empty queue makes Dequeue throw InvalidOperationException, which is not turned
            // into a portable exception here.
            return mThirdPartyQueue.Dequeue();
        }

        /// <summary>
        /// Returns the data at the front of the queue without
        /// removing it from the handler.
        /// </summary>
        /// <returns></returns>
        public override T Peek() {
            // An empty queue makes Peek throw InvalidOperationException, the same as Dequeue.
            return mThirdPartyQueue.Peek();
        }

        /// <summary>
        /// Determine if an object is in the collection.
        /// </summary>
        /// <param name="obj">Object to find.</param>
        /// <returns>True if the object is in the collection.</returns>
        public override bool Contains(T obj)
        {
            return mThirdPartyQueue.Contains(obj);
        }

        /// <summary>
        /// Removes a particular element from the queue.
        /// 
        /// Note: May not return a SpcfNoSuchElementException way
        /// expected based on the documentation in Java's Collections class
        /// even though it is part of the contract. Returns false instead,
        /// since the collections class does not support it.
        /// </summary>
        /// <param name="obj">Item to be removed.</param>
        /// <returns>Returns true if the item was removed, false otherwise.</returns>
        public override bool Remove(T obj)
        {
            bool b = false;

            // The count is taken before the rotation starts; the loop moves every element exactly
            // once, so the queue keeps its order.
            int size = mThirdPartyQueue.Count;
            if (Contains(obj))
            {
                for (int i = 0; i < size; i++)
                {
                    T to = mThirdPartyQueue.Dequeue();
                    // Only the first match is dropped. Later equal elements have b already true
                    // and go back into the queue.
                    if (!EqualityComparer<T>.Default.Equals(to, obj) || b)
                    {
                        mThirdPartyQueue.Enqueue(to);
                    }
                    else
                    {
                        b = true;
                    }
                }
            }
            return b;
        }

        /// <summary>
        /// Copies all of the elements in this queue to a new array
        /// of the most abstract supportable type.
        /// </summary>
        /// <returns></returns>
        public override System.Object[] ToArray()
        {
            return SpcfArraysUtilImpl.CopyToObjectArray<T>(mThirdPartyQueue.ToArray());
        }

        /// <summary>Copies all of the elements in this collection to a new array
        /// of the specified (runtime) type.</summary>
        /// <returns>An Object array containing all of the elements in this
        /// collection.</returns>
        public override E[] ToArray<E>(E[] a)
        {
            return SpcfToArrayImpl.CopyArray<E, T>(a, mThirdPartyQueue.ToArray());
        }

        #endregion

        #region PROPERTY

        /// <summary>
        /// Returns the number of items in this queue.
        /// </summary>
        /// <value></value>
        public override int Size
        {
            get
            {
                return mThirdPartyQueue.Count;
            }
        }

        /// <summary>
        /// Returns an iterator.
        /// </summary>
        /// <value></value>
        public override ISpcfIterator<T> Iterator
        {
            get
            {
                // Queue<T> enumerates from the front to the back. Changing the queue during
                // iteration shows up as a concurrent modification from the iterator.
                return new SpcfIteratorImpl<T>(mThirdPartyQueue.GetEnumerator());
            }
        }
        #endregion

        /// <summary>
        /// Get the hash code.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The base hash is built from the items in order, so queues that are Equal hash alike.
            return base.GetHashCode();
        }

        /// <summary>
        /// .NET native type conversion.
        /// </summary>
        /// <returns></returns>
        public Queue<T> ToSpecific()
        {
            return mThirdPartyQueue;
        }
    }
}
