namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Read-only view of the tree's keys or values, typed C and walked by a new cursor that the
    /// tree hands out for each enumeration. Every member that changes or searches the collection throws
    /// NotSupportedException.
    /// </summary>
    [Serializable()]
    public class RBTreeKeyValueList<K, V, C> : ICollection<C>
    {
        /// <summary>
        /// Named values for the bKeyList constructor argument.
        /// </summary>
        public const bool KeyList = true;

        public const bool ValueList = false;

        private RBTree<K, V> tree;

        private bool keyList;//if true-KeyList else ValueList

        internal RBTreeKeyValueList(RBTree<K, V> t, bool bKeyList)
        {
            tree = t;
            keyList = bKeyList;
        }

        /// <summary>
        /// Each call hands out a new cursor from the tree, so two loops over this view at once do
        /// not disturb each other.
        /// </summary>
        IEnumerator<C> System.Collections.Generic.IEnumerable<C>.GetEnumerator()
        {
            return tree.NewEnumerator<C>(keyList);
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return tree.NewEnumerator<C>(keyList);
        }

        /// <summary>
        /// Count is read from the tree, not counted through the enumerator.
        /// </summary>
        public int Count
        {
            get { return tree.Count; }
        }

        public bool IsSynchronized
        {
            get { return false; }
        }

        public object SyncRoot
        {
            get { return this; }
        }

        public void CopyTo(Array array, int index)
        {
            throw new NotSupportedException();
        }


        #region "CollectionBase Adaptor for AbstractList"

        public void Add(C item)
        {
            throw new NotSupportedException();
        }
        public void Clear()
        {
            throw new NotSupportedException();
        }

        public bool Contains(C item)
        {
            throw new NotSupportedException();
        }

        public void CopyTo(C[] array, int arrayIndex)
        {
            throw new NotSupportedException();
        }

        public bool IsReadOnly
        {
            // Even IsReadOnly throws, so callers cannot probe it.
            get { throw new NotSupportedException(); }
        }

        public bool Remove(C item)
        {
            throw new NotSupportedException();
        }
        #endregion
    }
}
