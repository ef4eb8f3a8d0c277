using System;


namespace Intuit.Jalrato.Foundations.Portability.Annotations
{
    /// <summary>
    /// Indicates that the annotated class cannot be transported to a different platform with the
    /// Jalrato.Foundation.Portability types mapped in because the functionality it provides is not available on the target
    /// platform.
    /// Do NOT use this annotation lightly - use it only when there is a compelling reason to bypass the portable class hierarchy, and
    /// the functionality that is lost due to this loss of portability cannot realistically be provided by a Portable hierarchy
    /// subclass.
    /// Discuss with the PO and Architecture before use.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum | AttributeTargets.Interface)]
    public class SpcfNonPortableClass : Attribute
    { }
}
