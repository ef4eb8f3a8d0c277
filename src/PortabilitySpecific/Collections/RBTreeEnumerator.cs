/*
 * Walks an RBTree's nodes in-order (left subtree, node, right subtree) and yields their keys,
 * moving along Left, Right and Father links with no stack. The constructor and Reset park the
 * cursor on the leftmost node. The first MoveNext only marks the walk as started, and each later
 * call steps to the in-order successor. After Invalidate, MoveNext, Reset and Current all throw
 * InvalidOperationException.
 */
namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class RBTreeEnumerator<K, V> : IEnumerator<K>
    {
        /// <summary>
        /// Null for an empty tree, or once the walk has passed the last node.
        /// </summary>
        private RBTreeNode<K, V> current;
        private RBTree<K, V> tree;
        private bool started;
        private bool isValid;

        internal RBTreeEnumerator(RBTree<K, V> t)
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
        #region IEnumerator Members

        public K Current
        {
            get
            {
                if (!isValid)
                    throw new InvalidOperationException("The RBTree was modified after the enumerator was created");

                if (!started)
                    throw new InvalidOperationException("Before first element");
                if (current == null)
                    throw new InvalidOperationException("After last element");


                return current.Key;

            }
        }

        object System.Collections.IEnumerator.Current
        {
            get { return ((IEnumerator<K>)this).Current; }

        }
        #endregion

        void IDisposable.Dispose()
        {

        }
        public bool MoveNext()
        {
            if (!isValid)
                throw new InvalidOperationException("The RBTree was modified after the enumerator was created");

            if (!started)
            {
                started = true;
                // No move here: current already sits on the first node, so this only reports
                // whether one exists.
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
                    // With no right subtree, climb until arriving from a left child. For root 2
                    // with children 1 and 3, the climb from 1 stops at 2. From 3 it passes 2,
                    // whose Right is 3, and ends at null, which ends the walk.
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

        /// <summary>
        /// Nothing sets isValid back to true, so Reset cannot revive the cursor after this.
        /// </summary>
        internal void Invalidate()
        {
            isValid = false;
        }
    }
}
