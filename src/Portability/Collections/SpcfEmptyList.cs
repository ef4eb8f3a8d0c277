/*
 * Abstract base for a list that is always empty. Size is fixed at 0, reads answer as if nothing is
 * found, and mutators return without storing anything. Equality accepts any other list of size
 * zero. Concrete subclasses supply only the two ToArray forms, and instances come from the static
 * CreateInstance methods, which hand off to SpcfFactory.Instance.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    [Serializable]
    public abstract class SpcfEmptyList<T> : SpcfList<T>
    {
        private const long serialVersionUID = -4631815555624240262L;
        
        public SpcfEmptyList() {}
        
        #region "Collection methods"

        public override int Size
        {
            get
            {
                return 0;
            }
        }

        public abstract override object[] ToArray();

        public abstract override E[] ToArray<E>(E[] a);

        #endregion

        #region "List methods"

        /// <summary>
        /// Returns default(T), such as null or 0, for every index, negative ones included; no
        /// bounds check is made.
        /// </summary>
        public override T GetItem(int index)
        {
            return default(T);
        }

        /// <summary>
        /// IndexOf and LastIndexOf both report -1 for any value, null included, since nothing is
        /// ever stored.
        /// </summary>
        public override int IndexOf(T obj)
        {
            return -1;
        }

        public virtual int LastIndexOf(T obj)
        {
            return -1;
        }

        /// <summary>
        /// The index-based mutators ignore their arguments, so Size stays 0 after any call.
        /// </summary>
        public override void Add(int index, T obj) { }

        public override void RemoveAt(int index) { }

        public override void SetItem(int index, T obj) { }

        #endregion
        #region "Collection methods"

        public override void Clear() { }

        public override bool Contains(T obj)
        {
            return false;
        }

        /// <summary>
        /// Add and AddAll return false and keep nothing, which keeps Contains false for every
        /// value.
        /// </summary>
        public override bool Add(T obj)
        {
            return false;
        }

        public override bool AddAll(SpcfCollection<T> collection)
        {
            return false;
        }

        public override bool Remove(T obj)
        {
            return false;
        }

        #endregion

        #region "Object overrides"

        /// <summary>
        /// True for any ISpcfList whose Size is 0, whatever its element type or concrete class;
        /// this pairs with GetHashCode returning 0.
        /// </summary>
        public override bool Equals(object o)
        {
            return o is ISpcfList && ((ISpcfList)o).Size == 0;
        }

        public override int GetHashCode()
        {
            return 0;
        }

        #endregion
        
        #region Static Factory Methods

        public static SpcfList<S> CreateInstance<S>()
        {
            return SpcfFactory.Instance.CreateEmptyList<S>();
        }
        
        public static SpcfList<S> CreateInstance<S>(Reflect.SpcfClass typeParam)
        {
            return SpcfFactory.Instance.CreateEmptyList<S>(typeParam);
        }
        
        #endregion        
    }
}
