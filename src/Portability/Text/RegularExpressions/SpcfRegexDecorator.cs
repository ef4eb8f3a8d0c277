using System;

namespace Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions
{
    /// <summary>
    /// Rewrites a regular expression before it is compiled: set <see cref="RegexPattern" />, then
    /// <see cref="Decorate" /> returns the rewritten expression.
    /// </summary>
    public abstract class SpcfRegexDecorator
    {
        private String mRegexPattern;

        /// <summary>
        /// The regular expression to rewrite.
        /// </summary>
        public virtual String RegexPattern
        {
            get
            {
                return mRegexPattern;
            }
            set
            {
                mRegexPattern = value;
            }
        }

        /// <summary>
        /// Returns <see cref="RegexPattern" /> rewritten, or null when it is null.
        /// </summary>
        public abstract String Decorate();
    }
}
