using System;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
    /// <summary>
    /// This class represents an encapsulated property of a class. It supports
    /// querying the property's type, accessors and annotations, and reading
    /// and writing its value.
    /// <para>
    /// The environment specific implementation is obtained through the
    /// SpcfClass methods (GetProperty, GetProperties, Properties, ...).
    /// </para>
    /// </summary>
    /// <seealso cref="SpcfClass" />
    public abstract class SpcfProperty
    {
        public SpcfProperty()
        {
        }

        /// <summary>
        /// Tells whether this object represents an actual underlying property.
        /// </summary>
        public abstract bool IsActualProperty();

        public abstract bool CanRead();

        public abstract bool CanWrite();

        /// <summary>
        /// Returns the value of the property on the given object; index is
        /// null for a non-indexed property.
        /// </summary>
        public abstract object GetValue( object obj, object[] index );

        /// <summary>
        /// Sets the property on the given object to the given value.
        /// </summary>
        public abstract void SetValue( object obj, object newValue );

        public abstract SpcfMethod GetGetMethod( bool nonPublic );

        public abstract SpcfMethod GetSetMethod( bool nonPublic );

        public abstract SpcfAnnotation GetAnnotation( System.Type type );

        public abstract SpcfAnnotation GetGetterAnnotation( System.Type type );

        public abstract SpcfAnnotation GetSetterAnnotation( System.Type type );

        public abstract bool IsAnnotationPresent( System.Type type );

        public abstract bool IsGetterAnnotationPresent( System.Type type );

        public abstract bool IsSetterAnnotationPresent( System.Type type );

        public abstract override bool Equals( object obj );

        public abstract override int GetHashCode();

        public abstract override string ToString();

        #region properties

        public abstract string Name { get; }

        public abstract SpcfClass DeclaringClass { get; }

        public abstract SpcfClass PropertyType { get; }

        public abstract string GenericType { get; }

        public abstract SpcfAnnotation[] Annotations { get; }
        #endregion
    }
}
