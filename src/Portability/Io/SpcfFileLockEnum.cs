namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// How a file opened through SpcfFile is shared with other opens: None (unlocked) lets others
	/// read and write, Shared lets others only read, Exclusive lets nobody else in.
	/// </summary>
	public enum SpcfFileLockEnum
	{
		None,
		Shared,
		Exclusive
	}
}
