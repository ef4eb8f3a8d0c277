/*
 * Represents a locale as a language code and an optional country code, with predefined static
 * instances for a few locales. GetLocaleInfoFromString maps a language and a country back to one
 * of those instances by comparing against their ToString form. Default builds a locale from the
 * platform-specific SpcfLocaleInfoUtility and falls back to EnglishUs, and DisplayName also
 * delegates to that utility.
 */
using System;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Text;

namespace Intuit.Jalrato.Foundations.Portability.Text
{
	public class SpcfLocaleInfo
	{
		// static members

		public static readonly SpcfLocaleInfo English =
			new SpcfLocaleInfo("en");

		public static readonly SpcfLocaleInfo EnglishUs =
			new SpcfLocaleInfo("en", "US");

		public static readonly SpcfLocaleInfo EnglishEngland =
			new SpcfLocaleInfo("en", "GB");

        public static readonly SpcfLocaleInfo EnglishAustralia =
            new SpcfLocaleInfo("en", "AU");

        public static readonly SpcfLocaleInfo EnglishCanada =
            new SpcfLocaleInfo("en", "CA");

		public static readonly SpcfLocaleInfo French =
			new SpcfLocaleInfo("fr");

		public static readonly SpcfLocaleInfo FrenchCanada =
			new SpcfLocaleInfo("fr", "CA");

		public static readonly SpcfLocaleInfo Spanish =
			new SpcfLocaleInfo("es");

		public static readonly SpcfLocaleInfo SpanishMexico =
			new SpcfLocaleInfo("es", "MX");

		/// <summary>
		/// mCountry stays null for language-only locales, which changes the ToString form.
		/// </summary>
		protected string mLanguage;
		protected string mCountry;

		// members

		public static SpcfLocaleInfo GetLocaleInfoFromString(string language, string country)
		{
            // A null language gives null whatever the country is.
            if (language == null)
				return null;

			// Builds the same "language-country" form that ToString produces, e.g. ("fr", "CA")
			// gives "fr-CA"; a null country leaves only the language, so ("en", null) matches
			// English.
			string localeString = language;

			if (country != null)
				localeString += "-" + country;

            // string.Equals is ordinal and case-sensitive, so ("EN", "us") matches nothing, and an
            // empty country gives "en-", which also matches nothing.
            if (localeString.Equals(English.ToString()))
				return English;
            else if (localeString.Equals(EnglishUs.ToString()))
				return EnglishUs;
            else if (localeString.Equals(EnglishEngland.ToString()))
				return EnglishEngland;
            else if (localeString.Equals(EnglishAustralia.ToString()))
                return EnglishAustralia;
            else if (localeString.Equals(EnglishCanada.ToString()))
                return EnglishCanada;
            else if (localeString.Equals(French.ToString()))
				return French;
            else if (localeString.Equals(FrenchCanada.ToString()))
				return FrenchCanada;
            else if (localeString.Equals(Spanish.ToString()))
				return Spanish;
            else if (localeString.Equals(SpanishMexico.ToString()))
				return SpanishMexico;

			// An unlisted combination gives null rather than a new instance, unlike Default.
			return null;
		}

		private SpcfLocaleInfo(string language)
		{
			mLanguage = language;
		}

		private SpcfLocaleInfo(string language, string country)
		{
			mLanguage = language;
			mCountry = country;
		}

		public override string ToString()
		{
			if (mCountry == null)
				return mLanguage;
			else
				return mLanguage + "-" + mCountry;
		}

		public virtual string Language
		{
			get
			{
				return mLanguage;
			}
		}

		public virtual string Country
		{
			get
			{
				return mCountry;
			}
		}

		public static SpcfLocaleInfo Default
		{
			get
			{
                string language = SpcfLocaleInfoUtility.DefaultLanguage;
                string country = SpcfLocaleInfoUtility.DefaultCountry;

                // A new instance is built only when both platform values are non-empty; it is
                // never one of the static instances, so a reference comparison with EnglishUs
                // fails even for "en-US".
                if (language == null || country == null)
					return EnglishUs;

                if (language.Length == 0 || country.Length == 0)
					return EnglishUs;

                return new SpcfLocaleInfo(language, country);
			}
		}

		public virtual string DisplayName
		{
			get
			{
				return SpcfLocaleInfoUtility.GetDisplayName(this);
			}
		}

	}
}
