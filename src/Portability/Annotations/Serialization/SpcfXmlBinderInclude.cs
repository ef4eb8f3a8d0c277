using System;

namespace Intuit.Jalrato.Foundations.Portability.Annotations.Serialization
{
    /// <summary>
    /// Specify that the indicated method or field should be included
    /// in the binding process.
    /// 
    /// It is an error for this annotation to be combined with SpcfXmlBinderExcludeElement.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class SpcfXmlBinderInclude : Attribute
    {
        /// <summary>
        /// The type of item in the annotated array
        /// </summary>
        private Type itemType;

        /// <summary>
        /// Get the type of the item in the annotated array.
        /// </summary>
        public Type ItemType
        {
            // The getter has no logic; it returns whatever was last assigned, null until a value
            // is set.
            get
            {
                return itemType;
            }
            // Any Type is accepted, including null; nothing here checks that it matches the
            // annotated member.
            set
            {
                itemType = value;
            }
        }
    }
}
