namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// The order in which SpcfBitConverter and SpcfStream lay out the bytes of a number.
	/// </summary>
	public enum SpcfByteOrderEnum
	{
		BigEndian,
		LittleEndian
	}
}
