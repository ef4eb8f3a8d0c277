namespace Intuit.Jalrato.Foundations.Portability.Text
{
	/// <summary>
	/// Instances exist only as the static fields below, as the constructor is private, so time format
	/// values can be compared by reference.
	/// </summary>
	public class SpcfTimeEnum
	{
		private SpcfTimeEnum()
		{
		}

		public static readonly SpcfTimeEnum ShortFormat =
			new SpcfTimeEnum();

		public static readonly SpcfTimeEnum LongFormat =
			new SpcfTimeEnum();
	}
}
