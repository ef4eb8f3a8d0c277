// Replaces the third-party red-black tree RBTree<K,V> that SpcfTreeMapImpl and SpcfTreeSetImpl
// wrap (their mThirdPartyTree* fields). Only the members those classes, RBTreeKeyValueList and the
// RBTree*Enumerator classes call are written here; it is compiled into the library because the
// enumerators read its internal root.
namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    using System;
    using System.Collections.Generic;
    using Intuit.Jalrato.Foundations.Portability.Collections;

    /// <summary>
    /// Red-black tree of keys, each with a value, kept in comparator order. A node's Color is true
    /// for red. Add, Remove and Clear invalidate every enumerator handed out before them.
    /// </summary>
    [Serializable()]
    public class RBTree<K, V>
    {
        private const bool Red = true;
        private const bool Black = false;

        internal RBTreeNode<K, V> root;
        private int count;
        private ISpcfComparator<K> comparator;

        /// <summary>
        /// Natural order; strings compare by ordinal, as in the library's sorts.
        /// </summary>
        private static readonly IComparer<K> Natural = new SpcfNullCheckComparatorDecorator<K>();

        [NonSerialized()]
        private List<WeakReference> enumerators;
        private int pruneAt = 16;

        /// <summary>
        /// Keys in natural order (strings by ordinal order, as the library's sorts do).
        /// </summary>
        public RBTree()
            : this(null)
        {
        }

        /// <summary>
        /// Keys in the order of c; a null c means natural order.
        /// </summary>
        public RBTree(ISpcfComparator<K> c)
        {
            comparator = c;
        }

        public int Count
        {
            get { return count; }
        }

        /// <summary>
        /// The comparator given at construction, or null for natural order.
        /// </summary>
        public ISpcfComparator<K> Comparator
        {
            get { return comparator; }
        }

        /// <summary>
        /// Lowest key, or the default of K when the tree is empty.
        /// </summary>
        public K Min
        {
            get
            {
                RBTreeNode<K, V> n = root;
                if (n == null)
                    return default(K);
                while (n.Left != null)
                    n = n.Left;
                return n.Key;
            }
        }

        /// <summary>
        /// Highest key, or the default of K when the tree is empty.
        /// </summary>
        public K Max
        {
            get
            {
                RBTreeNode<K, V> n = root;
                if (n == null)
                    return default(K);
                while (n.Right != null)
                    n = n.Right;
                return n.Key;
            }
        }

        public bool Contains(K key)
        {
            return Find(key) != null;
        }

        /// <summary>
        /// The value stored under key, or the default of V when key is absent.
        /// </summary>
        public V Get(K key)
        {
            RBTreeNode<K, V> n = Find(key);
            return n == null ? default(V) : n.Value;
        }

        public void Add(K key)
        {
            Add(key, default(V));
        }

        /// <summary>
        /// Adds a new key; a key already present throws ArgumentException and changes nothing.
        /// </summary>
        public void Add(K key, V value)
        {
            RBTreeNode<K, V> father = null;
            RBTreeNode<K, V> n = root;
            int cmp = 0;
            while (n != null)
            {
                father = n;
                cmp = Compare(key, n.Key);
                if (cmp < 0)
                    n = n.Left;
                else if (cmp > 0)
                    n = n.Right;
                else
                    throw new ArgumentException("An entry with the same key already exists in the RBTree.");
            }
            RBTreeNode<K, V> added = new RBTreeNode<K, V>(key, value, father);
            if (father == null)
                root = added;
            else if (cmp < 0)
                father.Left = added;
            else
                father.Right = added;
            count++;
            FixAfterAdd(added);
            InvalidateEnumerators();
        }

        /// <summary>
        /// Removes key and returns its value, or the default of V when key is absent.
        /// </summary>
        public V Remove(K key)
        {
            RBTreeNode<K, V> n = Find(key);
            if (n == null)
                return default(V);
            V old = n.Value;
            DeleteNode(n);
            count--;
            InvalidateEnumerators();
            return old;
        }

        public void Clear()
        {
            root = null;
            count = 0;
            InvalidateEnumerators();
        }

        /// <summary>
        /// A copy with its own nodes, so changing either tree leaves the other alone.
        /// </summary>
        public object Clone()
        {
            RBTree<K, V> copy = new RBTree<K, V>(comparator);
            copy.root = CopyNode(root, null);
            copy.count = count;
            return copy;
        }

        /// <summary>
        /// Walks the keys in order.
        /// </summary>
        public IEnumerator<K> GetEnumerator()
        {
            return Register(new RBTreeEnumerator<K, V>(this));
        }

        /// <summary>
        /// Read-only view of the keys, in order.
        /// </summary>
        public ICollection<K> KeySet()
        {
            return new RBTreeKeyValueList<K, V, K>(this, RBTreeKeyValueList<K, V, K>.KeyList);
        }

        /// <summary>
        /// Read-only view of the values, in key order.
        /// </summary>
        public ICollection<V> ValueSet()
        {
            return new RBTreeKeyValueList<K, V, V>(this, RBTreeKeyValueList<K, V, V>.ValueList);
        }

        /// <summary>
        /// A new cursor over the keys (keyList true) or the values, registered for invalidation.
        /// </summary>
        internal IEnumerator<C> NewEnumerator<C>(bool keyList)
        {
            if (keyList)
                return (IEnumerator<C>)(object)Register(new RBTreeKeyEnumerator<K, V>(this));
            return (IEnumerator<C>)(object)Register(new RBTreeValueEnumerator<K, V>(this));
        }

        private T Register<T>(T enumerator) where T : class
        {
            if (enumerators == null)
                enumerators = new List<WeakReference>();
            // Cursors nobody holds any more are dropped now and then, so the list stays small.
            if (enumerators.Count >= pruneAt)
            {
                enumerators.RemoveAll(r => !r.IsAlive);
                pruneAt = Math.Max(16, enumerators.Count * 2);
            }
            enumerators.Add(new WeakReference(enumerator));
            return enumerator;
        }

        private void InvalidateEnumerators()
        {
            if (enumerators == null)
                return;
            foreach (WeakReference r in enumerators)
            {
                object e = r.Target;
                if (e is RBTreeEnumerator<K, V>)
                    ((RBTreeEnumerator<K, V>)e).Invalidate();
                else if (e is RBTreeKeyEnumerator<K, V>)
                    ((RBTreeKeyEnumerator<K, V>)e).Invalidate();
                else if (e is RBTreeValueEnumerator<K, V>)
                    ((RBTreeValueEnumerator<K, V>)e).Invalidate();
            }
            enumerators.Clear();
        }

        private int Compare(K a, K b)
        {
            return comparator != null ? comparator.Compare(a, b) : Natural.Compare(a, b);
        }

        private RBTreeNode<K, V> Find(K key)
        {
            RBTreeNode<K, V> n = root;
            while (n != null)
            {
                int cmp = Compare(key, n.Key);
                if (cmp == 0)
                    return n;
                n = cmp < 0 ? n.Left : n.Right;
            }
            return null;
        }

        private static RBTreeNode<K, V> CopyNode(RBTreeNode<K, V> n, RBTreeNode<K, V> father)
        {
            if (n == null)
                return null;
            RBTreeNode<K, V> copy = new RBTreeNode<K, V>(n.Key, n.Value, father);
            copy.Color = n.Color;
            copy.Left = CopyNode(n.Left, copy);
            copy.Right = CopyNode(n.Right, copy);
            return copy;
        }

        #region Red-black balancing

        private static bool ColorOf(RBTreeNode<K, V> n)
        {
            return n == null ? Black : n.Color;
        }

        private static void SetColor(RBTreeNode<K, V> n, bool c)
        {
            if (n != null)
                n.Color = c;
        }

        private static RBTreeNode<K, V> FatherOf(RBTreeNode<K, V> n)
        {
            return n == null ? null : n.Father;
        }

        private static RBTreeNode<K, V> LeftOf(RBTreeNode<K, V> n)
        {
            return n == null ? null : n.Left;
        }

        private static RBTreeNode<K, V> RightOf(RBTreeNode<K, V> n)
        {
            return n == null ? null : n.Right;
        }

        /// <summary>
        /// Puts child in n's place under n's father.
        /// </summary>
        private void Replace(RBTreeNode<K, V> n, RBTreeNode<K, V> child)
        {
            if (child != null)
                child.Father = n.Father;
            if (n.Father == null)
                root = child;
            else if (n == n.Father.Left)
                n.Father.Left = child;
            else
                n.Father.Right = child;
        }

        private void RotateLeft(RBTreeNode<K, V> n)
        {
            if (n == null)
                return;
            RBTreeNode<K, V> r = n.Right;
            n.Right = r.Left;
            if (r.Left != null)
                r.Left.Father = n;
            Replace(n, r);
            r.Left = n;
            n.Father = r;
        }

        private void RotateRight(RBTreeNode<K, V> n)
        {
            if (n == null)
                return;
            RBTreeNode<K, V> l = n.Left;
            n.Left = l.Right;
            if (l.Right != null)
                l.Right.Father = n;
            Replace(n, l);
            l.Right = n;
            n.Father = l;
        }

        private void FixAfterAdd(RBTreeNode<K, V> x)
        {
            x.Color = Red;
            while (x != null && x != root && x.Father.Color == Red)
            {
                RBTreeNode<K, V> grand = FatherOf(FatherOf(x));
                if (FatherOf(x) == LeftOf(grand))
                {
                    RBTreeNode<K, V> uncle = RightOf(grand);
                    if (ColorOf(uncle) == Red)
                    {
                        SetColor(FatherOf(x), Black);
                        SetColor(uncle, Black);
                        SetColor(grand, Red);
                        x = grand;
                    }
                    else
                    {
                        if (x == RightOf(FatherOf(x)))
                        {
                            x = FatherOf(x);
                            RotateLeft(x);
                        }
                        SetColor(FatherOf(x), Black);
                        SetColor(FatherOf(FatherOf(x)), Red);
                        RotateRight(FatherOf(FatherOf(x)));
                    }
                }
                else
                {
                    RBTreeNode<K, V> uncle = LeftOf(grand);
                    if (ColorOf(uncle) == Red)
                    {
                        SetColor(FatherOf(x), Black);
                        SetColor(uncle, Black);
                        SetColor(grand, Red);
                        x = grand;
                    }
                    else
                    {
                        if (x == LeftOf(FatherOf(x)))
                        {
                            x = FatherOf(x);
                            RotateRight(x);
                        }
                        SetColor(FatherOf(x), Black);
                        SetColor(FatherOf(FatherOf(x)), Red);
                        RotateLeft(FatherOf(FatherOf(x)));
                    }
                }
            }
            root.Color = Black;
        }

        private void DeleteNode(RBTreeNode<K, V> n)
        {
            // A node with two children takes its successor's entry, and the successor, which has
            // at most one child, is unlinked instead.
            if (n.Left != null && n.Right != null)
            {
                RBTreeNode<K, V> s = n.Right;
                while (s.Left != null)
                    s = s.Left;
                n.Key = s.Key;
                n.Value = s.Value;
                n = s;
            }
            RBTreeNode<K, V> child = n.Left != null ? n.Left : n.Right;
            if (child != null)
            {
                Replace(n, child);
                n.Left = n.Right = n.Father = null;
                if (n.Color == Black)
                    FixAfterDelete(child);
            }
            else if (n.Father == null)
            {
                root = null;
            }
            else
            {
                // A leaf is used as its own phantom child during the fix, then unlinked.
                if (n.Color == Black)
                    FixAfterDelete(n);
                if (n.Father != null)
                {
                    Replace(n, null);
                    n.Father = null;
                }
            }
        }

        private void FixAfterDelete(RBTreeNode<K, V> x)
        {
            while (x != root && ColorOf(x) == Black)
            {
                if (x == LeftOf(FatherOf(x)))
                {
                    RBTreeNode<K, V> sib = RightOf(FatherOf(x));
                    if (ColorOf(sib) == Red)
                    {
                        SetColor(sib, Black);
                        SetColor(FatherOf(x), Red);
                        RotateLeft(FatherOf(x));
                        sib = RightOf(FatherOf(x));
                    }
                    if (ColorOf(LeftOf(sib)) == Black && ColorOf(RightOf(sib)) == Black)
                    {
                        SetColor(sib, Red);
                        x = FatherOf(x);
                    }
                    else
                    {
                        if (ColorOf(RightOf(sib)) == Black)
                        {
                            SetColor(LeftOf(sib), Black);
                            SetColor(sib, Red);
                            RotateRight(sib);
                            sib = RightOf(FatherOf(x));
                        }
                        SetColor(sib, ColorOf(FatherOf(x)));
                        SetColor(FatherOf(x), Black);
                        SetColor(RightOf(sib), Black);
                        RotateLeft(FatherOf(x));
                        x = root;
                    }
                }
                else
                {
                    RBTreeNode<K, V> sib = LeftOf(FatherOf(x));
                    if (ColorOf(sib) == Red)
                    {
                        SetColor(sib, Black);
                        SetColor(FatherOf(x), Red);
                        RotateRight(FatherOf(x));
                        sib = LeftOf(FatherOf(x));
                    }
                    if (ColorOf(RightOf(sib)) == Black && ColorOf(LeftOf(sib)) == Black)
                    {
                        SetColor(sib, Red);
                        x = FatherOf(x);
                    }
                    else
                    {
                        if (ColorOf(LeftOf(sib)) == Black)
                        {
                            SetColor(RightOf(sib), Black);
                            SetColor(sib, Red);
                            RotateLeft(sib);
                            sib = LeftOf(FatherOf(x));
                        }
                        SetColor(sib, ColorOf(FatherOf(x)));
                        SetColor(FatherOf(x), Black);
                        SetColor(LeftOf(sib), Black);
                        RotateRight(FatherOf(x));
                        x = root;
                    }
                }
            }
            SetColor(x, Black);
        }

        #endregion
    }
}
