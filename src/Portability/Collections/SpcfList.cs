using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    /// <summary>
    /// An SpcfCollection of ordered sequences, which allows duplicate values.
    /// </summary>
    [Serializable]
    public abstract class SpcfList<T> : SpcfCollection<T>, ISpcfList
    {
        private const long serialVersionUID = -6398350187140122489L;
        /// <summary>
        /// Multiplier for the rolling hash in GetHashCode, so element order affects the result.
        /// </summary>
        private const int HashConst = 31;

        /// <summary>
        /// Get the current size of this List.
        /// </summary>
        public abstract override int Size { get; }

        /// <summary>
        /// Add an element into this ISpcfList at the nominated position,
        /// and move subsequent elements back to make room for it.
        /// For arrayList implementations, the space occupied by the given
        /// index increases with subsequent increments of the index.
        /// </summary>
        /// <param name="index">the index to add the element at</param>
        /// <param name="obj">the element to add</param>
        public abstract void Add(int index, T obj);

        /// <summary>
        /// Add the given ISpcfCollection at the indicated positon within this ISpcfList,
        /// and move subsequent elements back to make room for it.
        /// For arrayList implementations, the space occupied by the given
        /// index increases with subsequent increments of the index.
        /// </summary>
        /// <param name="index">the index in this ISpcfList under which to add the first element from the given Collection</param>
        /// <param name="collection">the ISpcfCollection of elements to add</param>
        public virtual void AddRange(int index, SpcfCollection<T> collection)
        {
            // A null collection is rejected; an empty one inserts nothing.
            SpcfParamValidator.CheckIsNotNull(collection, "Collection Parameter");
            // The cursor advances after each insert, so the elements keep their order: inserting
            // (x, y) at 1 into (a, b) gives (a, x, y, b).
            int cursor = index;
            ISpcfIterator<T> collectionIterator = collection.Iterator;
            while (collectionIterator.HasNext())
            {
                Add(cursor, collectionIterator.Next());
                cursor++;
            }
        }

        /// <summary>
        /// Get the element at the indicated index.
        /// </summary>
        /// <param name="index">the index of the element to fetch</param>
        /// <returns>the element</returns>
        public abstract T GetItem(int index);

        /// <summary>
        /// Lets callers holding only the non-generic ISpcfList read elements, as Equals does for
        /// the other list.
        /// </summary>
        public virtual object GetItemAsObject(int index) { return GetItem(index); }
        /// <summary>
        /// Return the index of the indicated element.
        /// This comparison uses _equals_ comparison (not identity comparison)
        /// to find a match in this ISpcfList.
        /// </summary>
        /// <param name="obj">the element to look for</param>
        /// <returns>the index of the element, or _-1_ if not found</returns>
        public abstract int IndexOf(T obj);

        /// <summary>
        /// Remove the element at the indicated index.
        /// </summary>
        /// <param name="index">the index of the element to remove</param>
        public abstract void RemoveAt(int index);

        /// <summary>
        /// Remove and return the element at the indicated index.
        /// the new Size of this list does not include the returned value.
        /// </summary>
        /// <param name="index">the index of the element to remove</param>
        public virtual T RemoveAndReturn(int index){
            // The element is read before removal because RemoveAt shifts later elements into this
            // index.
            T retVal = GetItem(index);
            RemoveAt(index);
            return retVal;
        }

        /// <summary>
        /// Remove all elements which occupy indexes within the indicated range.
        /// </summary>
        /// <param name="startIndex">the first index to remove upto and including the endIndex </param>
        /// <param name="endIndex">the last index to remove </param>
        public virtual void RemoveRange(int startIndex, int endIndex)
        {
            // Both bounds are inclusive and must be valid indexes of the current list.
            if (endIndex >= Size || endIndex < 0)
            {
                throw new SpcfIndexOutOfBoundsException("SpcfList.removeRange(): endIndex");
            }
            if (startIndex >= Size || startIndex < 0)
            {
                throw new SpcfIndexOutOfBoundsException("SpcfList.removeRange(): startIndex");
            }
            // A reversed range is rejected rather than treated as empty; startIndex equal to
            // endIndex removes one element.
            if (startIndex > endIndex)
            {
                throw new SpcfIndexOutOfBoundsException("SpcfList.removeRange(): startIndex greater than endIndex");
            }
            // Removing at startIndex each time works because each removal shifts the next element
            // down: range 2..4 calls RemoveAt(2) three times.
            for (int a = 0; a <= (endIndex - startIndex); a++)
            {
                RemoveAt(startIndex);
            }
        }

        /// <summary>
        /// Add all the elements in the given ISpcfCollection to this ISpcfList, filling in the bounded range of indexes
        /// starting at 'index.'
        /// </summary>
        /// <param name="index">the index at which to start placing the removed elements</param>
        /// <param name="collection">the Collection of elements to replace</param>
        public virtual void SetRange(int index, SpcfCollection<T> collection)
        {
            SpcfParamValidator.CheckIsNotNull(collection, "Collection Parameter");
            // The whole replacement must fit inside the existing list: with Size 5 and a 3-element
            // collection, index may be at most 2. SetRange never grows the list.
            if (index + collection.Size > Size || index < 0)
            {
                throw new SpcfIndexOutOfBoundsException("SpcfList.setRange(): index");
            }
            int setIndex = index;
            ISpcfIterator<T> collectionIter = collection.Iterator;
            while (collectionIter.HasNext())
            {
                // SetItem overwrites in place, so elements outside the range keep their indexes.
                SetItem(setIndex, collectionIter.Next());
                setIndex++;
            }
        }

        /// <summary>
        /// Overwrite the element at the indicated index with the indicated element.
        /// Using this method instead of Add() will ensure that the element at that
        /// index is switched for the indicated element and all subsequent indexes remain intact.
        /// </summary>
        /// <param name="index">the index to overwrite</param>
        /// <param name="obj">the element to overwrite with</param>
        public abstract void SetItem(int index, T obj);

        /// <summary>
        /// Reverse the contents of this list from Size() -1 to 0.
        /// </summary>
        public virtual void Reverse()
        {
            // Elements are copied from last to first into a temporary list while being removed,
            // leaving this list empty.
            SpcfCollection<T> temp = SpcfFactory.Instance.CreateArrayList<T>();
            for (int a = Size - 1; a >= 0; a--)
            {
                temp.Add(GetItem(a));
                // Removing from the end keeps every index below a valid for the next pass.
                RemoveAt(a);
            }
            ISpcfIterator<T> i = temp.Iterator;
            while (i.HasNext())
            {
                // Re-adding in the temporary list's order appends the elements reversed: (a, b, c)
                // becomes (c, b, a).
                Add(i.Next());
            }
        }

        /// <summary>
        /// Equal means same size and pairwise equal elements in order against any ISpcfList,
        /// whatever its concrete class.
        /// </summary>
        public override bool Equals(object o)
        {
            if (this == o)
                return true;
            if (o == null)
            {
                return false;
            }
            if (!(o is ISpcfList))
            {
                return false;
            }
            ISpcfList oList = (ISpcfList)o;
            if (!(Size == oList.Size))
            {
                return false;
            }
            try
            {
                for (int a = 0; a < Size; a++)
                {
                    T obj = GetItem(a);
                    object obj2 = oList.GetItemAsObject(a);
                    // A null element matches only a null element at the same index.
                    if (obj == null && obj2 != null)
                        return false;
                    if(obj != null && !obj.Equals(obj2))
                        return false;
                }
            }
            catch (SpcfIndexOutOfBoundsException e)
            {
                e.ToString();
                return false;
            }
            return true;
        }

        public override int GetHashCode()
        {
            int retVal = 0;
            for (int a = 0; a < Size; a++)
            {
                // Rolling hash over the elements in order, nulls counting as 0: for (1, 2) with
                // element hashes 1 and 2, this gives (0*31+1)*31+2 = 33.
                retVal = (retVal * HashConst) + (GetItem(a) == null ? 0 : GetItem(a).GetHashCode());
            }
            return retVal;
        }

        /// <summary>
        /// Shuffle the contents of this list randomly.
        /// </summary>
        public virtual void Shuffle()
        {
            // Each position is swapped with a random position from itself upward, so
            // already-placed positions are left alone.
            for (int a = 0; a < Size; a++)
            {
                // Swap requires its first index to be the smaller one; a is always at most the
                // drawn index, so this call keeps that order.
                Swap(a, Jalrato.Foundations.Portability.Util.SpcfMath.RandomInt(a, Size));
            }
        }

        /// <summary>
        /// Basic Util method to swap the contents of two index positions in this ISpcfList.
        /// Note the the first index value passed should AlWAYS be the smaller index position
        /// </summary>
        public virtual void Swap(int index1, int index2)
        {
            // Both indexes must be valid before any element is moved.
            if (index1 < 0 || index1 >= Size)
                throw new SpcfIndexOutOfBoundsException("SpcfList swap index out of bounds.");
            if (index2 < 0 || index2 >= Size)
                throw new SpcfIndexOutOfBoundsException("SpcfList swap index out of bounds.");
            // The order rule is enforced, because the index arithmetic below assumes index1 is
            // below index2.
            if (index1 > index2)
                throw new SpcfIllegalArgumentException("SpcfList swap index1 > index2.");
            if (index1 == index2)
                return;
            T o = default(T);
            // Removing index1 first shifts everything after it down by one, so the element is
            // reinserted at index2 - 1.
            o = GetItem(index1);
            RemoveAt(index1);
            Add(index2 - 1, o);
            // After that insert, the element that was at index2 is back at index2, so it can be
            // taken from there.
            o = GetItem(index2);
            RemoveAt(index2);
            // Inserting at index1 puts it in the first slot and shifts the earlier element up to
            // index2.
            Add(index1, o);
        }
    }

}
