using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;

using System;
using System.Text.RegularExpressions;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Text.RegularExpressions
{
    /// <summary>
    /// <see cref="SpcfRegexDecorator" /> that converts POSIX character classes of
    ///<code>\p{ASCII}, \p{Alpha}, \p{Alnum}, \p{Punct}</code> etc into
    /// the character ranges
    /// <code>"\\x00-\\x7F", "A-Za-z", "A-Za-z0-9", "!\"#$%&amp;'()*+,-./:;&lt;=&gt;?@\\[\\]^_`{|}~\\\\"</code> etc.
    ///<p>
    /// Outside of an existing character class the ranges get additional [] around them:
    ///<code>"[\\x00-\\x7F]", or "[A-Za-z]", or "[A-Za-z0-9]", or "[!\"#$%&amp;'()*+,-./:;&lt;=&gt;?@\\[\\]^_`{|}~\\\\]"</code>etc.
    /// </p>
    /// </summary>
    public class SpcfPOSIXCharClassDecorator : SpcfRegexDecorator
    {
        public override String Decorate()
        {
            String regEx = null;

            if (this.RegexPattern != null)
            {
                // Matches \p{Name} for names of five or six letters; shorter names such as Lower
                // are not matched, so they pass through unchanged.
                String pattern = @"(\\p\{([a-zA-Z]{5,6})\})";
                regEx = System.Text.RegularExpressions.Regex.Replace(this.RegexPattern, pattern,
                                                      new MatchEvaluator(ReplacePosixClass));
            }
            
            return regEx;
        }

        private String ReplacePosixClass(Match m)
        {
            // Index of the backslash, used both for the escape test and for the in-class test.
            int startIdx = m.Groups[1].Index;

            // if the starting "\p" is escaped then we just return the matched string without replacement
            if (Portability.Text.RegularExpressions.SpcfRegexUtil.IsEscaped(this.RegexPattern, '\\', startIdx))
            {
                return m.Groups[0].Value;
            }

            String posixClass = m.Groups[2].Value;
            String decoratedClass = GetPosixClassValue(posixClass, startIdx);

            return decoratedClass;
        }

        private String GetPosixClassValue(String posixClass, int posixClassStartIdx)
        {
            String rangeValue = null;

	        // Not worrying about Unicode categories - only normal POSIX classes

            if (posixClass == "Lower") 
            {
                rangeValue = "a-z";
            } 
            else if (posixClass == "Upper") 
            {
                rangeValue = "A-Z";
            } 
            else if (posixClass == "ASCII") 
            {
                rangeValue = "\\x00-\\x7F";
            } 
            else if (posixClass == "Alpha")
            {
                rangeValue = "A-Za-z";
            } 
            else if (posixClass == "Digit") 
            {
                rangeValue = "0-9";
            } 
            else if (posixClass == "Alnum") 
            {
                rangeValue = "A-Za-z0-9";
            } 
            else if (posixClass == "Punct")
            {
                // The brackets and backslash are escaped so the list stays valid inside a
                // character class.
                rangeValue = "!\"#$%&'()*+,-./:;<=>?@\\[\\]^_`{|}~\\\\";
            } 
            else if (posixClass == "Graph") 
            {
                rangeValue = "a-zA-Z0-9!\"#$%&'()*+,-./:;<=>?@\\[\\]^_`{|}~\\\\";
            } 
            else if (posixClass == "Print") 
            {
                // Graph plus the space.
                rangeValue = "a-zA-Z0-9 !\"#$%&'()*+,-./:;<=>?@\\[\\]^_`{|}~\\\\";
            } 
            else if (posixClass == "Blank")
            {
                // The backslashes reach the regex engine, which reads them as tab and the other
                // escapes.
                rangeValue = " \\t";
            } 
            else if (posixClass == "Cntrl") 
            {
                rangeValue = "\\x00-\\x1F\\x7F";
            } 
            else if (posixClass == "XDigit") 
            {
                rangeValue = "0-9a-fA-F";
            } 
            else if (posixClass == "Space") 
            {
                rangeValue = " \\t\\n\\x0B\\f\\r";
            }
            else
            {
                // Not a POSIX class, e.g. the .NET block \p{IsThai}: left for the engine.
                return "\\p{" + posixClass + "}";
            }

            // if the occurence of the character class is inside estblished brackets (ie [a-z\p{Digit}_])
            // then we do not want to add additional character class brackets (ie we want "0-9", not "[0-9]")
            if (!Portability.Text.RegularExpressions.SpcfRegexUtil.IsWithinCharacterClass(this.RegexPattern, posixClassStartIdx))
            {
                rangeValue = "[" + rangeValue + "]";
            }

            return rangeValue;
        }
    }
}
