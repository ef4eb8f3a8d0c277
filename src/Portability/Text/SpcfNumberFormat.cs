/*
 * Defines an abstract number formatter obtained from SpcfFactory.Instance. The static helpers
 * create an instance and set the pattern before formatting. Parsing goes through the protected
 * DoParseDouble and DoParseLong hooks that subclasses implement.
 */
using Intuit.Jalrato.Foundations.PortabilitySpecific.Text;


namespace Intuit.Jalrato.Foundations.Portability.Text
{
	public abstract class SpcfNumberFormat
	{
		public SpcfNumberFormat()
		{
		}

		// methods

		public abstract string SetPattern(string pattern);

		public abstract string Format(double number);

		public abstract string Format(long number);

		protected abstract double DoParseDouble(string text);

		protected abstract long DoParseLong(string text);

		// static methods

		public static string Format(double number, string pattern)
		{
			SpcfNumberFormat numberFormatInstance = SpcfFactory.Instance.CreateNumberFormat();
			numberFormatInstance.SetPattern(pattern);
			return numberFormatInstance.Format(number);
		}

		public static string Format(long number, string pattern)
		{
			SpcfNumberFormat numberFormatInstance = SpcfFactory.Instance.CreateNumberFormat();
			numberFormatInstance.SetPattern(pattern);
			return numberFormatInstance.Format(number);
		}

		/// <summary>
		/// No SetPattern call precedes parsing, so the parse uses whatever state the factory's
		/// instance starts with.
		/// </summary>
		public static double ParseDouble(string text)
		{
			SpcfNumberFormat numberFormatInstance = SpcfFactory.Instance.CreateNumberFormat();
			return numberFormatInstance.DoParseDouble(text);
		}

		public static long ParseLong(string text)
		{
			SpcfNumberFormat numberFormatInstance = SpcfFactory.Instance.CreateNumberFormat();
			return numberFormatInstance.DoParseLong(text);
		}

		// static methods

		public static SpcfNumberFormat CreateInstance()
		{
			return SpcfFactory.Instance.CreateNumberFormat();
		}
		
		/// <summary>
		/// Passes the locale on to the factory, whereas the static Format and Parse helpers use the
		/// parameterless factory call.
		/// </summary>
		public static SpcfNumberFormat CreateInstance(SpcfLocaleInfo localeInfo)
		{
			return SpcfFactory.Instance.CreateNumberFormat(localeInfo);
		}
	}
}
