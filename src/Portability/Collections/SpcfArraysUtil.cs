using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    /// <summary>
    /// This class contains various methods for manipulating arrays (such as
    /// sorting and searching).  This class also contains a static factory
    /// that allows arrays to be viewed as lists.
    /// 
    /// This is a Portability implementation of the Java 2.0 JDK java.util.Arrays class.
    /// 
    /// The methods in this class all throw a System.NullReferenceException, if the specified
    /// array reference is null.
    /// </summary>
    public abstract class SpcfArraysUtil
    {

        /// <summary>
        /// Determine whether the two supplied arrays are equal in content.
        /// The first and second arrays are considered equal if all of the following conditions
        /// are met:
        ///   Both references are null.
        ///   Both arrays are the same length.
        ///   All corresponding pairs of elements in the two arrays are equal.
        /// </summary>
        /// <param name="thisArray">one array to be tested for equality</param>
        /// <param name="thatArray">the other array to be tested for equality</param>
        /// <returns>true if the two arrays are equal</returns>
        public static bool Equals<T>(T[] thisArray, T[] thatArray)
        {
            // Each static entry point forwards to the single factory-created instance, so the
            // factory's subclass supplies the real behaviour.
            return sArraysUtil.DoEquals<T>(thisArray, thatArray);
        }
        protected abstract bool DoEquals<T>(T[] thisArray, T[] thatArray);


        /// <summary>
        /// Determine whether the two supplied arrays are equal in content.
        /// The first and second arrays are considered equal if all of the following conditions
        /// are met:
        ///   Both references are null.
        ///   Both arrays are the same length.
        ///   All corresponding pairs of elements in the two arrays are equal.
        /// </summary>
        /// <param name="thisArray">one array to be tested for equality</param>
        /// <param name="thatArray">the other array to be tested for equality</param>
        /// <returns>true if the two arrays are equal</returns>
        public static bool Equals(long[] a, long[] a2)
        {
            return sArraysUtil.DoEquals(a, a2);
        }
        protected abstract bool DoEquals(long[] a, long[] a2);


        /// <summary>
        /// Determine whether the two supplied arrays are equal in content.
        /// The first and second arrays are considered equal if all of the following conditions
        /// are met:
        ///   Both references are null.
        ///   Both arrays are the same length.
        ///   All corresponding pairs of elements in the two arrays are equal.
        /// </summary>
        /// <param name="thisArray">one array to be tested for equality</param>
        /// <param name="thatArray">the other array to be tested for equality</param>
        /// <returns>true if the two arrays are equal</returns>
        public static bool Equals(int[] a, int[] a2)
        {
            return sArraysUtil.DoEquals(a, a2);
        }
        protected abstract bool DoEquals(int[] a, int[] a2);


        /// <summary>
        /// Determine whether the two supplied arrays are equal in content.
        /// The first and second arrays are considered equal if all of the following conditions
        /// are met:
        ///   Both references are null.
        ///   Both arrays are the same length.
        ///   All corresponding pairs of elements in the two arrays are equal.
        /// </summary>
        /// <param name="thisArray">one array to be tested for equality</param>
        /// <param name="thatArray">the other array to be tested for equality</param>
        /// <returns>true if the two arrays are equal</returns>
        public static bool Equals(short[] a, short[] a2)
        {
            return sArraysUtil.DoEquals(a, a2);
        }
        protected abstract bool DoEquals(short[] a, short[] a2);


        /// <summary>
        /// Determine whether the two supplied arrays are equal in content.
        /// The first and second arrays are considered equal if all of the following conditions
        /// are met:
        ///   Both references are null.
        ///   Both arrays are the same length.
        ///   All corresponding pairs of elements in the two arrays are equal.
        /// </summary>
        /// <param name="thisArray">one array to be tested for equality</param>
        /// <param name="thatArray">the other array to be tested for equality</param>
        /// <returns>true if the two arrays are equal</returns>
        public static bool Equals(char[] a, char[] a2)
        {
            return sArraysUtil.DoEquals(a, a2);
        }
        protected abstract bool DoEquals(char[] a, char[] a2);


        /// <summary>
        /// Determine whether the two supplied arrays are equal in content.
        /// The first and second arrays are considered equal if all of the following conditions
        /// are met:
        ///   Both references are null.
        ///   Both arrays are the same length.
        ///   All corresponding pairs of elements in the two arrays are equal.
        /// </summary>
        /// <param name="thisArray">one array to be tested for equality</param>
        /// <param name="thatArray">the other array to be tested for equality</param>
        /// <returns>true if the two arrays are equal</returns>
        public static bool Equals(byte[] a, byte[] a2)
        {
            return sArraysUtil.DoEquals(a, a2);
        }
        protected abstract bool DoEquals(byte[] a, byte[] a2);


        /// <summary>
        /// Determine whether the two supplied arrays are equal in content.
        /// The first and second arrays are considered equal if all of the following conditions
        /// are met:
        ///   Both references are null.
        ///   Both arrays are the same length.
        ///   All corresponding pairs of elements in the two arrays are equal.
        /// </summary>
        /// <param name="thisArray">one array to be tested for equality</param>
        /// <param name="thatArray">the other array to be tested for equality</param>
        /// <returns>true if the two arrays are equal</returns>
        public static bool Equals(bool[] a, bool[] a2)
        {
            return sArraysUtil.DoEquals(a, a2);
        }
        protected abstract bool DoEquals(bool[] a, bool[] a2);


        /// <summary>
        /// Determine whether the two supplied arrays are equal in content.
        /// The first and second arrays are considered equal if all of the following conditions
        /// are met:
        ///   Both references are null.
        ///   Both arrays are the same length.
        ///   All corresponding pairs of elements in the two arrays are equal.
        /// </summary>
        /// <param name="thisArray">one array to be tested for equality</param>
        /// <param name="thatArray">the other array to be tested for equality</param>
        /// <returns>true if the two arrays are equal</returns>
        public static bool Equals(double[] a, double[] a2)
        {
            return sArraysUtil.DoEquals(a, a2);
        }
        protected abstract bool DoEquals(double[] a, double[] a2);


        /// <summary>
        /// Determine whether the two supplied arrays are equal in content.
        /// The first and second arrays are considered equal if all of the following conditions
        /// are met:
        ///   Both references are null.
        ///   Both arrays are the same length.
        ///   All corresponding pairs of elements in the two arrays are equal.
        /// </summary>
        /// <param name="thisArray">one array to be tested for equality</param>
        /// <param name="thatArray">the other array to be tested for equality</param>
        /// <returns>true if the two arrays are equal</returns>
        public static bool Equals(float[] a, float[] a2)
        {
            return sArraysUtil.DoEquals(a, a2);
        }
        protected abstract bool DoEquals(float[] a, float[] a2);


        #region Fills

        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill<T>(T[] a, T val)
        {
            // A null array passes a 0 end index instead of failing here; the implementation
            // decides what then happens.
            sArraysUtil.DoFill<T>(a, 0, a != null ? a.Length : 0, val);
        }

        /// <summary>
        /// fromIndex and toIndex go to the implementation unchecked; their range rules are set
        /// there.
        /// </summary>
        public static void Fill<T>(T[] a, int fromIndex, int toIndex, T val)
        {
            sArraysUtil.DoFill<T>(a, fromIndex, toIndex, val);
        }

        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(long[] a, long val)
        {
            sArraysUtil.DoFill(a, 0, a != null ? a.Length : 0, val);
        }
        
        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(long[] a, int fromIndex, int toIndex, long val)
        {
            sArraysUtil.DoFill(a, fromIndex, toIndex, val);
        }

        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(int[] a, int val)
        {
            sArraysUtil.DoFill(a, 0, a != null ? a.Length : 0, val);
        }
        
        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(int[] a, int fromIndex, int toIndex, int val)
        {
            sArraysUtil.DoFill(a, fromIndex, toIndex, val);
        }

        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(short[] a, short val)
        {
            sArraysUtil.DoFill(a, 0, a != null ? a.Length : 0, val);
        }
        
        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(short[] a, int fromIndex, int toIndex, short val)
        {
            sArraysUtil.DoFill(a, fromIndex, toIndex, val);
        }

        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(char[] a, char val)
        {
            sArraysUtil.DoFill(a, 0, a != null ? a.Length : 0, val);
        }
        
        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(char[] a, int fromIndex, int toIndex, char val)
        {
            sArraysUtil.DoFill(a, fromIndex, toIndex, val);
        }

        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(byte[] a, byte val)
        {
            sArraysUtil.DoFill(a, 0, a != null ? a.Length : 0, val);
        }
        
        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(byte[] a, int fromIndex, int toIndex, byte val)
        {
            sArraysUtil.DoFill(a, fromIndex, toIndex, val);
        }

        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(bool[] a, bool val)
        {
            sArraysUtil.DoFill(a, 0, a != null ? a.Length : 0, val);
        }
        
        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(bool[] a, int fromIndex, int toIndex, bool val)
        {
            sArraysUtil.DoFill(a, fromIndex, toIndex, val);
        }

        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(double[] a, double val)
        {
            sArraysUtil.DoFill(a, 0, a != null ? a.Length : 0, val);
        }
        
        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(double[] a, int fromIndex, int toIndex, double val)
        {
            sArraysUtil.DoFill(a, fromIndex, toIndex, val);
        }

        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(float[] a, float val)
        {
            sArraysUtil.DoFill(a, 0, a != null ? a.Length : 0, val);
        }
        
        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        public static void Fill(float[] a, int fromIndex, int toIndex, float val)
        {
            sArraysUtil.DoFill(a, fromIndex, toIndex, val);
        }

        #endregion

        /// <summary>
        /// Assign the nominated element value to every element in the nominated array.
        /// </summary>
        /// <param name="a"></param>
        /// <param name="val"></param>
        protected abstract void DoFill<T>(T[] a, int fromIndex, int toIndex, T val);
        protected abstract void DoFill(long[] a, int fromIndex, int toIndex, long val);
        protected abstract void DoFill(int[] a, int fromIndex, int toIndex, int val);
        protected abstract void DoFill(short[] a, int fromIndex, int toIndex, short val);
        protected abstract void DoFill(char[] a, int fromIndex, int toIndex, char val);
        protected abstract void DoFill(byte[] a, int fromIndex, int toIndex, byte val);
        protected abstract void DoFill(bool[] a, int fromIndex, int toIndex, bool val);
        protected abstract void DoFill(double[] a, int fromIndex, int toIndex, double val);
        protected abstract void DoFill(float[] a, int fromIndex, int toIndex, float val);
        


        /// <summary>
        /// Sorts all ruleNames in the supplied array. The algorithm used guarantees a
        /// stable sort and it should run in n*logn time.
        /// </summary>
        /// <param name="a">the array whose ruleNames will be sorted</param>
        /// <see>SpcfComparables</see>
        /// <see>SpcfComparable</see>
        public static void Sort<T>(T[] a)
        {
            // Sorting is in place on the given array; no new array is returned.
            sArraysUtil.DoSort<T>(a);
        }

        /// <summary>
        /// Sorts all ruleNames in the supplied array using the supplied comparator. The
        /// algorithm used guarantees a stable sort and it should run in n*logn
        /// time.
        /// </summary>
        /// <param name="a">the array whose ruleNames will be sorted</param>
        /// <param name="comparator">the comparator used to determine ordering</param>
        public static void Sort<T>(T[] a, ISpcfComparator<T> comparator)
        {
            sArraysUtil.DoSort<T>(a, comparator);
        }


        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// This method runs in O(n) time. If your ogject is a ISpcfComparable subtype or you have provided
        /// comparisons with ISpcfComparator, better performance can be achieved by using the 'search' methods with those
        /// arguments.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        public static int Search<T>(T[] a, T obj)
        {
            // The result is an index, or a negative value when the object is not found.
            return sArraysUtil.DoSearch<T>(a, obj);
        }

        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// This method runs in O(n) time. If your ogject is a ISpcfComparable subtype or you have provided
        /// comparisons with ISpcfComparator, better performance can be achieved by using the 'search' methods with those
        /// arguments.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        /// <param name="comparator">the comparator to use</param>
        public static int Search<T>(T[] a, T obj, ISpcfComparator<T> comparator)
        {
            return sArraysUtil.DoSearch<T>(a, obj, comparator);
        }

        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// This method runs in O(n) time. If your ogject is a ISpcfComparable subtype or you have provided
        /// comparisons with ISpcfComparator, better performance can be achieved by using the 'search' methods with those
        /// arguments.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        public static int Search(long[] a, long obj)
        {
            return sArraysUtil.DoSearch(a, obj);
        }
        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// This method runs in O(n) time. If your ogject is a ISpcfComparable subtype or you have provided
        /// comparisons with ISpcfComparator, better performance can be achieved by using the 'search' methods with those
        /// arguments.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        public static int Search(int[] a, int obj)
        {
            return sArraysUtil.DoSearch(a, obj);
        }
        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// This method runs in O(n) time. If your ogject is a ISpcfComparable subtype or you have provided
        /// comparisons with ISpcfComparator, better performance can be achieved by using the 'search' methods with those
        /// arguments.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        public static int Search(short[] a, short obj)
        {
            return sArraysUtil.DoSearch(a, obj);
        }
        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// This method runs in O(n) time. If your ogject is a ISpcfComparable subtype or you have provided
        /// comparisons with ISpcfComparator, better performance can be achieved by using the 'search' methods with those
        /// arguments.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        public static int Search(char[] a, char obj)
        {
            return sArraysUtil.DoSearch(a, obj);
        }
        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// This method runs in O(n) time. If your ogject is a ISpcfComparable subtype or you have provided
        /// comparisons with ISpcfComparator, better performance can be achieved by using the 'search' methods with those
        /// arguments.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        public static int Search(byte[] a, byte obj)
        {
            return sArraysUtil.DoSearch(a, obj);
        }
        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// This method runs in O(n) time. If your ogject is a ISpcfComparable subtype or you have provided
        /// comparisons with ISpcfComparator, better performance can be achieved by using the 'search' methods with those
        /// arguments.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        public static int Search(float[] a, float obj)
        {
            return sArraysUtil.DoSearch(a, obj);
        }
        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// This method runs in O(n) time. If your ogject is a ISpcfComparable subtype or you have provided
        /// comparisons with ISpcfComparator, better performance can be achieved by using the 'search' methods with those
        /// arguments.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        public static int Search(double[] a, double obj)
        {
            return sArraysUtil.DoSearch(a, obj);
        }
        #region SortMethods

        /// <summary>
        /// Sorts all ruleNames in the supplied array. The algorithm used guarantees a
        /// stable sort and it should run in n*logn time.
        /// </summary>
        /// <param name="a">the array whose ruleNames will be sorted</param>
        /// 
        public static void Sort(long[] a)
        {
            sArraysUtil.DoSort(a);
        }
        /// <summary>
        /// Sorts all ruleNames in the supplied array. The algorithm used guarantees a
        /// stable sort and it should run in n*logn time.
        /// </summary>
        /// <param name="a">the array whose ruleNames will be sorted</param>
        /// 
        public static void Sort(int[] a)
        {
            sArraysUtil.DoSort(a);
        }
        /// <summary>
        /// Sorts all ruleNames in the supplied array. The algorithm used guarantees a
        /// stable sort and it should run in n*logn time.
        /// </summary>
        /// <param name="a">the array whose ruleNames will be sorted</param>
        /// 
        public static void Sort(short[] a)
        {
            sArraysUtil.DoSort(a);
        }
        /// <summary>
        /// Sorts all ruleNames in the supplied array. The algorithm used guarantees a
        /// stable sort and it should run in n*logn time.
        /// </summary>
        /// <param name="a">the array whose ruleNames will be sorted</param>
        /// 
        public static void Sort(char[] a)
        {
            sArraysUtil.DoSort(a);
        }
        /// <summary>
        /// Sorts all ruleNames in the supplied array. The algorithm used guarantees a
        /// stable sort and it should run in n*logn time.
        /// </summary>
        /// <param name="a">the array whose ruleNames will be sorted</param>
        /// 
        public static void Sort(byte[] a)
        {
            sArraysUtil.DoSort(a);
        }
        /// <summary>
        /// Sorts all ruleNames in the supplied array. The algorithm used guarantees a
        /// stable sort and it should run in n*logn time.
        /// </summary>
        /// <param name="a">the array whose ruleNames will be sorted</param>
        /// 
        public static void Sort(double[] a)
        {
            sArraysUtil.DoSort(a);
        }
        /// <summary>
        /// Sorts all ruleNames in the supplied array. The algorithm used guarantees a
        /// stable sort and it should run in n*logn time.
        /// </summary>
        /// <param name="a">the array whose ruleNames will be sorted</param>
        /// 
        public static void Sort(float[] a)
        {
            sArraysUtil.DoSort(a);
        }
        #endregion

        protected abstract void DoSort<T>(T[] a);
        protected abstract void DoSort<T>(T[] a, ISpcfComparator<T> comparator);
        protected abstract void DoSort(long[] a);
        protected abstract void DoSort(int[] a);
        protected abstract void DoSort(short[] a);
        protected abstract void DoSort(char[] a);
        protected abstract void DoSort(byte[] a);
        protected abstract void DoSort(double[] a);
        protected abstract void DoSort(float[] a);

        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// Note that the array must already be sorted for this method to work.
        /// 
        /// This method runs in O(log n) time.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        protected abstract int DoSearch<T>(T[] a, T obj);
        protected abstract int DoSearch<T>(T[] a, T obj, ISpcfComparator<T> comparator);

        #region SearchLongType

        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// Note that the array must already be sorted for this method to work.
        /// 
        /// This method runs in O(log n) time.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        protected abstract int DoSearch(long[] a, long obj);
        #endregion
        #region SearchIntType
        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// Note that the array must already be sorted for this method to work.
        /// 
        /// This method runs in O(log n) time.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        protected abstract int DoSearch(int[] a, int obj);
        #endregion
        #region SearchShortType
        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// Note that the array must already be sorted for this method to work.
        /// 
        /// This method runs in O(log n) time.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        protected abstract int DoSearch(short[] a, short obj);
        #endregion
        #region SearchCharType
        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// Note that the array must already be sorted for this method to work.
        /// 
        /// This method runs in O(log n) time.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        protected abstract int DoSearch(char[] a, char obj);
        #endregion
        #region SearchByteType
        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// Note that the array must already be sorted for this method to work.
        /// 
        /// This method runs in O(log n) time.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        protected abstract int DoSearch(byte[] a, byte obj);
        #endregion
        #region SearchFloatType
        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// Note that the array must already be sorted for this method to work.
        /// 
        /// This method runs in O(log n) time.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        protected abstract int DoSearch(float[] a, float obj);
        #endregion
        #region SearchDoubleType
        /// <summary>
        /// returns the index of the first occurrences of the specified object in the
        /// supplied array, or negative if that value does not occur.
        /// 
        /// Note that the array must already be sorted for this method to work.
        /// 
        /// This method runs in O(log n) time.
        /// </summary>
        /// <param name="a">the array to search through</param>
        /// <param name="obj">the value to search for</param>
        protected abstract int DoSearch(double[] a, double obj);
        #endregion

        /// <summary>
        /// You can use this method to copy a portion of data from one array to another
        /// </summary>
        /// <SpcfArray name="sourceArray">
        /// This is the array from which you want to copy the contents
        /// </SpcfArray>
        /// <SpcfArray name="sourceArrayStartPosition">
        /// This is the position of the first element in the source array
        /// that you want to copy from
        /// </SpcfArray>
        /// <SpcfArray name="destinationArray">
        /// This is the array to which you want to copy the contents
        /// </SpcfArray>
        /// <SpcfArray name="destinationArrayStartPosition">
        /// This is the position of the first element in the destination array
        /// that you want to copy into
        /// </SpcfArray>
        /// <SpcfArray name="targetArrayEndPosition">
        /// This is the number of elements you want to copy as part of this
        /// Copy operation
        /// </SpcfArray>
        public static void Copy(object sourceArray, int sourceArrayStartPosition,
                object destinationArray, int destinationArrayStartPosition,
                int count)
        {
            // All argument checks on the arrays, offsets and count are left to the implementation.
            sArraysUtil.DoCopy(sourceArray, sourceArrayStartPosition,
                        destinationArray, destinationArrayStartPosition, count);
        }
        protected abstract void DoCopy(object sourceArray, int sourceArrayStartPosition,
                object destinationArray, int destinationArrayStartPosition,
                int count);

        /// <summary>
        /// This method can be used to resize existing arrays.
        /// </summary>
        /// <SpcfArray name="oldArray">This is the array which needs to be resized</SpcfArray>
        /// <SpcfArray name="newSize">This is the new size of the array</SpcfArray>
        /// <returns>An array if the specified siz with all the original contents</returns>
        public static T[] Resize<T>(T[] oldArray, int newSize)
        {
            // A new array of newSize is returned; the caller must use the result, since the
            // original is not resized in place.
            return sArraysUtil.DoResize<T>(oldArray, newSize);
        }
        protected abstract T[] DoResize<T>(T[] oldArray, int newSize);

        /// <summary>
        /// This method can be used to resize existing arrays.
        /// </summary>
        /// <SpcfArray name="oldArray">This is the array which needs to be resized</SpcfArray>
        /// <SpcfArray name="newSize">This is the new size of the array</SpcfArray>
        /// <returns>An array if the specified siz with all the original contents</returns>
        public static long[] Resize(long[] oldArray, int newSize)
        {
            return sArraysUtil.DoResize(oldArray, newSize);
        }
        /// <summary>
        /// This method can be used to resize existing arrays.
        /// </summary>
        /// <SpcfArray name="oldArray">This is the array which needs to be resized</SpcfArray>
        /// <SpcfArray name="newSize">This is the new size of the array</SpcfArray>
        /// <returns>An array if the specified siz with all the original contents</returns>
        public static int[] Resize(int[] oldArray, int newSize)
        {
            return sArraysUtil.DoResize(oldArray, newSize);
        }
        /// <summary>
        /// This method can be used to resize existing arrays.
        /// </summary>
        /// <SpcfArray name="oldArray">This is the array which needs to be resized</SpcfArray>
        /// <SpcfArray name="newSize">This is the new size of the array</SpcfArray>
        /// <returns>An array if the specified siz with all the original contents</returns>
        public static short[] Resize(short[] oldArray, int newSize)
        {
            return sArraysUtil.DoResize(oldArray, newSize);
        }
        /// <summary>
        /// This method can be used to resize existing arrays.
        /// </summary>
        /// <SpcfArray name="oldArray">This is the array which needs to be resized</SpcfArray>
        /// <SpcfArray name="newSize">This is the new size of the array</SpcfArray>
        /// <returns>An array if the specified siz with all the original contents</returns>
        public static char[] Resize(char[] oldArray, int newSize)
        {
            return sArraysUtil.DoResize(oldArray, newSize);
        }
        /// <summary>
        /// This method can be used to resize existing arrays.
        /// </summary>
        /// <SpcfArray name="oldArray">This is the array which needs to be resized</SpcfArray>
        /// <SpcfArray name="newSize">This is the new size of the array</SpcfArray>
        /// <returns>An array if the specified siz with all the original contents</returns>
        public static byte[] Resize(byte[] oldArray, int newSize)
        {
            return sArraysUtil.DoResize(oldArray, newSize);
        }
        /// <summary>
        /// This method can be used to resize existing arrays.
        /// </summary>
        /// <SpcfArray name="oldArray">This is the array which needs to be resized</SpcfArray>
        /// <SpcfArray name="newSize">This is the new size of the array</SpcfArray>
        /// <returns>An array if the specified siz with all the original contents</returns>
        public static double[] Resize(double[] oldArray, int newSize)
        {
            return sArraysUtil.DoResize(oldArray, newSize);
        }
        /// <summary>
        /// This method can be used to resize existing arrays.
        /// </summary>
        /// <SpcfArray name="oldArray">This is the array which needs to be resized</SpcfArray>
        /// <SpcfArray name="newSize">This is the new size of the array</SpcfArray>
        /// <returns>An array if the specified siz with all the original contents</returns>
        public static float[] Resize(float[] oldArray, int newSize)
        {
            return sArraysUtil.DoResize(oldArray, newSize);
        }

        protected abstract long[] DoResize(long[] oldArray, int newSize);
        protected abstract int[] DoResize(int[] oldArray, int newSize);
        protected abstract short[] DoResize(short[] oldArray, int newSize);
        protected abstract char[] DoResize(char[] oldArray, int newSize);
        protected abstract byte[] DoResize(byte[] oldArray, int newSize);
        protected abstract double[] DoResize(double[] oldArray, int newSize);
        protected abstract float[] DoResize(float[] oldArray, int newSize);
        /// <summary>
        /// Shared instance behind every static method, set once by the static constructor.
        /// </summary>
        private static SpcfArraysUtil sArraysUtil;
        static SpcfArraysUtil()
        {
            // The implementation comes from the factory, so the factory must be ready before any
            // static method of this class is first used.
            sArraysUtil = SpcfFactory.Instance.CreateArraysUtil();
        }
        /// <summary>
        /// Retrieve a new instance of the SpcfArraysUtil class, used for performing important array-level manipulations in a portable manner.
        /// </summary>
        /// <returns></returns>
        public static SpcfArraysUtil CreateInstance()
        {
            // Each call asks the factory for a new object; the static methods do not use it.
            return SpcfFactory.Instance.CreateArraysUtil();
        }
    }


}
