/*
 * Wraps a file path, answers questions about the file through System.IO and creates the
 * portability layer's stream, reader and writer objects for it. mPath holds the path as given;
 * Path resolves it to a full path on each read, and Move replaces it after a successful rename.
 * Depending on the member, failures are reported as false, 0 or null, or thrown as
 * SpcfIOException. Access denial in CreateFile, Delete and Move is thrown as
 * SpcfSecurityException. The Open methods pass this instance, an access mode or append flag, and
 * the lock choice to SpcfFileStream, SpcfWriterImpl or SpcfReaderImpl.
 */
using System;
using System.IO;
using Portability = Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
    public class SpcfFileImpl
        : Portability.Io.SpcfFile
    {
        public SpcfFileImpl()
        {
            // Do-Nothing
        }

        public SpcfFileImpl(string path)
        {
                // Stored unchanged; nothing is checked until a member uses the path.
                mPath = path;
        }

        #region Portability.Io.SpcfFile Members

        /// <summary>
        /// Gets the impl specific file representation.
        /// </summary>
        /// <returns>Returns the impl specific file instance.</returns>
        public string ToSpecific()
        {
            // Returns the stored path, possibly relative, whereas Path and ToString give the full
            // path.
            return mPath;
        }

        public override bool CanRead()
        {
            // Readability is tested by opening the file for reading and closing it at once. A
            // missing file, a directory or any exception, such as a sharing or access error, gives
            // false.
            try
            {
                if (System.IO.File.Exists(mPath))
                {
                    using (FileStream stream = System.IO.File.OpenRead(mPath))
                        stream.Close();

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override bool CanWrite()
        {
            try
            {
                if (System.IO.File.Exists(mPath))
                {
                    // Only the read-only attribute is consulted and the file is not opened; a
                    // missing path or any error gives false.
                    if ((System.IO.File.GetAttributes(mPath) & FileAttributes.ReadOnly) ==
                        FileAttributes.ReadOnly)
                        return false;

                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }

        public override bool Copy(string targetPath)
        {
            // The target is wrapped by SpcfFile.CreateInstance and passed as its Path, the source
            // as this instance's full Path, and the result is whatever CopyFile returns.
            return SpcfFileUtil.CopyFile(
                Path,
                Portability.Io.SpcfFile.CreateInstance(targetPath).Path);
        }

        public override void CreateFile()
        {
            // Catch clauses run from specific to general, as C# requires; access denial becomes
            // SpcfSecurityException and every other exception becomes SpcfIOException.
            try
            {
                // An existing file is left alone, so its contents survive. An absent file is
                // created empty, and its handle is closed right away so the file is not held open.
                if (!System.IO.File.Exists(mPath))
                {
                    using (FileStream stream = System.IO.File.Create(mPath))
                        stream.Close();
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

        public override bool Delete()
        {
            try
            {
                // Returns true only when the file existed before and is gone after File.Delete. A
                // missing file, or a caught IOException such as a file in use, gives false.
                if (!System.IO.File.Exists(mPath))
                    return false;

                System.IO.File.Delete(mPath);

                if (!System.IO.File.Exists(mPath))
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
                // Can't delete a file if the directory doesn't exist.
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
                // The file could not be deleted.
            }
            catch (Exception ex)
            {
                throw new Portability.Io.SpcfIOException(ex);
            }

            return false;
        }

        public override bool Exists()
        {
            return System.IO.File.Exists(mPath);
        }

        public override bool IsDirectory()
        {
            // True only when a directory, not a file, sits at mPath; Exists and IsFile are false
            // in that case.
            return Directory.Exists(mPath);
        }

        public override bool IsFile()
        {
            return System.IO.File.Exists(mPath);
        }

        public override long Length {
            get
            {
                // A path that is not a file, whether missing or a directory, has length 0, as does
                // a file removed between the check and FileInfo.Length. Other errors, including
                // access denial, are thrown as SpcfIOException.
                try
                {
                    if (IsFile())
                        return new FileInfo(mPath).Length;

                    return 0;
                }
                catch (FileNotFoundException)
                {
                    return 0;
                }
                catch (IOException ex)
                {
                    throw new Portability.Io.SpcfIOException(ex);
                }
                catch (Exception ex)
                {
                    throw new Portability.Io.SpcfIOException(ex);
                }
            }
        }

        public override bool Move(string newPath)
        {
            // A missing source returns false. An existing file at newPath throws
            // SpcfFileAlreadyExistsException outside the try block, so it reaches the caller
            // instead of becoming false.
            if (!Exists())
                return false;

            if (System.IO.File.Exists(newPath))
                throw new Portability.Io.SpcfFileAlreadyExistsException();

            try
            {
                System.IO.File.Move(mPath, newPath);
                // Updated only after File.Move succeeds, with newPath as given, so later calls act
                // on the new location.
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
                return SpcfFileUtil.GetFullPath(mPath);
            }
        }

        public override Portability.Io.SpcfStream
            OpenForBinaryWriting(Portability.Io.SpcfFileLockEnum fileLock)
        {
            // The stream receives this instance rather than a path string, together with the
            // access mode and requested lock.
            return
                new SpcfFileStream(
                    this,
                    Portability.Io.SpcfFileAccessEnum.Write,
                    fileLock);
        }

        public override Portability.Io.SpcfStream 
            OpenForBinaryRandomAccess(
                Portability.Io.SpcfFileLockEnum fileLock)
        {
            return 
                new SpcfFileStream(
                        this, 
                        Portability.Io.SpcfFileAccessEnum.RandomAccess, 
                        fileLock);
        }

        public override Portability.Io.SpcfStream 
            OpenForBinaryReading(
                Portability.Io.SpcfFileLockEnum fileLock)
        {
            return 
                new SpcfFileStream(
                        this, 
                        Portability.Io.SpcfFileAccessEnum.Read, 
                        fileLock);
        }

        public override Portability.Io.SpcfWriter 
            OpenForTextAppending(
                Portability.Io.SpcfFileLockEnum fileLock,
                Portability.Text.SpcfEncoding encoding)
        {
            // The final argument is true here and false in OpenForTextWriting; that flag is the
            // only difference between the two calls.
            return new SpcfWriterImpl(this, encoding, fileLock, true);
        }

        public override Portability.Io.SpcfWriter 
            OpenForTextWriting(
                Portability.Io.SpcfFileLockEnum fileLock,
                Portability.Text.SpcfEncoding encoding)
        {
            return new SpcfWriterImpl(this, encoding, fileLock, false);
        }

        public override Portability.Io.SpcfReader 
            OpenForTextReading(
                Portability.Io.SpcfFileLockEnum fileLock,
                Portability.Text.SpcfEncoding encoding)
        {
            return new SpcfReaderImpl(this, encoding, fileLock);
        }

        #endregion

        #region Portability.SpcfFile Members

        public override string ToString()
        {
            return Path;
        }

        public override string ParentPath {
            get
            {
                try
                {
                    FileInfo fi = new FileInfo(mPath);
                    // DirectoryName is the full path of the containing folder, so the result is
                    // absolute even when mPath is relative.
                    string parentPath = fi.DirectoryName;

                    // Remove the trailing separator, if any.
                    parentPath =
                        SpcfFileUtil.RemoveTrailingFileSeparator(parentPath);

                    return parentPath;
                }
                catch (ArgumentNullException) { return null; }
                catch (System.Security.SecurityException) { return null; }
                catch (ArgumentException) { return null; }
                catch (UnauthorizedAccessException) { return null; }
                catch (PathTooLongException) { return null; }
                catch (NotSupportedException) { return null; }
            }
        }

        public override string Name {
            get
            {
                try
                {
                    FileInfo fi = new FileInfo(mPath);
                    // Name is the last path component, such as report.txt for C:\data\report.txt;
                    // any of the listed exceptions gives null instead.
                    return fi.Name;
                }
                catch (ArgumentNullException) { return null; }
                catch (System.Security.SecurityException) { return null; }
                catch (ArgumentException) { return null; }
                catch (UnauthorizedAccessException) { return null; }
                catch (PathTooLongException) { return null; }
                catch (NotSupportedException) { return null; }
            }
        }

        #endregion

        #region Fields

        /// <summary>
        /// Holds the path as passed to the constructor or to the last successful Move; it is empty
        /// when the parameterless constructor is used.
        /// </summary>
        protected string mPath = "";

        #endregion
    }
}
