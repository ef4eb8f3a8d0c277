namespace Intuit.Jalrato.Foundations.Portability.Threading
{
	/// <summary>
	/// The scheduling priority of an SpcfThread, from lowest to highest.
	/// </summary>
	public enum SpcfThreadPriority
	{
		Lowest,
		BelowNormal,
		Normal,
		AboveNormal,
		Highest
	}
}
