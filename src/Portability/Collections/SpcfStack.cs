/*
 * Abstract stack base that routes the collection Add operations through the abstract Push.
 * Removing a specific element is refused with SpcfUnsupportedOperationException. Subclasses supply
 * Empty, Peek, Pop, Push and a typed Clone, and instances come from SpcfFactory.Instance.
 */
using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    [Serializable]
    public abstract class SpcfStack<T> : SpcfCollection<T>, ISpcfCloneable<SpcfStack<T>>
    {
        private const long serialVersionUID = -7829290061334242L;

        #region "Constructors"

        public SpcfStack() { }

        #endregion

        #region "Collection methods"

        /// <summary>
        /// Always returns true, whatever Push did.
        /// </summary>
        public override bool Add(T obj)
        {
            Push(obj);
            return true;
        }

        /// <summary>
        /// Pushes items in the collection's foreach order and returns true even for an empty
        /// collection; with Push placing on top, input a, b, c leaves c on top.
        /// </summary>
        public override bool AddAll(SpcfCollection<T> collection)
        {
            foreach(T item in collection)
            {
                Push(item);
            }

            return true;
        }

        /// <summary>
        /// Only whole-stack operations are available here; removing one given element always
        /// throws.
        /// </summary>
        public override bool Remove(T obj)
        {
            throw new SpcfUnsupportedOperationException();
        }

        #endregion

        #region "JalratoStack methods"

        public abstract bool Empty();
        
        public abstract T Peek();

        public abstract T Pop();

        public abstract void Push(T item);

        #endregion

        #region "Object overrides"

        public abstract SpcfStack<T> Clone();

        #endregion

        #region Static Factory Methods

        public static SpcfStack<S> CreateInstance<S>()
        {
            return SpcfFactory.Instance.CreateStack<S>();
        }
        
        public static SpcfStack<S> CreateInstance<S>(Reflect.SpcfClass typeParam)
        {
            return SpcfFactory.Instance.CreateStack<S>(typeParam);
        }

        public static SpcfStack<S> CreateInstance<S>(int initialCapacity)
        {
            return SpcfFactory.Instance.CreateStack<S>(initialCapacity);
        }

        public static SpcfStack<S> CreateInstance<S>(int initialCapacity, Reflect.SpcfClass typeParam)
        {
            return SpcfFactory.Instance.CreateStack<S>(initialCapacity, typeParam);
        }
        #endregion
    }
}
