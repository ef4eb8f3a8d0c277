/*
 * Defines an abstract date formatter whose concrete instances come from SpcfFactory.Instance. A
 * caller either configures an instance with one of the SetPattern overloads and then calls Format
 * or Parse, or uses the static helpers, which do both steps in one call. Each static helper asks
 * the factory for an instance on every call and sets the pattern before formatting or parsing, so
 * the helpers keep no formatter of their own between calls.
 */
using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.Portability.Text
{
	public abstract class SpcfDateFormat
	{
		public SpcfDateFormat()
		{
		}

		// methods

		public abstract string SetPattern(SpcfDateEnum dateEnum);

		public abstract string SetPattern(SpcfTimeEnum timeEnum);

		public abstract string SetPattern(SpcfDateEnum dateEnum, SpcfTimeEnum timeEnum);

		public abstract string SetPattern(SpcfDateTimeEnum dateTimeEnum);

		public abstract string SetPattern(string pattern);

		public abstract string Format(SpcfCalendar date);

		public abstract SpcfCalendar Parse(string text);

		// static methods

		public static string Format(SpcfCalendar date, SpcfDateEnum dateEnum)
		{
			SpcfDateFormat dateFormatInstance = SpcfFactory.Instance.CreateDateFormat();
			// The string returned by SetPattern is discarded here and in every other static
			// helper.
			dateFormatInstance.SetPattern(dateEnum);
			return dateFormatInstance.Format(date);
		}

		public static string Format(SpcfCalendar date, SpcfTimeEnum timeEnum)
		{
			SpcfDateFormat dateFormatInstance = SpcfFactory.Instance.CreateDateFormat();
			dateFormatInstance.SetPattern(timeEnum);
			return dateFormatInstance.Format(date);
		}

		public static string Format(SpcfCalendar date, SpcfDateEnum dateEnum, SpcfTimeEnum timeEnum)
		{
			SpcfDateFormat dateFormatInstance = SpcfFactory.Instance.CreateDateFormat();
			dateFormatInstance.SetPattern(dateEnum, timeEnum);
			return dateFormatInstance.Format(date);
		}

		public static string Format(SpcfCalendar date, SpcfDateTimeEnum dateTimeEnum)
		{
			SpcfDateFormat dateFormatInstance = SpcfFactory.Instance.CreateDateFormat();
			dateFormatInstance.SetPattern(dateTimeEnum);
			return dateFormatInstance.Format(date);
		}

		public static string Format(SpcfCalendar date, string pattern)
		{
			SpcfDateFormat dateFormatInstance = SpcfFactory.Instance.CreateDateFormat();
			dateFormatInstance.SetPattern(pattern);
			return dateFormatInstance.Format(date);
		}

		/// <summary>
		/// Same factory, set-pattern, act sequence as the Format helpers, but ends in Parse and
		/// returns the resulting calendar.
		/// </summary>
		public static SpcfCalendar Parse(string text, SpcfDateEnum dateEnum)
		{
			SpcfDateFormat dateFormatInstance = SpcfFactory.Instance.CreateDateFormat();
			dateFormatInstance.SetPattern(dateEnum);
			return dateFormatInstance.Parse(text);
		}

		public static SpcfCalendar Parse(string text, SpcfDateEnum dateEnum, SpcfTimeEnum timeEnum)
		{
			SpcfDateFormat dateFormatInstance = SpcfFactory.Instance.CreateDateFormat();
			dateFormatInstance.SetPattern(dateEnum, timeEnum);
			return dateFormatInstance.Parse(text);
		}

		public static SpcfCalendar Parse(string text, SpcfDateTimeEnum dateTimeEnum)
		{
			SpcfDateFormat dateFormatInstance = SpcfFactory.Instance.CreateDateFormat();
			dateFormatInstance.SetPattern(dateTimeEnum);
			return dateFormatInstance.Parse(text);
		}

		public static SpcfCalendar Parse(string text, string pattern)
		{
			SpcfDateFormat dateFormatInstance = SpcfFactory.Instance.CreateDateFormat();
			dateFormatInstance.SetPattern(pattern);
			return dateFormatInstance.Parse(text);
		}

		// static methods

		public static SpcfDateFormat CreateInstance()
		{
			// Returns the factory's instance without setting any pattern; the static helpers above
			// show the order to follow: SetPattern first, then Format or Parse.
			return SpcfFactory.Instance.CreateDateFormat();
		}

		/// <summary>
		/// Passes the locale on to the factory; none of the static Format or Parse helpers take a
		/// locale, and they all use the parameterless factory call.
		/// </summary>
		public static SpcfDateFormat CreateInstance(SpcfLocaleInfo localeInfo)
		{
			return SpcfFactory.Instance.CreateDateFormat(localeInfo);
		}
	}
}
