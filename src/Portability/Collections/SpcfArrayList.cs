using System;
namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    /// <summary>
    /// A class providing a resizable array implementation of the ISpcfList interface.
    /// </summary>
    [Serializable]
    public abstract class SpcfArrayList<T> : SpcfList<T>, ISpcfCloneable<SpcfArrayList<T>>
    {
        private const long serialVersionUID = -9107299750687549153L;
        /// <summary>
        /// Clone a SpcfArrayList.
        /// </summary>
        public abstract SpcfArrayList<T> Clone();

        /// <summary>
        /// Retrieve a newly initialized instance of a SpcfArrayList.
        /// 
        /// This is a convenience method and is equivalent to:
        /// SpcfCollection<MyClass> list = SpcfFactory.Instance.CreateArrayList<MyClass>();
        /// </summary>
        /// <returns></returns>
        public static SpcfArrayList<S> CreateInstance<S>()
        {
            // Building through the factory instance lets the factory choose the concrete list
            // class.
            return SpcfFactory.Instance.CreateArrayList<S>();
        }

        /// <summary>
        /// Retrieve a newly initialized instance of a SpcfArrayList.
        /// 
        /// This is a convenience method and is equivalent to:
        /// SpcfCollection<MyType> list = SpcfFactory.Instance.CreateArrayList<MyType>(SpcfReflector.TYPE);
        /// </summary>
        /// <returns></returns>
        public static SpcfArrayList<S> CreateInstance<S>(Reflect.SpcfClass typeParam)
        {
            // The factory receives the type parameter, so the list it creates can record its
            // element type.
            return SpcfFactory.Instance.CreateArrayList<S>(typeParam);
        }

        /// <summary>
        /// Retrieve a newly initialized instance of a SpcfArrayList.
        /// 
        /// This is a convenience method and is equivalent to:
        /// var items = SpcfFactory.Instance.CreateArrayList<MyType>(20);
        /// </summary>
        /// <returns></returns>
        public static SpcfArrayList<S> CreateInstance<S>(int initialCapacity)
        {
            // The capacity is passed to the factory and is not the size: the new list starts
            // empty.
            return SpcfFactory.Instance.CreateArrayList<S>(initialCapacity);
        }

        /// <summary>
        /// Retrieve a newly initialized instance of a SpcfArrayList.
        /// 
        /// This is a convenience method and is equivalent to:
        /// SpcfCollection<MyType> list = SpcfFactory.Instance.CreateArrayList<MyType>(20, SpcfReflector.TYPE);
        /// </summary>
        /// <returns></returns>
        public static SpcfArrayList<S> CreateInstance<S>(int initialCapacity, Reflect.SpcfClass typeParam)
        {
            return SpcfFactory.Instance.CreateArrayList<S>(initialCapacity, typeParam);
        }

    }
}
