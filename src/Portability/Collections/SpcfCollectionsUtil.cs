namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    /**
     * This class provides simple, thread unsafe utility operations on ISpcfCollections.
    */
/// <summary>
//// This class provides simple, thread unsafe utility operations on ISpcfCollections.
/// </summary>
    public abstract class SpcfCollectionsUtil
    {
        /// <summary>
        /// Sorts the specified arrayList into natural ascending order,
        /// according to the natural comparison method defined in the class.
        /// The specified arrayList will be sorted in-place.
        /// </summary>
        /// <param name="list">list the list where the elements are to be sorted.</param>
        public static void Sort<T>(SpcfList<T> list)
        {
            // Sorting happens in place on the list given.
            sCollectionsUtil.DoSort<T>(list);
        }
        /// <summary>
        /// Sorts the specified arrayList according to the order induced by the
        /// specified comparator. The specified arrayList will be sorted in-place.
        /// </summary>
        /// <param name="list">list the list where the elements are to be sorted.</param>
        /// <param name="c">c comparator the comparator to determine the order of the arrayList.</param>
        /// <returns>A sorted arrayList</returns>
        public static void Sort<T>(SpcfList<T> list, ISpcfComparator<T> c)
        {
            sCollectionsUtil.DoSort<T>(list, c);
        }

        protected abstract void DoSort<T>(SpcfList<T> list);

        protected abstract void DoSort<T>(SpcfList<T> list, ISpcfComparator<T> c);

        /// <summary>Uses a binary search to locate a key in the argument ISpcfCollection.
        /// The argument list MUST BE SORTED IN NATURAL ASCENDING ORDER BEFOREHAND. Failure to do
        /// so will result in a no match.
        /// </summary>
        public static int Search<T>(SpcfList<T> list, T key)
        {
            // The list must already be sorted in natural order, or the search may report no match.
            return sCollectionsUtil.DoSearch<T>(list, key);
        }

        /// <summary>
        /// Uses a binary search to locate a key in the argument ISpcfCollection.
        /// The argument list MUST BE SORTED IN NATURAL ORDER BEFOREHAND. Failure to do
        /// so will result in a no match.
        /// </summary>
        /// <param name="list">l ISpcfCollection to search</param>
        /// <param name="key">key the key to locate</param>
        ///  <c>Comparator</c> to decide list ordering
        public static int Search<T>(SpcfList<T> list, T key, ISpcfComparator<T> c)
        {
            // The list must be ordered by the same comparator that is passed in.
            return sCollectionsUtil.DoSearch<T>(list, key, c);
        }

        protected abstract int DoSearch<T>(SpcfList<T> list, T obj);
        protected abstract int DoSearch<T>(SpcfList<T> list, T obj, ISpcfComparator<T> c);
        private static SpcfCollectionsUtil sCollectionsUtil;
        static SpcfCollectionsUtil()
        {
            // Set once from the factory; every static call routes through this instance.
            sCollectionsUtil = SpcfFactory.Instance.CreateCollectionsUtil();
        }

        /// <summary>Returns an empty immutable SpcfSet object.</summary>
        public static SpcfSet<T> EmptySet<T>()
        {
            // The factory instance supplies the empty set.
            return sCollectionsUtil.DoEmptySet<T>();
        }
        public static SpcfList<T> EmptyList<T>()
        {
            return sCollectionsUtil.DoEmptyList<T>();
        }
        public static SpcfMap<K, V> EmptyMap<K, V>()
        {
            return sCollectionsUtil.DoEmptyMap<K, V>();
        }

        protected abstract SpcfSet<T> DoEmptySet<T>();

        protected abstract SpcfList<T> DoEmptyList<T>();

        protected abstract SpcfMap<K, V> DoEmptyMap<K, V>();

        /// <summary>
        /// Retrieve a newly initialized instance of a SpcfCollectionsUtil.
        /// 
        /// This is a convenience method and is equivalent to:
        /// SpcfCollections coll = SpcfFactory.Instance.CreateCollections();
        /// </summary>
        /// <returns></returns>
        public static SpcfCollectionsUtil CreateInstance()
        {
            return SpcfFactory.Instance.CreateCollectionsUtil();
        }

    }
}
