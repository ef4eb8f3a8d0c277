using System.IO;


namespace Intuit.Jalrato.Foundations.Portability.Io
{	
	/// <summary>
	/// Writes binary data to a stream.
	/// </summary>
    /// <remarks>
    /// Instances of this class passthrough to System.IO.BinaryWriter
	/// </remarks>	
	public abstract class SpcfBinaryWriter
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		public SpcfBinaryWriter()
		{

		}

		
		/// <summary>
		/// Writes  an  8  bit byte.
		/// </summary>
		/// <param name="abyte">The byte</param>
		public abstract void Write(sbyte abyte);
		
		
		/// <summary>
		/// Writes from cursor to offset plus length from a buffer of bytes into the stream. 
		/// </summary>
		/// <param name="buf">The byte array.</param>
		/// <param name="offset">The starting offset.</param>
		/// <param name="length">The number of bytes.</param>
		public abstract void Write(sbyte[] buf, int offset, int length);
		
		
		/// <summary>
		/// Writes a single boolean element.
		/// </summary>
		/// <param name="abool">A boolean element</param>
		public abstract void Write(bool abool);


		/// <summary>
		/// Writes a single character element.
		/// </summary>
		/// <param name="achar">A character element.</param>
		public abstract void Write(char achar);
		
		
		/// <summary>
		/// Writes a 64bit double precision IEEE 754 value.
		/// </summary>
		/// <param name="adouble">A double value.</param>
		public abstract void Write(double adouble);
		
		
		/// <summary>
		/// Writes a 32bit float perecision IEEE 754 value.
		/// </summary>
		/// <param name="afloat">A float value.</param>
		public abstract void Write(float afloat);
		
		
		/// <summary>
		/// Writes a 32bit int value. 
		/// </summary>
		/// <param name="aint">A int value.</param>
		public abstract void Write(int aint);
		
		
		/// <summary>
		/// Writes a 64bit long value.
		/// </summary>
		/// <param name="along">A long value.</param>
		public abstract void Write(long along);


		/// <summary>
		/// Writes a 16bit short value.
		/// </summary>
		/// <param name="ashort">A short value.</param>
		public abstract void Write(short ashort);
		
		
		/// <summary>
		/// Closes the stream.
		/// </summary>
		public abstract void Close();
		
		
		/// <summary>
		/// Forces any buffered output bytes to be written out.
		/// </summary>
		public abstract void Flush();
	}	
}
