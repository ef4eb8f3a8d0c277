namespace Intuit.Jalrato.Foundations.Portability.Collections
{
    //namespace-level comment taken from GeneratedCodeTagger's package-info.java,
    //in accordance with .Net conventions
    /// <summary>
    /// 
    ///  <p>Collection and Map interfaces, and associated classes.</p>
    /// 
    /// <p>This package is an adaptation of some of the Intuit.Jalrato.Foundations.Portability.Collection framework classes which are based
    /// on the Java 2 Platformt v1.3.0 java.util framework classes.
    /// No material from the Sun JDK sources has been included in this implementation - rather
    /// the Collection framework interfaces and class javadocs have been used as the basis for
    /// the .Net implementation.</p>
    /// 
    /// </summary>
    class NamespaceDoc
    {
    }
}
