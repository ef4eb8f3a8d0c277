using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;
using System.Text.RegularExpressions;
using System;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Text.RegularExpressions
{
    /// <summary>
    /// Actual implementation of a Pattern for this platform.
    /// </summary>
    public class SpcfPatternImpl : SpcfPattern
    {
        #region 'Member Variables

        /// <summary>
        /// Pointer to the Pattern object for this platform.
        /// </summary>
        Regex mPlatformSpecific;

        #endregion

        #region 'Constructors

        /// <summary>
        /// Compiles a Regular Expression into a Pattern without options.
        /// </summary>
        /// <param name="regex">an uncompiled Regular Expression to compile into a Pattern.</param>
        public SpcfPatternImpl(string regex) : this(regex, None) { }

        /// <summary>
        /// Compiles a Regular Expression into a Pattern using a set of option flags.
        /// </summary>
        /// <param name="regex">an uncompiled Regular Expression to compile into a Pattern.</param>
        /// <param name="options">the option flags to compile with.</param>
        public SpcfPatternImpl(string regex, int options) : base(regex, options)
        {
            RegexOptions flags = RegexOptions.None;

            // Bits 1, 2, 4 and 8 map to IgnoreCase, Singleline, Multiline and
            // IgnorePatternWhitespace; other bits are ignored. For example, options 5 gives
            // IgnoreCase | Multiline.
            if ((options & CaseInsensitive) == CaseInsensitive)
            {
                flags |= RegexOptions.IgnoreCase;
            }
            if ((options & SingleLine) == SingleLine)
            {
                flags |= RegexOptions.Singleline;
            }
            if ((options & MultiLine) == MultiLine)
            {
                flags |= RegexOptions.Multiline;
            }
            if ((options & Comments) == Comments)
            {
                flags |= RegexOptions.IgnorePatternWhitespace;
            }

            // The decorator runs inside the try, so argument errors it throws are mapped the same
            // way as those from compiling.
            try
            {
                // POSIX character classes are rewritten before compiling, because the .NET engine
                // does not accept them as written.
                SpcfPOSIXCharClassDecorator decorator = new SpcfPOSIXCharClassDecorator();
                decorator.RegexPattern = regex;
                regex = decorator.Decorate();
                mPlatformSpecific = new Regex(regex, flags);
            }
            catch (ArgumentOutOfRangeException aoExc)
            {
                // ArgumentOutOfRangeException derives from ArgumentException, so this catch must
                // stay before the next one or it would surface as a syntax error.
                throw new SpcfIllegalArgumentException(aoExc);
            }
            catch (ArgumentException aExc)
            {
                throw new SpcfPatternSyntaxException(aExc);
            }          
        }
#endregion

#region 'Implement SpcfPattern Members

        /// <summary>
        /// Pattern implies the compilation of a Regular Expression in this platform. 
        /// Regex is the method of retrieving that same Regular Expression that was used in
        /// compiling this same Pattern.
        /// </summary>
        public override string Regex
        {
            get
            {
                // Returns the pattern after POSIX class rewriting, which can differ from the
                // string the caller passed.
                return mPlatformSpecific.ToString();
            }
        }
#endregion

#region 'Public Members

        /// <summary>
        /// Convert from Portable type to platform specific type.
        /// </summary>
        /// <returns>The platform specific variant of this object.</returns>
        public Regex ToSpecific()
        {
            return mPlatformSpecific;
        }
#endregion

        #region 'SpcfPattern Implementations
        /// <summary>
        /// This is a factory method for creating a PortableMatcher.
        /// Matcher implies an instance of input to attempt a pattern match to.
        /// Methods called on PortableMatcher are, in essence, methods on the 
        /// input and deal exclusively with the input, using the operative pattern.
        /// </summary>
        /// <param name="input">the input to the pattern to try and fulfill.</param>
        /// <returns>A matcher of the input against this pattern.</returns>
        public override SpcfMatcher Matcher(string input)
        {
            // A null input is rejected here, before any matcher is created.
            SpcfParamValidator.CheckIsNotNull(input, "input");
            return new SpcfMatcherImpl(this, input);
        }
        #endregion
    }
}
