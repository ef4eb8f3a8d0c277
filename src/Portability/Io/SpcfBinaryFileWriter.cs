namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// Writes binary data to a stream.
	/// </summary>
	public abstract class SpcfBinaryFileWriter : SpcfBinaryWriter
	{
		/// <summary>
		/// Adds no members; exists so file-backed writers have their own type.
		/// </summary>
		public SpcfBinaryFileWriter()
		{
			
		}		
	}	
}
