using System.IO;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// Mirrors java.io.Reader.
	/// </summary>
    /// <remarks>
    /// Represents a Wrapper of .Net's System.IO.TextReader
    /// </remarks>
	public abstract class SpcfTextReader
	{
		/// <summary>
		/// Implementations must return the characters read, following the int-returning Read
		/// contract.
		/// </summary>
		public SpcfTextReader()
		{
			
		}

		
		/// <summary>
		/// Closes the file of the from the text reader.
		/// </summary>
		public abstract void Close();
		
		
		/// <summary>
		/// Reads an integer from the file.
		/// </summary>
		/// <returns>Each character in the file as a type <see cref="int" />.</returns>
		public abstract int Read();
		
		
				
		/// <summary>
		/// Reads the file.
		/// </summary>
		/// <param name="buf">the character buffer to read the file to</param>
		/// <param name="offset">the offset to store the characters read from the file</param>
		/// <param name="length">How many characters to read.</param>
		/// <returns>Each character in the file as a type <see cref="int" />.</returns>
		public abstract int Read(char[] buf, int offset, int length);
	}
}
