/*
 * Abstract iterator base that joins a HasNext/Next style with the IEnumerator pattern. Subclasses
 * implement HasNext, Next and MoveNext, and report the element through the two protected fields
 * that Current reads. Remove and Reset throw unless a subclass overrides them.
 */
using System.Collections;
using DotNet = System.Collections.Generic;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    public abstract class SpcfIterator<T> : ISpcfIterator<T>
    {
        protected T mCurrentItem;

        /// <summary>
        /// Current throws SpcfNoSuchElementException while this is false, so a subclass must set
        /// mCurrentItem and then this flag before Current can return a value.
        /// </summary>
        protected bool mHasCurrentItem = false;

        public virtual void Dispose(){}

        public virtual void Remove()
        {
            throw new SpcfUnsupportedOperationException();
        }

        public virtual void Reset()
        {
            throw new SpcfUnsupportedOperationException("Not supported for portable code.");
        }

        public virtual T Current
        {
            get
            {
                if(!mHasCurrentItem)
                {
                    throw new SpcfNoSuchElementException("No element is available.");
                }
                return mCurrentItem;
            }
        }

        /// <summary>
        /// The non-generic Current goes through the typed Current, so it throws under the same
        /// condition.
        /// </summary>
        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public abstract bool HasNext();

        public abstract T Next();

        public abstract bool MoveNext();
    }
}
