/*
 * Wraps a directory path and performs directory operations through System.IO, turning framework
 * exceptions into the portability layer's own types. The path is kept as given in mPath. Path,
 * ToString and Copy work on the full path from SpcfFileUtil.GetFullPath, while the existence
 * checks, Delete, Move and the name properties use mPath directly. Access denial in
 * CreateDirectory, List, Delete and Move is thrown as SpcfSecurityException. Other failures are
 * thrown as SpcfIOException or reported as false or null, depending on the member. Move is the
 * only member that changes mPath after construction.
 */
using System;
using System.IO;
using System.Security;
using Portability = Intuit.Jalrato.Foundations.Portability;
namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
    public class SpcfDirectoryImpl
        : Portability.Io.SpcfDirectory
    {
        public SpcfDirectoryImpl()
        {
            // Do-Nothing
        }

        /// <summary>
        /// The path is stored unchanged; it is neither resolved nor checked until a member uses it.
        /// </summary>
        public SpcfDirectoryImpl(string path)
        {
                mPath = path;
        }

        #region Portability.Io.SpcfDirectory Members

        /// <summary>
        /// Gets the impl specific directory representation.
        /// </summary>
        /// <returns>Returns the impl specific directory path.</returns>
        public string ToSpecific()
        {
            // Returns the path as stored, which may be relative, unlike Path, which is resolved to
            // a full path.
            return mPath;
        }

        public override void CreateDirectory()
        {
            // Directory.CreateDirectory also creates missing parent directories and does nothing
            // if the directory already exists. The catch clauses run from specific to general, as
            // C# requires when a derived type such as PathTooLongException comes before its base
            // IOException. Only UnauthorizedAccessException becomes a security exception.
            try
            {
                System.IO.Directory.CreateDirectory(mPath);
            }
            catch (ArgumentNullException ex)
            {
                throw new Portability.Io.SpcfIOException(ex);
            }
            catch (ArgumentException ex)
            {
                throw new Portability.Io.SpcfIOException(ex);
            }
            catch (DirectoryNotFoundException ex)
            {
                throw new Portability.Io.SpcfIOException(ex);
            }
            catch (PathTooLongException ex)
            {
                throw new Portability.Io.SpcfIOException(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new Portability.SpcfSecurityException(ex);
            }
            catch (NotSupportedException ex)
            {
                throw new Portability.Io.SpcfIOException(ex);
            }
            catch (System.IO.IOException ex)
            {
                throw new Portability.Io.SpcfIOException(ex);
            }
            catch (Exception ex)
            {
                throw new Portability.Io.SpcfIOException(ex);
            }
        }

        public override bool Copy(string targetPath)
        {
            // Both the source and the target are resolved to full paths before copying, and the
            // result is whatever SpcfFileUtil.CopyDirectory returns.
            return
                SpcfFileUtil.CopyDirectory(Path, 
                SpcfFileUtil.GetFullPath(targetPath));
        }

        ///
        /// @return  An array of strings naming the files and directories
        /// in the directory denoted by this instance.
        /// The array will be empty if the directory is empty.  Returns
        /// <code>null</code> if this instance does not denote a
        /// directory, or if an I/O error occurs.
        ///
        public override string[] List() {

            // Only access denial escapes as an exception; every other failure, including a path
            // that is not a directory, yields null rather than an empty array.
            try
            {
                if (!IsDirectory())
                    return null;

                string fullPath = Path;

                // List() returns fully qualified file paths.
                string[] files = Directory.GetFileSystemEntries(fullPath);

                // Need to return just the file part after the path and its separator; a root
                // path already ends in the separator.
                int offset = fullPath.Length + (fullPath.EndsWith(System.IO.Path.DirectorySeparatorChar.ToString()) ? 0 : 1);
                // Example: for the full path C:\data the offset is 8, so C:\data\a.txt becomes
                // a.txt; for the root C:\ the offset is 3, and C:\a.txt also becomes a.txt.
                for (int i = 0; i < files.Length; i++)
                {
                    files[i] = files[i].Substring(offset);
                }

                return files;
            }
            catch (ArgumentNullException) { return null; }
            catch (ArgumentException) { return null; }
            catch (DirectoryNotFoundException) { return null; }
            catch (PathTooLongException) { return null; }
            catch (UnauthorizedAccessException ex)
            {
                throw new Portability.SpcfSecurityException(ex);
            }
            catch (IOException) { return null; }
            catch (Exception) { return null; }
        }

        public override bool Delete()
        {
            // Returns true only when the directory existed and is gone afterwards.
            // Directory.Delete without the recursive flag throws IOException on a non-empty
            // directory; that is caught below and ends in false.
            try
            {
                if (!Directory.Exists(mPath))
                    return false;

                Directory.Delete(mPath);

                if (!Directory.Exists(mPath))
                {
                    return true;
                }
            }
            catch (ArgumentNullException ex)
            {
                throw new Portability.Io.SpcfIOException(ex);
            }
            catch (ArgumentException ex)
            {
                throw new Portability.Io.SpcfIOException(ex);
            }
            catch (DirectoryNotFoundException)
            {
                // We know the directory doesn't exist. 
            }
            catch (PathTooLongException ex)
            {
                throw new Portability.Io.SpcfIOException(ex);
            }
            catch (UnauthorizedAccessException ex)
            {
                throw new Portability.SpcfSecurityException(ex);
            }
            catch (NotSupportedException ex)
            {
                throw new Portability.Io.SpcfIOException(ex);
            }
            catch (System.IO.IOException)
            {
                // The directory could not be deleted.
            }
            catch (Exception ex)
            {
                throw new Portability.Io.SpcfIOException(ex);
            }

            return false;
        }

        public override bool Exists()
        {
            return Directory.Exists(mPath);
        }

        public override bool IsDirectory()
        {
            return Directory.Exists(mPath);
        }

        public override bool IsFile()
        {
            // Checks the same path for a file, so it is false for an existing directory and true
            // only when a file sits at mPath.
            return File.Exists(mPath);
        }

        public override bool Move(string newPath)
        {
            // A missing source returns false without touching the target. An existing directory at
            // newPath throws SpcfFileAlreadyExistsException before the try block, so the catch
            // clauses below do not turn it into false.
            if (!Exists())
                return false;

            if (Directory.Exists(newPath))
                throw new Portability.Io.SpcfFileAlreadyExistsException();

            try
            {
                Directory.Move(mPath, newPath);
                // mPath changes only after the move succeeds and takes newPath exactly as given,
                // so a relative target stays relative until Path resolves it.
                mPath = newPath;

                return true;
            }
            catch (ArgumentNullException) { return false; }
            catch (ArgumentException) { return false; }
            catch (FileNotFoundException) { return false; }
            catch (DirectoryNotFoundException) { return false; }
            catch (PathTooLongException) { return false; }
            catch (UnauthorizedAccessException ex)
            {
                throw new Portability.SpcfSecurityException(ex);
            }
            catch (NotSupportedException) { return false; }
            catch (IOException) { return false; }
            catch (Exception) { return false; }
        }

        public override string Path
        {
            get
            {
                // Resolved from mPath on every read rather than cached, so it follows the new
                // location after a Move.
                return SpcfFileUtil.GetFullPath(mPath);
            }
        }

        public override string ParentPath
        {
            get
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(mPath);
                    if (di == null)
                        return null;

                    // Parent is null for a root directory, and the property then returns null as
                    // well.
                    DirectoryInfo parent = di.Parent;
                    if (parent == null)
                        return null;

                    string parentPath = parent.FullName;

                    // Remove the trailing separator, if any.
                    parentPath =
                        SpcfFileUtil.RemoveTrailingFileSeparator(parentPath);

                    return parentPath;
                }
                catch (ArgumentNullException) { return null; }
                catch (SecurityException) { return null; }
                catch (ArgumentException) { return null; }
                catch (PathTooLongException) { return null; }
            }
        }

        public override string Name
        {
            get
            {
                try
                {
                    DirectoryInfo di = new DirectoryInfo(mPath);
                    // When SpcfFileUtil.IsRoot accepts the name, an empty string is returned
                    // instead of the root's own text.
                    if (SpcfFileUtil.IsRoot(di.Name))
                        return "";

                    return di.Name;
                }
                catch (ArgumentNullException) { return null; }
                catch (SecurityException) { return null; }
                catch (ArgumentException) { return null; }
                catch (PathTooLongException) { return null; }
                catch (UnauthorizedAccessException) { return null; }
                catch (NotSupportedException) { return null; }
            }
        }

        #endregion

        #region Override System.Object methods
    
        public override string ToString()
        {
            return Path;
        }

        #endregion

        #region Fields

        /// <summary>
        /// Holds the path as passed to the constructor or to the last successful Move; it is empty
        /// for an instance made with the parameterless constructor.
        /// </summary>
        protected string mPath = "";

        #endregion
    }
}
