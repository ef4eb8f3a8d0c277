using System;

namespace Intuit.Jalrato.Foundations.Portability.Annotations.Serialization
{
    /// <summary>
    /// Specify that the indicated method or field should be excluded
    /// from the set of serializeable fields.
    /// 
    /// It is an error for this annotation to be combined with SpcfXmlBinderInclude.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property)]
    public class SpcfXmlBinderExcludeElement : Attribute
    {}
}
