using System;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary>
	/// Static string helpers: ignore-case compare, encoding to bytes, copying characters,
	/// regular expression replace and split, and case conversion for a locale. Each static
	/// member hands the work to the platform instance made by the factory.
	/// </summary>
	public abstract class SpcfStringUtil
	{
		private static SpcfStringUtil sInstance;

		/// <summary>
		/// The static constructor asks the platform factory for the instance once, before the
		/// first static call.
		/// </summary>
		static SpcfStringUtil()
		{
			sInstance = SpcfFactory.Instance.CreateStringUtil();
		}

		/// <summary>
		/// Compares two strings, ignoring case.
		/// </summary>
		/// <returns>0 when equal, negative when strA sorts first, positive otherwise.</returns>
		public static int CompareStringsIgnoreCase(String strA, String strB)
		{
			return sInstance.DoCompareStringsIgnoreCase(strA, strB);
		}

		/// <summary>
		/// Encodes the string into bytes; a null encoding means the platform default.
		/// </summary>
		public static byte[] GetBytes(String s, SpcfEncoding encoding)
		{
			return sInstance.DoGetBytes(s, encoding);
		}

		/// <summary>
		/// Copies the characters from srcBegin up to, but not including, srcEnd into dst at
		/// dstBegin.
		/// </summary>
		public static void GetChars(String s, int srcBegin, int srcEnd, char[] dst, int dstBegin)
		{
			sInstance.DoGetChars(s, srcBegin, srcEnd, dst, dstBegin);
		}

		/// <summary>
		/// Replaces every match of regex; with escapeMetaCharacters the regex is matched literally.
		/// </summary>
		public static String GetReplaceAll(String s, String regex, String replacement, bool escapeMetaCharacters)
		{
			return sInstance.DoGetReplaceAll(s, regex, replacement, escapeMetaCharacters);
		}

		/// <summary>
		/// Replaces the first match of regex; with escapeMetaCharacters the regex is matched
		/// literally.
		/// </summary>
		public static String GetReplaceFirst(String s, String regex, String replacement, bool escapeMetaCharacters)
		{
			return sInstance.DoGetReplaceFirst(s, regex, replacement, escapeMetaCharacters);
		}

		/// <summary>
		/// Splits the string around matches of regex into at most limit parts (0 for no limit).
		/// </summary>
		public static String[] Split(String s, String regex, int limit, bool escapeMetaCharacters)
		{
			return sInstance.DoSplit(s, regex, limit, escapeMetaCharacters);
		}

		/// <summary>
		/// Lower-cases the string with the rules of the locale; a null locale means the current
		/// culture.
		/// </summary>
		public static String ToLowerCase(String s, SpcfLocaleInfo locale)
		{
			return sInstance.DoToLowerCase(s, locale);
		}

		/// <summary>
		/// Upper-cases the string with the rules of the locale; a null locale means the current
		/// culture.
		/// </summary>
		public static String ToUpperCase(String s, SpcfLocaleInfo locale)
		{
			return sInstance.DoToUpperCase(s, locale);
		}

		protected abstract int DoCompareStringsIgnoreCase(String strA, String strB);

		protected abstract byte[] DoGetBytes(String s, SpcfEncoding encoding);

		protected abstract void DoGetChars(String s, int srcBegin, int srcEnd, char[] dst, int dstBegin);

		protected abstract String DoGetReplaceAll(String s, String regex, String replacement, bool escapeMetaCharacters);

		protected abstract String DoGetReplaceFirst(String s, String regex, String replacement, bool escapeMetaCharacters);

		protected abstract String[] DoSplit(String s, String regex, int limit, bool escapeMetaCharacters);

		protected abstract String DoToLowerCase(String s, SpcfLocaleInfo locale);

		protected abstract String DoToUpperCase(String s, SpcfLocaleInfo locale);
	}
}
