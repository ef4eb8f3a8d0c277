using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
	/// <summary>
	/// <para>
	/// The default specific implementation of an JALRATO Portable TreeSet.  Uses a red-black tree
	/// internally.
	/// 
	/// </para>
	/// </summary>
	/// @param <T> The type of TreeSet
	/// </param>
	/// <seealso cref="SpcfTreeSetImpl<T>"/>
    [Serializable]
    public class SpcfTreeSetImpl<T> : SpcfTreeSet<T>, ICloneable
    {

        /// <summary>
        /// The TreeSet Object backing all calls to this class.  This is a delegation approach that
        /// allows for full design flexibility in wrapping the behaviors of pre-existing implementations
        /// for alternate runtime environments.
        /// </summary>
        protected RBTree<T, object> mThirdPartyTreeSet;

        /// <summary>
        /// Constructor
        /// </summary>
        public SpcfTreeSetImpl(ISpcfComparator<T> c)
        {
            // Order comes from the given comparator; elements are stored as tree keys with object
            // as the unused value type.
            mThirdPartyTreeSet = new RBTree<T, object>(c);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public SpcfTreeSetImpl()
        {
            mThirdPartyTreeSet = new RBTree<T, object>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="typeParam">
        /// The Type parameter class. </param>
        public SpcfTreeSetImpl(SpcfClass typeParam)
        {
            this.mTypeParameters = new SpcfClass[] { typeParam };
            this.mThirdPartyTreeSet = new RBTree<T, object>();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        private SpcfTreeSetImpl(RBTree<T, object> rbTree)
        {
            // Private so that only Clone can wrap an existing tree by reference.
            SpcfParamValidator.CheckIsNotNull(rbTree, "rbTree");
            this.mThirdPartyTreeSet = rbTree;
        }

        /// <summary>
        /// Getter for Specific Implementation
        /// </summary>
        /// <returns> Specific TreeSet
        /// </returns>
        public RBTree<T, object> ToSpecific()
        {
            return mThirdPartyTreeSet;
        }

        /// <seealso cref="SpcfTreeSet#add(java.lang.Object)" </seealso>
        /// <exception cref="NullPointerException">
        ///             if the corresponding specific implementation throws
        ///             NullPointerException. </exception>
        /// <exception cref="SpcfClassCastException">
        ///             if the corresponding specific implementation throws
        ///             SpcfClassCastException. </exception>
        /// <exception cref="SpcfIllegalArgumentException">
        ///             if the corresponding specific implementation throws
        ///             IllegalArgumentException. </exception>
        public override bool Add(T obj)
        {
            bool result = false;
            // A null non-value-type element is rejected before the tree is used.
            if (!(obj is ValueType))
            {
                SpcfParamValidator.CheckIsNotNull(obj, "obj");
            }
            try
            {
                // Checking Contains first makes adding a duplicate a no-op that returns false
                // instead of letting the tree's Add throw.
                if (!mThirdPartyTreeSet.Contains(obj))
                {
                    mThirdPartyTreeSet.Add(obj);
                    result = true;
                }
            }
            catch (SpcfClassCastException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (System.ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            return result;
        }

        /// <seealso cref="SpcfTreeSet#addAll(SpcfCollection<? extends T>)" </seealso>
        /// <exception cref="SpcfUnsupportedOperationException">
        ///             If the corresponding specific implementation does not
        ///             support this operation. </exception>
        /// <exception cref="SpcfNullPointerException">
        ///             If the corresponding specific implementation throws
        ///             NullPointerException. </exception>
        public override bool AddAll(SpcfCollection<T> collection)
        {
            bool result = false;
            SpcfParamValidator.CheckIsNotNull(collection, "collection");
            try
            {
                // Additions go into a clone that replaces this set's tree only when all of them
                // succeed, so a failure partway leaves this set unchanged.
                SpcfTreeSetImpl<T> tempSet = (SpcfTreeSetImpl<T>)Clone();
                ISpcfIterator<T> colIt = collection.Iterator;
                SpcfParamValidator.CheckIsNotNull(colIt, "colIt");
                while (colIt.HasNext())
                {
                    // Result is true if at least one element was new; duplicates already present,
                    // and repeats within the collection, do not count.
                    if (tempSet.Add(colIt.Next()))
                    {
                        result = true;
                    }
                }
                // Adopts the clone's tree; the temporary wrapper is then discarded.
                mThirdPartyTreeSet = tempSet.ToSpecific();
            }
            catch (System.NotSupportedException e)
            {
                throw new SpcfUnsupportedOperationException(e);
            }
            catch (System.NullReferenceException e)
            {
                throw new SpcfNullPointerException(e);
            }
            return result;
        }

        /// <seealso cref="SpcfTreeSet#clear()" </seealso>
        /// <exception cref="SpcfUnsupportedOperationException">
        ///             If the corresponding specific implementation does not
        ///             support this operation. </exception>
        public override void Clear()
        {
            try
            {
                mThirdPartyTreeSet.Clear();
            }
            catch (System.NotSupportedException e)
            {
                throw new SpcfUnsupportedOperationException(e);
            }
        }

        /// <seealso cref="SpcfTreeSet#remove(java.lang.Object)" </seealso>
        /// <exception cref="SpcfNullPointerException">
        ///             if the corresponding specific implementation throws
        ///             NullPointerException.
        /// </exception>
        /// <exception cref="SpcfIllegalArgumentException">
        ///             if the corresponding specific implementation throws
        ///             IllegalArgumentException. </exception>
        /// <exception cref="SpcfUnsupportedOperationException">
        ///             if the corresponding specific implementation does not
        ///             support this operation. </exception>
        /// <exception cref="SpcfClassCastException">
        ///             if the corresponding specific implementation throws
        ///             SpcfClassCastException. </exception>
        public override bool Remove(T obj)
        {
            if (!(obj is ValueType))
            {
                SpcfParamValidator.CheckIsNotNull(obj, "obj");
            }
            try
            {
                // Checking membership first makes removing an absent element return false without
                // calling the tree's Remove.
                bool result = mThirdPartyTreeSet.Contains(obj);
                if (result)
                    mThirdPartyTreeSet.Remove(obj);

                return result;
            }
            catch (System.NotSupportedException e)
            {
                throw new SpcfUnsupportedOperationException(e);
            }
            catch (System.ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (SpcfClassCastException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        /// <seealso cref="SpcfTreeSet#size()" </seealso>
        public override int Size
        {
            get
            {
                return mThirdPartyTreeSet.Count;
            }
        }

        /// <seealso cref="SpcfTreeSet#iterator()" </seealso>
        public override ISpcfIterator<T> Iterator
        {
            get
            {
                // Iterates in tree order as given by the comparator.
                return new SpcfIteratorImpl<T>(mThirdPartyTreeSet.GetEnumerator());
            }
        }

        /// <seealso cref="java.lang.Cloneable#clone()" </seealso>
        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <seealso cref="SpcfTreeSet#clone()" </seealso>
        public override SpcfTreeSet<T> Clone()
        {
            // The clone gets its own tree through RBTree.Clone and loses any type parameters held
            // by this instance.
            RBTree<T, object> treeClone = (RBTree<T, object>)mThirdPartyTreeSet.Clone();
            return new SpcfTreeSetImpl<T>(treeClone);
        }

        /// <seealso cref="SpcfTreeSet#contains(T)" </seealso>
        /// <exception cref="SpcfClassCastException">
        ///             if the corresponding specific implementation throws that
        ///             this is thrown. </exception>
        /// <exception cref="SpcfIllegalArgumentException">
        ///             if the corresponding specific implementation throws that
        ///             this is thrown. </exception>
        public override bool Contains(T obj)
        {
            try
            {
                if (!(obj is ValueType))
                {
                    SpcfParamValidator.CheckIsNotNull(obj, "obj");
                }
                return mThirdPartyTreeSet.Contains(obj);
            }
            catch (System.ArgumentException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (SpcfClassCastException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
        }

        /// <seealso cref="SpcfTreeSet#toArray()" </seealso>
        public override object[] ToArray()
        {
            // Uses the generic overload, so the array is in iteration order, sorted by the
            // comparator.
            return SpcfToArrayImpl.ToArray(this);
        }

        /// <seealso cref="SpcfTreeSet#toArray(E[])" </seealso>
        /// <exception cref="SpcfIllegalArgumentException">
        ///             If the given array is too small.
        /// </exception>
        /// <exception cref="SpcfClassCastException">
        ///             If the corresponding specific implementation throws an
        ///             ArrayStoreException. </exception>
        public override E[] ToArray<E>(E[] a)
        {
            return SpcfToArrayImpl.ToArray<E, T>(a, this);
        }

        /// <seealso cref="SpcfTreeSet#first()" </seealso>
        public override T First()
        {
            // Result for an empty set depends on RBTree.Min; no emptiness check is made here.
            return (T)mThirdPartyTreeSet.Min;
        }

        /// <seealso cref="SpcfTreeSet#last()" </seealso>
        public override T Last()
        {
            return (T)mThirdPartyTreeSet.Max;
        }

        /// <seealso cref="SpcfTreeSet#comparator()" </seealso>
        public override ISpcfComparator<T> Comparator()
        {
            try
            {
                // Any failure to get or cast the comparator returns null, the same as when there
                // is no comparator at all.
                return (ISpcfComparator<T>)mThirdPartyTreeSet.Comparator;
            }
            catch (System.Exception)
            {
                //If the third party library does not have a comparator, we need not throw that exception
                return null;
            }
        }
    }
}
