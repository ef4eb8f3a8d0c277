namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// Mirrors java.io.Reader.
	/// </summary>
	public abstract class SpcfTextFileReader : Intuit.Jalrato.Foundations.Portability.Io.SpcfTextReader
	{
		/// <summary>
		/// Adds ReadLine over the base reader; every other member is still abstract.
		/// </summary>
		public SpcfTextFileReader()
		{
			
		}

		/// <summary>
		/// Reads from the file and returns a string. Read is blocked until it gets either
		/// a newline '\n', carriage return '\r', or an EOF.
		/// </summary>
		/// <returns>A string representation of the lines read from the file.</returns>
		public abstract string ReadLine();
	}
}
