namespace Intuit.Jalrato.Foundations.Portability.Util
{
	using Intuit.Jalrato.Foundations.Portability;
	using Intuit.Jalrato.Foundations.Portability.Text;
	using System;

	/// <summary>
	/// SpcfCalendar is an abstract base class for converting between a point
	/// in time and a set of integer fields such as year, month, day, hour, and
	/// so on, with millisecond precision.
	///
	/// <p>
	/// Concrete subclasses are platform-specific and are created through the
	/// factory methods <code>CreateInstance()</code>. The <code>Now</code>
	/// property returns a calendar initialized with the current date and time.
	/// </summary>
	[Serializable]
	public abstract class SpcfCalendar
	{
		/// <summary>
		/// This is kept for serialized-form compatibility; changing it can break reading data that
		/// was written earlier.
		/// </summary>
		private const long serialVersionUID = -3984644784731367972L;

		/// <summary>
		/// Max millisecond supported:  Friday, 31st December 9999 23:59:59.999
		/// </summary>
		public const long MaxMillisecond = 253402300799999L;

		/// <summary>
		/// Min millisecond supported:  Saturday, 1st January 1600 00:00:00.000
		/// </summary>
		public const long MinMillisecond = -11676096000000L;

		/// <summary>
		/// Value of the <code>Day</code> property indicating Sunday.
		/// </summary>
		public const int Sunday = 1;

		/// <summary>
		/// Value of the <code>Day</code> property indicating Monday.
		/// </summary>
		public const int Monday = 2;

		/// <summary>
		/// Value of the <code>Day</code> property indicating Tuesday.
		/// </summary>
		public const int Tuesday = 3;

		/// <summary>
		/// Value of the <code>Day</code> property indicating Wednesday.
		/// </summary>
		public const int Wednesday = 4;

		/// <summary>
		/// Value of the <code>Day</code> property indicating Thursday.
		/// </summary>
		public const int Thursday = 5;

		/// <summary>
		/// Value of the <code>Day</code> property indicating Friday.
		/// </summary>
		public const int Friday = 6;

		/// <summary>
		/// Value of the <code>Day</code> property indicating Saturday.
		/// </summary>
		public const int Saturday = 7;

		/// <summary>
		/// Value of the <code>Month</code> property indicating January.
		/// </summary>
		public const int January = 1;

		/// <summary>
		/// Value of the <code>Month</code> property indicating February.
		/// </summary>
		public const int February = 2;

		/// <summary>
		/// Value of the <code>Month</code> property indicating March.
		/// </summary>
		public const int March = 3;

		/// <summary>
		/// Value of the <code>Month</code> property indicating April.
		/// </summary>
		public const int April = 4;

		/// <summary>
		/// Value of the <code>Month</code> property indicating May.
		/// </summary>
		public const int May = 5;

		/// <summary>
		/// Value of the <code>Month</code> property indicating June.
		/// </summary>
		public const int June = 6;

		/// <summary>
		/// Value of the <code>Month</code> property indicating July.
		/// </summary>
		public const int July = 7;

		/// <summary>
		/// Value of the <code>Month</code> property indicating August.
		/// </summary>
		public const int August = 8;

		/// <summary>
		/// Value of the <code>Month</code> property indicating September.
		/// </summary>
		public const int September = 9;

		/// <summary>
		/// Value of the <code>Month</code> property indicating October.
		/// </summary>
		public const int October = 10;

		/// <summary>
		/// Value of the <code>Month</code> property indicating November.
		/// </summary>
		public const int November = 11;

		/// <summary>
		/// Value of the <code>Month</code> property indicating December.
		/// </summary>
		public const int December = 12;

		/// <summary>
		/// SpcfCalendar instance used to call parameterized methods within the
		/// static methods.
		/// </summary>
		protected static SpcfCalendar sCalendar;

		/// <summary>
		/// Maximum calender date supported. (i.e. 9999/12/31 23:59:59.99).
		/// </summary>
		public static readonly SpcfCalendar MaxDate;

		/// <summary>
		/// Mminimum calender date supported. (i.e. 1600/01/01 00:00:00.00).
		/// </summary>
		public static readonly SpcfCalendar MinDate;

		#region Constructors

		/// <summary>
		/// The static constructor. Used to initialize the sCalendar field and the
		/// MaxDate and MinDate properties.
		/// </summary>
		static SpcfCalendar()
		{
			// The factory must be ready before this type is first touched, since every static
			// member, including Now and Parse, goes through sCalendar. MaxDate and MinDate are
			// built here once, so each must be created without relying on them.
			sCalendar = SpcfFactory.Instance.CreateCalendar();
			MaxDate = sCalendar.DoGetMaxDate();
			MinDate = sCalendar.DoGetMinDate();
		}

		#endregion

		#region Static implementation methods

		/// <summary>
		/// Parses the date string based on the specified pattern.
		/// </summary>
		/// <param name="pattern">the pattern</param>
		/// <param name='dateString'>the date string</param>
		/// <exception cref="SpcfParseException">If the date string cannot be
		/// parsed</exception>
		/// <returns>SpcfCalendar On success</returns>
		public static SpcfCalendar Parse(string pattern, string dateString)
		{
			return sCalendar.DoParse(pattern, dateString);
		}

		#endregion Static implementation methods

		#region Abstract methods

		/// <summary>
		/// Parses the date string based on the specified pattern.
		/// </summary>
		/// <param name="pattern">the pattern</param>
		/// <param name='dateString'>the date string</param>
		/// <exception cref="SpcfParseException">If the date string cannot be
		/// parsed</exception>
		/// <returns>SpcfCalendar On success</returns>
		protected abstract SpcfCalendar DoParse(string pattern, string dateString);

		/// <summary>
		/// Returns the current date as a SpcfCalendar object.
		/// </summary>
		/// <value>the current date</value>
		protected abstract SpcfCalendar DoGetNow();

		/// <summary>
		/// Creates the maximum date calendar instance.
		/// </summary>
		/// <value>The maximum date calendar instance.</value>
		protected abstract SpcfCalendar DoGetMaxDate();

		/// <summary>
		/// Creates the minimum date calendar instance.
		/// </summary>
		/// <value>The minimum date calendar instance.</value>
		protected abstract SpcfCalendar DoGetMinDate();

		/// <summary>
		/// Sets the calendar and timestamp fields of this calendar.
		/// </summary>
		/// <param name="year">the year</param>
		/// <param name="month">the month. January is 1.</param>
		/// <param name="day">the day of month</param>
		/// <param name="hour">the hour of day</param>
		/// <param name="minute">the minute of hour</param>
		/// <param name="second">the second of minute</param>
		/// <param name="millisecond">the millisecond of second</param>
		public abstract void SetValues(int year, int month, int day,
									   int hour, int minute, int second, int millisecond);

		/// <summary>
		/// Sets the year, month and day of this calendar.
		/// </summary>
		/// <param name="year">the year</param>
		/// <param name="month">the month. January is 1.</param>
		/// <param name="day">the day of month</param>
		public abstract void SetValues(int year, int month, int day);

		/// <summary>
		/// Subtracts the given calendar from this calendar.
		/// </summary>
		/// <param name="calendar">the calendar to subtract</param>
		/// <returns>the difference between the two calendars</returns>
		public abstract long Subtract(SpcfCalendar calendar);

		/// <summary>
		/// Returns a string version of this calendar.
		/// </summary>
		/// <returns>a string version of this calendar</returns>
		public abstract override string ToString();

		#endregion Abstract methods

		#region Concrete Methods

		/// <summary>
		/// Returns whether this <code>SpcfCalendar</code> represents a time
		/// before the time represented by the specified SpcfCalendar
		/// instance. This method is equivalent to:
		/// <pre>
		/// compareTo(calendar) &lt; 0
		/// </pre>
		/// if the argument is a SpcfCalendar.
		/// </summary>
		/// <param name="calendar">the specified SpcfCalendar</param>
		/// <returns>
		/// <c>true</c> if the time of this Calendar is before the time
		/// represented by timestamp; <c>false</c> otherwise.
		/// </returns>
		public abstract bool Before(SpcfCalendar calendar);

		/// <summary>
		/// Returns whether this <code>SpcfCalendar</code> represents a time
		/// after the time represented by the specified SpcfCalendar instance.
		/// This method is equivalent to:
		/// <pre>
		/// compareTo(calendar) > 0
		/// </pre>
		/// if the argument is a SpcfCalendar.
		/// </summary>
		/// <param name="calendar">the specified SpcfCalendar</param>
		/// <returns>
		/// <c>true</c> if the time of this Calendar is after the time
		/// represented by timestamp; <c>false</c> otherwise.
		/// </returns>
		public abstract bool After(SpcfCalendar calendar);

		/// <summary>
		/// Compares two calendars and returns true if the timestamps are equal.
		/// </summary>
		/// <param name="val">the calendar used to compare</param>
		/// <returns>
		/// <c>true</c> if the timestamp are equal; <c>false</c> otherwise.
		/// </returns>
		public abstract override bool Equals(object val);

		/// <summary>
		/// Compares the timestamps of two calendar.
		/// </summary>
		/// <returns>
		/// A negative integer if the timestamp of this calendar is less than the given one;
		/// 0 if the given one is equal to this; and a positive integer if the
		/// timestamp of this calendar is greater than the given one.
		/// </returns>
		/// <param name='o'>The calendar to test</param>
		public abstract int CompareTo(object o);

		/// <summary>
		/// Return a hashcode representing this calendar object.
		/// </summary>
		public abstract override int GetHashCode();

		/// <summary>
		/// Formats this calendar to its a date string based on the specified
		/// pattern.
		/// </summary>
		/// <returns>
		/// A date string based on the specified single calendar format pattern.
		/// </returns>
		/// <param name='pattern'>the pattern used to format the date.</param>
		public abstract string Format(string pattern);

		/// <summary>
		/// Copies a Calendar object.
		/// </summary>
		/// <returns>SpcfCalendar</returns>
		public abstract SpcfCalendar Copy();

		/// <summary>
		/// Adds days to the Calendar object.
		/// </summary>
		/// <param name="days">days</param>
		public abstract void AddDays(int days);

		/// <summary>
		/// Adds hours to a Calendar object.
		/// </summary>
		/// <returns>void </returns>
		/// <param name='hours'>a integer</param>
		public abstract void AddHours(int hours);

		/// <summary>
		/// Adds milliseconds to the Calendar object.
		/// </summary>
		/// <returns>void </returns>
		/// <param name='milliseconds'>the milliseconds</param>
		public abstract void AddMilliseconds(int milliseconds);

		/// <summary>
		/// Adds minutes to the Calendar object.
		/// </summary>
		/// <returns>void </returns>
		/// <param name='minutes'>a integer</param>
		public abstract void AddMinutes(int minutes);

		/// <summary>
		/// Adds months to the Calendar object.
		/// </summary>
		/// <returns>void </returns>
		/// <param name='months'>the months</param>
		public abstract void AddMonths(int months);

		/// <summary>
		/// Rolls forward(or backward if the amount is negative) by the number of
		/// weeks by adding it to current total number of weeks.
		/// </summary>
		/// <param name="weeks">the weeks</param>
		public virtual void AddWeeks(int weeks)
		{
			// Weeks are turned into days, so 7 * weeks must fit in an int; any value above about
			// 306 million weeks overflows before AddDays is called.
			this.AddDays(7 * weeks);
		}

		/// <summary>
		/// Adds seconds to the Calender.
		/// </summary>
		/// <param name="seconds">the seconds</param>
		public abstract void AddSeconds(int seconds);

		/// <summary>
		/// Adds years to the Calendar object.
		/// </summary>
		/// <returns>void </returns>
		/// <param name='years'>the years</param>
		public abstract void AddYears(int years);

		/// <summary>
		/// Converts an ISO 8601Time into a Calendar object.
		/// </summary>
		/// <returns>A Calendar object if the string is valid.</returns>
		/// <param name="date">The date.</param>
		/// <exception cref='SpcfIllegalArgumentException'>
		/// If the date string is invalid this exception will be thrown.
		/// </exception>
		public static SpcfCalendar FromISO8601(string date)
		{
			return SpcfDateFormat.Parse(date, SpcfDateTimeEnum.Iso8601);
		}

		/// <summary>
		/// Converts this Calendar object into an ISO 8601 Time
		/// </summary>
		/// <returns>A fromated ISO 8601 string.</returns>
		public virtual string ToISO8601()
		{
			var buf = SpcfStringBuilder.CreateInstance();
			// All fields are read from the UTC copy, which is what makes the trailing 'Z' correct
			// whatever zone this calendar is in.
			SpcfCalendar c = this.ToUtc();

			buf.Append(c.Year);
			buf.Append('-');
			// Month, day, hour, minute and second are zero-padded to two digits by comparing
			// against 10; October is used here only because its value is 10. For example, month 3
			// gives "03" while month 11 gives "11".
			if (c.Month < SpcfCalendar.October)
			{
				buf.Append('0');
			}
			buf.Append(c.Month);
			buf.Append('-');
			if (c.Day < SpcfCalendar.October)
			{
				buf.Append('0');
			}
			buf.Append(c.Day);
			buf.Append('T');
			if (c.Hour < SpcfCalendar.October)
			{
				buf.Append('0');
			}
			buf.Append(c.Hour);
			buf.Append(':');
			if (c.Minute < SpcfCalendar.October)
			{
				buf.Append('0');
			}
			buf.Append(c.Minute);
			buf.Append(':');
			if (c.Second < SpcfCalendar.October)
			{
				buf.Append('0');
			}
			buf.Append(c.Second);
			buf.Append('.');
			// The millisecond is zero-padded to three digits, so 5 ms gives ".005".
			if (c.Millisecond < 100)
			{
				buf.Append('0');
			}
			if (c.Millisecond < 10)
			{
				buf.Append('0');
			}
			buf.Append(c.Millisecond);
			buf.Append('Z');

			return buf.ToString();
		}

		/// <summary>
		/// Copies a Calendar object based on the timestamp.
		/// The output will be in its respective timezone.
		/// </summary>
		/// <returns>SpcfCalendar</returns>
		public virtual SpcfCalendar ToUtc()
		{
			// This builds a new calendar from the absolute timestamp with no zone, so the instant
			// stays the same and only the zone used to read the fields changes.
			return CreateInstance(TimeInMilliseconds);
		}

		/// <summary>
		/// Copies a Calendar object based on the timestamp.
		/// The output will be in local time(SpcfTimeZone.LocalTimeZone)
		/// </summary>
		/// <returns>SpcfCalendar</returns>
		public virtual SpcfCalendar ToLocal()
		{
			// The same instant is reread in the host zone that SpcfTimeZone captures when it first
			// loads.
			return CreateInstance(TimeInMilliseconds, SpcfTimeZone.LocalTimeZone);
		}
		#endregion Concrete Methods

		#region Factory methods

		/// <summary>
		/// Creates a calendar object.
		/// </summary>
		/// <returns>A calencar object.</returns>
		public static SpcfCalendar CreateInstance()
		{
			// Every factory overload defers to the platform factory, so range checks and the
			// default zone are decided there.
			return SpcfFactory.Instance.CreateCalendar();
		}

		/// <summary>
		/// Creates a calendar object using a specific timezone.
		/// </summary>
		/// <returns>A calendar object.</returns>
		/// <param name="zone">Zone.</param>
		public static SpcfCalendar CreateInstance(SpcfTimeZone zone)
		{
			return SpcfFactory.Instance.CreateCalendar(zone);
		}

		/// <summary>
		/// Creates an SpcfCalendar object from a given set of calendar and
		/// timestamp fields.
		/// </summary>
		/// <param name="year">the year</param>
		/// <returns>Floating(local) calendar.</returns>
		/// <param name='month'>the month. January is 1.</param>
		/// <param name="day">the day of month</param>
		/// <param name="hour">the hour of day</param>
		/// <param name="minute">the minute of hon minute</param>
		/// <param name="second">the second of minute</param>
		/// <param name="millisecond">the millisecond of second</param>
		public static SpcfCalendar CreateInstance(int year, int month, int day,
																							 int hour, int minute, int second, int millisecond)
		{
			return SpcfFactory.Instance.CreateCalendar(year, month, day,
																								hour, minute, second, millisecond);
		}

		/// <summary>
		/// Creates an SpcfCalendar with a zone based on a given set of calendar
		/// and timestamp fields.
		/// </summary>
		/// <param name="year">the year</param>
		/// <returns>SpcfCalendar</returns>
		/// <param name='month'>the month. January is 1.</param>
		/// <param name="day">the day of month</param>
		/// <param name="hour">the hour of day</param>
		/// <param name="minute">the minute of hon minute</param>
		/// <param name="second">the second of minute</param>
		/// <param name="millisecond">the millisecond of second</param>
		public static SpcfCalendar CreateInstance(int year, int month, int day,
																							 int hour, int minute, int second, int millisecond,
																							 SpcfTimeZone zone)
		{
			return SpcfFactory.Instance.CreateCalendar(year, month, day,
																								hour, minute, second, millisecond, zone);
		}

		/// <summary>
		/// Creates an SpcfCalendar object without the hours, minute, etc
		/// </summary>
		/// <param name="year">the year</param>
		/// <param name='month'>the month. January is 1.</param>
		/// <param name="day">the day of month</param>
		public static SpcfCalendar CreateInstance(int year, int month, int day)
		{
			return SpcfFactory.Instance.CreateCalendar(year, month, day);
		}

		/// <summary>
		/// Creates an SpcfCalendar object without the hours, minute, etc with a
		/// zone.
		/// </summary>
		/// <param name="year">the year</param>
		/// <param name='month'>the month. January is 1.</param>
		/// <param name="day">the day of month</param>
		public static SpcfCalendar CreateInstance(int year, int month, int day,
																							 SpcfTimeZone zone)
		{
			return SpcfFactory.Instance.CreateCalendar(year, month, day, zone);
		}

		/// <summary>
		/// Creates an SpcfCalendar object base on the milliseconds
		/// </summary>
		/// <param name="milliseconds">the milliseconds</param>
		public static SpcfCalendar CreateInstance(long milliseconds)
		{
			return SpcfFactory.Instance.CreateCalendar(milliseconds);
		}

		/// <summary>
		/// Creates an SpcfCalendar object base on the milliseconds with a zone
		/// </summary>
		/// <param name="milliseconds">the milliseconds</param>
		public static SpcfCalendar CreateInstance(long milliseconds,
																							 SpcfTimeZone zone)
		{
			return SpcfFactory.Instance.CreateCalendar(milliseconds, zone);
		}

		#endregion Factory methods

		#region Concrete property getter/setters

		/// <summary>
		/// Gets the day of month.
		/// </summary>
		/// <value>the day of month.</value>
		public abstract int Day
		{
			get;
		}

		/// <summary>
		/// Each read returns a new calendar from the shared instance, so two reads can differ and
		/// neither one is cached.
		/// </summary>
		public static SpcfCalendar Now
		{
			get { return sCalendar.DoGetNow(); }
		}

		/// <summary>
		/// Rgets the hour
		/// </summary>
		/// <value>the hour</value>
		public abstract int Hour
		{
			get;
		}

		/// <summary>
		/// Gets the millisecond.
		/// </summary>
		/// <value>the millisecond</value>
		public abstract int Millisecond
		{
			get;
		}

		/// <summary>
		/// Gets the minute.
		/// </summary>
		/// <value>the minute</value>
		public abstract int Minute
		{
			get;
		}

		/// <summary>
		/// Gets the month.
		/// </summary>
		/// <value>the month</value>
		public abstract int Month
		{
			get;
		}

		/// <summary>
		/// Gets the second.
		/// </summary>
		/// <value>the second</value>
		public abstract int Second
		{
			get;
		}

		/// <summary>
		/// Gets the timestamp in milliseconds.
		/// </summary>
		/// <value>The timestamp in milliseconds.</value>
		public abstract long TimeInMilliseconds
		{
			get;
		}

		/// <summary>
		/// Gets the year.
		/// </summary>
		/// <value>the year</value>
		public abstract int Year
		{
			get;
		}


		/// <summary>
		/// Returns whether this representation is a UTC based calendar.
		/// </summary>
		/// <returns>
		/// True if the timestamps are relative to UTC; False if its relative
		/// zero (January 1, 1970 00:00 UTC)
		/// </returns>
		public abstract bool IsUTC();

		/// <summary>
		/// Returns whether this representation is a local based calendar.
		/// </summary>
		/// <returns>True if its local; False if its UTC.</returns>
		public abstract bool IsLocal();

		public abstract int DayOfYear
		{
			get;
		}

		public abstract int DayOfWeek
		{
			get;
		}

		public abstract int DaysInMonth
		{
			get;
		}

		public abstract int DaysInYear
		{
			get;
		}

		#endregion Concrete property getter/setters
	}
}
