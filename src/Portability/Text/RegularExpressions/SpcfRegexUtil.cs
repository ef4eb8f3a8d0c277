using System.Linq;
using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions
{
    /// <summary>
    /// Utility class with convenience methods on regular expressions.
    /// </summary>
    public sealed class SpcfRegexUtil
    {
        private SpcfRegexUtil()
        {
        }

        /// <summary>
        /// Tests if the supplied meta character (from a regular expression definition) is an escaped one, taking into account
        /// all other surrounding escape sequences. 
        /// </summary>
        /// <param name="inputRegex">The original regular expression definition string.</param>
        /// <param name="metaChar">The nominated meta character to be test.</param>
        /// <param name="metaCharIdx">the index of the meta character in the regular expression definition string.</param>
        /// <returns>true if yes; false otherwise.</returns>
        public static bool IsEscaped(string inputRegex, char metaChar, int metaCharIdx)
        {
            bool answer = false;

            // BacktrackContinuousEscapeCount returns -1 when the preceding character is not a
            // backslash or the index is 0, so only a positive odd count marks the character as
            // escaped.
            int escapeCount = BacktrackContinuousEscapeCount(inputRegex, metaCharIdx - 1);

            // Each pair of backslashes escapes itself, so only an odd run leaves one backslash
            // applying to the meta character: one or three backslashes escape it, two or four do
            // not.
            if (escapeCount > 0 && escapeCount % 2 == 1)
            {
                // an odd number of '\' means the metaChar is actually escaped; ignore it and carry on; e.g. "a\\." - the '.' is escaped 
                // whereas "a\\\\." - the '.' is not escaped.
                answer = true;                    
            }

            return answer;
        }

        /// <summary>
        /// Counts and returns the number of contiguous escape characters ('\') preceeding the supplied index (i.e. searching backwards in the inputRegex string).
        /// </summary>
        /// <param name="inputRegex">The text to be examined.</param>
        /// <param name="fromIdx">The index to use as the base for backtracking, excluding the character at this index.</param>
        /// <returns>the number of contiguous escape characters preceeding the supplied index; -1 if the index lies outside inputRegex or does not hold an escape character.</returns>
        public static int BacktrackContinuousEscapeCount(string inputRegex, int fromIdx)
        {
            // Returning -1 rather than 0 lets callers tell "no escape here" from an empty run;
            // IsEscaped treats both as not escaped.
            if (inputRegex == null || inputRegex.Length == 0 || fromIdx < 0 || fromIdx >= inputRegex.Length 
                || inputRegex[fromIdx] != '\\')
                return -1;

            int answer = 0;

            // Stops at the first non-backslash or at the start of the string, so "\\\\x" checked
            // from index 1 counts 2.
            while (fromIdx >= 0)
            {
                if (inputRegex[fromIdx] == '\\')
                {
                    answer ++;
                    fromIdx--;                                        
                }
                else
                {
                    break;
                }
            }

            return answer;
        }

        /// <summary>
        /// Returns the corresponding opening bracket for the supplied one.
        /// </summary>
        /// <param name="closingBracket">The bracket to query for an opening bracket.</param>
        /// <returns>the corresponding opening bracket for the supplied one.</returns>
        public static char GetOpeningBracket(char closingBracket)
        {
            // (char)0 is the "not a bracket" result; the Find methods test for it to reject
            // unsupported characters.
            char answer = (char) 0;

            switch (closingBracket)
            {
                case ']':
                    answer = '[';
                    break;
                case ')':
                    answer = '(';
                    break;
                case '}':
                    answer = '{';
                    break;            
            }

            return answer;
        }

        /// <summary>
        /// Returns the corresponding closing bracket for the supplied one.
        /// </summary>
        /// <param name="openingBracket">The bracket to query for an closing bracket.</param>
        /// <returns>the corresponding closing bracket for the supplied one.</returns>
        public static char GetClosingBracket(char openingBracket)
        {
            char answer = (char)0;

            switch (openingBracket)
            {
                case '[':
                    answer = ']';
                    break;
                case '(':
                    answer = ')';
                    break;
                case '{':
                    answer = '}';
                    break;
            }

            return answer;
        }

        /// <summary>
        /// Finds and returns the index of the opening bracket, given the closing bracket and its index.
        /// </summary>
        /// <param name="inputRegex">The input regular expression to be examined.</param>
        /// <param name="openingBracket">The opening bracket sought.</param>
        /// <param name="closingBracketIdx">The index of the closing bracket.</param>
        /// <returns>the index of the opening bracket, given the closing bracket and its index; -1 if closingBracketIdx does not hold the matching closing bracket.</returns>
        /// <exception cref="SpcfPatternSyntaxException">if the pattern is malformed.</exception>
        public static int FindOpeningBracketIdx(string inputRegex, char openingBracket, int closingBracketIdx)
        {
            char closingBracket = GetClosingBracket(openingBracket);

            // A wrong bracket kind, an empty or null string, or an index that does not hold the
            // closing bracket yields -1 rather than an exception.
            if (closingBracket == (char) 0 || inputRegex == null || inputRegex.Length == 0 || closingBracketIdx < 0 || closingBracketIdx >= inputRegex.Length 
                || inputRegex[closingBracketIdx] != closingBracket)
                return -1;

            int answer = -1;

            int openingCount = 0; // when backtracking from the closingBracket, the number of opening brackets found.
            // Starts at 1 because the closing bracket at closingBracketIdx is already counted; the
            // match is found when the opening count catches up.
            int closingCount = 1; // when backtracking from the closingBracket, the number of closing brackets found.

            for (int i = closingBracketIdx - 1; i >= 0; i--)
            {
                if (inputRegex[i] == openingBracket && !SpcfRegexUtil.IsEscaped(inputRegex, inputRegex[i], i))
                {
                    // Only '(' and '[' are counted for nesting; '{' takes the nearest unescaped
                    // '{' backwards without counting.
                    if (openingBracket == '(' || openingBracket == '[')
                    {
                        openingCount++;
                        if (openingCount - closingCount == 0)
                        {
                            answer = i;
                            break;
                        }
                    }
                    else
                    {
                        answer = i;
                        break;
                    }
                } else if (inputRegex[i] == closingBracket && !SpcfRegexUtil.IsEscaped(inputRegex, inputRegex[i], i))
                {
                    // A second unescaped '}' before any '{' means braces are nested, which is
                    // treated as malformed.
                    if (closingBracket == ')' || closingBracket == ']')
                    {
                        closingCount++;
                        if (openingCount - closingCount == 0)
                        {
                            answer = i;
                            break;
                        }
                    }
                    else
                    {
                        throw new SpcfPatternSyntaxException("Unbalanced brackets count");
                    }
                }
            }

            // Reaching the start of the string without balancing the counts means the pattern has
            // more closing than opening brackets.
            if (answer == -1)
                throw new SpcfPatternSyntaxException("Unbalanced brackets count");

            return answer;
        }

        /// <summary>
        /// Finds and returns the index of the closing bracket, given the opening bracket and its index.
        /// </summary>
        /// <param name="inputRegex">The input regular expression to be examined.</param>
        /// <param name="closingBracket">The closing bracket sought.</param>
        /// <param name="openingBracketIdx">The index of the opening bracket.</param>
        /// <returns>the index of the closing bracket, given the opening bracket and its index; -1 if openingBracketIdx does not hold the matching opening bracket.</returns>
        /// <exception cref="SpcfPatternSyntaxException">if the pattern is malformed.</exception>
        public static int FindClosingBracketIdx(string inputRegex, char closingBracket, int openingBracketIdx)
        {
            char openingBracket = GetOpeningBracket(closingBracket);

            if (openingBracket == (char)0 || inputRegex == null || inputRegex.Length == 0 || openingBracketIdx < 0 || openingBracketIdx >= inputRegex.Length 
                || inputRegex[openingBracketIdx] != openingBracket)
                return -1;

            int answer = -1;

            // Starts at 1 for the opening bracket at openingBracketIdx; scanning forward,
            // "(a(b)c)" from index 0 balances at index 6.
            int openingCount = 1; // when forward-tracking from the openingBracket, the number of opening brackets found.
            int closingCount = 0; // when forward-tracking from the openingBracket, the number of closing brackets found.

            for (int i = openingBracketIdx + 1; i < inputRegex.Length; i++)
            {
                if (inputRegex[i] == closingBracket && !SpcfRegexUtil.IsEscaped(inputRegex, inputRegex[i], i))
                {
                    // Only ')' and ']' are counted; '}' takes the nearest unescaped '}' forward.
                    if (closingBracket == ')' || closingBracket == ']')
                    {
                        closingCount++;
                        if (openingCount - closingCount == 0)
                        {
                            answer = i;
                            break;
                        }
                    }
                    else
                    {
                        answer = i;
                        break;
                    }
                } 
                else if (inputRegex[i] == openingBracket && !SpcfRegexUtil.IsEscaped(inputRegex, inputRegex[i], i))
                {
                    if (openingBracket == '(' || openingBracket == '[')
                    {
                        openingCount++;
                        if (openingCount - closingCount == 0)
                        {
                            answer = i;
                            break;
                        }
                    }
                    else
                    {
                        // An unescaped '{' before the matching '}' means nested braces, which is
                        // treated as malformed.
                        throw new SpcfPatternSyntaxException("Unbalanced brackets count");
                    }
                }
            }

            // Reaching the end without balancing means an opening bracket was never closed.
            if (answer == -1)
                throw new SpcfPatternSyntaxException("Unbalanced brackets count");

            return answer;
        }

        /// <summary>
        /// Tests to see if the supplied index of the input regex text is within a character class e.g. "A and [B.C] and X" with idx being within [B.C].
        /// </summary>
        /// <param name="inputRegex">The input regex text.</param>
        /// <param name="idx">The index of the text to be tested.</param>
        /// <returns>true if yes; false otherwise.</returns>
        public static bool IsWithinCharacterClass(string inputRegex, int idx)
        {
            if (inputRegex == null || idx < 0 || idx >= inputRegex.Length)
                return false;

            bool answer = false;

            // Looks for the nearest unescaped ']' at or after idx and then its matching '['; idx
            // must lie strictly between them, so the brackets themselves are not inside the class.
            int rindex = -1;
            // first look for the first instance of "]" forward from the given idx, sans the escaped ones.
            for (int i = idx; i < inputRegex.Length; i++)
            {
                char c = inputRegex[i];
                if (c == ']' && !SpcfRegexUtil.IsEscaped(inputRegex, ']', i))
                {
                    rindex = i;
                    break;
                }
            }

            if (rindex != -1)
            {
                // now search backwards for the first instance of "[" sans escaped ones.
                int lindex = FindOpeningBracketIdx(inputRegex, '[', rindex);
                // FindOpeningBracketIdx throws on unbalanced brackets, so a stray ']' makes this
                // method throw rather than return false.
                if (lindex >= 0 && idx > lindex && idx < rindex)
                {
                    answer = true;
                }
            }

            return answer;
        }
    }
}
