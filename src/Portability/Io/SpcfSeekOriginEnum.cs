namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// The point that SpcfStream.Seek counts its position from.
	/// </summary>
	public enum SpcfSeekOriginEnum
	{
		FromBeginning,
		FromCurrentPosition,
		FromEnd
	}
}
