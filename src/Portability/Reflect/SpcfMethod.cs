using System;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
    /// <summary>
    /// This class represents an encapsulated method of a class. It supports
    /// querying the method's name, parameter and return types, modifiers and
    /// annotations, and invoking it on a given object.
    /// <para>
    /// The environment specific implementation is obtained through the
    /// SpcfClass methods (GetMethod, GetMethods, Methods, ...).
    /// </para>
    /// </summary>
    /// <seealso cref="SpcfClass" />
    public abstract class SpcfMethod
    {
        public SpcfMethod()
        {
        }

        /// <summary>
        /// Invokes the method on the given object (ignored for a static
        /// method) with the given arguments, and returns its result.
        /// </summary>
        public abstract object Invoke( object obj, object[] args );

        public abstract bool IsAbstract();

        public abstract bool IsFinal();

        public abstract bool IsPrivate();

        public abstract bool IsPublic();

        public abstract bool IsStatic();

        public abstract bool IsGenericMethod();

        /// <summary>
        /// Tells whether this method is the get or set accessor of a property
        /// of its declaring class.
        /// </summary>
        public abstract bool IsPropertyAccessor();

        public abstract SpcfAnnotation GetAnnotation( System.Type type );

        public abstract bool IsAnnotationPresent( System.Type type );

        public abstract override bool Equals( object obj );

        public abstract override int GetHashCode();

        public abstract override string ToString();

        #region properties

        public abstract string Name { get; }

        public abstract SpcfClass[] ParameterTypes { get; }

        public abstract SpcfClass DeclaringClass { get; }

        public abstract SpcfClass ReturnType { get; }

        public abstract string GenericReturnType { get; }

        public abstract string[] GenericParameterTypes { get; }

        public abstract string[] TypeParameters { get; }

        public abstract SpcfAnnotation[] Annotations { get; }
        #endregion
    }
}
