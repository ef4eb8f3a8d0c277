using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
	/// <summary>
	/// SpcfZipFile
	/// represents a (ZIP) file.
	/// </summary>
	public abstract class SpcfZipFile
	{
		public static SpcfZipFile CreateInstance(SpcfFile file)
		{
			return SpcfFactory.Instance.CreateZipFile(file);
		}

		public static SpcfZipFile CreateInstance(string name)
		{
			return SpcfFactory.Instance.CreateZipFile(name);
		}

		/// <summary>
		/// mode is a bit set built from OpenRead and OpenDelete, combined with bitwise OR.
		/// </summary>
		public static SpcfZipFile CreateInstance(SpcfFile file, int mode)
		{
			return SpcfFactory.Instance.CreateZipFile(file, mode);
		}

		public abstract SpcfZipEntry GetEntry(string name);
		/// <summary>
		/// returns an input stream of the zip entry.
		/// </summary>
		/// <param name="entry">ZipEntry object to be read from the archive.</param>
		public abstract SpcfStream GetInputStream(SpcfZipEntry entry);
		/// <summary>
		/// Streams returned by GetInputStream come from this archive, so they should be finished
		/// before Close is called.
		/// </summary>
		public abstract void Close();
		public abstract string Name{get;}
		/// <summary>
		/// gets an iterator for the ZipEntries included in this ZipFile
		/// </summary>
		public abstract ISpcfIterator<SpcfZipEntry> Iterator{get;}
		/// <summary>
		/// returns the number of ZipEntries included in this ZipFile
		/// </summary>
		public abstract int ZipEntriesCount{get;}

        /// <summary>
        /// These are separate bit flags: OpenRead | OpenDelete gives 0x5.
        /// </summary>
        public const int OpenRead   = 0x1;
		public const int OpenDelete = 0x4;

	}
}
