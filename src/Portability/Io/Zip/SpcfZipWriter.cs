namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
	/// <summary>
	/// SpcfZipWriter
	/// represents a custom implementation of SpcfStream for a zip archive.
	/// </summary>
	public abstract class SpcfZipWriter: SpcfStream
	{
		public static SpcfZipWriter CreateInstance(SpcfStream zipOut)
		{
			// The target stream is handed to the factory; entries are written into it through
			// PutNextEntry, Write and CloseEntry.
			return SpcfFactory.Instance.CreateZipWriter(zipOut);
		}
		// Sets the comment for the zip archive. 
		public abstract string Comment { set; }
		// Sets the compression method to be used when putNextEntry() is used to store a new zip entry.
		public abstract SpcfCompressionMethod DefaultCompressionMethod {set;}
		// Sets the compression level to be used when putNextEntry() is used to store a new zip entry.
		public abstract int DefaultCompressionLevel {set;}
		// Begins a new zip entry.
		public abstract void PutNextEntry(SpcfZipEntry zipEntry);
		// Closes the current zip entry in this class. 
		// This method can be called explicitly to terminate the running compression 
		// before moving to the next zip entry.
		public abstract void CloseEntry();
		/// <summary>
		/// Bytes go into the entry opened by the last PutNextEntry call.
		/// </summary>
		public abstract override void Write(byte[] buf, int offset, int length);
		// Finishes the zip file and closes it. 
		public abstract void Finish();
		/// <summary>
		/// Close is abstract here too, so every concrete writer must say how it finishes the
		/// archive and releases the target stream.
		/// </summary>
		public abstract override void Close();
	}
}
