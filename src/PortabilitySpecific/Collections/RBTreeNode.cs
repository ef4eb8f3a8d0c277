/*
 * Holds one RBTree entry: a key, its value, links to its parent and both children, and a bool
 * color flag, all read and written through internal properties with no checks. Nothing here keeps
 * the links consistent; setting a child does not set that child's Father.
 */
namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    using System;

    [Serializable()]
    internal class RBTreeNode<K, V>
    {
        /// <summary>
        /// The enumerators climb this link to find in-order successors, and a null here ends their
        /// climb.
        /// </summary>
        private RBTreeNode<K, V> father;
        private RBTreeNode<K, V> left;
        private RBTreeNode<K, V> right;
        private K key;
        private V valuePart;
        private bool color;

        internal RBTreeNode()
        {
            key = default(K);
            valuePart = default(V);
            father = null;
            left = null;
            right = null;
            color = true;
        }

        internal RBTreeNode(K k, V v, RBTreeNode<K, V> fatherRBTreeNode)
        {
            key = k;
            valuePart = v;
            // The father's Left or Right is not touched here, so the father does not reach this
            // node until it is linked separately.
            father = fatherRBTreeNode;
            left = null;
            right = null;
            // New nodes start with Color true, as in the parameterless constructor, and with no
            // children.
            color = true;
        }

        internal K Key
        {
            get
            {
                return key;
            }
            set
            {
                key = value;
            }
        }

        internal V Value
        {
            get
            {
                return valuePart;
            }
            set
            {
                valuePart = value;
            }
        }

        internal RBTreeNode<K, V> Father
        {
            get
            {
                return father;
            }
            set
            {
                father = value;
            }
        }

        internal RBTreeNode<K, V> Left
        {
            get
            {
                return left;
            }
            set
            {
                left = value;
            }
        }

        internal RBTreeNode<K, V> Right
        {
            get
            {
                return right;
            }
            set
            {
                right = value;
            }
        }

        internal bool Color
        {
            get
            {
                return color;
            }
            set
            {
                color = value;
            }
        }

    }
}
