namespace Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions
{
    /// <summary>
    /// Validator for the supplied regular expressions to support .NET regular expressions that are Java aligned.
    /// 
    /// In JALRATO-F, any possessive quantifier is treated as an invalid regular expression.
    /// </summary>
    public class SpcfRegexValidator
    {
        public SpcfRegexValidator()
        { 
        }

        /// <summary>
        /// Examines the supplied regex pattern and throws an SpcfPatternSyntaxException if 
        /// invalid syntax  - including possessive quantifiers - is used.
        /// See http://www.regular-expressions.info/possessive.html for details.
        /// </summary>
        /// <param name="inputRegex">The regular expression pattern, to be examined.</param>
        /// <exception cref="SpcfPatternSyntaxException"></exception>
        public static void Validate(string inputRegex)
        {
            // A null pattern passes, since ContainsPossessiveQuantifier returns false for null.
            if(ContainsPossessiveQuantifier(inputRegex))
                throw new SpcfPatternSyntaxException("possessive quantifiers are not supported in JALRATO-F!");
        }

        /// <summary>
        /// Examines the existence of a possessive quantifier in the supplied regular expression string sans escape characters i.e. meta characters escaped by backslash '\'.
        /// </summary>
        /// <param name="inputRegex">The regular expression to be examined.</param>
        /// <returns>true if the inputRegex as a possessive quantifier; false otherwise.</returns>
        public static bool ContainsPossessiveQuantifier(string inputRegex)
        {
            bool answer = false;

             if(inputRegex != null)
             {
                 for (int i = 0; i < inputRegex.Length; i++)
                 {
                     char c = inputRegex[i];

                     // first, handle the square brackets, which essentially comprise a character class.
                     // The content within the bracket should not be examined.

                     if ((c == '[' || c == '{') && !SpcfRegexUtil.IsEscaped(inputRegex, c, i))
                     {
                         // get the corresponding closing bracket
                         char closingCB = c == '[' ? ']' : '}';
                         // Throws SpcfPatternSyntaxException if the bracket is never closed.
                         int endIdx = SpcfRegexUtil.FindClosingBracketIdx(inputRegex, closingCB, i);

                         if (endIdx < 0 || endIdx >= inputRegex.Length)
                             throw new SpcfPatternSyntaxException();

                         // Moves to the closing bracket; the '+' check below then sees that
                         // bracket, not a '+', and the loop resumes after it.
                         i = endIdx;
                     } 
                     else if ((c == ']' || c == '}') && !SpcfRegexUtil.IsEscaped(inputRegex, c, i))
                     {
                         throw new SpcfPatternSyntaxException("Unbalanced brackets count");
                     }

                     // Possessive quantifiers are "?+", "*+", "++" and "{n,m}+", so a '+' only matters
                     // if an unescaped quantifier precedes it; "a\\*+" is not possessive.
                     if(inputRegex[i] == '+' && !SpcfRegexUtil.IsEscaped(inputRegex, c, i))
                     {
                         // A '+' at index 0 has no preceding quantifier and is left to the regex
                         // engine.
                         if(i - 1 >= 0)
                         {
                             char cprior = inputRegex[i - 1];
                             bool priorUnMeta = false;
                              switch (cprior)
                              {
                                  case '?':
                                  case '+':
                                  case '*':
                                      priorUnMeta = SpcfRegexUtil.IsEscaped(inputRegex, cprior, i - 1);
                                      break;
                                  case '}':
                                      priorUnMeta = SpcfRegexUtil.IsEscaped(inputRegex, cprior, i - 1);
                                      // Only a {n,m} repetition is a quantifier; the braces of
                                      // "\p{Alpha}" or "\p{Lu}" are not.
                                      if (!priorUnMeta)
                                      {
                                          int openIdx = SpcfRegexUtil.FindOpeningBracketIdx(inputRegex, '{', i - 1);
                                          string braces = inputRegex.Substring(openIdx + 1, i - 2 - openIdx);
                                          priorUnMeta = braces.Length == 0 || braces[0] == ','
                                              || braces.Trim("0123456789,".ToCharArray()).Length != 0;
                                      }
                                      break;
                                  default:
                                      priorUnMeta = true;
                                      break;
                              }

                              if (!priorUnMeta)
                              {
                                  answer = true;
                                  break;
                              }
                         }
                     }
                 }
             }

            return answer;
        }
    }
}
