namespace Intuit.Jalrato.Foundations.Portability.Text
{
	/// <summary>
	/// Instances exist only as the static fields below, as the constructor is private, so date-time format
	/// values can be compared by reference.
	/// </summary>
	public class SpcfDateTimeEnum
	{
		private SpcfDateTimeEnum()
		{
		}

		public static readonly SpcfDateTimeEnum Iso8601 =
			new SpcfDateTimeEnum();

		public static readonly SpcfDateTimeEnum Rfc1123 =
			new SpcfDateTimeEnum();
	}
}
