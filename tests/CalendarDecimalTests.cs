/*
 * Exercises the portable calendar, math and decimal types through their public factories and
 * checks each result against fixed expectations. The first class runs in the process's own time
 * zone. The second sets the TZ environment variable to a zone away from UTC, shares a collection
 * with other tests that change the zone so xUnit does not run them in parallel, and restores the
 * variable afterwards. Calendars are compared as instants in milliseconds, and decimals both by
 * value and by exact text.
 */
using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Util;
using Xunit;

namespace Portability.Tests
{
	public class CalendarDecimalTests
	{
		/// <summary>
		/// Shorthand that parses decimal text; bad text throws SpcfIllegalArgumentException, as the
		/// last decimal assertion checks.
		/// </summary>
		private static SpcfDecimal D(string text)
		{
			return SpcfDecimal.CreateInstance(text);
		}

		[Fact]
		public void Calendar_CreatesAddsSubtractsComparesAndConvertsZones()
		{
			// The seven-argument factory builds a UTC calendar; adding one hour to 23:30 on the
			// 28th of a leap-year February crosses midnight, so the date rolls to the 29th rather
			// than into March.
			SpcfCalendar utc = SpcfCalendar.CreateInstance(2024, 2, 28, 23, 30, 0, 0);
			utc.AddHours(1);
			Assert.True(utc.IsUTC());
			Assert.Equal(new[] { 2024, 2, 29, 0, 30 }, new[] { utc.Year, utc.Month, utc.Day, utc.Hour, utc.Minute });

			SpcfCalendar local = SpcfCalendar.CreateInstance(utc.TimeInMilliseconds, SpcfTimeZone.LocalTimeZone);
			Assert.True(local.IsLocal());
			// The same millisecond instant viewed in the local zone compares equal to the UTC one,
			// so CompareTo and Equals work on the instant, not on field values.
			Assert.Equal(0, utc.CompareTo(local));
			Assert.True(utc.Equals(local.ToUtc()));
			Assert.True(utc.ToLocal().IsLocal());

			SpcfCalendar later = utc.Copy();
			later.AddMilliseconds(1500);
			// Adding a month keeps day 29 because March has one, so the gap checked two lines
			// below is the 29 days of February plus the 1500 milliseconds.
			later.AddMonths(1);
			Assert.Equal(29, later.Day);
			Assert.Equal(29L * 24 * 3600 * 1000 + 1500, later.Subtract(utc));
			Assert.True(later.After(local) && local.Before(later) && later.CompareTo(utc) > 0);
			Assert.Equal(1970, SpcfCalendar.CreateInstance(0L).Year);
			Assert.False(SpcfCalendar.Now.Before(utc));

			// Month 13 is outside 1 to 12 and is rejected instead of rolling into the next year.
			Assert.Throws<SpcfIllegalArgumentException>(() => SpcfCalendar.CreateInstance(2024, 13, 1));
		}

		[Fact]
		public void Calendar_WritesReadsIso8601AndFormatsParses()
		{
			SpcfCalendar cal = SpcfCalendar.CreateInstance(2005, 12, 30, 13, 52, 6, 593);
			Assert.Equal("2005-12-30T13:52:06.593Z", cal.ToISO8601());
			Assert.True(cal.Equals(SpcfCalendar.FromISO8601("2005-12-30T13:52:06.593Z")));
			// Input without seconds yields zero seconds and milliseconds, so the parsed instant is
			// 6 s + 593 ms = 6593 ms earlier.
			Assert.Equal(cal.TimeInMilliseconds - 6593, SpcfCalendar.FromISO8601("2005-12-30T13:52Z").TimeInMilliseconds);

			string text = cal.Format("yyyy/MM/dd HH:mm:ss");
			Assert.Equal("2005/12/30 13:52:06", text);
			// The pattern has no millisecond field, so formatting drops the 593 ms and parsing the
			// text back gives an instant 593 ms earlier.
			Assert.Equal(cal.TimeInMilliseconds - 593, SpcfCalendar.Parse("yyyy/MM/dd HH:mm:ss", text).TimeInMilliseconds);

			// A one-digit minute is rejected; any exception type satisfies this check.
			Assert.ThrowsAny<Exception>(() => SpcfCalendar.FromISO8601("2005-12-30T13:5Z"));
		}

		[Fact]
		public void Math_FollowsJavaForEdgeValues()
		{
			// Negating Int32.MinValue overflows, and the result stays MinValue.
			Assert.Equal(Int32.MinValue, SpcfMath.Abs(Int32.MinValue));
			// Zeros are told apart by dividing 1 by them: Max prefers +0.0 and Min prefers -0.0,
			// giving opposite infinities.
			Assert.Equal(Double.PositiveInfinity, 1 / SpcfMath.Max(-0.0, 0.0));
			Assert.Equal(Double.NegativeInfinity, 1 / SpcfMath.Min(0.0, -0.0));
			Assert.True(Double.IsNaN(SpcfMath.Pow(1.0, Double.PositiveInfinity)));
			Assert.Equal(8.0, SpcfMath.Pow(2.0, 3.0));
			Assert.Equal(Math.PI / 4, SpcfMath.Atan2(Double.PositiveInfinity, Double.PositiveInfinity));
			// Rounding NaN gives 0, and a value beyond the long range clamps to Int64.MaxValue.
			Assert.Equal(0L, SpcfMath.Round(Double.NaN));
			Assert.Equal(Int64.MaxValue, SpcfMath.Round(1e19));
		}

		[Fact]
		public void Decimal_ArithmeticRoundingNonNumbersBytes()
		{
			SpcfDecimal a = D("12.345");
			SpcfDecimal b = D("-2.5");
			// Here the sum keeps 3 fraction digits and the product has 3 + 1 = 4, as in 12.345 ×
			// -2.5 = -30.8625.
			Assert.Equal("9.845", a.Add(b).ToString());
			Assert.Equal("14.845", a.Subtract(b).ToString());
			Assert.Equal("-30.8625", a.Multiply(b).ToString());
			Assert.Equal("-4.938", a.Divide(b).ToString());
			// Forcing scale 2 with Floor moves -4.938 toward negative infinity, to -4.94.
			Assert.Equal("-4.94", a.Divide(b, 2, SpcfDecimal.SpcfRoundingType.Floor).ToString());

			SpcfDecimal h = D("-2.345");
			// -2.345 lies exactly halfway between -2.34 and -2.35: HalfUp, Up and Floor give
			// -2.35, HalfEven picks the even last digit 4, and HalfDown, Down and Ceiling stay at
			// -2.34.
			Assert.Equal("-2.35", h.SetScale(2, SpcfDecimal.SpcfRoundingType.HalfUp).ToString());
			Assert.Equal("-2.34", h.SetScale(2, SpcfDecimal.SpcfRoundingType.HalfEven).ToString());
			Assert.Equal("-2.34", h.SetScale(2, SpcfDecimal.SpcfRoundingType.HalfDown).ToString());
			Assert.Equal("-2.35", h.SetScale(2, SpcfDecimal.SpcfRoundingType.Up).ToString());
			Assert.Equal("-2.34", h.SetScale(2, SpcfDecimal.SpcfRoundingType.Down).ToString());
			Assert.Equal("-2.35", h.SetScale(2, SpcfDecimal.SpcfRoundingType.Floor).ToString());
			Assert.Equal("-2.34", h.SetScale(2, SpcfDecimal.SpcfRoundingType.Ceiling).ToString());

			// Division by zero does not throw: a nonzero dividend gives positive infinity and a
			// zero dividend, even written as 0.00, gives NaN.
			Assert.True(SpcfDecimal.CreateInstance(1L).Divide(SpcfDecimal.CreateInstance(0L)).IsPositiveInfinity());
			Assert.True(D("0.00").Divide(SpcfDecimal.CreateInstance(0L)).IsNAN());
			// The integer part holds at most 13 digits: 9999999999999 + 1 = 10^13 overflows to
			// positive infinity, and building 10^13 from a long or -1e13 from a double yields the
			// signed infinities too.
			Assert.True(D("9999999999999").Add(SpcfDecimal.CreateInstance(1L)).IsPositiveInfinity());
			Assert.True(SpcfDecimal.CreateInstance(10000000000000L).IsPositiveInfinity());
			Assert.True(SpcfDecimal.CreateInstance(-1e13).IsNegativeInfinity());
			Assert.True(D("-Infinity").IsNegativeInfinity());
			// CompareTo ignores scale but Equals does not, so 1.5 and 1.50 order as equal yet are
			// not Equals.
			Assert.Equal(0, D("1.5").CompareTo(D("1.50")));
			Assert.False(D("1.5").Equals(D("1.50")));

			Assert.Equal(new byte[] { 0x22, 0xD2, 0x04 }, D("-12.34").ToBytes());
			Assert.Equal("-12.34", SpcfDecimal.CreateInstance(new byte[] { 0x22, 0xD2, 0x04 }).ToString());
			// Long values, starting with the largest that has 13 integer and 8 fraction digits,
			// must come back from their bytes with unchanged text.
			SpcfDecimal big = D("9999999999999.99999999");
			Assert.Equal(big.ToString(), SpcfDecimal.CreateInstance(big.ToBytes()).ToString());
			SpcfDecimal trailingZero = D("1234567890123.45678905");
			Assert.Equal(trailingZero.ToString(), SpcfDecimal.CreateInstance(trailingZero.ToBytes()).ToString());
			SpcfDecimal twentyDigits = D("123456789012.34567895");
			Assert.Equal(twentyDigits.ToString(), SpcfDecimal.CreateInstance(twentyDigits.ToBytes()).ToString());

			// A double is converted at 8 fraction digits, so 0.1 prints with trailing zeros to
			// that scale.
			Assert.Equal("0.10000000", SpcfDecimal.CreateInstance(0.1).ToString());
			// IntegerPart carries the sign, while FractionalPart is the unsigned fraction digits,
			// 34 for -12.34.
			Assert.Equal(-12L, D("-12.34").IntegerPart);
			Assert.Equal(34, D("-12.34").FractionalPart);
			// With a zero integer part the sign can only come from the separate first argument,
			// giving -0.05.
			Assert.Equal("-0.05", SpcfDecimal.CreateInstance(-1, 0L, 5, 2).ToString());

			Assert.Throws<SpcfIllegalArgumentException>(() => D("12x"));
		}

		[Fact]
		public void ItemizableDecimal_ValueOrSumOfItems()
		{
			SpcfItemizableDecimal total = SpcfItemizableDecimal.CreateInstance(D("5.00"));
			Assert.False(total.IsItemized());
			Assert.Equal("5.00", total.Value.ToString());

			SpcfItem fee = SpcfItem.CreateInstance("Fee", D("1.25"));
			total.AddItem(fee);
			total.AddItem(SpcfItem.CreateInstance("Tax", D("0.10")));
			total.AddItem(SpcfItem.CreateInstance("Fee", D("1.25")));
			// Once items exist the value is their sum, 1.25 + 0.10 + 1.25 = 2.60, and the two
			// equal Fee items were both kept.
			Assert.Equal("2.60", total.Value.ToString());

			// Removing one Fee item drops both equal Fee entries, leaving only Tax (size 1, value
			// 0.10), while OriginalValue still reports the base.
			Assert.True(total.RemoveItem(fee));
			Assert.Equal(1, total.Size);
			Assert.Equal("0.10", total.Value.ToString());
			Assert.Equal("5.00", total.OriginalValue.ToString());

			Assert.Throws<SpcfArgumentOutOfRangeException>(() => SpcfItem.CreateInstance(new string('x', 233), D("1")));

			// Equal totals with equal items hash alike, whatever the base values were.
			SpcfItemizableDecimal rent = SpcfItemizableDecimal.CreateInstance(D("100.00"));
			SpcfItemizableDecimal sameItems = SpcfItemizableDecimal.CreateInstance(D("50.00"));
			foreach (SpcfItemizableDecimal each in new[] { rent, sameItems })
			{
				each.AddItem(SpcfItem.CreateInstance("Rent", D("60.25")));
				each.AddItem(SpcfItem.CreateInstance("Fee", D("14.5")));
			}
			Assert.Equal(rent, sameItems);
			Assert.Equal(rent.GetHashCode(), sameItems.GetHashCode());
		}

		[Fact]
		public void Iso8601_MillisecondsAreAFractionOfASecond()
		{
			Assert.Equal("2020-01-02T03:04:05.005Z", SpcfCalendar.CreateInstance(2020, 1, 2, 3, 4, 5, 5).ToISO8601());
			Assert.Equal("2020-01-02T03:04:05.050Z", SpcfCalendar.CreateInstance(2020, 1, 2, 3, 4, 5, 50).ToISO8601());
			Assert.Equal(500, SpcfCalendar.FromISO8601("2020-01-02T03:04:05.5Z").Millisecond);
			Assert.Equal(5, SpcfCalendar.FromISO8601("2020-01-02T03:04:05.005Z").Millisecond);
		}

		[Fact]
		public void Calendar_AcceptsLocalZoneFromFactory()
		{
			SpcfTimeZone zone = SpcfFactory.Instance.CreateLocalTimeZone();
			Assert.True(SpcfCalendar.CreateInstance(2020, 1, 1, zone).IsLocal());
			Assert.True(SpcfCalendar.CreateInstance(0L, zone).IsLocal());
		}
	}
	/// <summary>Runs with the local zone set away from UTC, beside the other tests that change it.</summary>
	[Collection("TextRegexTests")]
	public class CalendarLocalZoneTests
	{
		[Fact]
		public void BeforeAfterEquals_CompareInstantsAcrossZones()
		{
			// TZ is saved here and restored in finally, and ClearCachedData follows each change so
			// TimeZoneInfo drops its cached local zone and reads the new setting.
			string oldTz = Environment.GetEnvironmentVariable("TZ");
			try
			{
				Environment.SetEnvironmentVariable("TZ", "Asia/Tokyo");
				TimeZoneInfo.ClearCachedData();
				SpcfCalendar utc = SpcfCalendar.CreateInstance(2020, 6, 1, 12, 0, 0, 0);
				// Three instants one millisecond apart in alternating zones check that Before and
				// After compare the instant alone.
				SpcfCalendar localLater = SpcfCalendar.CreateInstance(utc.TimeInMilliseconds + 1, SpcfTimeZone.LocalTimeZone);
				SpcfCalendar utcLatest = SpcfCalendar.CreateInstance(utc.TimeInMilliseconds + 2);
				Assert.True(utc.Before(localLater));
				Assert.True(localLater.After(utc));
				Assert.True(localLater.Before(utcLatest));
				Assert.True(utcLatest.After(localLater));

				SpcfCalendar localSame = SpcfCalendar.CreateInstance(utc.TimeInMilliseconds, SpcfTimeZone.LocalTimeZone);
				Assert.True(utc.Equals(localSame));
				// Equal instants in different zones are Equals and hash alike.
				Assert.Equal(utc.GetHashCode(), localSame.GetHashCode());
				// The same wall-clock fields read in a zone ahead of UTC describe a different
				// instant, so they are not Equals.
				Assert.False(utc.Equals(SpcfCalendar.CreateInstance(2020, 6, 1, 12, 0, 0, 0, SpcfTimeZone.LocalTimeZone)));
			}
			finally
			{
				Environment.SetEnvironmentVariable("TZ", oldTz);
				TimeZoneInfo.ClearCachedData();
			}
		}
	}
}
