using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq; 
using System.Runtime.CompilerServices;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Numerics;
using Intuit.Jalrato.Foundations.Portability.Threading;
using Intuit.Jalrato.Foundations.Portability.Collections; 

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    public class SpcfArraysUtilImpl: SpcfArraysUtil
    {
        protected override bool DoEquals(long[] a, long[] a2)
        {
            return DoEquals<long>(a, a2);
        }
        protected override bool DoEquals(int[] a, int[] a2)
        {
            return DoEquals<int>(a, a2);
        }
        protected override bool DoEquals(short[] a, short[] a2)
        {
            return DoEquals<short>(a, a2);
        }
        protected override bool DoEquals(char[] a, char[] a2)
        {
            return  DoEquals<char>(a, a2);
        }
        protected override bool DoEquals(byte[] a, byte[] a2)
        {
            return DoEquals<byte>(a, a2);
        }
        protected override bool DoEquals(bool[] a, bool[] a2)
        {
            return DoEquals<bool>(a, a2);
        }
        protected override bool DoEquals(double[] a, double[] a2)
        {
            return DoEquals<double>(a, a2);
        }
        protected override bool DoEquals(float[] a, float[] a2)
        {
            return DoEquals<float>(a, a2);
        }

        /// <summary>
        /// Two null arrays are equal; otherwise both must have the same length and equal elements
        /// pair by pair, a null element matching only a null element.
        /// </summary>
        protected override bool DoEquals<T>(T[] thisArray, T[] thatArray)
        {
            if (thisArray == thatArray)
                return true;
            if (thisArray == null || thatArray == null || thisArray.Length != thatArray.Length)
                return false;
            EqualityComparer<T> comparer = EqualityComparer<T>.Default;
            for (int i = 0; i < thisArray.Length; i++)
            {
                if (!comparer.Equals(thisArray[i], thatArray[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Checks the half-open range [fromIndex, toIndex) before any write, so a bad range leaves
        /// the array untouched. For a 5-element array, (2, 5) is valid and (2, 6) throws; fromIndex
        /// == toIndex is an empty range and writes nothing.
        /// </summary>
        protected void FillArgumentSemantics(int fromIndex, int toIndex, Array a)
        {
            SpcfParamValidator.CheckIsNotNull(a, "Array Argument");

           
 	        // The order is fixed: a reversed range is reported as an illegal argument before
 	        // either bound is checked as out of bounds.
 	        if (fromIndex > toIndex)
                throw new SpcfIllegalArgumentException("fromIndex > toIndex");

            if (fromIndex < 0)
                throw new SpcfIndexOutOfBoundsException("fromIndex < 0");

            if (toIndex > a.Length)
                throw new SpcfIndexOutOfBoundsException("toIndex > a.Length");

        }

        protected override void DoFill<T>(T[] a, int fromIndex, int toIndex, T val)
        {
            FillArgumentSemantics(fromIndex, toIndex, a);
            // toIndex is exclusive: fill(a, 1, 3, v) sets a[1] and a[2] only.
            for (int i = fromIndex; i < toIndex; i++)
                a[i] = val;
        }
        protected override void DoFill(long[] a, int fromIndex, int toIndex, long val)
        {
            FillArgumentSemantics(fromIndex, toIndex, a);
            for (int i = fromIndex; i < toIndex; i++)
                a[i] = val;
        }
        protected override void DoFill(int[] a, int fromIndex, int toIndex, int val)
        {
            FillArgumentSemantics(fromIndex, toIndex, a);
            for (int i = fromIndex; i < toIndex; i++)
                a[i] = val;
        }
        protected override void DoFill(short[] a, int fromIndex, int toIndex, short val)
        {
            FillArgumentSemantics(fromIndex, toIndex, a);
            for (int i = fromIndex; i < toIndex; i++)
                a[i] = val;
        }
        protected override void DoFill(char[] a, int fromIndex, int toIndex, char val)
        {
            FillArgumentSemantics(fromIndex, toIndex, a);
            for(int i=fromIndex; i < toIndex; i++)
                a[i] = val;
        }
        protected override void DoFill(byte[] a, int fromIndex, int toIndex, byte val)
        {
            FillArgumentSemantics(fromIndex, toIndex, a);
            for (int i = fromIndex; i < toIndex; i++)
                a[i] = val;
        }
        protected override void DoFill(bool[] a, int fromIndex, int toIndex, bool val)
        {
            FillArgumentSemantics(fromIndex, toIndex, a);
            for (int i = fromIndex; i < toIndex; i++)
                a[i] = val;
        }
        protected override void DoFill(double[] a, int fromIndex, int toIndex, double val)
        {
            FillArgumentSemantics(fromIndex, toIndex, a);
            for (int i = fromIndex; i < toIndex; i++)
                a[i] = val;
        }
        protected override void DoFill(float[] a, int fromIndex, int toIndex, float val)
        {
            FillArgumentSemantics(fromIndex, toIndex, a);
            for (int i = fromIndex; i < toIndex; i++)
                a[i] = val;
        }

        protected void SortArgumentSemantics(Array a)
        {
  	        SpcfParamValidator.CheckIsNotNull(a, "Array Argument");
        }

        protected override void DoSort<T>(T[] a)
        { 
            try
            {
                SortArgumentSemantics(a);
                // Elements are sorted with the null-aware decorator so that arrays holding nulls
                // can still be ordered.
                Array.Sort<T>(a, new SpcfNullCheckComparatorDecorator<T>());
            }
            catch (System.InvalidOperationException e)
            {
                // Array.Sort wraps a comparer failure, such as an element type with no
                // IComparable, in InvalidOperationException; callers see it as an unsupported
                // operation instead.
                throw new SpcfUnsupportedOperationException("exception occurred in sorting.", e);
            }
        }

        /// <summary>
        /// sort the array based on the comparator.
        /// </summary>
        /// <param name="a">array to sort</param>
        /// <param name="comparator">comparator to use</param>
        /// <exception cref="SpcfUnsupportedOperationException">when the array and comparator cannot be compared. here are different scenarios when this exception is thrown
        /// <list type="bullet">
        /// <item>when comparing two objects of class C, C should implement comparable interface and comparator should implement generic interface. if c doesnt implement comparable interface then this exception is thrown</item>
        /// <item>if comparator doesnt accept two objects of class C then this exception is thrown.</item>
        /// </list>
        ///</exception>        
        /// <exception cref="SpcfNullPointerException">when the parameters is null</exception>
        protected override void DoSort<T>(T[] a, ISpcfComparator<T> comparator)
        {
            try
            {
                SortArgumentSemantics(a);
                // Array.Sort is not stable, so positions are sorted instead, ties broken by the
                // original position: equal elements keep their relative order.
                IComparer<T> order = comparator ?? (IComparer<T>)Comparer<T>.Default;
                T[] items = (T[])a.Clone();
                int[] positions = new int[a.Length];
                for (int i = 0; i < positions.Length; i++)
                    positions[i] = i;
                Array.Sort<int>(positions, (x, y) => { int c = order.Compare(items[x], items[y]); return c != 0 ? c : x.CompareTo(y); });
                for (int i = 0; i < positions.Length; i++)
                    a[i] = items[positions[i]];

            }
            catch (System.InvalidOperationException e)
            {
                throw new SpcfUnsupportedOperationException("exception occurred in sorting.", e);
            }
        }


        protected override void DoSort(long[] a)
        {
            SortArgumentSemantics(a);
            // Each typed overload checks the array and then routes to the generic sort, so it gets
            // the same null decorator and exception mapping as object arrays.
            DoSort<long>(a);
        }
        protected override void DoSort(int[] a)
        {
            SortArgumentSemantics(a);
            DoSort<int> (a);

        }
        protected override void DoSort(short[] a)
        {
            SortArgumentSemantics(a);

            DoSort<short> (a);

        }
        protected override void DoSort(char[] a)
        {
            SortArgumentSemantics(a);

            DoSort<char> (a);
        }
        protected override void DoSort(byte[] a)
        {
            SortArgumentSemantics(a);

            DoSort<byte> (a);
        }

        protected override void DoSort(double[] a)
        {
            SortArgumentSemantics(a);

            DoSort<double>(a);
        }
        protected override void DoSort(float[] a)
        {
            SortArgumentSemantics(a);

            DoSort<float> (a);
        }

        protected override int DoSearch<T>(T[] a, T obj)
        {
            try
            {
                SearchArgumentSemantics(a);
                //comparator needs null checks and dotnets API does not check for nulls.
                if (obj == null)
                    return LinearNullSearch(a);
                // The decorator wraps the default comparison so that non-null elements in the
                // array can be compared; a null key never gets here because it takes the linear
                // path above.
                return Array.BinarySearch(a, obj, new SpcfNullCheckComparatorDecorator<T>());
            }
            catch (System.InvalidOperationException e)
            {
                throw new SpcfUnsupportedOperationException("exception occurred in searching.", e);
            }
           
        }
        /// <summary>
        /// searches the array for the object given based on the comparator.
        /// </summary>
        /// <param name="a">array to search</param>
        /// <param name="obj">object to search for</param>
        /// <param name="c">comparator to use.</param>
        /// <returns>index of the object given in the array or value less than zero</returns>
        /// <exception cref="SpcfUnsupportedOperationException">when the array and comparator cannot be compared. here are different scenarios when this exception is thrown
        /// <list type="bullet">
        /// <item>when comparing two objects of class C, C should implement comparable interface and comparator should implement generic interface. if c doesnt implement comparable interface then this exception is thrown</item>
        /// <item>if comparator doesnt accept two objects of class C then this exception is thrown.</item>
        /// </list>
        ///</exception>        
        /// <exception cref="SpcfNullPointerException">when the parameters is null</exception>
        protected override int DoSearch<T>(T[] a, T obj, ISpcfComparator<T> c)
        { 
            try
            {
                // Both the array and the comparator are checked before the null-key branch, so a
                // null comparator throws even when obj is null.
                SearchArgumentSemantics(a, c);
                //comparator needs null checks and dotnets API does not check for nulls.
                if (obj == null)
                    return LinearNullSearch(a);
                // The array must already be sorted by the same comparator, or the result is
                // undefined; a negative result is the bitwise complement of the insertion point.
                return Array.BinarySearch(a, obj, c);
            }
            catch (System.InvalidOperationException e)
            {
                throw new SpcfUnsupportedOperationException("exception occurred in searching.", e);
            }
        }

        protected void SearchArgumentSemantics(Array a)
        {
            SpcfParamValidator.CheckIsNotNull(a, "Array Argument");

        }
        protected void SearchArgumentSemantics<T>(Array a, ISpcfComparator<T> c)
        {
	        SearchArgumentSemantics(a);
        	SpcfParamValidator.CheckIsNotNull(c, "Comparator Argument");
        }

        protected override int DoSearch(long[] a, long obj)
        {
            SearchArgumentSemantics(a);
            // Primitive search uses the default ordering with no null handling; the array must be
            // sorted ascending, and a miss returns a negative number.
            return Array.BinarySearch(a, obj);
        }
        protected override int DoSearch(int[] a, int obj)
        {
            SearchArgumentSemantics(a);
            return Array.BinarySearch(a, obj);
        }
        protected override int DoSearch(short[] a, short obj)
        {
            SearchArgumentSemantics(a);
            return Array.BinarySearch(a, obj);
        }
        protected override int DoSearch(char[] a, char obj)
        {
            SearchArgumentSemantics(a);
            return Array.BinarySearch(a, obj);
        }
        protected override int DoSearch(byte[] a, byte obj)
        {
            SearchArgumentSemantics(a);
            return Array.BinarySearch(a, obj);
        }
        protected override int DoSearch(float[] a, float obj)
        {
            SearchArgumentSemantics(a);
            return Array.BinarySearch(a, obj);
        }
        protected override int DoSearch(double[] a, double obj)
        {
            SearchArgumentSemantics(a);
             return Array.BinarySearch(a, obj);
        }


        /// <summary>
        /// copies source array into destination array of same data type.
        /// </summary>
        /// <param name="sourceArray">
        /// source array to copy from.
        /// </param>
        /// <param name="sourceArrayStartPosition">
        /// start position in the source array to set a source reference.
        /// </param>
        /// <param name="destinationArray">
        /// destination array to copy to.
        /// </param>
        /// <param name="destinationArrayStartPosition">
        /// start position in the destination array to set a destination reference.
        /// </param>
        /// <param name="count">
        /// number of array elements to be copied.
        /// </param>
        /// <exception cref="SpcfNullPointerException">
        /// if either source array reference or destination array reference is null.
        /// </exception>
        /// <exception cref="SpcfIllegalArgumentException">
        /// If source array and destination array are not arrays of primitive types, if source array and destination array
        /// are not the same type and if source array and destination array are not arrays of compatible types.
        /// </exception>
        /// <exception cref="SpcfIndexOutOfBoundsException">
        /// If sourceArrayStartPosition, destinationArrayStartPosition or count is negative or if the source array does not
        /// contain indexes sourceArrayStartPosition through ( sourceArrayStartPosition + count -1); 
        /// or if the destination array does not contain indexes destinationArrayStartPosition through ( destinationArrayStartPosition + count -1).
        /// </exception>
        /// <exception cref="SpcfArgumentOutOfRangeException">
        /// Thrown when attempt to copy one array into another fails due to incompatible data type conversion.
        /// 
        /// </exception>
        protected override void DoCopy(
        object sourceArray,
        int sourceArrayStartPosition,
        object destinationArray,
        int destinationArrayStartPosition,
        int count
         )
        {
            SpcfParamValidator.CheckIsNotNull(sourceArray, "Source Array");

            SpcfParamValidator.CheckIsNotNull(destinationArray, "Destination Array");

            SpcfParamValidator.CheckIsNonNegative(sourceArrayStartPosition, "Source Array Start Position");

            SpcfParamValidator.CheckIsNonNegative(destinationArrayStartPosition, "Destination Array Start Position");

            SpcfParamValidator.CheckIsNonNegative(count, "Count");

            try
            {
                // Array.Copy checks bounds itself, so a start plus count that runs past either
                // array ends in the catch blocks below rather than in the checks above.
                Array.Copy((System.Array) sourceArray,  sourceArrayStartPosition,  
                    (Array) destinationArray,  destinationArrayStartPosition,  count );
            }
            catch (ArgumentNullException e)
            {
                // The explicit null checks above throw first, so this only maps a null reported by
                // Array.Copy itself.
                throw new SpcfNullPointerException(e);
            }
            catch (System.InvalidCastException e)
            {
                // InvalidCastException here means at least one element could not be stored in the
                // destination type, for example copying object elements into a narrower array.
                throw new SpcfIllegalArgumentException(e);
            }
            catch (System.RankException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (System.ArrayTypeMismatchException e)
            {
                throw new SpcfIllegalArgumentException(e);
            }
            catch (System.ArgumentOutOfRangeException)
            {
                // ArgumentOutOfRangeException derives from ArgumentException, so this catch must
                // stay ahead of the ArgumentException one or it would never be reached.
                throw new SpcfArgumentOutOfRangeException();
            }
            catch (System.ArgumentException e)
            {

                // handling ArgumentException here as destination index out of bounds exception because
                // dot net does not specify which parameter caused ArgumentException, hence the exception has been 
                // converted to SpcfIndexOutOfBoundsException
                throw new SpcfIndexOutOfBoundsException(e);
            }


        }


        /// <summary>
        /// Returns a new array of newSize holding the first min(old, new) elements; the rest keep
        /// the default value of T. Example: [1,2,3] resized to 5 gives [1,2,3,0,0], and to 2 gives
        /// [1,2].
        /// </summary>
        private T[] DoResizeUtil<T>(T[] oldArray, int newSize)
        {
            SpcfParamValidator.CheckIsNotNull(oldArray, "Old Array");

            SpcfParamValidator.CheckIsNonNegative(newSize, "New Array Size");

            // When the size is unchanged the same instance is returned, not a copy, so writes
            // through the result also change the argument.
            if (oldArray.Length == newSize)
                return oldArray;

            T[] newArray = new T[newSize];
            //old array size
            int oldArraySize = oldArray.Length;
            //find minimum of the two array sizes for iteration
            int min = Math.Min(oldArraySize, newSize);

            // With min zero, for example resizing to 0 or from an empty array, there is nothing to
            // copy and the new array is returned as it is.
            if (min > 0)
                Array.Copy(oldArray, 0, newArray, 0, min);

            return newArray;
        }

        protected override T[] DoResize<T>(T[] oldArray, int newSize)
        {
            return DoResizeUtil<T>(oldArray, newSize);

        }

        protected override long[] DoResize(long[] oldArray, int newSize)
        {
            return DoResizeUtil< long>(oldArray, newSize);

        }

        protected override int[] DoResize(int[] oldArray, int newSize)
        {
            return DoResizeUtil< int>(oldArray, newSize);

        }
        protected override short[] DoResize(short[] oldArray, int newSize)
        {
            return DoResizeUtil< short>(oldArray, newSize);

        }

        protected override byte[] DoResize(byte[] oldArray, int newSize)
        {
            return DoResizeUtil<byte>(oldArray, newSize);

        }
        protected override double[] DoResize(double[] oldArray, int newSize)
        {
            return DoResizeUtil<double>(oldArray, newSize);

        }
        protected override float[] DoResize(float[] oldArray, int newSize)
        {
            return DoResizeUtil<float>(oldArray, newSize);

        }
        protected override char[] DoResize(char[] oldArray, int newSize)
        {
            return DoResizeUtil<char>(oldArray, newSize);

        }

        /// <summary>
        /// returns the index of the first null element in the array, or -1 if there is none.
        /// </summary>
        protected int LinearNullSearch<T>(T[] a)
        {
            for (int i = 0; i < a.Length; i++)
            {
                // For value types T this is never true, so the result is -1.
                if (a[i] == null)
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// Boxes each element into a new object array of the same length; a null array is not
        /// checked here and fails on a.Length.
        /// </summary>
        public static Object[] CopyToObjectArray<T>(T[] a)
        {
            SpcfArraysUtilImpl arrayUtil = new SpcfArraysUtilImpl();
            Object[] resultant = new Object[a.Length];
            // Goes through DoCopy, so a failed conversion surfaces as the Spcf exceptions mapped
            // there.
            arrayUtil.DoCopy(a, 0, resultant, 0, a.Length);
            return resultant;
        }
    }
    /// <summary>
    /// A read-only view over the wrapped collection: every mutator throws, and reads go straight to
    /// the backing collection, so changes made through the original reference show through.
    /// </summary>
    [Serializable]
    public class SpcfCollectionReadOnlyImpl<T> : SpcfCollection<T>
    {
        public SpcfCollectionReadOnlyImpl(ICollection<T> thirdPartyCollection)
        {
            SpcfParamValidator.CheckIsNotNull(thirdPartyCollection, "thirdPartyCollection");
            mThirdPartyCollection = thirdPartyCollection;
        }

	    protected ICollection<T> mThirdPartyCollection;

        /// <summary>
        /// throws SpcfUnsupportedOperationException if called
        /// </summary>
        /// <exception cref="SpcfUnsupportedOperationException">If called</exception>
        public override bool Add(T obj)
        {
            throw new SpcfUnsupportedOperationException();
        }

        /// <summary>
        /// throws SpcfUnsupportedOperationException if called
        /// </summary>
        /// <exception cref="SpcfUnsupportedOperationException">If called</exception>
        public override bool AddAll(SpcfCollection<T> collection)
        {
            throw new SpcfUnsupportedOperationException();
  	    }                                                           

        /// <summary>
        /// throws SpcfUnsupportedOperationException if called
        /// </summary>
        /// <exception cref="SpcfUnsupportedOperationException">If called</exception>
	    public override void Clear()
	    {
  		    throw new SpcfUnsupportedOperationException();
	    }

        /// <summary>
        /// check if the backed collection contains the object obj given.
        /// </summary>
	    public override bool Contains(T obj)
	    {
            // Any exception during the scan, such as the collection changing during
            // enumeration, is passed on to the caller.
            foreach (T temp in mThirdPartyCollection)
            {
                // EqualityComparer.Default treats two nulls as equal, so Contains(null) finds
                // a null element held by the collection.
                if (EqualityComparer<T>.Default.Equals(obj, temp))
                {
                    return true;
                }
            }
		    
		    return false;
	    }

        /// <summary>
        /// throws SpcfUnsupportedOperationException if called
        /// </summary>
        /// <exception cref="SpcfUnsupportedOperationException">If called</exception>
	    public override bool Remove(T obj)
	    {
  		    throw new SpcfUnsupportedOperationException();
	    }

        /// <summary>
        /// get tbe size of the backed collection.
        /// </summary>
	    public override int Size
	    {
		    get
		    {
  			    return mThirdPartyCollection.Count;
		    }
	    }

        /// <summary>
        /// convert the backed collection into ICollection type. This method is implementation dependent method.
        /// it is not a portable method.
        /// </summary>
        public ICollection<T> ToSpecific()
	    {
  		    // Hands out the backing collection itself, so the caller can modify it and get round
  		    // the read-only view.
  		    return mThirdPartyCollection;
	    }

        public override ISpcfIterator<T> Iterator
        {
            get
            {
				return new SpcfIteratorImpl<T>(mThirdPartyCollection.GetEnumerator());
            }
        }

        public override Object[] ToArray()
        {
            // List, Queue and Stack are special-cased to use their own ToArray; Stack yields
            // elements in pop order, top first. Other collections go through the iterator.
            if (mThirdPartyCollection is List<T>)
                return SpcfArraysUtilImpl.CopyToObjectArray<T>(((List<T>)mThirdPartyCollection).ToArray());
            else if (mThirdPartyCollection is Queue<T>)
                return SpcfArraysUtilImpl.CopyToObjectArray<T>(((Queue<T>)mThirdPartyCollection).ToArray());
            else if (mThirdPartyCollection is Stack<T>)
                return SpcfArraysUtilImpl.CopyToObjectArray<T>(((Stack<T>)mThirdPartyCollection).ToArray());
            else
                return SpcfToArrayImpl.ToArray<T>(this);
        }

        public override E[] ToArray<E>(E[] a)
        {

            if (mThirdPartyCollection is List<T>)
            {
                List<T> specificCollection = (List<T>)mThirdPartyCollection;
                return SpcfToArrayImpl.CopyArray<E, T>(a, specificCollection.ToArray());
            }
            else if (mThirdPartyCollection is Queue<T>)
            {
                Queue<T> specificCollection = (Queue<T>)mThirdPartyCollection;
                return SpcfToArrayImpl.CopyArray<E, T>(a, specificCollection.ToArray());
            }
            else if (mThirdPartyCollection is Stack<T>)
            {
                Stack<T> specificCollection = (Stack<T>)mThirdPartyCollection;
                return SpcfToArrayImpl.CopyArray<E, T>(a, specificCollection.ToArray());
            }
            else
            {
                return SpcfToArrayImpl.ToArray<E, T>(a, this);
            }

        }

    }


    public class SpcfCollectionsUtilImpl: SpcfCollectionsUtil
    {
        protected override SpcfSet<T> DoEmptySet<T>()
        {
            return SpcfEmptySetImpl<T>.Instance;
        }

        protected override SpcfList<T> DoEmptyList<T>()
        {
            return SpcfEmptyListImpl<T>.Instance;
        }

        protected override SpcfMap<K, V> DoEmptyMap<K, V>()
        {
            return SpcfEmptyMapImpl<K, V>.Instance;
        }

        /// <summary>
        /// sort the list.
        /// </summary>
        /// <param name="list">list to sort.</param>
        protected override void DoSort<T>(SpcfList<T> list)
        {
            SpcfParamValidator.CheckIsNotNull(list, "List Argument");
            // An empty list is left untouched and never copied.
            if (list.Size > 0)
            {
                // The list is copied out, sorted as an array, and written back by index, so the
                // list must support SetItem and keep its size while this runs.
                T[] resultArray = list.ToArray(new T[list.Size]);
                SpcfArraysUtil.Sort(resultArray);

                for (int i = 0; i < resultArray.Length; i++)
                {
                    list.SetItem(i, resultArray[i]);
                }
            }
        }

        /// <summary>
        /// sort the list .
        /// </summary>
        /// <param name="list">list to sort</param>
        /// <param name="comparator">comparator used for sorting.</param>
        protected override void DoSort<T>(SpcfList<T> list, ISpcfComparator<T> comparator)
        {
            SpcfParamValidator.CheckIsNotNull(list, "List Argument");
	        SpcfParamValidator.CheckIsNotNull(comparator, "Comparator Argument");

            if (list.Size > 0)
            {
                T[] resultArray = list.ToArray(new T[list.Size]);
                SpcfArraysUtil.Sort(resultArray, comparator);
                for (int i = 0; i < resultArray.Length; i++)
                {
                    list.SetItem(i, resultArray[i]);
                }

            }
        }
        protected override int DoSearch<T>(SpcfList<T> list, T obj)
        {
            SpcfParamValidator.CheckIsNotNull(list, "List Argument");

	        // A null key is found by IndexOf, a linear scan, not by binary search, so the result
	        // is its first index or -1.
	        if(obj == null)
		        return list.IndexOf(obj);

            // -1 is also the answer for an empty list; for a non-empty list a miss gives the
            // negative value from binary search.
            int searchResult = -1;
	
	        if (list.Size > 0)
            {
                // The list is copied to an array and searched there; it must already be sorted for
                // the result to mean anything.
                T[] resultArray = list.ToArray(new T[list.Size]);
                searchResult = SpcfArraysUtil.Search(resultArray, obj);
            }
	        return searchResult;
        }
        protected override int DoSearch<T>(SpcfList<T> list, T obj, ISpcfComparator<T> c)
        {
	        SpcfParamValidator.CheckIsNotNull(list, "List Argument");
        	SpcfParamValidator.CheckIsNotNull(c, "Comparator Argument");

	        if(obj == null)
		        return list.IndexOf(obj);

	        int searchResult = -1;

	        if (list.Size > 0)
            {
                T[] resultArray = list.ToArray(new T[list.Size]);
                searchResult = SpcfArraysUtil.Search(resultArray, obj, c);
            }
	        return searchResult;
        }

    }
    /// <summary>
    /// An iterator that is always exhausted: MoveNext and HasNext return false, and reading
    /// Current, Next, Remove or Reset throws.
    /// </summary>
    public class SpcfEmptyIteratorImpl<T> : ISpcfIterator<T>
    {
        public bool HasNext()
        {
            return false;
        }

        /// <exception cref="SpcfUnsupportedOperationException"></exception>
        public T Next()
        {
            throw new SpcfUnsupportedOperationException();
        }

        /// <exception cref="SpcfUnsupportedOperationException"></exception>
        public T Current
        {
            get { throw new SpcfUnsupportedOperationException(); }
        }

        public bool MoveNext()
        {
            return false;
        }

        /// <summary>
        /// There is nothing to release, so Dispose does nothing and can be called any number of
        /// times.
        /// </summary>
        public void Dispose()
        {
            
        }
        
        public void Remove()
        {
            throw new SpcfUnsupportedOperationException();
        }

        public void Reset()
        {
            throw new SpcfUnsupportedOperationException();
        }
        
        Object System.Collections.IEnumerator.Current
        {
            get { throw new SpcfUnsupportedOperationException(); }
        }
    }

    [Serializable]
    class SpcfEmptyListImpl<T> : SpcfEmptyList<T>
    {
	    private static readonly SpcfEmptyList<T> emptyList;
        /// <summary>
        /// The static constructor builds one shared instance for each closed type T, so every
        /// request for an empty list of the same T returns that same object.
        /// </summary>
        static SpcfEmptyListImpl()
        {
            emptyList = new SpcfEmptyListImpl<T>();
        }
	    public static SpcfEmptyList<T> Instance 
        {
            get
            {
		        return emptyList; 
            }
	    }

        public SpcfEmptyListImpl()
            :base()
        {
        
        }

        /// <summary>
        /// Records the element type for callers that ask for type parameters; the shared instance
        /// is built with the default constructor and does not set it.
        /// </summary>
        public SpcfEmptyListImpl(SpcfClass typeParam)
        {
            this.mTypeParameters = new SpcfClass[] { typeParam };
        }

        public override Object[] ToArray()
        {
            return new Object[0];
        }
        /// <summary>
        /// Nulls out every slot of a and returns the same array; no new array is allocated, so the
        /// result always has the caller's length.
        /// </summary>
        public override E[] ToArray<E>(E[] a)
        {
            if (a.Length > 0)
            {
                Array.Clear(a, 0, a.Length);
            }
            return a;
        }
        public override ISpcfIterator<T> Iterator
        {
            get
            {
                // A fresh iterator is returned on each call, although it holds no state.
                return new SpcfEmptyIteratorImpl<T>();
            }
        }
    }

    [Serializable]
    class SpcfEmptyMapImpl<K, V> : SpcfEmptyMap<K, V>
    {
        private static readonly SpcfEmptyMap<K, V> emptyMap;
        static SpcfEmptyMapImpl()
        {
            emptyMap = new SpcfEmptyMapImpl<K, V>();
        }
        public static SpcfEmptyMap<K, V> Instance 
        {
            get
            {
                return emptyMap; 
            }
        }

        public SpcfEmptyMapImpl()
            :base()
        {
        }

        public SpcfEmptyMapImpl(SpcfClass param1,
		        SpcfClass param2)
	    {
           this.mTypeParameters = new SpcfClass[] { param1, param2 };

	    }

    }

    [Serializable]
    public class SpcfEmptySetImpl<T> : SpcfEmptySet<T>
    {
	    private static readonly SpcfEmptySet<T> emptySet;

        static SpcfEmptySetImpl()
        {
            emptySet = new SpcfEmptySetImpl<T>();
        }
	    public static SpcfEmptySet<T> Instance 
        {
            get
            {
                return emptySet;
            }
        }

        public SpcfEmptySetImpl()
        {
        }

        public SpcfEmptySetImpl(SpcfClass typeParam)
        {
            this.mTypeParameters = new SpcfClass[] { typeParam };
        }

        public override Intuit.Jalrato.Foundations.Portability.Collections.ISpcfIterator<T> Iterator
        {
            get
            {
                return new SpcfEmptyIteratorImpl<T>();
            }
        }

        public override Object[] ToArray()
        {
            return new Object[0];
        }

        /// <summary>
        /// Same rule as the empty list: clears a in place and returns it.
        /// </summary>
        public override E[] ToArray<E>(E[] a)
        {
            if (a.Length > 0)
            {
                Array.Clear(a, 0, a.Length);
            }
            return a;
        }

    }
    [Serializable]
    public class SpcfEqualsImpl
    {
        /// <summary>
        /// Null and null are equal, and null and non-null are not. Otherwise both must be of the
        /// same runtime type and size and yield equal elements in iteration order. A List and a
        /// different collection holding the same items therefore compare unequal.
        /// </summary>
        public static bool InOrderEquals<T>(SpcfCollection<T> lhsColl, SpcfCollection<T> rhsColl)
        {
            if (lhsColl == null && rhsColl == null)
            {
                return true;
            }
            if (lhsColl == null || rhsColl == null)
            {
                return false;
            }
            // When comparing actual physical collection types, they should match as well.
            if (!(lhsColl.GetType().Equals(rhsColl.GetType())))
            {
                return false;
            }
	        // Comparing sizes first avoids iterating when the counts already differ.
	        if(!(lhsColl.Size == rhsColl.Size))
	        {
		        return false;
	        }

            try
            {
            	ISpcfIterator<T> lhsIter = lhsColl.Iterator;
            	ISpcfIterator<T> rhsIter = rhsColl.Iterator;

            	while(lhsIter.HasNext())
            	{
            		// Guards against the right side running out early if it shrank after the size
            		// check.
            		if (!rhsIter.HasNext())
            		{
            			return false;
            		}
                    
            		T lhsItem = lhsIter.Next();
            		T rhsItem = rhsIter.Next();

            		// EqualityComparer.Default treats two nulls as equal and calls Equals on
            		// non-null items.
            		if (!EqualityComparer<T>.Default.Equals(lhsItem, rhsItem))
                        return false;
            	}
        	}
            catch (SpcfNoSuchElementException)
            {
            	return false;
            }
            catch (SpcfConcurrentModificationException)
            {
            	return false;
            }
            
            return true;
        }
    }
}
