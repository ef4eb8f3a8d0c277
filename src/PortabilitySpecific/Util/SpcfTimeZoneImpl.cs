/*
 * Wraps a System.TimeZone, passing its standard and daylight names through and working out UTC
 * offsets in milliseconds.
 */
using Intuit.Jalrato.Foundations.Portability.Util;

using System;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Util {
	public class SpcfTimeZoneImpl : SpcfTimeZone {

		private System.TimeZone mTimeZone;


		/// <summary>
		/// Takes the machine's current time zone at construction.
		/// </summary>
		public SpcfTimeZoneImpl() {
			mTimeZone = System.TimeZone.CurrentTimeZone;
		}

		public SpcfTimeZoneImpl(System.TimeZone timeZone) {
            Portability.SpcfParamValidator.CheckIsNotNull(timeZone, "timeZone");
            mTimeZone = timeZone;
		}


		public override String StandardName
		{
			get
			{			
				return mTimeZone.StandardName;
			}
		}

		public override String DaylightName
		{
			get
			{
				return mTimeZone.DaylightName;
			}
		}

		override public int GetOffset(long date) {
			SpcfCalendarImpl lCalendarImpl = (SpcfCalendarImpl) SpcfCalendar.CreateInstance(date, this);

			// The UTC offset at the calendar's date is cast to whole milliseconds; e.g. minus five
			// hours gives -18000000.
			return (int)mTimeZone.GetUtcOffset(lCalendarImpl.ToSpecific()).TotalMilliseconds;
		}


		/// <summary>
		/// Returns the wrapped zone itself, not a copy.
		/// </summary>
		public System.TimeZone ToSpecific() {
			return mTimeZone;
		}

		override public String TimeZoneText
		{
			get
			{
				return "not implemented";
			}
			set
			{
				throw new Exception("The method or operation is not implemented.");
			}
		}


	}
}
