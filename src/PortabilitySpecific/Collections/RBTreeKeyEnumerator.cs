/*
 * Exposes the base cursor's in-order walk as a sequence of node keys; movement, Reset and
 * Invalidate all come from RBTreeKeyValueEnumeratorBase.
 */
namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class RBTreeKeyEnumerator<K, V> : RBTreeKeyValueEnumeratorBase<K, V, K>
    {
        internal RBTreeKeyEnumerator(RBTree<K, V> t)
            : base(t)
        {

        }

        #region IEnumerator Members

        public override K Current
        {
            get
            {
                // The checks run in this order, so an invalidated cursor reports modification even
                // when it is also before the first node or past the last one.
                if (!IsValid)
                    throw new InvalidOperationException("The RBTree was modified after the enumerator was created");

                if (!Started)
                    throw new InvalidOperationException("Before first element");
                if (CurrentNode == null)
                    throw new InvalidOperationException("After last element");


                return CurrentNode.Key;

            }
        }


        #endregion
    }
}
