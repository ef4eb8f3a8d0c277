namespace Intuit.Jalrato.Foundations.Portability.Text
{
	/// <summary>
	/// Instances exist only as the static fields below, as the constructor is private, so date format
	/// values can be compared by reference.
	/// </summary>
	public class SpcfDateEnum
	{
		private SpcfDateEnum()
		{
		}

		public static readonly SpcfDateEnum ShortFormat =
			new SpcfDateEnum();

		public static readonly SpcfDateEnum LongFormat =
			new SpcfDateEnum();
	}
}
