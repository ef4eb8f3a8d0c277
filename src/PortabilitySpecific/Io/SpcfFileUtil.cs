using System;
using System.IO;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
    /// <summary>
    /// File Utility class
    /// </summary>
    internal static class SpcfFileUtil
    {
        /// <summary>
        /// Copies file from source path to target path.
        /// </summary>
        /// <param name="sourcePath">Path to source file.
        /// </param>
        /// <param name="targetPath">Path to destination.
        /// </param>
        /// <throws>SpcfFileAlreadyExistsException, SpcfIOException</throws>
        /// <returns>true if is copied
        /// </returns>
        public static bool CopyFile(string sourcePath, string targetPath)
        {
            // A missing source gives false instead of an exception; an existing target always
            // throws, so nothing is overwritten.
            if (!File.Exists(sourcePath))
                return false;
            if (File.Exists(targetPath))
               throw new SpcfFileAlreadyExistsException();
            if (Directory.Exists(sourcePath))
                return false;
            try
            {
                // With overwrite false, a target that appears after the check above fails here as
                // an IOException.
                File.Copy(sourcePath, targetPath, false);
                return true;
                
            }catch (ArgumentNullException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (DirectoryNotFoundException dnfex)
            {
                throw new SpcfIOException(dnfex);
            }
            catch (FileNotFoundException)
            {
               
            }
            catch (PathTooLongException pplex)
            {
                throw new SpcfIOException(pplex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new Portability.SpcfSecurityException(uaex);
            }
            catch (NotSupportedException nsex)
            {
                throw new SpcfIOException(nsex);
            }
            catch (IOException ioex)
            {
                throw new SpcfIOException(ioex);
            }
            // Reached only after a swallowed argument or not-found error, which is reported as a
            // failed copy.
            return false;            
        }

        /// <summary> Copies all directory content from source path to target path.
        /// 
        /// </summary>
        /// <param name="sourcePath">absolute path, to source directory.
        /// </param>
        /// <param name="targetPath">absolute path, to target directory.
        /// </param>
        /// <throws>  SpcfFileAlreadyExistsException, SpcfIOException </throws>
        /// <returns>
        /// True if all content is copied; False otherwise
        /// </returns>
        public static bool CopyDirectory(string sourcePath,
            string targetPath)
        {
            // Copy files only if the targetPath is a directory and source path
            // exists
            try
            {
                if (!Directory.Exists(sourcePath))
                    return false;

                // The target root is created on demand; CreateDirectory also creates any missing
                // parents.
                if (!Directory.Exists(targetPath))
                    Directory.CreateDirectory(targetPath);

                // get all directories
                var directories =
                    Directory.GetDirectories(sourcePath, "*",
                                             SearchOption.AllDirectories);
                for (int i = 0; i < directories.Length; i++)
                {
                    // Each path keeps the part after the source root, without leading separators, and
                    // that part is combined with the target root. Example: source C:\a, entry C:\a\b\c
                    // gives target\b\c.
                    String subDir = directories[i].Substring(sourcePath.Length)
                        .TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                    {
                        // All directories are created before any file is copied, so every file
                        // copy finds its folder in place.
                        if (!Directory.Exists(Path.Combine(targetPath, subDir)))
                            Directory.CreateDirectory(Path.Combine(targetPath, subDir));
                    }
                }
                bool copied = true;

                // get all files
                var files = Directory.GetFiles(sourcePath, "*",
                                               SearchOption.AllDirectories);
                // Copying stops at the first file that is not copied; files already copied stay in
                // the target.
                for (int i = 0; i < files.Length && copied; i++)
                {
                    String fileName = files[i].Substring(sourcePath.Length)
                        .TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                    // An existing target file makes CopyFile throw, so copying into a folder that
                    // already holds the same file names fails partway.
                    copied = CopyFile(files[i], Path.Combine(targetPath, fileName));
                }
                return copied;
            }
            catch (ArgumentNullException)
            {
            }
            catch (ArgumentOutOfRangeException)
            {
            }
            catch (ArgumentException)
            {
            }
            catch (DirectoryNotFoundException dnfex)
            {
                throw new SpcfIOException(dnfex);
            }
            catch (FileNotFoundException)
            {
            }
            catch (PathTooLongException pplex)
            {
                throw new SpcfIOException(pplex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new Portability.SpcfSecurityException(uaex);
            }
            catch (NotSupportedException nsex)
            {
                throw new SpcfIOException(nsex);
            }
            catch (IOException ioex)
            {
                throw new SpcfIOException(ioex);
            }
            return false;
        }
        
        #region Abstracts

        ///<summary>
        /// Gets the full path of the specified path
        ///</summary>
        ///<param name="path">The given path</param>
        ///<returns>The full path correspoding to the given path</returns>
        ///
        public static string GetFullPath(string path)
        {
            string fullPath = "";
            try
            {
                // A path GetFullPath cannot resolve is kept unchanged, and null becomes an empty
                // string, so this method never throws.
                fullPath = System.IO.Path.GetFullPath(path);
            }
            catch (Exception)
            {
                if (path == null)
                    fullPath = "";
                else
                    fullPath = path;
            }

            fullPath = RemoveTrailingFileSeparator(fullPath);
            return fullPath;
        }

        ///<summary>
        /// Removes the trailing file separator
        ///</summary>
        ///<param name="path">Gets the path</param>
        ///<returns>The path with the trailing file separator removed (if any)</returns>
        ///
        public static string RemoveTrailingFileSeparator(string path)
        {
            if (path == null)
                return path;
            string newPath = path;
            // A root such as a bare drive keeps its trailing separator, since removing it would
            // change what the path points to.
            if (!IsRoot(newPath))
            {
                string tmpfileSeparator = Portability.SpcfSystem.FileSeparator;

                // Every trailing separator is removed, not only the last one. Example: a\b\\
                // becomes a\b.
                while (newPath.EndsWith(tmpfileSeparator))
                {
                    newPath = newPath.Substring(0, newPath.Length
                                                   - 1);
                }
            }

            return newPath;
        }

        ///<summary>
        /// Tells if the specified path describes a root (/ in a Unix-like OS)
        ///</summary>
        ///<param name="path">The path to the file</param>
        ///<returns>True if the specified path describes a root; False otherwise</returns>
        ///
        public static Boolean IsRoot(string path)
        {
            if (path == null)
                return false;
            string[] rootsArray = RootsArray;
            if (rootsArray == null)
                return false;
            for (int i = 0; i < rootsArray.Length; i++)
            {
                // Roots are compared without regard to case, so c:\ matches the drive entry C:\.
                if (path.ToUpper().Equals(
                        rootsArray[i].ToUpper()))
                {
                    return true;
                }
            }
            return false;
        }

        ///<summary>
        /// Lists the available root paths
        ///</summary>
        public static string[] RootsArray
        {
            get
            {
                try
                {
                    // Roots are the logical drives; if they cannot be listed, an empty array is
                    // returned and IsRoot answers false for every path.
                    return Directory.GetLogicalDrives();
                }
                catch (IOException)
                {
                    return new string[0];
                }
                catch (UnauthorizedAccessException)
                {
                    return new string[0];
                }
            }
        }

        #endregion

    }
}
