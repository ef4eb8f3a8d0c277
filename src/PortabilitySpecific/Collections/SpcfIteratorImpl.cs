using System;
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;


namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections {

    /// <summary>
    /// .NET iterator wrapper.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class SpcfIteratorImpl<T> : SpcfIterator<T>
    {
        #region INTERNAL DATA MEMBERS

        protected IEnumerator<T> mThirdPartyIterator;
        /// <summary>
        /// Holds the result of the last MoveNext on the inner enumerator: true while an element is
        /// waiting to be returned.
        /// </summary>
        private bool mHasNextElement = false;
        /// <summary>
        /// Set only when the collection was not empty at the start. It lets MoveNext report true
        /// once more, for the last element.
        /// </summary>
        private bool mFinalFlag = false;

        #endregion

        #region CONSTRUCTORS

        /// <summary>
        /// Constructs iterator from third party iterator.
        /// </summary>
        /// <param name="thirdPartyIterator"></param>
        public SpcfIteratorImpl(IEnumerator<T> thirdPartyIterator)
        {
            SpcfParamValidator.CheckIsNotNull(thirdPartyIterator, "thirdPartyIterator");
            mThirdPartyIterator = thirdPartyIterator;
            // The constructor steps ahead by one, so HasNext can answer without touching Current.
            // On an empty collection this starts as false.
            mHasNextElement =  mThirdPartyIterator.MoveNext();
            // MIGRATION-NOTE - When we move next, we have to perform a final
            // check to make sure it's empty.
            // .NET design, unlike Java and C++ indicates end with a MoveNext()
            // call returning False, which causes an extra HasNext to be checked.
            // Example:
            //      Java:
            //          while (this.HasNext()) { VALUE = this.Next();}
            //      .NET:
            //          MoveNext();
            //          while (VALUE = this.Current()) { this.MoveNext();}
            //
            // Since we have to return exceptions for HasNext below upon bad behavior, we need to reset
            // our values... so the final check is set.
            if (mHasNextElement) mFinalFlag = true;
        }

        #endregion

        #region PUBLIC

        /// <summary>
        /// .NET-specific convert to specific platform version.
        /// </summary>
        /// <returns>IEnumerator for .NET</returns>
        public IEnumerator<T> ToSpecific()
        {
            // Under both C# and Java, reset will return a InvalidOperationException.
            // From this point, we need to ensure .Current() never is called... in .NET.
            // So we have to do some jumping around with HasNext.
            mThirdPartyIterator.Reset();
            // Reset is called before the enumerator is returned. Some enumerators throw
            // NotSupportedException from Reset, and that is not caught here.
            return mThirdPartyIterator;
        }

        /// <summary>
        /// Returns true if the iterator has a next element.
        /// <semantics>
        /// 	<assure>RetVal <-> MoveNext() != false</assure>
        /// 	<assure>RetVal <-> CurrentItemWasSet() != false || !IterationStarted()</assure>
        /// </semantics>
        /// </summary>
        /// <returns>True if this iterator has a next element, False otherwise</returns>
        public override bool HasNext()
        {
            // MIGRATION-NOTE - Depending on how iterator is used, MoveNext hasn't
            // been called before attempting Current() in .NET.  Performing manual
            // movenext and storing the result to calculate 'HasNext' in .NET instead.
            //
            // When .MoveNext() is called beyond the iterators length, MoveNext returns false,
            // and a call to .Current will return an exception.  In this case, we need to trick
            // and return the cached state so we don't ever call .Current.
            //
            // MIGRATION-NOTE - When operating with the .Net enumerator, we perform a final MoveNext
            // to ensure that .Current is not called.
            // Java and C++ do not have this constraint, but enforcing the same behavior
            // here as the Java iterator design as opposed to the .Net implementation
            // will allow better portability and simpler implementation.
            if (!mHasNextElement)
            {
                // An extra MoveNext is made past the end. If the collection was changed it throws
                // InvalidOperationException, and the flag turns true, so the next Next or MoveNext
                // reads Current and reports the change.
                try
                {
                    mThirdPartyIterator.MoveNext();
                }
                catch (System.InvalidOperationException)
                {
                    mHasNextElement = true;
                }
            }
            return mHasNextElement;
        }

        /// <summary>
        /// Returns the next object in the iteration and moves to the next element in the iteration.
        /// <semantics>
        /// 	<require>HasNext()</require>
        /// </semantics>
        /// </summary>
        /// <returns>The next object in the iteration.</returns>
        public override T Next()
        {
            // Once the inner enumerator is used up, any leftover current item is cleared before
            // Next checks HasNext.
            if (!mHasNextElement && mHasCurrentItem) mHasCurrentItem = false;

            if (HasNext()) MoveNext();
            else throw new SpcfNoSuchElementException("Invalid element in iterator.");

            return mCurrentItem;
        }

        /// <summary>
        /// Moves to the next element in the iteration and returns whether the operation was successful.  Initially positions
        /// the element before the first item in the collection.
        /// <semantics>
        /// 	<assure>RetVal || !(HasNext())</assure>
        /// 	<assure>RetVal -> CurrentItem() is calculated correclty</assure>
        /// </semantics>
        /// </summary>
        /// <returns>True if there is a next element to go to, False otherwise.</returns>
        public override bool MoveNext()
        {
            try
            {
                // We need to move next if HasNext has been called.
                mHasCurrentItem = false;
                if (HasNext())
                {
                    // The element was reached by the look-ahead MoveNext, so Current is valid
                    // here. The inner enumerator is then moved on to the following element.
                    mCurrentItem = mThirdPartyIterator.Current;
                    mHasCurrentItem = true;
                }
                else
                {
                    // MIGRATION-NOTE - Java Iterator Enumeration loop progression through empty collection
                    // calls .MoveNext(), while in .Net calling .MoveNext() results in back-to-back .Current()
                    // requests (via get_CurrentItem above).  Move forward, check for empty, retreat.
                    // Hacky, but needed to maintain expected portability behavior
                    mThirdPartyIterator.MoveNext();
                    return false;
                }
                // Moves the look-ahead to the next element, so HasNext can answer for the element
                // after this one.
                mHasNextElement = mThirdPartyIterator.MoveNext();
            }
            catch (System.InvalidOperationException e)
            {
                throw new SpcfConcurrentModificationException(e);
            }
            // Moving past the last element makes mHasNextElement false, yet an element was just
            // read. The flag makes this one call return true; later calls return false.
            if (!mHasNextElement && mFinalFlag)
            {
                mFinalFlag = false;
                return true;
            }
            return mHasNextElement;
        }

        #endregion
    }
}
