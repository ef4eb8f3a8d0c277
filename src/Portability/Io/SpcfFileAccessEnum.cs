namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// What a file stream is opened for.
	/// </summary>
	public enum SpcfFileAccessEnum
	{
		Read,
		Write,
		Append,
		RandomAccess
	}
}
