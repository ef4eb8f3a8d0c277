/*
 * Yields each node's value in the base cursor's in-order walk, so values come out in the order of
 * their keys' nodes.
 */
namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
    using System;
    using System.Collections.Generic;

    [Serializable()]
    public class RBTreeValueEnumerator<K, V> : RBTreeKeyValueEnumeratorBase<K, V, V>
    {
        internal RBTreeValueEnumerator(RBTree<K, V> t)
            : base(t)
        {

        }

        #region IEnumerator Members

        public override V Current
        {
            get
            {
                // Modification is reported before position errors, so a stale cursor throws that
                // message first, whether or not the walk has started.
                if (!IsValid)
                    throw new InvalidOperationException("The RBTree was modified after the enumerator was created");

                if (!Started)
                    throw new InvalidOperationException("Before first element");
                if (CurrentNode == null)
                    throw new InvalidOperationException("After last element");


                return CurrentNode.Value;

            }
        }

        #endregion
    }
}
