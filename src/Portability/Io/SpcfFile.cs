/*
 * Represents a file path whose concrete behaviour comes from the factory, and adds a static API
 * that builds an instance for a path and forwards one call to it. Opening works in three layers:
 * static overloads validate their arguments, then call either the abstract lock-and-encoding
 * methods or the parameterless virtual ones, which fill in SpcfFileLockEnum.None and, for text,
 * UTF-8. Because the one-argument static overloads go through those virtual methods, a subclass
 * that overrides a default changes it for path-based callers too.
 */
using System;
using System.Text;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
	public abstract class SpcfFile : SpcfFileSystemEntry
	{
		public abstract bool CanRead ();

		public abstract bool CanWrite ();

		public abstract void CreateFile ();

		public abstract SpcfStream OpenForBinaryReading (SpcfFileLockEnum fileLock);

		public abstract SpcfStream OpenForBinaryWriting (SpcfFileLockEnum fileLock);

		public abstract SpcfStream OpenForBinaryRandomAccess (SpcfFileLockEnum fileLock);

		public abstract SpcfReader OpenForTextReading (SpcfFileLockEnum fileLock, SpcfEncoding encoding);

		public abstract SpcfWriter OpenForTextAppending (SpcfFileLockEnum fileLock, SpcfEncoding encoding);

		public abstract SpcfWriter OpenForTextWriting (SpcfFileLockEnum fileLock, SpcfEncoding encoding);

		/// <summary>
		/// Searches the whole Path for its last dot and returns what follows, or an empty string
		/// when there is no dot; e.g. for "report.txt" the dot is at index 6 and Substring(7, 3)
		/// gives "txt".
		/// </summary>
		public virtual string FileExtension
		{
			get
			{
				string path = Path;
				int index = path.LastIndexOf('.');
				if (index < 0) return "";
				return path.Substring(index + 1, path.Length - (index + 1));
			}
		}

		public abstract long Length { get; }

		#region -------------------------------------- Static API

		public static SpcfFile CreateInstance (string path)
		{
			return SpcfFactory.Instance.CreateFile(path);
		}

		public static SpcfFile CreateInstance (string path, string name)
		{
			// Joins path and name with one separator after path; a name holding a separator is cut
			// to the part from its last separator on, separator included, before it is appended.
			string fileSeparator = SpcfSystem.FileSeparator;
			string newPath = path;
			if (!newPath.EndsWith(fileSeparator))
				newPath += fileSeparator;
			if (name.Contains(fileSeparator))
				name = name.Substring(name.LastIndexOf(fileSeparator));
			newPath += name;
			return SpcfFactory.Instance.CreateFile(newPath);
		}

		/// <summary>
		/// Each path-based query builds a fresh instance, so nothing is kept between calls.
		/// </summary>
		public static bool CanRead (string path)
		{
			return CreateInstance(path).CanRead();
		}

		public static bool CanWrite (string path)
		{
			return CreateInstance(path).CanWrite();
		}

		public static bool Copy (string sourcePath, string targetPath)
		{
			return CreateInstance(sourcePath).Copy(targetPath);
		}

		/// <summary>
		/// Builds the instance, calls CreateFile on it, and returns that same instance.
		/// </summary>
		public static SpcfFile CreateFile (string path)
		{
			SpcfFile file = CreateInstance(path);
			file.CreateFile();
		    return file;
		}

		public static bool Delete (string path)
		{
			return CreateInstance(path).Delete();
		}

		public static bool Exists (string path)
		{
			return CreateInstance(path).Exists();
		}

		public static long GetLength (string path)
		{
			return CreateInstance(path).Length;
		}

		public static bool Move (string oldPath, string newPath)
		{
			return CreateInstance(oldPath).Move(newPath);
		}

		public static SpcfStream OpenForBinaryReading (string path, SpcfFileLockEnum fileLock)
		{
			// The path is checked before any instance is made, so a null or empty path fails here
			// and never reaches the factory.
			SpcfParamValidator.CheckIsNotNullOrEmptyString(path, "Path");
			return CreateInstance(path).OpenForBinaryReading(fileLock);
		}

		public static SpcfStream OpenForBinaryReading (string path)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString(path, "Path");
			return CreateInstance(path).OpenForBinaryReading();
		}

		public virtual SpcfStream OpenForBinaryReading()
		{
			// The parameterless binary opens use SpcfFileLockEnum.None.
			return OpenForBinaryReading(SpcfFileLockEnum.None);
		}

		public static SpcfStream OpenForBinaryWriting (string path, SpcfFileLockEnum fileLock)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString(path, "Path");
			return CreateInstance(path).OpenForBinaryWriting(fileLock);
		}

		public static SpcfStream OpenForBinaryWriting (string path)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString(path, "Path");
			return CreateInstance(path).OpenForBinaryWriting();
		}

		public virtual SpcfStream OpenForBinaryWriting()
		{
			return OpenForBinaryWriting(SpcfFileLockEnum.None);
		}

		public static SpcfStream OpenForBinaryRandomAccess (string path, SpcfFileLockEnum fileLock)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString(path, "Path");
			return CreateInstance(path).OpenForBinaryRandomAccess(fileLock);
		}

		public static SpcfStream OpenForBinaryRandomAccess (string path)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString(path, "Path");
			return CreateInstance(path).OpenForBinaryRandomAccess();
		}

		public virtual SpcfStream OpenForBinaryRandomAccess ()
		{
			return OpenForBinaryRandomAccess(SpcfFileLockEnum.None);
		}

		public static SpcfReader OpenForTextReading (string path, SpcfFileLockEnum fileLock, SpcfEncoding encoding)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString(path, "Path");
			// The three-argument text overloads also require an encoding; the one-argument
			// overloads take none because the instance supplies UTF-8.
			SpcfParamValidator.CheckIsNotNull(encoding, "Encoding");
			return CreateInstance(path).OpenForTextReading(fileLock, encoding);
		}

		public static SpcfReader OpenForTextReading (string path)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString(path, "Path");
			return CreateInstance(path).OpenForTextReading();
		}

		public virtual SpcfReader OpenForTextReading()
		{
			// Default text reading uses no lock and UTF-8, and the static one-argument
			// OpenForTextReading comes through here, so an override changes both.
			return OpenForTextReading(SpcfFileLockEnum.None, SpcfEncoding.Utf8);
		}

		public static SpcfWriter OpenForTextAppending (string path, SpcfFileLockEnum fileLock, SpcfEncoding encoding)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString(path, "Path");
			SpcfParamValidator.CheckIsNotNull(encoding, "Encoding");
			return CreateInstance(path).OpenForTextAppending(fileLock, encoding);
		}

		public static SpcfWriter OpenForTextAppending (string path)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString(path, "Path");
			return CreateInstance(path).OpenForTextAppending();
		}

		public virtual SpcfWriter OpenForTextAppending()
		{
			// Appending takes the same defaults as reading, no lock and UTF-8.
			return OpenForTextAppending(SpcfFileLockEnum.None, SpcfEncoding.Utf8);
		}

		public static SpcfWriter OpenForTextWriting(string path, SpcfFileLockEnum fileLock, SpcfEncoding encoding)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString(path, "Path");
			SpcfParamValidator.CheckIsNotNull(encoding, "Encoding");
			return CreateInstance(path).OpenForTextWriting(fileLock, encoding);
		}

		public static SpcfWriter OpenForTextWriting(string path)
		{
			SpcfParamValidator.CheckIsNotNullOrEmptyString(path, "Path");
			return CreateInstance(path).OpenForTextWriting();
		}

		public virtual SpcfWriter OpenForTextWriting()
		{
			// Writing takes the same defaults as the other text opens: no lock and UTF-8.
			return OpenForTextWriting(SpcfFileLockEnum.None, SpcfEncoding.Utf8);
		}
		#endregion //---------------------------------------------------------
	} //SpcfFile
}
