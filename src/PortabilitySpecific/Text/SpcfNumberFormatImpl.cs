using System;
using System.Globalization;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Util;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Text
{
    /// <summary>
    /// SpcfNumberFormatImpl is a .NET implementation instance of the SpcfNumberFormat interface.
    /// </summary>
    /// <seealso cref="Intuit.Jalrato.Foundations.Portability.Text.SpcfNumberFormat"/>
    /// <seealso cref="Intuit.Jalrato.Foundations.Portability.Text.SpcfNumberFormatUtility"/>
    public class SpcfNumberFormatImpl : SpcfNumberFormat
    {
        protected CultureInfo mLocale;
        protected NumberFormatInfo mNumberFormat;
        private string mPattern;

        /// <summary>
        /// Constructs a SpcfNumberFormatImpl instance with default locale.
        /// </summary>
        public SpcfNumberFormatImpl()
        {
            mLocale = CultureInfo.CurrentCulture;
        }

        /// <summary>
        /// Constructs a SpcfNumberFormatImpl instance with the given locale.
        /// </summary>
        public SpcfNumberFormatImpl(SpcfLocaleInfo localeInfo)
        {
            mLocale = SpcfLocaleInfoUtility.GetCultureInfo(localeInfo);
        }       
        
        /// <summary>
        /// Sets a new pattern for number formatting.
        /// </summary>
        /// <param name="pattern">The pattern to set. Details are in the remarks.</param>
        /// <returns>the old pattern</returns>
        /// <remarks>
        /// Pattern Symbols
        /// The number format pattern string uses the following symbols:
        /// 
        /// Symbol	Meaning                     Presentation    Example
        ///  -      Minus sign		            Number          (added in pattern automatically)
        ///  ,      Grouping separator           Number          "#,#00.00"
        ///  #      Digit                        Number          "#,#00.00"
        ///  .      Fraction separator           Number          "#,#00.00"
        ///  0      Digit                        Number          "#,#00.00"      
        ///  %      Percent                      Number          "#0.00 %"
        /// 
        /// Number format pattern
        /// The numbers format pattern specifies how the numbers are to be formatted.
        /// It has a prefix portion, a numeric portion, and a suffix position:
        ///
        /// numeric [suffix]
        ///
        /// The prefix portion, if any, can contain any amount of the following 
        /// characters, in any combination, in any order:
        /// ( < % $ &alpha; <
        ///
        /// The numeric portion of the pattern must always be present and can
        /// contain any combination of the numeric format characters: # and 0
        /// Numeric format characters:
        /// If the numeric portion contains the fraction format, they actual data can
        /// be specified to any precision.
        /// # This converts any missing digits to white spaces for padding.
        /// 0 This converts any missing digits to 0 for padding.
        /// Examples:
        ///
        /// Number Patterns     Data         Formatted number
        /// #####               123          123
        /// #####               123.456      123
        /// 000000              123          000123
        /// 000000000           123.456      000000123.456000
        /// ######.#####        123.456      123.456
        /// 000000.00000        123.456      000123.456000
        /// ####.0              123.45       123.5
        ///
        /// Grouping characters and fraction characters are also supported:
        /// NumberPattern     FormattedNumber
        /// #,#00.00          1,234.56
        /// 
        /// NumberPattern     FormattedNumber
        /// #,#00.00          1,234.56
        ///
        /// </remarks>
        public override string SetPattern(string pattern)
        {
            // The previous pattern is kept for the return value, and the fields change only after
            // validation passes.
            String result = mPattern;

            SpcfParamValidator.CheckIsNotNullOrEmptyString(pattern, "pattern");

            string errorMsg = ValidatePattern(pattern);
            if (errorMsg != null)
            {
                // Make other platform to have the same SpcfFormatException like J2ME platform.
                throw new SpcfFormatException(errorMsg);
            }

            /// The JALRATO-F requires grp with one number  eg: #,0.0(y), #,#0,0.0(n)                                           
            NumberFormatInfo numberFormat = mLocale.NumberFormat; // Get original info 
            
            int numGroupSize = -1; // the group size in # of characters

            // gets the positions in the pattern for the '.' & ','
            int groupSizeIndex = pattern.LastIndexOf(',');
            // A ',' at index 0 is ignored, so the culture's own group sizes are kept.
            if (groupSizeIndex > 0) // there is a ',' in the pattern (negitive value for not found)
            {
                // search for the '.' in the pattern (negitive value for not found)
                int groupsEndPosition = pattern.LastIndexOf('.');
                if (groupsEndPosition < 0)
                {
                    // no '.' so look from the end of ',' to the end of the pattern
                    groupsEndPosition = pattern.Length;
                }
                // look from the end of ',' to the '.' (or the end); only the digit placeholders
                // count, so a suffix such as '%' or ')' is not part of the group
                numGroupSize = 0;
                for (int i = groupSizeIndex + 1; i < groupsEndPosition; i++)
                {
                    if (pattern[i] == '#' || pattern[i] == '0')
                        numGroupSize++;
                }
            }

            // If the pattern has valid a number
            // then replace the number with the new format
            if (numGroupSize > 0)
            {
                // The default grouping size can only contain a maximum of 9 digits
                if (numGroupSize > 9)
                    throw new SpcfFormatException("Pattern Numeric group size cannot be bigger than 9.");

                // replace the default numGroupSize (3) if we have found a value
                
                // Clones the original
                numberFormat = (NumberFormatInfo)numberFormat.Clone();
                numberFormat.NumberGroupSizes = new[] { numGroupSize }; // Set a new NumberGroupSize info.
            }
            
            mPattern = pattern;
            mNumberFormat = numberFormat;
            return result;
        }

        /// <summary>
        /// Returns null for a valid pattern, otherwise a message describing the error.
        /// </summary>
        private string ValidatePattern(string pattern)
        {
            // Exponential notation formats are not supported at this time.
            if (pattern.Equals("E" + new string('0' , (pattern.Length - 1))))
            {
                return "Exponential notation formats are not supported.";
            }

            int index = 0;
            int percentCount = 0; // valid only if 1, else error
            char c;

            // Parse and assembles the prefix portion of the pattern
            // The prefix portion, if any, can contain any amount of the following
            // characters, in any combination, in any order:
            // ( < % $ £ 

            while (index < pattern.Length)
            {
                c = pattern[index];

                // Only the first character of the currency and percent symbols is compared, so
                // multi-character symbols are matched by their first character alone.
                if (char.IsLetter(c) || c == ')' || c == '(' || c == mLocale.NumberFormat.CurrencySymbol[0])
                {
                    // good character, do nothing as these are ok
                }
                else if (c == mLocale.NumberFormat.PercentSymbol[0])
                {
                    // save position for error checking when converting number
                    percentCount++;
                }
                else
                {
                    // if we get here then the character was a 0, '#', or
                    // some character that should not be here and we should
                    // stop
                    if (c == '#' || c == '0')
                    {
                        break;
                    }
                    return ("Invalid prefix char '" + c + "' at position " + index + " in '" + pattern + "' pattern");
                }

                index++;
            }

            // Reaching the end without a '#' or '0' means the pattern has no numeric part.
            if (index == pattern.Length)
            {
                return ("Pattern '" + pattern + "' doesn't contain the Numeric format");
            }

            bool havePoint = false;
            bool isFraction = false;
            bool haveAfterPoint = false;
            bool haveComma = false;
            // Parse and assembles the numeric portion of the pattern
            // The numeric portion of the pattern must always be present.
            // Numeric format characters:
            // format chars:
            //		#	This converts any missing digits to white space for padding.
            //		0	This converts any missing digits to 0 for padding.
            while (index < pattern.Length)
            {
                c = pattern[index];

                // Before the point, '#' may not follow '0' ("0#" is rejected); after the point,
                // '0' may not follow '#' (".#0" is rejected).
                if (c == '#')
                {
                    // found the '#' char
                    haveAfterPoint = true;
                    haveComma = false;

                    if (!havePoint && isFraction)
                    {
                        return ("Pattern '" + pattern +
                                     "' contains #s after the 0s in the Numeric integer format");
                    }
                }
                else if (c == '0')
                {
                    // found the '0' char
                    isFraction = true;
                    haveComma = false;

                    if (havePoint && haveAfterPoint)
                    {
                        return ("Pattern '" + pattern +
                                     "' contains 0s after the #s in the Numeric fractional format");
                    }
                }
                else if (c == ',')
                {
                    // Consecutive separators are rejected because haveComma is cleared only by a
                    // digit character or the decimal point.
                    if (haveComma)
                    {
                        return ("Pattern '" + pattern +
                                     "' contains consecutive commas");
                    }

                    if (havePoint)
                    {
                        return ("Pattern '" + pattern +
                                             "' contains commas in the Numeric fractional format");
                    }
                    haveComma = true;
                }
                else if (c == '.')
                {
                    if (havePoint)
                    {
                        return ("Pattern '" + pattern +
                                             "' contains multiple fractional points in the Numeric fractional format");
                    }
                    havePoint = true;
                    haveAfterPoint = false;
                    isFraction = false;
                    haveComma = false;

                    // The fraction point must be followed by a format specifier
                    if (((index + 1) >= pattern.Length) || (pattern[index + 1] != ('0')
                                                                 && (pattern[index + 1] != ('#'))))
                    {
                        return ("Pattern '" + pattern +
                                             "' contains a fractional point not followed by a valid Numeric fractional format");
                    }
                }
                else
                {
                    // if we get here then some we should end the first section.
                    break;
                }
                index += 1;
            }


            // do the second section
            while (index < pattern.Length)
            {
                c = pattern[index];
                if (
                    char.IsLetter(c) 
                    || c == ' '
                    || c == ')' 
                    || c == '(' 
                    || c == mLocale.NumberFormat.CurrencySymbol[0])
                {
                    // good character, do nothing as these are ok
                }
                else if (c == mLocale.NumberFormat.PercentSymbol[0])
                {
                    // save position for error checking when converting number
                    percentCount++;
                }
                else
                {
                    return ("Invalid prefix char '" + c + "' at position " + index + " in '" + pattern + "' pattern");
                }
                index += 1;
            }


            // Make sure there are not to many percent signs
            if (percentCount >= 2)
            {
                return ("Pattern '" + pattern + "' contains multiple " + mLocale.NumberFormat.PercentSymbol + " chars");
            }
            return null;
        }

        /// <summary>
        /// Returns the Initial value by using the current symbols to format the passed in 
        /// double based on the settings of this instance.
        /// </summary>
        /// <param name="number">The double to format</param>
        /// <returns>The formatted number</returns>
        public override string Format(double number)
        {
            // Throw SpcfFormatException when no pattern is set before calling Format()
            if (mPattern == null || mNumberFormat == null)
                throw new SpcfFormatException("SetPattern() has not been called to set a pattern before.");

            // Uses the clone with the custom group size when one was set, otherwise the culture's
            // own NumberFormatInfo.
            string returnStr = number.ToString(mPattern, mNumberFormat);

            // Needed for -0.0 || Required because .NET's ToString does not format a -0.0 double with leading "-"
            if ((number < 0 || SpcfMathImpl.IsNegativeZero(number)) && (returnStr[0] != '-'))
                return "-" + returnStr;

            return returnStr;

        }

        /// <summary>
        /// Returns the Initial value by using the current symbols to format the passed in 
        /// long based on the settings of this instance.
        /// </summary>
        /// <param name="number">The long to format</param>
        /// <returns>The formatted number</returns>
        public override string Format(long number)
        {
            // Throw SpcfFormatException when no pattern is set before calling Format()
            if (mPattern == null || mNumberFormat == null)
                throw new SpcfFormatException("SetPattern() has not been called to set a pattern before.");

            string returnStr = number.ToString(mPattern, mNumberFormat);

            // Required because .NET's ToString does not format a -0.0 double with leading "-"
            if (number < 0 && returnStr[0] != '-')
                return "-" + returnStr;

            return returnStr;
        }
        
        protected override double DoParseDouble(string text)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(text, "text");

            bool isPercent = false;
            double returnDouble = 0;
            string origString = new string(text.ToCharArray());

            //check for % sign & remove if found
            int percentIndex = text.IndexOf(mLocale.NumberFormat.PercentSymbol);
            if (percentIndex > -1)
            {
                text = text.Remove(percentIndex, 1);
                isPercent = true;
            }

            try
            {
                // No exponent or surrounding whitespace is allowed; any parse failure, including
                // overflow, becomes SpcfIllegalArgumentException.
                returnDouble = Double.Parse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint |
                    NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol, mLocale);
            }
            catch (Exception e)
            {
                throw new SpcfIllegalArgumentException(
                    "ParseDouble(" + origString + ") failed.", e);
            }

            // divide by 100 if the % sign was originally there
            if (isPercent)
                returnDouble = returnDouble / 100;

            return returnDouble;
        }

        protected override long DoParseLong(string text)
        {
            SpcfParamValidator.CheckIsNotNullOrEmptyString(text, "text");

            bool isPercent = false;
            long returnLong = 0;

            //check for % sign & remove if found
            int percentIndex = text.IndexOf(mLocale.NumberFormat.PercentSymbol);
            if (percentIndex > -1)
            {
                text = text.Remove(percentIndex, 1);
                isPercent = true;
            }

            try
            {
                // The decimal point is not allowed, so "1.5" fails rather than truncating.
                returnLong = Int64.Parse(text, NumberStyles.AllowLeadingSign | NumberStyles.AllowThousands | NumberStyles.AllowCurrencySymbol, mLocale);
            }
            catch (Exception e)
            {
                throw new SpcfIllegalArgumentException(
                    "ParseLong(" + text + ") failed.", e);
            }

            // divide by 100 if the % sign was originally there
            if (isPercent)
                returnLong = returnLong / 100;

            return returnLong;
        }
    }
}
