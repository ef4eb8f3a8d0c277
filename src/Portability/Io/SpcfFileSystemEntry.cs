/*
 * Base for files and directories: subclasses implement the path operations, parent lookups are
 * built on ParentPath, and the static type checks ask the directory or file type whether the path
 * exists as that kind.
 */
namespace Intuit.Jalrato.Foundations.Portability.Io
{
	public abstract class SpcfFileSystemEntry
	{
		public abstract bool Copy (string targetPath);

		public abstract bool Delete ();

		public abstract bool Exists ();

		public abstract bool IsDirectory ();

		public abstract bool IsFile ();

		public abstract bool Move (string newPath);

		public abstract string Name { get; }

		public abstract string ParentPath { get; }

		public virtual SpcfDirectory ParentDirectory 
		{
			get
			{
				if (ParentPath == null) return null;
				return SpcfDirectory.CreateInstance(ParentPath);
			}
		}

		public virtual string ParentName
		{
			get
			{
				// An entry with no parent path yields an empty name instead of null.
				string parentName = "";
				SpcfDirectory parent = ParentDirectory;
				if (parent != null)
				{
					parentName = parent.Name;
				}
				return parentName;
			}
		}

		public abstract string Path { get; }

		public static bool IsDirectory(string path)
		{
			return SpcfDirectory.Exists(path);
		}

		public static bool IsFile (string path)
		{
			return SpcfFile.Exists(path);
		}
	} //SpcfFileSystemEntry
}
