using System;
using System.Collections;
using System.Collections.Generic;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    /// <summary>
    /// A map which provides an Iterator for the key/object pairs /Entries.
    /// </summary>
    [Serializable]
    public abstract class SpcfMapIterable<K, V> : IEnumerable<SpcfPair<K, V>>, ISpcfMap
    {

        /// <summary>
        /// Retrieve the ISpcfIterator for this Map.
        /// </summary>
        public abstract ISpcfIterator<SpcfPair<K, V>> Iterator { get; }

        /// <summary>
        /// Takes the key as object so callers holding only the non-generic ISpcfMap view can query
        /// the map.
        /// </summary>
        public abstract bool ContainsKeyObject(object key);

        /// <summary>
        /// Object-typed lookup used through the non-generic ISpcfMap view; subclasses decide what a
        /// missing key yields.
        /// </summary>
        public abstract object GetItemAsObject(object key);

        public abstract int Size { get; }
        #region Implement ENumerable

        /// <summary>
        /// Foreach over the map walks the pairs produced by Iterator, so enumeration order is
        /// whatever that iterator gives.
        /// </summary>
        public virtual IEnumerator<SpcfPair<K, V>> GetEnumerator() { return Iterator; }

        /// <summary>
        /// The non-generic enumerator routes through the generic one, so a subclass override of
        /// GetEnumerator applies to both.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<SpcfPair<K, V>>)this).GetEnumerator();
        }

        #endregion
    }

}
