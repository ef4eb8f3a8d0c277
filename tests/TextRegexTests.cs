/*
 * Checks locale-aware date and number formatting and parsing, the fixed ISO 8601 and RFC 1123
 * outputs, and the regex wrapper with property names such as \p{Digit}, \p{Punct} and \p{Print},
 * group offsets and quantifier handling. All tests share one collection with parallelization
 * disabled. One test changes the TZ variable and clears TimeZoneInfo's cache, and both are
 * process-wide state that concurrent tests would see.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;
using Intuit.Jalrato.Foundations.Portability.Util;
using Xunit;

namespace Portability.Tests
{
	/// <summary>
	/// Runs alone, after the parallel tests, because one test changes the process time zone.
	/// </summary>
	[CollectionDefinition("TextRegexTests", DisableParallelization = true)]
	public class TextRegexTestsCollection
	{
	}

	[Collection("TextRegexTests")]
	public class TextRegexTests
	{
		[Fact]
		public void DateFormat_TwoLocalesTwoStylesAndIso_FormatAndParse()
		{
			// No time zone is given here. The ISO output keeps 13:52:06.593 with a "Z", whereas
			// the test passing LocalTimeZone shifts the hour.
			SpcfCalendar date = SpcfCalendar.CreateInstance(2005, 12, 30, 13, 52, 6, 593);

			SpcfDateFormat us = SpcfDateFormat.CreateInstance(SpcfLocaleInfo.EnglishUs);
			us.SetPattern(SpcfDateEnum.LongFormat);
			Assert.Equal("Friday, December 30, 2005", us.Format(date));
			// The two-argument form combines a date style and a time style.
			us.SetPattern(SpcfDateEnum.ShortFormat, SpcfTimeEnum.ShortFormat);
			Assert.Equal("12/30/2005 1:52 PM", us.Format(date));

			SpcfDateFormat fr = SpcfDateFormat.CreateInstance(SpcfLocaleInfo.French);
			fr.SetPattern(SpcfDateEnum.ShortFormat);
			Assert.Equal("30/12/2005", fr.Format(date));
			fr.SetPattern(SpcfDateEnum.LongFormat);
			Assert.Equal("vendredi 30 décembre 2005", fr.Format(date));
			SpcfCalendar parsed = fr.Parse("vendredi 30 décembre 2005");
			Assert.Equal(new[] { 2005, 12, 30 }, new[] { parsed.Year, parsed.Month, parsed.Day });

			string iso = SpcfDateFormat.Format(date, SpcfDateTimeEnum.Iso8601);
			Assert.Equal("2005-12-30T13:52:06.593Z", iso);
			// The round trip compares milliseconds, so the fraction .593 must survive parsing.
			Assert.Equal(date.TimeInMilliseconds, SpcfDateFormat.Parse(iso, SpcfDateTimeEnum.Iso8601).TimeInMilliseconds);
			SpcfDateFormat isoFormat = SpcfDateFormat.CreateInstance(SpcfLocaleInfo.EnglishUs);
			isoFormat.SetPattern(SpcfDateTimeEnum.Iso8601);
			// Parsing a minutes-only ISO string must not throw. The result is discarded, and
			// formatting afterwards still prints seconds and milliseconds.
			isoFormat.Parse("2005-12-30T13:52Z");
			Assert.Equal(iso, isoFormat.Format(date));
			Assert.Equal("Fri, 30 Dec 2005 13:52:06 GMT", SpcfDateFormat.Format(date, SpcfDateTimeEnum.Rfc1123));

			Assert.Equal("30.12.05 13:52", SpcfDateFormat.Format(date, "dd.MM.yy HH:mm"));
			// The letter "Q" in the pattern makes Format throw.
			Assert.Throws<SpcfFormatException>(() => SpcfDateFormat.Format(date, "yyyy-MM-dd Q"));
			// The implementation class is found in the assembly that is built.
			SpcfDateEnumUtility.InitializeImplementation(typeof(Intuit.Jalrato.Foundations.PortabilitySpecific.SpcfFactoryImpl).FullName);
		}

		[Fact]
		public void NumberFormat_TwoLocalesAndEncodings()
		{
			SpcfNumberFormat us = SpcfNumberFormat.CreateInstance(SpcfLocaleInfo.EnglishUs);
			us.SetPattern("#,##0.00");
			// 1234567.891 is rounded to two places, and a long gets ".00" as padding.
			Assert.Equal("1,234,567.89", us.Format(1234567.891));
			Assert.Equal("-42.00", us.Format(-42L));
			// Only the digit placeholders after the last ',' set the group size.
			us.SetPattern("#,##0%");
			// The percent form multiplies by 100: 12345.678 becomes 1234567.8, which rounds to
			// 1234568 and is grouped in threes.
			Assert.Equal("1,234,568%", us.Format(12345.678));
			us.SetPattern("#0.00 %");
			// 0.125 becomes 12.50, and the literal space before "%" is kept.
			Assert.Equal("12.50 %", us.Format(0.125));

			// The pattern symbols stay ',' and '.' whatever the locale's separators are.
			SpcfLocaleInfo french = SpcfLocaleInfo.GetLocaleInfoFromString("fr", null);
			// The "fr" lookup returns the shared French instance itself.
			Assert.Same(SpcfLocaleInfo.French, french);
			SpcfNumberFormat fr = SpcfNumberFormat.CreateInstance(french);
			fr.SetPattern("#,##0.00");
			// The expected group separator is read from the runtime's French culture instead of
			// being written out. The decimal separator becomes ",".
			string frGroup = System.Globalization.CultureInfo.GetCultureInfo("fr").NumberFormat.NumberGroupSeparator;
			Assert.Equal("1" + frGroup + "234" + frGroup + "567,89", fr.Format(1234567.891));
			// An optional "#" before a required "0" in the fraction is rejected.
			Assert.Throws<SpcfFormatException>(() => fr.SetPattern("#,##0.#0"));

			// A trailing "%" divides by 100, and a "," group separator is accepted when parsing a
			// long.
			Assert.Equal(0.125, SpcfNumberFormat.ParseDouble("12.5%"));
			Assert.Equal(-1234L, SpcfNumberFormat.ParseLong("-1,234"));
		}

		[Fact]
		public void Pattern_WithGroups_MatchesSeveralStrings()
		{
			// The CaseInsensitive flag lets "\\.COM" match ".com".
			SpcfPattern pattern = SpcfPattern.CreateInstance("(\\w+)@(\\w+)\\.COM", SpcfPattern.CaseInsensitive);
			SpcfMatcher matcher = pattern.Matcher("mail ann@host.com, bob@site.com and none@x.org");
			Assert.True(matcher.Find());
			Assert.Equal(2, matcher.GroupCount());
			Assert.Equal("ann@host.com", matcher.Group());
			Assert.Equal("host", matcher.Group(2));
			// "mail " is 5 characters, so the match starts at 5. Group 1 "ann" ends at 8
			// (exclusive).
			Assert.Equal(5, matcher.Start());
			Assert.Equal(8, matcher.End(1));
			Assert.True(matcher.Find());
			Assert.Equal("bob", matcher.Group(1));
			Assert.Equal(23, matcher.Start(2));
			// ".org" fails the pattern. GroupCount stays 2 after the failed Find because it
			// depends on the pattern.
			Assert.False(matcher.Find());
			Assert.Equal(2, matcher.GroupCount());
			Assert.False(pattern.Matcher("nobody here").Find());

			SpcfMatcher posix = SpcfPattern.CreateInstance("[\\p{Digit}x]\\p{Punct}").Matcher("a7!bx?");
			Assert.True(posix.Find());
			Assert.Equal("7!", posix.Group());
			Assert.True(posix.Find());
			Assert.Equal("x?", posix.Group());
			// \p{Print} includes the space, so all of "ab cd" matches.
			SpcfMatcher print = SpcfPattern.CreateInstance("\\p{Print}+").Matcher("ab cd");
			Assert.True(print.Find());
			Assert.Equal("ab cd", print.Group());

			Assert.Throws<SpcfPatternSyntaxException>(() => SpcfPattern.CreateInstance("(ab"));
			// A "+" straight after the counted repeat {2} is rejected.
			Assert.Throws<SpcfPatternSyntaxException>(() => SpcfPattern.CreateInstance("a{2}+b"));
		}

		[Fact]
		public void Iso8601AndRfc1123_LocalCalendar_PrintUtcTime()
		{
			string oldTz = Environment.GetEnvironmentVariable("TZ");
			try
			{
				// ClearCachedData makes TimeZoneInfo reread the zone after TZ changes.
				Environment.SetEnvironmentVariable("TZ", "America/New_York");
				TimeZoneInfo.ClearCachedData();
				DateTime local = new DateTime(2005, 12, 30, 13, 52, 6, 593, DateTimeKind.Local);
				DateTime utc = local.ToUniversalTime();
				// Guards against a zone equal to UTC, in which case the conversion checks below
				// would prove nothing.
				Assert.NotEqual(local.Hour, utc.Hour);

				SpcfCalendar date = SpcfCalendar.CreateInstance(2005, 12, 30, 13, 52, 6, 593, SpcfTimeZone.LocalTimeZone);
				Assert.Equal(utc.ToString("yyyy'-'MM'-'dd'T'HH':'mm':'ss'.'fff'Z'"), SpcfDateFormat.Format(date, SpcfDateTimeEnum.Iso8601));
				Assert.Equal(utc.ToString("r"), SpcfDateFormat.Format(date, SpcfDateTimeEnum.Rfc1123));
			}
			finally
			{
				// Restores TZ even on failure; a null old value removes the variable again.
				Environment.SetEnvironmentVariable("TZ", oldTz);
				TimeZoneInfo.ClearCachedData();
			}
		}

		[Fact]
		public void Pattern_PropertyClassFollowedByPlus_IsNotPossessive()
		{
			// "+" after a property class stays greedy, so it can backtrack. \p{Alpha}+ first takes
			// "abcXY", then gives back "XY" for \p{Lu}+. A possessive form would find no match.
			SpcfMatcher matcher = SpcfPattern.CreateInstance("\\p{Alpha}+\\p{Lu}+").Matcher("12abcXY");
			Assert.True(matcher.Find());
			Assert.Equal("abcXY", matcher.Group());
		}

		[Fact]
		public void Pattern_UnknownPropertyName_IsLeftForTheEngine()
		{
			SpcfMatcher matcher = SpcfPattern.CreateInstance("\\p{IsThai}[x\\p{IsThai}]+").Matcher("abc\u0E01x\u0E02d");
			Assert.True(matcher.Find());
			Assert.Equal("\u0E01x\u0E02", matcher.Group());
		}
	}
}
