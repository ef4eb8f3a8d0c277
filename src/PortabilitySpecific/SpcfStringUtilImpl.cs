using System;
using System.Text;
using System.Text.RegularExpressions;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Text.RegularExpressions;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Text;
using System.Globalization;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific
{
	/// <summary>
	/// <p>
	/// Default implementation for platform specific code for SpcfStringUtil.
	/// </p>
	/// 
	/// <p>
	/// This class is to be sub-classed by each platform specific implementation
	/// for any methods that are platform dependent.
	/// </p>
	/// 
	/// @version 1.0, 04/01/2006 
	/// @since   1.0
	/// </summary>

	public class SpcfStringUtilImpl : SpcfStringUtil
	{
		// ***********************************
		// Protected methods
		// ***********************************

		// Compare strA to strB, ignoring case.
		protected override int DoCompareStringsIgnoreCase(String strA, String strB)
		{
			SpcfParamValidator.CheckIsNotNull(strA, "strA");
			SpcfParamValidator.CheckIsNotNull(strB, "strB");
			// The third argument true ignores case using the current culture.
			return String.Compare(strA, strB, true);
		}

		protected override byte[] DoGetBytes(String s, SpcfEncoding encoding)
		{
			SpcfParamValidator.CheckIsNotNull(s, "s");
			Encoding enc = null;
			
			if (encoding != null)
			{
				enc = SpcfEncodingUtility.GetEncoding(encoding.Encoding);
			}
			else
			{
				// With no encoding given, the platform default code page is used, so the bytes can
				// differ between machines.
				enc = System.Text.Encoding.Default;
			}
			return enc.GetBytes(s);
		}

		protected override void DoGetChars(String s, int srcBegin, int srcEnd, char[] dst, int dstBegin)
		{
			SpcfParamValidator.CheckIsNotNull(s, "s");
			SpcfParamValidator.CheckIsNotNull(dst, "dst");
			try
			{
				// srcEnd is exclusive, Java-style. Example: srcBegin 2 and srcEnd 5 copy 3 chars.
				// If srcEnd is less than srcBegin, the count is negative and ends up as an index
				// exception.
				s.CopyTo(srcBegin, dst, dstBegin, srcEnd - srcBegin);
			}
			catch (System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
		}

		protected override String DoGetReplaceAll(String s, String regex, String replacement, bool escapeMetaCharacters)
		{
			SpcfParamValidator.CheckIsNotNull(s, "s");
			SpcfParamValidator.CheckIsNotNull(regex, "regex");
			SpcfParamValidator.CheckIsNotNull(replacement, "replacement");			
			regex = ValidateAndTransformRegex(regex, escapeMetaCharacters);			
			try
			{
				// Unnamed parentheses capture, so a numbered reference such as $1 in the
				// replacement refers to a parenthesised group.
				Regex re = new Regex(regex);
				String str = re.Replace(s, replacement);
				return str;
			}
		
			catch (System.ArgumentException e)
			{
				// This covers both a pattern that does not compile and a bad replacement string.
				throw new SpcfIllegalArgumentException(e);
			}

		}

		protected override String DoGetReplaceFirst(String s, String regex, String replacement, bool escapeMetaCharacters)
		{
			SpcfParamValidator.CheckIsNotNull(s, "s");
			SpcfParamValidator.CheckIsNotNull(regex, "regex");
			SpcfParamValidator.CheckIsNotNull(replacement, "replacement");			
			regex = ValidateAndTransformRegex(regex, escapeMetaCharacters);					
			try
			{
				Regex re = new Regex(regex);
				// A count of 1 replaces only the leftmost match.
				String str = re.Replace(s, replacement, 1);
				return str;
			}
			catch (System.ArgumentException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}
		
		protected override String[] DoSplit(String s, String regex, int limit, bool escapeMetaCharacters)
		{
			SpcfParamValidator.CheckIsNotNull(s, "s");
			SpcfParamValidator.CheckIsNotNull(regex, "regex");
			// Java treats a negative limit as unlimited, but here it is rejected. A limit of 0
			// means no limit in .NET Regex.Split. Unlike Java, trailing empty strings are kept.
			if (limit < 0)
			{
				throw new SpcfIndexOutOfBoundsException();
			}
			regex = ValidateAndTransformRegex(regex, escapeMetaCharacters);

			try
			{
				Regex re = new Regex(regex, RegexOptions.ExplicitCapture);
				// With ExplicitCapture, unnamed groups in the pattern are not added to the result
				// array, but named groups still are.
				return re.Split(s, limit);
			}
			catch (System.ArgumentException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}
			
		// Convert the characters of this object to lower case, using rules of a specific locale.
		protected override String DoToLowerCase(String s, SpcfLocaleInfo locale)
		{
			SpcfParamValidator.CheckIsNotNull(s, "s");
			if (locale == null)
			{
				// A null locale uses the current culture's rules.
				return s.ToLower();
			}
			CultureInfo cultureInfo = SpcfLocaleInfoUtility.GetCultureInfo(locale);
			return s.ToLower(cultureInfo);
		}

		// Convert the characters of this object to upper case, using rules of a specific locale.
		protected override String DoToUpperCase(String s, SpcfLocaleInfo locale)
		{
			SpcfParamValidator.CheckIsNotNull(s, "s");
			if (locale == null)
			{
				return s.ToUpper();
			}
			CultureInfo cultureInfo = SpcfLocaleInfoUtility.GetCultureInfo(locale);
			return s.ToUpper(cultureInfo);
		}

		private String ValidateAndTransformRegex(String regex, bool escapeMetaCharacters)
		{
			// transform the regex pattern
			if (escapeMetaCharacters )
			{
				// Escaping turns the pattern into a literal match, so validation and POSIX class
				// rewriting are skipped.
				regex = Regex.Escape(regex);
			}
			else
			{
				try
				{
					// check if syntax is valid
					SpcfRegexValidator.Validate(regex);
					SpcfPOSIXCharClassDecorator posixcharClassDec = new SpcfPOSIXCharClassDecorator();
					posixcharClassDec.RegexPattern = regex;
					regex = posixcharClassDec.Decorate();

				}
				catch (SpcfPatternSyntaxException e)
				{
					// The syntax failure is rethrown as an illegal argument, the same exception
					// type a bad pattern raises later from the Regex constructor.
					throw new SpcfIllegalArgumentException(e);
				}
			}
			return regex;
		}
	}
}
