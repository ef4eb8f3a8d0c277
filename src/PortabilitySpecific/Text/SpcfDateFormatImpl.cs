using System;
using System.Globalization;
using System.Text;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;
using Math = System.Math;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Text
{
    /// <summary>
    /// SpcfDateFormatImpl is the implementation class of SpcfDateFormat interface. 
    /// An instance of this class can be created using SpcfDateFormatUtility static methods.
    /// </summary>
    /// <seealso cref="Intuit.Jalrato.Foundations.Portability.Text.SpcfDateFormat"/>    
    /// <seealso cref="Intuit.Jalrato.Foundations.Portability.Text.SpcfDateFormatUtility"/>
    public class SpcfDateFormatImpl : SpcfDateFormat
    {
        /// <summary>
        /// The pattern exactly as the caller passed it; Parse compares it against "s" and "S" to
        /// pick the ISO 8601 path, so it must not be replaced by the compiled form.
        /// </summary>
        private string mUserPattern;
        /// <summary>
        /// The .NET format string produced from mUserPattern; null until a pattern is set, and
        /// Format and Parse throw while it is null.
        /// </summary>
        private string mCompiledPattern;
        protected CultureInfo mLocale;

        /// <summary>
        /// Letters accepted in multi-character patterns; any other ASCII letter outside quotes is
        /// rejected by CompileCustomPattern.
        /// </summary>
        private static string sCustomPatternChars = "yMdhHmsEaS";
        /// <summary>
        /// Letters accepted as one-character standard patterns; each is handed to .NET as the same
        /// standard specifier, except 's' and 'S', which are expanded.
        /// </summary>
        private static string sStandardPatternChars = "dDfFgGrRsStT";

        /// <summary>
        /// Constructs a SpcfDateFormatImpl object with default Culture settings.
        /// </summary>
        public SpcfDateFormatImpl()
        {
            mLocale = CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Constructs a SpcfDateFormatImpl object with custom <code>locale</code> settings.
        /// </summary>
        /// <param name="localeInfo">The locale info containing the locale desired for a date to be formatted.</param>
        public SpcfDateFormatImpl(SpcfLocaleInfo localeInfo)
        {
            mLocale = SpcfLocaleInfoUtility.GetCultureInfo(localeInfo);
        }

        /// <summary>
        /// Takes a SpcfDateEnum and sets the date pattern accordingly.        
        /// </summary>
        /// <param name="dateEnum">A SpcfDateEnum e.g. SpcfDateEnum.ShortFormat, SpcfDateEnum.LongFormat</param>
        /// <returns>A string containing the previously set pattern.</returns>
        /// <exception cref="Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException">Thrown when the date parameter is invalid</exception>
        /// <exception cref="Intuit.Jalrato.Foundations.Portability.SpcfNullPointerException">Thrown when the date parameter is null</exception>
        public override string SetPattern(SpcfDateEnum dateEnum)
        {
            // If dateEnum matches neither format, no pattern is set and null is returned, so the
            // current pattern stays in effect.
            SpcfParamValidator.CheckIsNotNull(dateEnum, "dateEnum");

            String oldPattern = null;
            if (dateEnum == SpcfDateEnum.ShortFormat)
            {
                oldPattern = SetPattern("d");
            }
            else if (dateEnum == SpcfDateEnum.LongFormat)
            {
                oldPattern = SetPattern("D");
            }

            return oldPattern;
        }

        /// <summary>
        /// Takes a SpcfTimeEnum and sets the time pattern accordingly.        
        /// </summary>
        /// <param name="timeEnum">A SpcfTimeEnum e.g. SpcfTimeEnum.ShortFormat, SpcfTimeEnum.LongFormat</param>
        /// <returns>A string containing the previously set pattern.</returns>
        /// <exception cref="Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException">Thrown when the time parameter is invalid</exception>
        /// <exception cref="Intuit.Jalrato.Foundations.Portability.SpcfNullPointerException">Thrown when the time parameter is null</exception>
        public override string SetPattern(SpcfTimeEnum timeEnum)
        {
            SpcfParamValidator.CheckIsNotNull(timeEnum, "timeEnum");
            string oldPattern = null;

            if (timeEnum == SpcfTimeEnum.ShortFormat)
            {
                oldPattern = SetPattern("t");
            }
            else if (timeEnum == SpcfTimeEnum.LongFormat)
            {
                oldPattern = SetPattern("T");
            }

            return oldPattern;
        }

        /// <summary>
        /// Takes a SpcfDateEnum and a SpcfTimeEnum and sets the date/time pattern accordingly.        
        /// </summary>
        /// <param name="dateEnum">A SpcfDateEnum</param>
        /// <param name="timeEnum">A SpcfTimeEnum</param>
        /// <returns>A string containing the previously set pattern.</returns>
        /// <exception cref='Intuit.Jalrato.Foundations.Portability.SpcfNullPointerException'>
        /// Is thrown when a passed in parameter is null.
        /// </exception>
        /// <seealso cref="Intuit.Jalrato.Foundations.Portability.Text.SpcfDateFormat"/>
        public override string SetPattern(SpcfDateEnum dateEnum, SpcfTimeEnum timeEnum)
        {
            SpcfParamValidator.CheckIsNotNull(dateEnum, "dateEnum");
            SpcfParamValidator.CheckIsNotNull(timeEnum, "timeEnum");

            String oldPattern = null;

            // Only the four date and time combinations below are mapped; any other pairing leaves
            // the pattern unchanged and returns null.
            if (dateEnum == SpcfDateEnum.LongFormat && timeEnum == SpcfTimeEnum.ShortFormat)
            {
                oldPattern = SetPattern("f");
            }
            else if (dateEnum == SpcfDateEnum.LongFormat && timeEnum == SpcfTimeEnum.LongFormat)
            {
                oldPattern = SetPattern("F");
            }
            else if (dateEnum == SpcfDateEnum.ShortFormat && timeEnum == SpcfTimeEnum.ShortFormat)
            {
                oldPattern = SetPattern("g");
            }
            else if (dateEnum == SpcfDateEnum.ShortFormat && timeEnum == SpcfTimeEnum.LongFormat)
            {
                oldPattern = SetPattern("G");
            }

            return oldPattern;
        }

        /// <summary>
        /// Sets the date pattern to the format of the given SpcfDateTimeEnum param.        
        /// </summary>        
        /// <param name="dateTimeEnum">A SpcfDateTimeEnum, either Iso8601 or Rfc1123</param>
        /// <returns>A string containing the previously set pattern.</returns>
        /// <exception cref="Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException">Thrown when one of the inputs is invalid</exception>
        /// <exception cref="Intuit.Jalrato.Foundations.Portability.SpcfNullPointerException">Thrown when one of the inputs is null</exception>
        /// <seealso cref="Intuit.Jalrato.Foundations.Portability.Text.SpcfDateTimeEnum.Iso8601"/>
        /// <seealso cref="Intuit.Jalrato.Foundations.Portability.Text.SpcfDateTimeEnum.Rfc1123"/>
        public override string SetPattern(SpcfDateTimeEnum dateTimeEnum)
        {
            SpcfParamValidator.CheckIsNotNull(dateTimeEnum, "dateTimeEnum");
            String oldPattern = null;

            if (dateTimeEnum == SpcfDateTimeEnum.Iso8601)
            {
                oldPattern = SetPattern("s");
            }
            else if (dateTimeEnum == SpcfDateTimeEnum.Rfc1123)
            {
                oldPattern = SetPattern("r");
            }
            return oldPattern;
        }

        /// <summary>
        /// Set the pattern for formatting date and time.        
        /// </summary>
        /// <param name="pattern">
        /// The pattern to set. A set of valid pattern characters and their meanings:
        /// Letter Date or Time Component Presentation Examples.
        /// y      Year                   Year; Y; 2001
        /// M      Month in year          Month; July; Jul; 07
        /// d      Day in month           Number 10
        /// h      Hour in am/pm (1~12)   Number 12
        /// H      Hour in day (0~23)     Number 18
        /// m      Minute in hour         Number 30
        /// s      Second in minute       Number 55
        /// S      Fraction of second     Number 978
        /// E      Day in week            Day; Tuesday; Tue
        /// a      am/pm marker           Text PM
        /// 
        /// SPCF Java & .NET can only recognize but do NOT accept non-Gregorian calendar.
        /// </param>
        /// <returns>A string containing the previously set pattern.</returns>
        /// <exception cref="Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException">
        /// Is thrown when particular pattern is invalid. 
        /// </exception>
        /// <exception cref='Intuit.Jalrato.Foundations.Portability.SpcfNullPointerException'>
        /// Is thrown when a passed in parameter is null.
        /// </exception>
        public override string SetPattern(string pattern)
        {
            // The compiled pattern is assigned first, so an invalid pattern throws before
            // mUserPattern changes and both fields stay consistent.
            String oldUserPattern = mUserPattern;

            mCompiledPattern = CompilePattern(pattern);
            mUserPattern = pattern;

            return oldUserPattern;
        }

        private string CompilePattern(string pattern)
        {
            String compiledPattern = null;

            // the default "S" pattern contains ':'
            // which obviously conflicts with the time pattern (ex: HH:mm:ss); hence wil be checked only 
            // with the NullPointerException checking 
            SpcfParamValidator.CheckIsNotNullOrEmptyString(pattern, "pattern");

            // A one-character pattern is treated as a standard specifier, so "d" means the
            // culture's short date rather than the custom day-of-month field.
            if (pattern.Length == 1)
            {
                compiledPattern = CompileStandardCharacterPattern(pattern[0]);
            }
            else
            {
                compiledPattern = CompileCustomPattern(pattern);
            }
            return compiledPattern;
        }

        private String CompileStandardCharacterPattern(char patternChar)
        {
            // Check if the given pattern char is registed in JALRATO-F standard
            if (sStandardPatternChars.IndexOf(patternChar) == -1)
            {
                throw new SpcfFormatException("Illegal pattern character '" + patternChar + "'");
            }

            String compiledPattern = patternChar.ToString();

            // As of now, only patternChar "S" is going to be compiled
            // dddd F for the long date format.
            // ddd F for the short date format. 
            // h:mm:ss tt for the long time format.
            // h:mm tt for the short time pattern.
            // (If the default culture is set anywhere other than the US, the date formats are expected to look different from this.)
            // yyyy-MM-dd'T'HH:mm:ss.fffZ: ISO 8601 section 5.6 date and time representation; this is also the default log entry creation time format.
            switch (patternChar)
            {
                // Both letters map to the fixed ISO 8601 layout with milliseconds and a literal
                // 'Z', for example 2005-12-30T13:52:06.593Z; every separator is quoted so no
                // culture can replace it.
                case 'S':
                case 's':
                    compiledPattern = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'";
                    break;
            }

            return compiledPattern;
        }

        private string CompileCustomPattern(string pattern)
        {
            StringBuilder compiledPattern = new System.Text.StringBuilder();
            int patternLength = pattern.Length;
            for (int patternIndex = 0; patternIndex < patternLength; patternIndex++)
            {
                Char patternChar = pattern[patternIndex];

                // Quoted text is copied unchanged, quotes included, because the .NET custom format
                // uses the same quoting; a quote left open to the end of the pattern throws.
                if (patternChar == '\'')
                {
                    compiledPattern.Append(patternChar);
                    // Handle plain text until another single quote shows up
                    bool terminated = false;
                    // Skip past the starting quote and output it
                    if (++patternIndex != patternLength)
                    {
                        while (patternIndex < patternLength)
                        {
                            patternChar = pattern[patternIndex];
                            compiledPattern.Append(patternChar);

                            if (patternChar == '\'')
                            {
                                terminated = true;
                                break;
                            }

                            patternIndex++;
                        }
                    }

                    if (!terminated)
                    {
                        throw new SpcfFormatException("Unterminated quote");
                    }
                }
                else if (('a' <= patternChar && patternChar <= 'z') || ('A' <= patternChar && patternChar <= 'Z'))
                {
                    // Check if the given pattern char is registed in the list
                    if (sCustomPatternChars.IndexOf(patternChar) == -1)
                    {
                        throw new SpcfFormatException("Illegal pattern character '" + patternChar + "'");
                    }

                    // Count the number of pattern chars
                    int charCount = 1;

                    // Consumes the whole run of one letter so its length can pick the output
                    // width, for example "yyyy" gives charCount 4.
                    for (int innerPatternIndex = patternIndex + 1; innerPatternIndex < patternLength;
                         innerPatternIndex++)
                    {
                        Char innerPatternChar = pattern[innerPatternIndex];
                        if (innerPatternChar != patternChar)
                        {
                            break;
                        }
                        patternIndex++;
                        ++charCount;
                    }

                    CompileCustomCharacterPattern(patternChar, charCount, compiledPattern);
                }
                else
                {
                    compiledPattern.Append(patternChar);
                }
            }
            return compiledPattern.ToString();
        }

        private void CompileCustomCharacterPattern(char patternChar, int charCount, StringBuilder compiledPattern)
        {
            // These fields are written as one letter for a run of one and as two letters for any
            // longer run, so "ddd" becomes "dd" and does not become the .NET day name.
            if (patternChar == 'd' || patternChar == 'h' || patternChar == 'H' || patternChar == 'm' ||
                patternChar == 's')
            {
                if (charCount == 1)
                {
                    compiledPattern.Append(patternChar);
                }
                else
                {
                    compiledPattern.Append(patternChar);
                    compiledPattern.Append(patternChar);
                }
            }
            else if (patternChar == 'a')
            {
                // The am/pm marker maps to .NET "tt" whatever the run length.
                compiledPattern.Append("tt");
            }
            else if (patternChar == 'S')
            {
                // The fraction of a second is always three digits, whatever the run length.
                compiledPattern.Append("fff");
            }
            else if (patternChar == 'y')
            {
                // Runs of one to three letters give a two-digit year; four or more give four
                // digits.
                if (charCount == 1 || charCount == 2 || charCount == 3)
                {
                    compiledPattern.Append("yy");
                }
                else if (charCount >= 4)
                {
                    compiledPattern.Append("yyyy");
                }
            }
            else if (patternChar == 'M')
            {
                // Writes one M per letter, capped at five, so runs longer than five still produce
                // "MMMMM".
                for (int i = 0; (i < charCount) && (i <= 4); i++)
                {
                    compiledPattern.Append("M");
                }
            }
            else if (patternChar == 'E')
            {
                // A day of the week maps to .NET day names: four or more letters give the full
                // name, fewer give the abbreviation.
                if (charCount >= 4)
                {
                    compiledPattern.Append("dddd");
                }
                else
                {
                    compiledPattern.Append("ddd");
                }
            }
        }

        /// <summary>
        /// Format date into a string.
        /// </summary>
        /// <param name="date">SpcfDate object to be formatted.</param>
        /// <returns>String containing formatted date.</returns>
        /// <exception cref="Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException">Thrown when the date parameter is invalid</exception>        
        /// <exception cref="Intuit.Jalrato.Foundations.Portability.SpcfClassCastException">Thrown when the passed in date could not be cast.</exception>
        /// <exception cref="Intuit.Jalrato.Foundations.Portability.Text.SpcfFormatException">
        /// Thrown when the date could not be formatted due to an illegal pattern.
        /// </exception>
        /// <exception cref="Intuit.Jalrato.Foundations.Portability.SpcfNullPointerException">Thrown when the date parameter is null</exception>
        public override String Format(SpcfCalendar date)
        {
            // A pattern has to have been set beforehand, or SpcfFormatException is thrown below.
            SpcfParamValidator.CheckIsNotNull(date, "date");

            // Throw SpcfFormatException when no pattern is set before calling Format()
            if (mCompiledPattern == null)
                throw new SpcfFormatException();


            String formattedTime = "";
            try
            {
                // Only SpcfCalendarImpl instances are accepted; any other SpcfCalendar fails the
                // cast and is rethrown as SpcfClassCastException.
                DateTime dateTime = ((SpcfCalendarImpl) date).ToSpecific();
                // ISO 8601 and RFC 1123 label the time as UTC (Z or GMT), so a local calendar is
                // converted to UTC first.
                if (mUserPattern == "s" || mUserPattern == "S" || mUserPattern == "r" || mUserPattern == "R")
                {
                    dateTime = dateTime.ToUniversalTime();
                }
                // Any "fff" run is replaced by literal millisecond digits before formatting, so
                // the .NET formatter never sees "fff".
                string millisecondsStr = FormatMillisecondsPattern(mCompiledPattern, dateTime);               
                formattedTime = dateTime.ToString(millisecondsStr, mLocale);
            }
            catch (InvalidCastException e)
            {
                throw new SpcfClassCastException(e);
            }
            catch (FormatException e)
            {
                throw new SpcfFormatException(e);
            }
            return formattedTime;
        }

        private static string FixupDateTimeText(string pattern, string dateTimeText)
        {
            // C# doesn't format datetime value to have .000 millseconds
            if (pattern.Equals("f")) // DateTime.ToString("f") treats .000 as .
            {
                return dateTimeText;
            }

            StringBuilder formattedDateTime = new StringBuilder();

            // Character count of the pattern string excluding quoted string symbols.
            // ex: yyyy-MM-dd'T'HH:mm:ss.fffZ  ==> pattern.Length = 30, characterCount = 24 
            int characterCount = pattern.Length;

            // Count of quoted string symbols in the pattern string. Excludes non-quoted characters.
            bool endQuoteFound;
            // First pass only counts quote pairs and checks that each quote is closed.
            for (int i = 0; i < pattern.Length; i++)
            {
                endQuoteFound = false;
                if (pattern[i] == '\'')
                {
                    i++;

                    while (i < pattern.Length)
                    {
                        if (pattern[i] == '\'') // end quote found
                        {
                            endQuoteFound = true;
                            break;
                        }
                        i++;
                    }

                    if (!endQuoteFound)
                        throw new SpcfFormatException("Unterminated quote");
                    characterCount = characterCount - 2;
                }
            }

            int patternCount = 0; // count of valid pattern characters in the pattternString excluding quoted strings
            
            int strCount = 0; // count of characters in the string formatted from DateTime in C#          

            // parse the pattern string for formatting
            while (patternCount < pattern.Length && strCount < dateTimeText.Length)
            {
                Char patternChar = pattern[patternCount];

                // Quoted pattern characters map one to one onto text characters and are copied
                // through.
                if (patternChar == '\'')
                {
                    // Handle quoted string until another single quote shows up
                    endQuoteFound = false;

                    // Skip past the starting quote and output it
                    if (++patternCount != pattern.Length && strCount != dateTimeText.Length)
                    {
                        while (patternCount < pattern.Length && strCount < dateTimeText.Length)
                        {
                            patternChar = pattern[patternCount];

                            if (patternChar == '\'') // end quote found
                            {
                                endQuoteFound = true;
                                break;                               
                            }
                            formattedDateTime.Append(dateTimeText[strCount]);
                            patternCount++;
                            strCount++;
                        }
                    }
                    if (!endQuoteFound)
                        throw new SpcfFormatException("Unterminated quote");
                }
                else
                {
                    // ex: format "2005-12-30T13:52:06.000Z" with pattern "yyyy-MM-dd'T'HH:mm:ss.fffZ"
                    // there should be 3 "f"s at the end of pattern at most, if more, need to remove the extra "0" at pattern[30]
                    if (patternChar == 'f' && patternCount < pattern.Length - 2 && pattern[patternCount + 1] == 'f' && pattern[patternCount + 2] == 'f' // have at most 3 "f"s in the pattern
                        && strCount < pattern.Length - 1)
                    {
                        // Pads with as many zeros as the text is shorter than the pattern's
                        // unquoted length, then copies the current character.
                        if (characterCount - dateTimeText.Length > 0)
                        {
                            for (int j = 0; j < (characterCount - dateTimeText.Length); j++)
                            {
                                formattedDateTime.Append('0');
                            }
                            formattedDateTime.Append(dateTimeText[strCount]);
                        }
                    }
                    else
                    {
                        formattedDateTime.Append(dateTimeText[strCount]);
                    }
                    strCount++;                   
                }
                patternCount++;
            }
            return formattedDateTime.ToString();
        }

        /// <summary>
        /// Replaces each "fff" run outside quotes with the date's milliseconds as three digits, for
        /// example 7 ms gives "007".
        /// </summary>
        private static string FormatMillisecondsPattern(string pattern, DateTime date)
        {
            if (!pattern.Contains("fff")) return pattern; // Required because .NET's DateTime.ToString does not format pattern "fff"
            StringBuilder builder = new StringBuilder(pattern.Length);
            int patternLength = pattern.Length;
            for (int patternIndex = 0; patternIndex < patternLength; patternIndex++)
            {
                Char patternChar = pattern[patternIndex];
                if (patternChar == '\'')
                {
                    builder.Append(patternChar);
                    // Text inside quotes is copied unchanged, so an 'f' inside quotes is not
                    // treated as milliseconds.
                    if (++patternIndex != patternLength)
                    {
                        while (patternIndex < patternLength)
                        {
                            patternChar = pattern[patternIndex];
                            builder.Append(patternChar);

                            if (patternChar == '\'')
                            {
                                break;
                            }

                            patternIndex++;
                        }
                    }
                }
                else if (patternChar == 'f')
                {
                    // Three digits are written and the index is advanced two more, consuming
                    // exactly three 'f' characters; any other run length is not handled
                    // separately.
                    builder.Append(date.Millisecond.ToString("000"));
                    patternIndex +=2;
                }
                else
                {
                    builder.Append(patternChar);
                }
            }            

            return builder.ToString();
        }

        /// <summary>
        /// Picks the .NET parse pattern from the length of the text before any '.', checks the
        /// whole text against a matching regular expression, and returns the milliseconds parsed
        /// from after the '.'.
        /// </summary>
        private int CompileISO8601PatternForParsing(ref string dateTimeText, out string parsePattern)
        {            
            string workingDateText = dateTimeText;
            string millisecondsText = null;

            // Splits at the first '.': the part before is measured and the part after holds
            // fractional digits followed by 'Z'.
            int decimalIndex = dateTimeText.IndexOf('.');
            if (decimalIndex != -1)
            {
                workingDateText = dateTimeText.Substring(0, decimalIndex);
                millisecondsText = dateTimeText.Substring(decimalIndex + 1, dateTimeText.Length - decimalIndex - 1);
            }

            StringBuilder compiledPattern = new StringBuilder();

            string pattern = null;

            // "yyyy-MM-dd'T'HH:mm:ss.fffZ"            
            // "yyyy-MM-dd'T'HH:mm:ss.fffZ" is used for UtcDateTimeToString              
            // 2005-12-30T13:52:06.593Z => UtcNow
            // "yyyy-MM-dd'T'HH:mm:ss'Z'"            
            // "yyyy-MM-dd'T'HH:mm:ss"            
            // "yyyy-MM-dd'T'HH:mm"
            // "yyyy-MM-dd'T'HH'Z'"
            // "yyyy-MM-dd'Z'"

            switch (workingDateText.Length)
            {
                case 20:
                    compiledPattern.Append("yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'");
                    pattern = "(\\d\\d\\d\\d-\\d\\d-\\d\\dT\\d\\d:\\d\\d:\\d\\dZ)";
                    break;
                // The 19-character form is only reached with a fraction, and its regex requires
                // digits and a trailing 'Z' after the seconds.
                case 19:
                    compiledPattern.Append("yyyy'-'MM'-'dd'T'HH':'mm':'ss");
                    pattern = "(\\d\\d\\d\\d-\\d\\d-\\d\\dT\\d\\d:\\d\\d:\\d\\d.\\d+Z)";
                    break;
                case 17:
                    compiledPattern.Append("yyyy'-'MM'-'dd'T'HH':'mm'Z'");
                    pattern = "(\\d\\d\\d\\d-\\d\\d-\\d\\dT\\d\\d:\\d\\dZ)";
                    break;
                case 14:
                    compiledPattern.Append("yyyy'-'MM'-'dd'T'HH'Z'");
                    pattern = "(\\d\\d\\d\\d-\\d\\d-\\d\\dT\\d\\dZ)";
                    break;
                case 11:
                    compiledPattern.Append("yyyy'-'MM'-'dd'Z'");
                    pattern = "(\\d\\d\\d\\d-\\d\\d-\\d\\dZ)";
                    break;
                case 15:
                case 16:
                case 18:
                    // Just leave out all the ones that aren't supported.
                    break;
            }

            bool success = false;
            int milliseconds = 0;

            if ((pattern != null) && System.Text.RegularExpressions.Regex.IsMatch(dateTimeText, pattern))
            {
                success = true;

                if (millisecondsText != null)
                {
                    try
                    {                        
                        // Drops the final 'Z' and reads the digits as a fraction of a second,
                        // padded or cut to three digits, so ".5Z" gives 500 ms; any parse error
                        // marks the text invalid.
                        milliseconds = int.Parse((millisecondsText.Remove(millisecondsText.Length - 1) + "00").Substring(0, 3));
                        // The fraction is cut from the text passed back by reference so ParseExact
                        // sees only the 19-character form.
                        dateTimeText = dateTimeText.Substring(0, decimalIndex);
                    }
                    catch
                    {
                        success = false;
                    }
                }
            }


            if (!success)
            {
                throw new SpcfFormatException("Not a valid JALRATO-F supported ISO8601 formatted date-time string.");
            }

            // The layout chosen for this parse is handed back; the compiled pattern held by the
            // instance stays the one compiled from "s" or "S" for a later Format.
            parsePattern = compiledPattern.ToString();

            return milliseconds;
        }

        /// <summary>
        /// Parse text from the beginning of the given string to produce a SpcfDate.        
        /// </summary>
        /// <param name="text">Text to be parsed.</param>
        /// <returns>
        /// SpcfDate object that contains the result of parsing.        
        /// </returns>    
        /// <exception cref='Intuit.Jalrato.Foundations.Portability.SpcfNullPointerException'>
        /// Is thrown when a passed in parameter is null.
        /// </exception>        
        /// <exception cref='Intuit.Jalrato.Foundations.Portability.Text.SpcfFormatException'>
        /// Is thrown when text could not be parsed due to illegal date format.
        /// </exception>
        /// <exception cref='Intuit.Jalrato.Foundations.Portability.Text.SpcfIndexOutOfBoundsException'>
        /// Is thrown when there exists something odd in text, such as parsing day into 35 or month into 13.
        /// </exception> 
        /// <seealso cref="Intuit.Jalrato.Foundations.Portability.Text.SpcfDateFormat"/>
        public override SpcfCalendar Parse(String text)
        {
            SpcfParamValidator.CheckIsNotNull(text, "text");

            // Throw SpcfFormatException when no pattern is set before calling Parse()
            if (mCompiledPattern == null)
                throw new SpcfFormatException();            

            SpcfCalendarImpl calendarImpl = null;
            try
            {
                string workingText = text;
                int milliseconds = 0;
                string parsePattern = mCompiledPattern;

                // The ISO 8601 patterns are parsed with a layout chosen from the shape of the
                // input, not with the compiled "s" layout.
                if (mUserPattern == "s" || mUserPattern == "S")
                {
                    milliseconds = CompileISO8601PatternForParsing(ref workingText, out parsePattern);
                }

                // parse using the compiled pattern to complete parsing
                DateTime date;
                try
                {
                    // NoCurrentDateDefault makes a time-only text parse to 0001-01-01 rather than
                    // today's date; the check below depends on that.
                    date = DateTime.ParseExact(workingText, parsePattern, mLocale, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.NoCurrentDateDefault);
                }
                catch (FormatException)
                {
                    // A first failure is retried once on text rebuilt by FixupDateTimeText; a
                    // second FormatException is converted to SpcfFormatException by the outer
                    // catch.
                    date = DateTime.ParseExact(FixupDateTimeText(parsePattern, workingText), parsePattern, mLocale, DateTimeStyles.AllowLeadingWhite | DateTimeStyles.AllowTrailingWhite | DateTimeStyles.AllowInnerWhite | DateTimeStyles.NoCurrentDateDefault);
                }

                if (milliseconds > 0)
                {
                    date = date.AddMilliseconds(milliseconds);
                }

                // A date of 0001-01-01 is moved by 1969 years to 1970-01-01, keeping the parsed
                // time of day.
                if (date.Year == 1 && date.Month == 1 && date.Day == 1) date = date.AddYears(1969);

                calendarImpl = new SpcfCalendarImpl(date);
            }
            catch (FormatException e)
            {
                throw new SpcfFormatException(e);
            }

            return calendarImpl;
        }
    }
}
