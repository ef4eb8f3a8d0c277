namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
	/// <summary>
	/// Compression method of a zip entry. Unknown stands for any method other than Stored or
	/// Deflated read from an archive.
	/// </summary>
	public enum SpcfCompressionMethod
	{
		Unknown,
		Stored,
		Deflated
	}
}
