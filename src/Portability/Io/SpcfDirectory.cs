/*
 * Wraps a directory path in factory-created instances and adds static shortcuts that build an
 * instance for a path and forward one call to it. ListEntries turns the plain names from List into
 * entries by building a file and a directory for each name under this path and keeping each one
 * whose Exists returns true.
 */
using System;
using System.Collections.Generic;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
	public abstract class SpcfDirectory : SpcfFileSystemEntry
	{
		public abstract void CreateDirectory ();

		public abstract string[] List ();

		public static SpcfDirectory CreateInstance (string path)
		{
			return SpcfFactory.Instance.CreateDirectory(path);
		}

		public static SpcfDirectory CreateInstance (string path, string name)
		{
			// Joins path and name with one separator after path; if name holds a separator, only
			// the part from its last separator on is kept, that separator included.
			string fileSeparator = SpcfSystem.FileSeparator;
			string newPath = path;
			if (!newPath.EndsWith(fileSeparator))
				newPath += fileSeparator;
			if (name.Contains(fileSeparator))
				name = name.Substring(name.LastIndexOf(fileSeparator));
			newPath += name;
			return SpcfFactory.Instance.CreateDirectory(newPath);
		}

		public static bool Copy (string sourcePath, string targetPath)
		{
			return CreateInstance(sourcePath).Copy(targetPath);
		}

		public static SpcfDirectory CreateDirectory (string path)
		{
			SpcfDirectory dir = CreateInstance(path);
			dir.CreateDirectory();
			return dir;
		}

		public static bool Delete (string path)
		{
			return CreateInstance(path).Delete();
		}

		public static bool Exists (string path)
		{
			return CreateInstance(path).Exists();
		}

		public static string[] List (string path)
		{
			return CreateInstance(path).List();
		}

		public virtual SpcfFileSystemEntry[] ListEntries ()
		{
			string[] names = this.List();
			// A null listing is passed on as null, not as an empty array.
			if (names == null) return null;
			string parent = Path;
			// Sized at two slots per name, since a name whose file and directory checks both
			// report existing adds two entries; e.g. 3 names giving 1 file and 2 directories fill
			// 3 of 6 slots, and the array is then cut to 3.
			SpcfFileSystemEntry[] retVal = new SpcfFileSystemEntry[names.Length * 2];
			int index = 0;
			for (int i = 0; i < names.Length; i++)
			{
				SpcfFile file = SpcfFile.CreateInstance(parent, names[i]);
				SpcfDirectory dir = SpcfDirectory.CreateInstance(parent, names[i]);
				if (file.Exists())
				{
					retVal[index] = file;
					index++;
				}
				if (dir.Exists())
				{
					retVal[index] = dir;
					index++;
				}
			}
			return SpcfArraysUtil.Resize<SpcfFileSystemEntry>(retVal, index);
		}

		public static SpcfFileSystemEntry[] ListEntries (string path)
		{
			return CreateInstance(path).ListEntries();
		}

		public static bool Move (string oldPath, string newPath)
		{
			return CreateInstance(oldPath).Move(newPath);
		}
	} //SpcfDirectory
}
