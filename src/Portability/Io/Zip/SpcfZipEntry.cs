using Intuit.Jalrato.Foundations.Portability.Util;

namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
	/// <summary>
	/// Represents an entry in a Zip archive.
	/// </summary>
	public abstract class SpcfZipEntry
	{
		public static SpcfZipEntry CreateInstance(string zipEntryName)
		{
			// The name is handed to the factory as given; any checks on it belong to the concrete
			// entry.
			return SpcfFactory.Instance.CreateZipEntry(zipEntryName);
		}

		/// <summary>
		/// Whether an entry counts as a directory is decided by the concrete class.
		/// </summary>
		public abstract bool IsDirectory();

		/// <summary>
		/// get name of ZipEntry
		/// </summary>
		public abstract string Name {get;}

		/// <summary>
		/// get or set time of ZipEntry
		/// </summary>
		public abstract SpcfCalendar Time {get;set;}

		/// <summary>
		/// get or set size of uncompressed data
		/// </summary>
		public abstract long Size {get;set;}

		/// <summary>
		/// get or set size of compressed data
		/// </summary>
		public abstract long CompressedSize {get;set;}

		/// <summary>
		/// get or set crc-32 checksum
		/// </summary>
		public abstract long Crc {get;set;}

		/// <summary>
		/// get or set compression method
		/// </summary>
		public abstract SpcfCompressionMethod CompressionMethod {get;set;}

		/// <summary>
		/// get or set comment for ZipEntry.
		/// </summary>
		public abstract string Comment {get;set;}
	}
}
