using System;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
    /// <summary>
    /// Translates Java type and method names into the names used by the
    /// running environment, for example "java.lang.String" into
    /// "System.String" and "toString" into "ToString".
    /// <para>
    /// The translation itself is environment dependent and lives in the
    /// implementation class returned by the SpcfFactory; the static members
    /// delegate to a single factory-created instance.
    /// </para>
    /// </summary>
    /// <seealso cref="SpcfFactory" />
    public abstract class SpcfPortabilityResolver
    {
        /// <summary>
        /// A static reference used to invoke non-static methods of this class.
        /// </summary>
        private static SpcfPortabilityResolver sResolver =
            SpcfFactory.Instance.CreatePortabilityResolver();

        public SpcfPortabilityResolver()
        {
        }

        /// <summary>
        /// Wrapper of the method DoTranslateTypeFullName.
        /// </summary>
        /// <param name="name">The Java type full name.</param>
        /// <returns>The translated type full name.</returns>
        public static string TranslateTypeFullName( string name )
        {
            return sResolver.DoTranslateTypeFullName( name );
        }

        /// <summary>
        /// Wrapper of the method DoTranslateMethodName.
        /// </summary>
        /// <param name="name">The Java method name.</param>
        /// <returns>The translated method name.</returns>
        public static string TranslateMethodName( string name )
        {
            return sResolver.DoTranslateMethodName( name );
        }

        /// <summary>
        /// Wrapper of the method CreatePortabilityResolver.
        /// </summary>
        /// <seealso cref="SpcfFactory.CreatePortabilityResolver()"/>
        public static SpcfPortabilityResolver CreateInstance()
        {
            return SpcfFactory.Instance.CreatePortabilityResolver();
        }

        protected abstract string DoTranslateTypeFullName( string name );

        protected abstract string DoTranslateMethodName( string name );
    }
}
