using System;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
    /// <summary>
    /// This class represents an encapsulated field of a class or interface,
    /// either a class (static) field or an instance field. It supports
    /// querying the field's type, modifiers and annotations, and reading and
    /// writing its value.
    /// <para>
    /// The environment specific implementation is obtained through the
    /// SpcfClass methods (GetField, GetFields, Fields, ...).
    /// </para>
    /// </summary>
    /// <seealso cref="SpcfClass" />
    public abstract class SpcfField
    {
        public SpcfField()
        {
        }

        /// <summary>
        /// Returns the value of the field on the given object (ignored for a
        /// static field).
        /// </summary>
        public abstract object GetValue( object obj );

        /// <summary>
        /// Sets the field on the given object (ignored for a static field) to
        /// the given value.
        /// </summary>
        public abstract void SetValue( object obj, object newValue );

        public abstract bool IsFinal();

        public abstract bool IsPrivate();

        public abstract bool IsPublic();

        public abstract bool IsStatic();

        public abstract SpcfAnnotation GetAnnotation( System.Type type );

        public abstract bool IsAnnotationPresent( System.Type type );

        public abstract override bool Equals( object obj );

        public abstract override int GetHashCode();

        public abstract override string ToString();

        #region properties

        public abstract string Name { get; }

        public abstract SpcfClass DeclaringClass { get; }

        public abstract SpcfClass FieldType { get; }

        public abstract string GenericType { get; }

        public abstract SpcfAnnotation[] Annotations { get; }
        #endregion
    }
}
