using System;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// Mirrors java.io.File.
	/// </summary>
	public abstract class SpcfFileSystemInfo
	{
        public SpcfFileSystemInfo()
        {

        }
		
		
		/// <summary>
		/// Determines whether the path refers to an existing directory.
		/// </summary>
		/// <returns>  
		/// <see cref="bool"/>
		/// Class{Boolean}
		///    <c>true</c> if it is a directory; 
		///    <c>false</c> if it is not a directory.
		/// </returns>
		public abstract bool IsDirectory();
		
		
		/// <summary>
		/// Determines whether the path refers to an existing file.
		/// </summary>
		/// <returns>  
		/// <see cref="bool"/>
		/// Class{Boolean}
		///    <c>true</c> if it is a file; 
		///    <c>false</c> if it is not a file.
		/// </returns>
		public abstract bool IsFile();
		
		
		/// <summary>
		/// Deletes the current directory or file.
		/// </summary>
		/// <returns>
		/// <see cref="bool"/>
		/// Class{Boolean}  
		///    <c>true</c> if successful; 
		///    <c>false</c> if the delete operation failed.
		/// </returns>
		public abstract bool Delete();

		/// <summary>
		/// Determines whether the directory exists.
		/// </summary>
		/// <returns>
		/// <see cref="bool"/>
		/// Class{Boolean}  
		///    <c>true</c> if the directory exists; 
		///    <c>false</c> if the directory does not exist.
		/// </returns>
		public abstract bool Exists();
		
		
		/// <summary>
		/// Renames the current path to a new path name.
		/// </summary>
		/// <param name="destination">String destination</param>
		/// <returns>
		/// <see cref="bool"/>
		/// Class{Boolean}
		///    <c>true</c> if successful; 
		///    <c>false</c> if the move operation failed.
		/// </returns>
		public abstract bool Move(string destination);
		
		
		/// <summary>
		/// Separator between name parts within a single path; protected internal so only this
		/// assembly and subclasses can query it.
		/// </summary>
		protected internal abstract char DoGetSeparator();
		
		
		/// <summary>
		/// Separator between entries in a list of paths, as distinct from DoGetSeparator.
		/// </summary>
		protected internal abstract char DoGetPathSeparator();		

		/// <summary>
		/// Gets the name of the current directory or file.
		/// </summary>
		public abstract string Name { get; }

		/// <summary>
		/// Gets the fully qualified path to the current directory or file.
		/// </summary>
		public abstract string FullName { get; }
		
		
		/// <summary>
		/// Gets the last modified time.
		/// </summary>
		public abstract long LastModifiedTime { get; }
	}	
}
