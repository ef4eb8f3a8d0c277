using System;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
    /// <summary>
    /// This class represents an encapsulated constructor of a class. It
    /// supports querying the constructor's parameter types, modifiers and
    /// annotations, and invoking it to create a new instance.
    /// <para>
    /// The environment specific implementation is obtained through the
    /// SpcfClass methods (GetConstructor, Constructors, ...).
    /// </para>
    /// </summary>
    /// <seealso cref="SpcfClass" />
    public abstract class SpcfConstructor
    {
        public SpcfConstructor()
        {
        }

        /// <summary>
        /// Runs the constructor with the given arguments and returns the new
        /// instance.
        /// </summary>
        public abstract object Invoke( object[] args );

        public abstract bool IsAbstract();

        public abstract bool IsFinal();

        public abstract bool IsPrivate();

        public abstract bool IsPublic();

        public abstract bool IsStatic();

        public abstract bool IsGenericMethod();

        public abstract SpcfAnnotation GetAnnotation( System.Type type );

        public abstract bool IsAnnotationPresent( System.Type type );

        public abstract override bool Equals( object obj );

        public abstract override int GetHashCode();

        public abstract override string ToString();

        #region properties

        public abstract string Name { get; }

        public abstract SpcfClass[] ParameterTypes { get; }

        public abstract SpcfClass DeclaringClass { get; }

        public abstract string[] GenericParameterTypes { get; }

        public abstract string[] TypeParameters { get; }

        public abstract SpcfAnnotation[] Annotations { get; }
        #endregion
    }
}
