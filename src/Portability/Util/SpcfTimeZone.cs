namespace Intuit.Jalrato.Foundations.Portability.Util
{
	/// <summary>
	/// SpcfTimeZone represents a time zone offset, and also figures out daylight
	/// savings.
	/// </summary>
	/// <remarks>
	/// <para>
	/// Typically, you get a SpcfTimeZone using <code>LocalTimeZone</code>
	/// which returns the time zone for the host platform. It is a platform
	/// dependent value.
	/// </para>
	/// </remarks>
	public abstract class SpcfTimeZone
	{
		#region Properties

		/// <summary>
		/// The local zone is captured once, when this type loads, so later changes to the host zone
		/// are not seen.
		/// </summary>
		private static SpcfTimeZone sLocalTimeZone =
			SpcfFactory.Instance.CreateLocalTimeZone();

		/// <summary>
		/// Gets the local SpcfTimeZone
		/// </summary>
		/// <value>the local SpcfTimeZone.</value>
		public static SpcfTimeZone LocalTimeZone {
			get { return sLocalTimeZone; }
		}

		/// <summary>
		/// Gets the standard name of this SpcfTimeZone.
		/// </summary>
		/// <value>the name of this SpcfTimeZone appropriate to the standard time.</value>
		public abstract string StandardName {
			get;
		}

		/// <summary>
		/// Gets the daylight name of this SpcfTimeZone.
		/// </summary>
		/// <value>the name of this SpcfTimeZone appropriate to the daylight savings time.</value>
		public abstract string DaylightName {
			get;
		}

		/// <summary>
		/// Gets the TimeZone text.
		/// </summary>
		/// <value>The TimeZone text.</value>
		public abstract string TimeZoneText {
			get; set;
		}

		#endregion

		/// <summary>
		/// Gets the time zone offset, for the specified date. The offset
		/// includes DST adjustment, if this SpcfTimeZone observes DST.
		/// </summary>
		/// <returns>
		/// The number of milliseconds this zone is offset from GMT
		/// </returns>
		/// <param name="date">
		/// The date used to get the time zone offset.
		/// </param>
		public abstract int GetOffset(long date);

		/// <summary>
		/// Gets the time zone offset, for the specified date. The offset
		/// includes DST adjustment, if this SpcfTimeZone observes DST.
		/// </summary>
		/// <returns>
		/// Gets the time zone offset, for the specified date. The offset
		/// includes DST adjustment, if this SpcfTimeZone observes DST.
		/// </returns>
		/// <param name="year">The year</param>
		/// <param name="month">The month</param>
		/// <param name="day">The day</param>
		public virtual int GetOffset(int year, int month, int day) {
			// This builds midnight of the given date in this zone and returns the offset at that
			// instant, which includes any DST in effect then.
			SpcfCalendar calendar = SpcfCalendar.CreateInstance(year, month, day, this);
			return GetOffset(calendar.TimeInMilliseconds);
		}

		/// <summary>
		/// Returns a string abbr. version of this TimeZone object.
		/// </summary>
		/// <returns>
		/// The short standard name of this SpcfTimeZoneobject as a String.
		/// </returns>
		public override string ToString() {
			return StandardName;
		}
	}
}
