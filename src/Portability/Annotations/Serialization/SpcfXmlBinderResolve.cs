using System;

namespace Intuit.Jalrato.Foundations.Portability.Annotations.Serialization
{
    /// <summary>
    /// Specifies how the indicated method or field should be resolved when
    /// used within the XmlBinderSerializer.Bind(Object) method
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class SpcfXmlBinderResolve:Attribute
    {
        /// <summary>
        /// The primary key name of the corresponding object
        /// </summary>
        private string objectDescription;

        /// <summary>
        /// Get the object description name
        /// ('key' in the corresponding ABSTRACTObjectPropertyCollection list)
        /// </summary>
        public string ObjectDescription
        {
            // Returns the stored description unchanged; null when the attribute was applied
            // without setting it.
            get
            {
                return objectDescription;
            }
            // No validation is done on the assigned name, so an empty or null key is kept as
            // given.
            set
            {
                objectDescription = value;
            }
        }
    }
}
