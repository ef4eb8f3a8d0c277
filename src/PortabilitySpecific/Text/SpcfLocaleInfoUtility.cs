using System;
using System.Globalization;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Text
{
    /// <summary>
    /// Converts SpcfLocaleInfo values to the platform CultureInfo.
    /// </summary>
    public class SpcfLocaleInfoUtility
    {
        /// <summary>
        /// Gets CultureInfo that converted from SpcfLocaleInfo class.
        /// </summary>
        /// <param name="localeInfo">SpcfLocaleInfo parameter</param>
        /// <returns>The matching CultureInfo</returns>
        public static CultureInfo GetCultureInfo(SpcfLocaleInfo localeInfo)
        {
            // A null localeInfo falls back to the current culture rather than throwing.
            if (localeInfo == null)
            {
                return CultureInfo.CurrentCulture; // Default locale
            }

            /// locale: a list of languages and countries for wich something will be changed.
            /// The list of languages can be found here http://www.w3schools.com/tags/ref_language_codes.asp
            /// and the list of countries can be found here http://www.commoncodes.org/CC_GENERAL/iso3166_country_codes.html 
            if (localeInfo.Country == null)
            {
                // A language with no country gives a neutral culture; the culture name is built as
                // language-country, for example "en" and "US" give "en-US", and an unknown name
                // throws CultureNotFoundException.
                return new CultureInfo(localeInfo.Language);
            }

            // CultureInfo is accessed and set by using Language and Country values    
            return new CultureInfo(localeInfo.Language + "-" + localeInfo.Country);
        }

        /// <summary>
        /// Gets the current value of language.
        /// </summary>
        public static string DefaultLanguage { get { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName; } }

        /// <summary>
        /// Gets the current value of country.
        /// </summary>
        public static string DefaultCountry
        {
            get
            {
                // Returns the text after the first '-' of the current culture name, for example
                // "US" from "en-US", or null for a neutral culture such as "en".
                string workingString = CultureInfo.CurrentCulture.Name;
                int countryPosition = workingString.IndexOf("-");
                if (countryPosition < 0)
                    return null;

                return workingString.Substring(countryPosition + 1);
            }
        }

        /// <summary>
        /// Returns a string containing the name of the locale.
        /// </summary>
        /// <param name="localeInfo">SpcfLocaleInfo parameter</param>
        /// <returns>A string containing the name of the locale</returns>
        public static String GetDisplayName(SpcfLocaleInfo localeInfo)
        {
            // Returns null for null input, unlike GetCultureInfo, which falls back to the current
            // culture.
            if (localeInfo == null)
            {
                return null; // Default locale
            }

            // Converts language and country(localeInfo) to the CultureInfo 
            CultureInfo localeCultureInfo = GetCultureInfo(localeInfo);
            
            // Returns the English name of the userculture in the culture currently selected for your application.              
            return localeCultureInfo.EnglishName;
        }
    }
}
