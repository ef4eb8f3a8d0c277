/*
 * Holds the in-order cursor over an RBTree's nodes for enumerators that yield some projection C of
 * each node. Subclasses supply only Current, reading CurrentNode after testing IsValid and
 * Started. The constructor and Reset place the cursor on the leftmost node, the first MoveNext
 * only sets started, and later calls step to the successor through Father links. Invalidate blocks
 * MoveNext and Reset from then on.
 */
namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public abstract class RBTreeKeyValueEnumeratorBase<K, V, C> : IEnumerator<C>
    {
        /// <summary>
        /// Null for an empty tree or after the last node. Subclasses use Started to tell "before
        /// first" apart from "after last".
        /// </summary>
        private RBTreeNode<K, V> current;
        private RBTree<K, V> tree;
        private bool started;
        private bool isValid;

        internal RBTreeKeyValueEnumeratorBase(RBTree<K, V> t)
        {
            tree = t;
            started = false;
            isValid = true;

            current = tree.root;
            if (current != null)
            {
                while (current.Left != null)
                    current = current.Left;
            }
        }

        /// <summary>
        /// Returns the node without any validity or position check, so subclasses test IsValid and
        /// Started before reading it.
        /// </summary>
        internal RBTreeNode<K, V> CurrentNode
        {
            get
            {
                return current;
            }
        }

        internal bool IsValid
        {
            get
            {
                return isValid;
            }
        }

        internal bool Started
        {
            get
            {
                return started;
            }
        }

        #region IEnumerator Members

        public abstract C Current
        {
            get;
        }
        object System.Collections.IEnumerator.Current
        {
            get { return ((IEnumerator<C>)this).Current; }
        }
        #endregion

        public bool MoveNext()
        {
            if (!isValid)
                throw new InvalidOperationException("The RBTree was modified after the enumerator was created");

            if (!started)
            {
                started = true;
                return (!(current == null));
            }
            else
            {
                if (current == null)
                {
                    return false;
                }
                else
                {
                    // Climb until coming up from a left child. For 5 with left child 3, where 3's
                    // right child is 4: from 4 the climb reaches 3, whose Right is 4, so it
                    // continues. It then reaches 5, whose Right is not 3, so 5 comes next.
                    if (current.Right == null)
                    {
                        RBTreeNode<K, V> start;
                        do
                        {
                            start = current;
                            current = current.Father;
                        } while (current != null && current.Right == start);
                    }
                    else
                    {
                        current = current.Right;
                        while (current.Left != null)
                            current = current.Left;
                    }
                }
                return (!(current == null));
            }
        }



        public void Reset()
        {
            if (!isValid)
                throw new InvalidOperationException("The RBTree was modified after the enumerator was created");

            started = false;
            current = tree.root;
            if (current != null)
            {
                while (current.Left != null)
                    current = current.Left;
            }
        }

        internal void Invalidate()
        {
            isValid = false;
        }
        #region IDisposable Members

        /// <summary>
        /// Holds no resources, so this does nothing, and MoveNext keeps working afterwards.
        /// </summary>
        public void Dispose()
        {
        }

        #endregion
    }
}
