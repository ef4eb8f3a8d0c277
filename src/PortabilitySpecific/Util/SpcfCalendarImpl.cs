/*
 * Wraps a DateTime as a tick count plus a DateTimeKind, giving a Gregorian calendar value that is
 * either UTC or host-local and that callers can build, shift, compare and read field by field.
 * Constructors and mutators run validation first: field ranges, then the 1600–9999 UTC window in
 * CheckDateRange. SetEncapsulatedDateTime then stores ticks and kind together, and every reader
 * rebuilds the DateTime from those two fields. Comparisons, equality, hashing and the
 * epoch-millisecond value convert to UTC first, so a UTC and a local instance naming the same
 * instant agree. Parsing and formatting go to SpcfDateFormat, and a passed time zone must match
 * the host's local zone.
 */
using System;
using System.Globalization;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Util;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Util
{
	[Serializable]
	public class SpcfCalendarImpl : SpcfCalendar
	{
		/// <summary>
		/// Wall-clock ticks read in mDateTimeKind, not UTC ticks, so a Local value stores
		/// local-clock ticks.
		/// </summary>
		protected long mTicks;
		/// <summary>
		/// Never Unspecified: the initializer gives Utc, and every store path maps Unspecified to
		/// Utc or copies an existing kind. Constructors without a zone rely on this Utc default
		/// when they call the public SetValues overloads.
		/// </summary>
		protected DateTimeKind mDateTimeKind = DateTimeKind.Utc;

		// Max and min acceptable dates for DateTime
		private static readonly DateTime MaxDateValue;
		private static readonly DateTime MinDateValue;

		// Max and min acceptable value in milliseconds.
		private static readonly long MaxMillisecondValue;
		private static readonly long MinMillisecondValue;

		// Epoch value.
		private static readonly DateTime Epoch;


		/// <summary>
		/// The DateTime bounds are built as UTC because CheckDateRange compares them with a value
		/// it has already converted to UTC.
		/// </summary>
		static SpcfCalendarImpl()
		{
			MaxMillisecondValue = MaxMillisecond;
			MinMillisecondValue = MinMillisecond;

			GregorianCalendar gc = new GregorianCalendar();
			MaxDateValue = new DateTime(9999, 12, 31, 23, 59, 59, 999, gc, DateTimeKind.Utc);
			MinDateValue = new DateTime(1600, 1, 1, 0, 0, 0, 0, gc, DateTimeKind.Utc);
			Epoch = new DateTime(1970, 1, 1, 0, 0, 0, 0, gc, DateTimeKind.Utc);
		}

		public SpcfCalendarImpl()
		{
			// Rebuilding from the fields drops sub-millisecond ticks and stores kind Utc.
			DateTime now = DateTime.UtcNow;
			SetValues(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond, DateTimeKind.Utc);
		}

		public SpcfCalendarImpl(SpcfTimeZone zone)
		{
			AssertLocalTimeZone(zone);
			// Local now, stored with kind Local, so its field getters report host wall-clock time.
			DateTime now = DateTime.Now;
			SetValues(now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond, DateTimeKind.Local);
		}

		public SpcfCalendarImpl(int year,
			int month,
			int day,
			int hour,
			int minute,
			int second,
			int millisecond)
		{
			// mDateTimeKind still holds its Utc initializer here, so the public overload builds a
			// UTC value.
			SetValues(year, month, day, hour, minute, second, millisecond);
		}

		public SpcfCalendarImpl(int year,
			int month,
			int day,
			int hour,
			int minute,
			int second,
			int millisecond,
			SpcfTimeZone zone)
		{
			AssertLocalTimeZone(zone);
			SetValues(year, month, day, hour, minute, second, millisecond, DateTimeKind.Local);
		}

		public SpcfCalendarImpl(int year,
			int month,
			int day)
		{
			SetValues(year, month, day);
		}

		public SpcfCalendarImpl(int year,
			int month,
			int day,
			SpcfTimeZone zone)
		{
			AssertLocalTimeZone(zone);
			SetValues(year, month, day, 0, 0, 0, 0, DateTimeKind.Local);
		}

		public SpcfCalendarImpl(long milliseconds)
		{
			// Milliseconds count from 1970-01-01 UTC; for example, 86400000 gives 1970-01-02
			// 00:00:00.000 UTC.
			SetValues(milliseconds, DateTimeKind.Utc);
		}

		public SpcfCalendarImpl(long milliseconds,
			SpcfTimeZone zone)
		{
			AssertLocalTimeZone(zone);
			// Holds the same instant as the UTC overload, converted to host local clock ticks with
			// kind Local.
			SetValues(milliseconds, DateTimeKind.Local); // Always use local for now. Change if we implement utc
		}

		/// <summary>
		/// Copies raw state with no validation; only Copy calls it, passing state that was checked
		/// when it was first stored.
		/// </summary>
		private SpcfCalendarImpl(long ticks, DateTimeKind kind)
		{
			mTicks = ticks;
			mDateTimeKind = kind;
		}

		public SpcfCalendarImpl(DateTime dateTime)
		{
			// An Unspecified input is read as UTC, not as local time.
			if (dateTime.Kind == DateTimeKind.Unspecified)
			{
				dateTime = DateTime.SpecifyKind(dateTime, DateTimeKind.Utc);
			}
			CheckDateRange(dateTime);
			// Drops sub-millisecond ticks while keeping the kind: with 10,000 ticks per
			// millisecond, ticks ending in 12345 lose 2345.
			DateTime dt = new DateTime(dateTime.Ticks - (dateTime.Ticks % TimeSpan.TicksPerMillisecond), dateTime.Kind);
			SetEncapsulatedDateTime(dt);
		}

		//
		// Methods specific to the port
		//

		private GregorianCalendar GetGregorianCalendarInstance()
		{
			return new GregorianCalendar();
		}

		public DateTime ToSpecific()
		{
			return GetEncapsulatedDateTime();
		}

		private void CheckDateRange(DateTime date)
		{
			// Checks the instant, so a Local value with in-range fields can still fail: 1600-01-01
			// 00:00 local in a zone ahead of UTC becomes 1599-12-31 UTC and is rejected.
			date = date.ToUniversalTime();
			if (date < MinDateValue || date > MaxDateValue)
			{
				throw new SpcfIllegalArgumentException();
			}
		}

		private void CheckYearMonthDayValues(int year, int month, int day)
		{
			try
			{
				if (year > 9999 || year < 1600) throw new SpcfIllegalArgumentException("year value out of range");
				if (month > 12 || month < 1) throw new SpcfIllegalArgumentException("month value out of range");
				// Reached only with a checked year and month; day 29 in February passes for a leap
				// year such as 2000 but not for 1900.
				int daysInMonth = GetGregorianCalendarInstance().GetDaysInMonth(year, month);
				if (day > daysInMonth || day < 1) throw new SpcfIllegalArgumentException("day value out of range");
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
		}

		private void CheckHourMinuteSecondMillisecondValues(int hour, int minute, int seconds, int milliseconds)
		{
			if (hour > 23 || hour < 0) throw new SpcfIllegalArgumentException("hour value out of range");
			if (minute > 59 || minute < 0) throw new SpcfIllegalArgumentException("minute value out of range");
			if (seconds > 59 || seconds < 0) throw new SpcfIllegalArgumentException("seconds value out of range");
			if (milliseconds > 999 || milliseconds < 0) throw new SpcfIllegalArgumentException("milliseconds value out of range");
		}

		protected override SpcfCalendar DoParse(string pattern, string dateString)
		{
			// The arguments are passed in the opposite order from this method's parameters.
			return SpcfDateFormat.Parse(dateString, pattern);
		}

		protected override SpcfCalendar DoGetMaxDate()
		{
			return new SpcfCalendarImpl(MaxDateValue);
		}

		protected override SpcfCalendar DoGetMinDate()
		{
			return new SpcfCalendarImpl(MinDateValue);
		}

		protected override SpcfCalendar DoGetNow()
		{
			// Goes through the DateTime constructor, so the result is cut to whole milliseconds
			// and keeps kind Utc.
			return new SpcfCalendarImpl(DateTime.UtcNow);
		}

		public override void AddDays(int days)
		{
			try
			{
				// AddDays method would use same DateTimeKind as the original value
				DateTime dateTime = GetGregorianCalendarInstance().AddDays(GetEncapsulatedDateTime(), days);
				// Every Add method reapplies the stored kind before the range check, so a Local
				// result is checked through the host zone. A result out of range throws before
				// SetEncapsulatedDateTime, leaving the value unchanged.
				dateTime = DateTime.SpecifyKind(dateTime, mDateTimeKind);
				CheckDateRange(dateTime);
				SetEncapsulatedDateTime(dateTime);
			}
			catch (ArgumentOutOfRangeException e)
			{
				// Framework range failures from the addition surface as
				// SpcfIllegalArgumentException, the same type the range check throws.
				throw new SpcfIllegalArgumentException(e);
			}
			catch (ArgumentException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}

		public override void AddHours(int hours)
		{
			try
			{
				// AddHours method would use same DateTimeKind as the original value
				DateTime dateTime = GetGregorianCalendarInstance().AddHours(GetEncapsulatedDateTime(), hours);
				dateTime = DateTime.SpecifyKind(dateTime, mDateTimeKind);
				CheckDateRange(dateTime);
				SetEncapsulatedDateTime(dateTime);
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (ArgumentException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}

		public override void AddMilliseconds(int milliseconds)
		{
			try
			{
				// AddMilliseconds method would use same DateTimeKind as the original value
				DateTime dateTime = GetGregorianCalendarInstance().AddMilliseconds(GetEncapsulatedDateTime(), milliseconds);
				dateTime = DateTime.SpecifyKind(dateTime, mDateTimeKind);
				CheckDateRange(dateTime);
				SetEncapsulatedDateTime(dateTime);
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (ArgumentException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}

		public override void AddMinutes(int minutes)
		{
			try
			{
				// AddMinutes method would use same DateTimeKind as the original value
				DateTime dateTime = GetGregorianCalendarInstance().AddMinutes(GetEncapsulatedDateTime(), minutes);
				dateTime = DateTime.SpecifyKind(dateTime, mDateTimeKind);
				CheckDateRange(dateTime);
				SetEncapsulatedDateTime(dateTime);
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (ArgumentException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}

		public override void AddMonths(int months)
		{
			try
			{
				// AddMonths method would use same DateTimeKind as the original value
				DateTime dateTime = GetGregorianCalendarInstance().AddMonths(GetEncapsulatedDateTime(), months);
				// The framework clamps the day to the month length: January 31 plus one month
				// gives February 28, or 29 in a leap year.
				dateTime = DateTime.SpecifyKind(dateTime, mDateTimeKind);
				CheckDateRange(dateTime);
				SetEncapsulatedDateTime(dateTime);
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}

		public override void AddSeconds(int seconds)
		{
			try
			{
				// AddSeconds method would use same DateTimeKind as the original value
				DateTime dateTime = GetGregorianCalendarInstance().AddSeconds(GetEncapsulatedDateTime(), seconds);
				dateTime = DateTime.SpecifyKind(dateTime, mDateTimeKind);
				CheckDateRange(dateTime);
				SetEncapsulatedDateTime(dateTime);
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
			catch (ArgumentException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}

		public override void AddYears(int years)
		{
			try
			{
				// AddYears method would use same DateTimeKind as the original value
				DateTime dateTime = GetGregorianCalendarInstance().AddYears(GetEncapsulatedDateTime(), years);
				// The framework clamps February 29 to February 28 when the target year is not a
				// leap year.
				dateTime = DateTime.SpecifyKind(dateTime, mDateTimeKind);
				CheckDateRange(dateTime);
				SetEncapsulatedDateTime(dateTime);
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}

		public override bool After(SpcfCalendar calendar)
		{
			SpcfParamValidator.CheckIsNotNull(calendar, "calendar");
			// Any other SpcfCalendar subtype is rejected with SpcfClassCastException rather than
			// compared.
			if (((object)calendar) is SpcfCalendarImpl)
			{
				SpcfCalendarImpl o = (SpcfCalendarImpl)((object)calendar);
				DateTime oDT = o.ToSpecific();
				// Both sides are converted to UTC, as CompareTo does, so the instants are compared.
				return GetEncapsulatedDateTime().ToUniversalTime() > oDT.ToUniversalTime();
			}
			else
			{
				throw new SpcfClassCastException();
			}
		}

		public override bool Before(SpcfCalendar calendar)
		{
			SpcfParamValidator.CheckIsNotNull(calendar, "calendar");
			if (((object)calendar) is SpcfCalendarImpl)
			{
				SpcfCalendarImpl o = (SpcfCalendarImpl)((object)calendar);
				DateTime oDT = o.ToSpecific();
				return GetEncapsulatedDateTime().ToUniversalTime() < oDT.ToUniversalTime();
			}
			else
			{
				throw new SpcfClassCastException();
			}
		}

		public override int CompareTo(object o)
		{
			SpcfParamValidator.CheckIsNotNull(o, "o");
			if (o is SpcfCalendarImpl)
			{
				SpcfCalendarImpl oSpcfCalendar = (SpcfCalendarImpl)o;

				DateTime oDt = oSpcfCalendar.ToSpecific();
				DateTime thisDt = GetEncapsulatedDateTime();

				// We should call ToUniversalTime so that Kind keeps the same.
				thisDt = thisDt.ToUniversalTime();
				// Negative when this instant is earlier, zero when equal, positive when later.
				return thisDt.CompareTo(oDt.ToUniversalTime());
			}
			else
			{
				throw new SpcfClassCastException();
			}
		}

		public override bool Equals(Object value)
		{
			// Unlike CompareTo, null or a value of another type yields false instead of throwing.
			if (value == null)
			{
				return false;
			}
			else if (value is SpcfCalendarImpl)
			{
				SpcfCalendarImpl oSpcfCalendar = (SpcfCalendarImpl)value;

				DateTime oDt = oSpcfCalendar.ToSpecific();
				DateTime thisDt = GetEncapsulatedDateTime();

				// Both sides are converted to UTC, as CompareTo does, so the instants are compared.
				return thisDt.ToUniversalTime().Equals(oDt.ToUniversalTime());
			}
			else
			{
				return false;
			}
		}

		public override string Format(string pattern)
		{
			return SpcfDateFormat.Format(this, pattern);
		}

		public override int Day
		{
			get
			{
				// Field getters read the stored DateTime in its own kind, so a Local value reports
				// host wall-clock fields and a UTC value reports UTC fields.
				return GetGregorianCalendarInstance().GetDayOfMonth(GetEncapsulatedDateTime());
			}
		}

		public override int GetHashCode()
		{
			// The hash comes from the same UTC instant that Equals compares, so equal values hash
			// alike.
			return GetEncapsulatedDateTime().ToUniversalTime().GetHashCode();
		}

		public override int Hour
		{
			get
			{
				return GetGregorianCalendarInstance().GetHour(GetEncapsulatedDateTime());
			}
		}

		public override int Millisecond
		{
			get
			{
				// GetMilliseconds returns a double holding a whole count from 0 to 999, so the
				// cast keeps the exact value.
				return (int)GetGregorianCalendarInstance().GetMilliseconds(GetEncapsulatedDateTime());
			}
		}

		public override int Minute
		{
			get
			{
				return GetGregorianCalendarInstance().GetMinute(GetEncapsulatedDateTime());
			}
		}

		public override int Month
		{
			get
			{
				return GetGregorianCalendarInstance().GetMonth(GetEncapsulatedDateTime());
			}
		}

		public override int Second
		{
			get
			{
				return GetGregorianCalendarInstance().GetSecond(GetEncapsulatedDateTime());
			}
		}

		public override long TimeInMilliseconds
		{
			get
			{
				DateTime dt = GetEncapsulatedDateTime();

				// We want to get milliseconds value of Epoch, hence adjust the time with ToUniversalTime
				dt = dt.ToUniversalTime();

				// Integer division of the tick gap: 1970-01-01 00:00:01.500 UTC is 15,000,000
				// ticks past Epoch, giving 1500. Instants before 1970 give negative values.
				return (dt.Ticks - Epoch.Ticks) / TimeSpan.TicksPerMillisecond;
			}
		}

		public override int Year
		{
			get
			{
				return GetGregorianCalendarInstance().GetYear(GetEncapsulatedDateTime());
			}
		}

		public override int DayOfYear
		{
			get
			{
				return GetGregorianCalendarInstance().GetDayOfYear(GetEncapsulatedDateTime());
			}
		}

		public override int DayOfWeek
		{
			get
			{
				// DateTime returns various day of week as an int value while Java returns 1 for Sunday,
				// 2 for Monday , 3 for Tuesday and so on up to 7 for Saturday.
				// Hence calling with +1 to match JVM's behavior
				int dayOfWeek = (int)GetGregorianCalendarInstance().GetDayOfWeek(GetEncapsulatedDateTime());
				return dayOfWeek + 1;
			}
		}

		public override int DaysInMonth
		{
			get
			{
				DateTime dt = GetEncapsulatedDateTime();
				// Uses the year and month of the stored kind, so near a month boundary a Local
				// value can report a different month length than the same instant in UTC.
				return GetGregorianCalendarInstance().GetDaysInMonth(dt.Year, dt.Month);
			}
		}

		public override int DaysInYear
		{
			get
			{
				DateTime dt = GetEncapsulatedDateTime();
				return GetGregorianCalendarInstance().GetDaysInYear(dt.Year);
			}
		}

		public override void SetValues(int year, int month, int day, int hour, int minute, int second, int millisecond)
		{
			// Keeps the current kind, so a Local calendar stays Local and the new fields are read
			// as host local time.
			SetValues(year, month, day, hour, minute, second, millisecond, mDateTimeKind);
		}

		public override void SetValues(int year, int month, int day)
		{
			SetValues(year, month, day, 0, 0, 0, 0, mDateTimeKind);
		}

		public override long Subtract(SpcfCalendar calendar)
		{
			// Positive when this value is later. Unlike CompareTo it accepts any SpcfCalendar,
			// because it reads only TimeInMilliseconds.
			return TimeInMilliseconds - calendar.TimeInMilliseconds;
		}

		public override String ToString()
		{
			return SpcfDateFormat.Format(this, "yyyy/MM/dd HH:mm:ss.S");
		}

		public override SpcfCalendar Copy()
		{
			// DateTimeKind and long are value types, so later Add or SetValues calls on either
			// instance leave the other unchanged.
			SpcfCalendarImpl clone = new SpcfCalendarImpl(mTicks, mDateTimeKind);
			return clone;
		}

		public override bool IsUTC()
		{
			// Because the kind is never Unspecified, exactly one of IsUTC and IsLocal returns
			// true.
			return mDateTimeKind == DateTimeKind.Utc ? true : false;
		}

		public override bool IsLocal()
		{
			return mDateTimeKind == DateTimeKind.Local ? true : false;
		}

		public string ISO8601
		{
			get { return ToISO8601(); }
			set
			{
				// Replaces both ticks and kind with those of the parsed value, so the kind can
				// switch. The cast throws if FromISO8601 returns another SpcfCalendar subtype.
				SetEncapsulatedDateTime(((SpcfCalendarImpl)SpcfCalendar.FromISO8601(value)).ToSpecific());
			}		
		}
		//
		// Internal methods
		//

		private void AssertLocalTimeZone(SpcfTimeZone zone)
		{
			SpcfParamValidator.CheckIsNotNull(zone, "zone");
			// Zones are compared by their names, so any zone created for the local host zone is
			// accepted, not only the shared LocalTimeZone instance.
			if (zone.StandardName != SpcfTimeZone.LocalTimeZone.StandardName
				|| zone.DaylightName != SpcfTimeZone.LocalTimeZone.DaylightName)
			{
				throw new SpcfIllegalArgumentException("Currently only local time-zone is supported.");
			}
		}

		private void SetValues(int year, int month, int day, int hour, int minute, int second, int millisecond, DateTimeKind dtKind)
		{
			try
			{
				CheckYearMonthDayValues(year, month, day);
				CheckHourMinuteSecondMillisecondValues(hour, minute, second, millisecond);
				// Keeps the stored-kind invariant even if Unspecified is passed in.
				if (dtKind == DateTimeKind.Unspecified)
				{
					dtKind = DateTimeKind.Utc;
				}
				// Field checks run first so each bad field gets its own message; a failure in the
				// DateTime constructor itself is caught below.
				DateTime dt = new DateTime(year, month, day, hour, minute, second, millisecond, GetGregorianCalendarInstance(), dtKind);
				CheckDateRange(dt);
				SetEncapsulatedDateTime(dt);
			}
			catch (ArgumentOutOfRangeException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}

		private void SetValues(long milliseconds, DateTimeKind dtKind)
		{
			// These bounds come from the inherited MinMillisecond and MaxMillisecond values, and
			// CheckDateRange below still applies the 1600–9999 window.
			if (milliseconds < MinMillisecondValue || milliseconds > MaxMillisecondValue)
			{
				throw new SpcfIllegalArgumentException();
			}

			//Set time value in UTC as Epoch
			DateTime dt = Epoch.AddMilliseconds(milliseconds);
			CheckDateRange(dt);

			//Convert it to local time when a local calendar is requested
			if (dtKind == DateTimeKind.Local)
			{
				// The conversion runs after the range check on the UTC value, so the local result
				// is not checked again.
				dt = dt.ToLocalTime();
			}

			SetEncapsulatedDateTime(dt);
		}

		private DateTime GetEncapsulatedDateTime()
		{
			// Rebuilt on every read; DateTime is a value type, so callers of ToSpecific cannot
			// change the stored state.
			DateTime dt = new DateTime(mTicks, mDateTimeKind);
			return dt;
		}

		private void SetEncapsulatedDateTime(DateTime dt)
		{
			// Ticks and kind are written together. Every state change except the raw copy
			// constructor goes through here.
			mDateTimeKind = dt.Kind;
			mTicks = dt.Ticks;
		}
	}
};
