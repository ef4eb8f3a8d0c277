namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// Represents a wrapper of .Net's  System.IO.TextWriter.
	/// </summary>
	/// <remarks>
	/// Provides methods that Wraps System.IO.TextWriter
	/// </remarks>
	public abstract class SpcfTextFileWriter : SpcfTextWriter
	{
		/// <summary>
		/// Adds no members; exists so file-backed text writers have their own type.
		/// </summary>
		public SpcfTextFileWriter()
		{
			
		}	
	}	
}
