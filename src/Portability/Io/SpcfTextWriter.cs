using System;
using System.IO;

namespace Intuit.Jalrato.Foundations.Portability.Io
{		
	/// <summary>
	/// Represents a wrapper of .Net's  System.IO.TextWriter.
	/// </summary>
    /// <remarks>
    /// Provides methods that Wraps System.IO.TextWriter
    /// </remarks>
	public abstract class SpcfTextWriter
	{
		/// <summary>
		/// Each Write overload writes a value as text; WriteLine overloads add a line terminator.
		/// </summary>
		public SpcfTextWriter()
		{
		
		}

		
		/// <summary>
		/// Write a single boolean element.
		/// </summary>
		/// <param name="abool">The single boolean element.</param>
		public abstract void Write(bool abool);
		
		
		/// <summary>
		/// Writes a character to a file.
		/// </summary>
		/// <param name="achar">Character value to write.</param>
		public abstract void Write(char achar);


		/// <summary>
		/// Write 64bit double precision IEEE 754 tovalue.
		/// </summary>
		/// <param name="adouble">The double element.</param>
		public abstract void Write(double adouble);
		

		/// <summary>
		/// Writes a 32bit float value.
		/// </summary>
		public abstract void Write(float afloat);


		/// <summary>
		/// Writes a 32bit int value to
		/// </summary>
		/// <param name="aint">The 32bit integer value.</param>
		public abstract void Write(int aint);
		
		
		/// <summary>
		/// Writes a 64bit long value to file.
		/// </summary>
		/// <param name="along">The 64bit long value to write.</param>
		public abstract void Write(long along);


		/// <summary>
		/// Writes the chars of a char array to the file.
		/// </summary>
		/// <param name="buf">The text to write</param>
		/// <param name="offset">Where to begin writing in the char array</param>
		/// <param name="length">How many chars to write</param>
		public abstract void Write(char[] buf, int offset, int length);
		
		
		/// <summary>
		/// Writes a line to a file...
		/// </summary>
		public abstract void WriteLine(char achar);
		
		
		/// <summary>
		/// Writes a line from cursor to cbuf.Length of char arrays to csbuf.
		/// </summary>
		/// <param name="cbuf">Char array containing line chracters.</param>
		/// <param name="offset">Where to begin writing in the char array</param>
		/// <param name="length">How many chars to write</param>
		public abstract void WriteLine(char[] cbuf, int offset, int length);
		

		/// <summary>
		/// Writes a string to a file.
		/// </summary>
		/// <param name="astring">String value to write.</param>
		public abstract void Write(string astring);
		
		
		/// <summary>
		/// Writes the string to a file followed by a line terminator.
		/// </summary>
		public abstract void WriteLine(string astring);


		/// <summary>
		/// Closes the stream.
		/// </summary>
		public abstract void Close();
		
		
		/// <summary>
		/// Flushes the current TextWriter.
		/// </summary>
		public abstract void Flush();
	}	
}
