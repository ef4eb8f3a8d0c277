namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
	/// <summary>
	/// SpcfZipReader
	/// </summary>
	public abstract class SpcfZipReader: SpcfStream
	{
		public static SpcfZipReader CreateInstance(SpcfStream zipIn)
		{
			// The source stream is passed to the factory, which decides whether closing the reader
			// also closes it.
			return SpcfFactory.Instance.CreateZipReader(zipIn);
		}


		// CloseEntry closes the current zip entry and moves to the next one.
		public abstract void CloseEntry();
		// Available returns the number of bytes that are currently available to be read from the current zip entry.
		public abstract int Available();
		public virtual int Read()
		{
			byte[] bytes = new byte[1];
			// Both 0 and -1 from the buffered Read are treated as end of entry, so a read
			// returning nothing ends single-byte reading.
			if (Read(bytes, 0, 1) <= 0)
			{
				return -1;
			}
			// Mask out sign extended bits
			return (bytes[0] & 0xff);
		}
		// Read from the current zip entry into an array of bytes.
		public abstract override int Read(byte[] buf, int offset, int length);
		// Skip over indicated number of bytes in the current Zip entry.
		public abstract long Skip(long n);
		/// <summary>
		/// Getting this property moves the reader on to the next entry, so reading it twice skips
		/// an entry.
		/// </summary>
		public abstract SpcfZipEntry NextEntry {get;}
	}
}
