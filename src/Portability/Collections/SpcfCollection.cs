using System;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    /// <summary>
    /// <p>The root interface in the Portability collection hierarchy.
    /// A SpcfCollection represents a group of objects, known as its _elements_.
    /// Some SpcfCollections allow multiple elements with the same value while
    /// other do not.
    /// </summary>
    [Serializable]
    public abstract class SpcfCollection<T> : SpcfCollectionIterable<T>, ISpcfParameterizedType
    {
        private const long serialVersionUID = 6250160947165134016L;
        /// <summary>
        /// Parameterized type(s) for this collection.
        /// </summary>
        protected SpcfClass[] mTypeParameters;

        /// <summary>
        /// Add the given element to this Collection.
        /// Note that since collections don't allow duplicate values in PORTABLE collection hierarchy  it is possible that
        /// your item will not be added to the collection.
        /// </summary>
        /// <param name="obj">the element to add</param>
        /// <returns>true if the collection changed as a result of this call.</returns>
        public abstract bool Add(T obj);

        /// <summary>
        /// Add the elements in the given array to this Collection.
        /// Note that since collections don't allow duplicate values in PORTABLE collection hierarchy  it is possible that
        /// your item will not be added to the collection.
        /// </summary>
        /// <param name="array">array of elements to add</param>
        /// <returns>true if the collection changed as a result of this call.</returns>
        public virtual bool AddArray(T[] array)
        {
            // A null array is rejected up front; an empty array adds nothing and returns false.
            SpcfParamValidator.CheckIsNotNull(array, "Array Argument");
            bool retVal = false;
            // Elements are added one by one, so an element Add rejects, such as a duplicate,
            // leaves the rest unaffected.
            for (int i = 0; i < array.Length; i++)
            {
                // The result is true if at least one Add changed the collection, not only when all
                // did.
                if (Add(array[i]))
                    retVal = true;
            }
            return retVal;
        }

        /// <summary>
        /// Add the given ISpcfCollection of objects to this ISpcfCollection.
        /// Note that since collections don't allow duplicate values in PORTABLE collection hierarchy  it is possible that
        /// your item will not be added to the collection.
        /// </summary>
        /// <param name="collection">ISpcfCollection of elements to add</param>
        /// <returns>true if the ISpcfCollection changed as a result of this call.</returns>
        public abstract bool AddAll(SpcfCollection<T> collection);

        /// <summary>
        /// Remove all elements from this Collection.
        /// Upon return Size() will be 0.
        /// </summary>
        public abstract void Clear();

        /// <summary>
        /// Check this Collection for the existence of an element with the given value.
        /// </summary>
        /// <param name="obj">obj the value to check for in the Collection</param>
        /// <returns>true if an element matching the given value was found</returns>
        public abstract bool Contains(T obj);

        /// <summary>
        /// Check this Collection to see if it contains _all_ the elements in the given receiver Collection..
        /// </summary>
        /// <param name="c">c the other SpcfCollection</param>
        /// <returns>true if this Collection contains all the elements of c </returns>
        public virtual bool ContainsAll(SpcfCollection<T> c)
        {
            // A null argument yields false instead of throwing.
            if (c == null)
                return false;
            // Every collection contains all elements of an empty one, so this returns true even
            // when this collection is empty.
            if (c.Size == 0)
                return true;
            ISpcfIterator<T> oi = c.Iterator;
            while (oi.HasNext())
            {
                T o = default(T);
                // An element that cannot be fetched counts as not contained, so the whole check
                // returns false.
                try
                {
                    o = oi.Next();
                }
                catch (System.Exception)
                {
                    return false;
                }
                // The first missing element stops the scan; the remaining elements are not
                // examined.
                if (!Contains(o))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Check this Collection to see if it is empty.
        /// An empty Collection has size equal to 0
        /// </summary>
        /// <returns>true if the Collection is empty</returns>
        public virtual bool IsEmpty()
        {
            return Size == 0;
        }

        /// <summary>
        /// Perform the 'Removal' of all the elements in the given receiver Collection.
        /// 
        /// Removes all elements from this Collection that are common between the two Collections,
        /// with the exception that elements with multiple duplicates in the remover collection will
        /// have all duplicates removed from this Collection. see javadocš java.util.ISpcfCollectionišš.removeAll .
        /// 
        /// In other words...
        /// Given:
        /// remover = (a, b, b)
        /// then:
        /// col.removeAll(remover)
        /// would remove _all_ instances of 'b' from col.
        /// </summary>
        /// <param name="c"> the Collection of objects to remove</param>
        /// <returns>true if this Collection changed as a result of this call.</returns>
        public virtual bool RemoveAll(SpcfCollection<T> c)
        {
            // A null or empty remover leaves this collection unchanged and returns false.
            if (c == null || c.Size == 0)
                return false;
            bool retVal = false;
            ISpcfIterator<T> oi = c.Iterator;
            // Each element of c is checked against this collection, so a value repeated in c, such
            // as b in (a, b, b), is removed on each pass while still present.
            while (oi.HasNext())
            {
                // A failure on one element is swallowed and the loop continues with the next one.
                try
                {
                    T o = oi.Next();
                    while (Contains(o))
                    {
                        // Remove deletes a single occurrence, so it is repeated until no copy
                        // of the value remains in this collection.
                        Remove(o);
                        retVal = true;
                    }
                }
                catch (System.Exception)
                {
                }
            }
            return retVal;
        }

        /// <summary>
        /// Remove all elements from this Collection which do _not_ exist in the given receiver Collection.
        /// </summary>
        /// <param name="c">the Collection containing the retainable elements</param>
        /// <returns>true if this Collection changed as a result of this call.</returns>
        public virtual bool RetainAll(SpcfCollection<T> c)
        {
            // A null argument means nothing is retained or removed; the method returns false
            // without change.
            if (c == null)
                return false;
            bool retVal = false;
            // Elements to drop are gathered first, because removing while this collection's own
            // iterator is live would disturb the iteration.
            SpcfCollection<T> removers = SpcfFactory.Instance.CreateArrayList<T>();
            ISpcfIterator<T> oi = Iterator;
            while (oi.HasNext())
            {
                T o = oi.Next();
                // Membership is tested in c, so the elements kept are exactly those c reports it
                // contains.
                if (!c.Contains(o))
                {
                    removers.Add(o);
                    retVal = true;
                }
            }
            // RemoveAll with the gathered list does the actual deletion; an empty list returns
            // early with no change.
            RemoveAll(removers);
            // The result reflects whether any element was gathered for removal, not what RemoveAll
            // reported.
            return retVal;
        }

        /// <summary>
        /// Remove the indicated element from this Collection.
        /// </summary>
        /// <param name="obj">obj the element to remove</param>
        /// <returns>true if this Collection changed as a result of this call.</returns>
        public abstract bool Remove(T obj);

        /// <summary>
        /// Get the current size of this Collection.
        /// </summary>
        /// <returns>the size of this Collection</returns>
        public abstract int Size { get; }

        /// <summary>
        /// Return an array containing all elements of this Collection.
        /// There are no guarantees about the order of the elements in the tarray.
        /// 
        /// Uses: see javadocš java.util.ISpcfCollectionišš.toArray().
        /// </summary>
        /// <returns>A new array containing all elements in this Collection, each item within the array is an individual Object type (as opposed to an array of specific types.)</returns>
        public abstract object[] ToArray();

        /// <summary>
        /// Create an array containing all elements of this Collection, where the object
        /// type of the resulting array is determined by the type parameter supplied.
        /// If the len of the argument array is smaller than this Collection's size, a new array
        /// is allocated.
        /// If it's len is larger than the size of this Collection, excess space in the array is occupied with trailing null values.
        /// There are no guarantees about the order of elements in the returned array.
        /// 
        /// If elements of the ISpcfCollection are of a type which merits further ISpcfCollections, just specify that type
        /// parameter, e.g.
        /// <com.Foundations.Portability.Test.Unit.TestSpcfCollection>
        /// SpcfCollection alists = new ArrayList();
        /// SpcfCollection ll1 = new ArrayList();
        /// SpcfCollection ll2 = new ArrayList();
        /// alists.Add(ll1);
        /// alists.Add(ll2);
        /// ISpcfCollection[] array;
        /// array = (ISpcfCollection[])alists.ToArray(new ISpcfCollection[0]);
        /// return array;
        /// </com.Foundations.Portability.Test.Unit.TestSpcfCollection>
        /// 
        /// </summary>
        /// <param name="a">an array to convert to a ISpcfCollection</param>
        /// <returns>the resulting ISpcfCollection</returns>
        public abstract E[] ToArray<E>(E[] a);

        /// <summary>
        /// Holds the type parameters for this collection; the getter is null until a value is
        /// assigned.
        /// </summary>
        public virtual SpcfClass[] TypeParams
        {
            get
            {
                return mTypeParameters;
            }
            set
            {
                mTypeParameters = value;
            }
        }
    }

}
