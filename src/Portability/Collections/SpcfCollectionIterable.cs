using System;
using System.Collections;
using System.Collections.Generic;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{

    /// <summary>
    /// A Collection which provides an Iterator for its elements.
    /// </summary>
    [Serializable]
    public abstract class SpcfCollectionIterable<T> : IEnumerable<T>
    {
        /// <summary>
        /// Retrieve the ISpcfIterator for this Collection.
        /// </summary>
        public abstract ISpcfIterator<T> Iterator { get; }

        #region Implement IEnumerable

        /// <summary>
        /// Foreach uses the same iterator as explicit iteration, so both see the elements in the
        /// same order.
        /// </summary>
        public virtual IEnumerator<T> GetEnumerator(){ return Iterator;}

        /// <summary>
        /// Casting to the generic interface sends the call through the virtual GetEnumerator,
        /// keeping overrides in effect.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() {
            return ((IEnumerable<T>)this).GetEnumerator();
        }

        #endregion

        /// <summary>
        /// Retrieve a String representation of all the elements in this Collection.
        /// If a contained element is a reference to this Collection, the string "(this Collection)" is used in its place in the representation.
        /// </summary>
        /// <returns>the String</returns>
        public override string ToString()
        {
            // Builds the text as "[a, b, c]"; an empty collection gives "[]".
            SpcfStringBuilder buf = SpcfFactory.Instance.CreateStringBuilder();
            buf.Append("[");
            IEnumerator<T> i = Iterator;
            // MoveNext is read ahead so the separator is appended only when another element
            // follows, giving no trailing ", ".
            bool hasNext = i.MoveNext();
            while (hasNext)
            {
                T o = i.Current;
                bool isSelf = false;
                try
                {
                    // An element equal to this collection is printed as a placeholder, so a
                    // collection holding itself does not recurse forever.
                    SpcfCollectionIterable<T> c = o as SpcfCollectionIterable<T>;
                    if (c == this) isSelf = true;
                }
                catch (System.Exception)
                {
                }

                // A null element prints as "null" instead of throwing on ToString.
                buf.Append(isSelf ? "(this Collection)": o == null? "null" : o.ToString());
                hasNext = i.MoveNext();
                if (hasNext)
                    buf.Append(", ");
            }
            buf.Append("]");

            return buf.ToString();
        }
    }

}
