using System;
using System.IO;

using Intuit.Jalrato.Foundations.Portability; 
using Intuit.Jalrato.Foundations.Portability.Io;


namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
    ///<summary>
    /// FileStream, supporting reading and writing.
    ///</summary>
    ///
    public class SpcfFileStream : SpcfStream, IDisposable
    {
        #region Protected Members
        ///<summary>
        /// The file access
        ///</summary>
        ///
        protected SpcfFileAccessEnum mFileAccess;
        ///<summary>
        /// The platform specific file stream
        ///</summary>
        ///
        protected FileStream mFileStream = null;
        ///<summary>
        /// Indicating that this stream can do read operations
        ///</summary>
        ///
        protected bool mCanRead = false;
        ///<summary>
        /// Indicating that this stream can do seek operations
        ///</summary>
        ///
        protected bool mCanSeek = false;
        ///<summary>
        /// Indicating that this stream can do write operations
        ///</summary>
        ///
        protected bool mCanWrite = false;
        #endregion

        #region Constructor
        ///<summary>
        /// Constructor for the BinaryFileStream.
        ///</summary>
        ///<param name="file">The file to open</param>
        ///<param name="fileAccess">The file access</param>
        ///<param name="fileLock">The file locking mode</param>
        ///<exception cref="FileNotFoundException">Raised when the specified file does not exist</exception>
        ///<exception cref="FileLockException">Raised when the file cannot be locked according to the specified mode</exception>
        ///<exception cref="IOException">Raised when an I/O error occurs</exception>
        ///<exception cref="SecurityException">Raised when the caller does not have the necessary permissions to perform the required action</exception>
        ///<exception cref="IllegalArgumentException">Raised when the arguments are incorrect for any reason</exception>
        ///
        public SpcfFileStream(SpcfFileImpl file, SpcfFileAccessEnum fileAccess, SpcfFileLockEnum fileLock)
        {
            // A null file is rejected before its Path is read; a directory path is reported as not
            // found, not as an I/O error.
            SpcfParamValidator.CheckIsNotNull(file, "File");
            if (string.IsNullOrEmpty(file.Path) || SpcfFileSystemEntry.IsDirectory(file.Path))
                throw new SpcfFileNotFoundException("File path cannot be null or blank.");

            // Every stream can seek; read and write rights are switched on below, only for the
            // access modes that grant them.
            mCanRead = false;
            mCanWrite = false;
            mCanSeek = true;

            mFileAccess = fileAccess;
            FileMode snMode;
            FileAccess snAccess;
            FileShare snShare;

            // Lock modes map to what other handles may do: Exclusive shares nothing, Shared lets
            // others only read, Unlocked lets others read and write.
            if (fileLock == SpcfFileLockEnum.Exclusive)
            {
                snShare = FileShare.None;
            }
            else if (fileLock == SpcfFileLockEnum.Shared)
            {
                snShare = FileShare.Read;
            }
            else //fileLock == SpcfFileLockEnum.Unlocked
            {
                snShare = FileShare.ReadWrite;
            }

            // All three writing modes refuse Shared, because sharing FileShare.Read would still
            // leave this handle writing under readers.
            if (fileAccess == SpcfFileAccessEnum.Append)
            {
                if (fileLock == SpcfFileLockEnum.Shared)
                    throw new SpcfFileLockException("Cannot request shared locking when opening a file for writing.");

                // Append creates the file if needed and starts at its end; Seek below refuses to
                // move before the current position in this mode.
                snMode = FileMode.Append;
                snAccess = FileAccess.Write;
                mCanWrite = true;
            }
            else if (fileAccess == SpcfFileAccessEnum.Write)
            {
                if (fileLock == SpcfFileLockEnum.Shared)
                    throw new SpcfFileLockException("Cannot request shared locking when opening a file for writing.");

                // Create truncates an existing file to zero length, so Write mode always starts
                // from an empty file.
                snMode = FileMode.Create;
                snAccess = FileAccess.Write;
                mCanWrite = true;
            }
            else if (fileAccess == SpcfFileAccessEnum.RandomAccess)
            {
                if (fileLock == SpcfFileLockEnum.Shared)
                    throw new SpcfFileLockException("Cannot request shared locking when opening a file for writing.");

                // OpenOrCreate keeps existing content and starts at position 0, so random access
                // can read old bytes and overwrite them.
                snMode = FileMode.OpenOrCreate;
                snAccess = FileAccess.ReadWrite;
                mCanRead = true;
                mCanWrite = true;
            }
            else //fileAccess == SpcfFileAccessEnum.Read
            {
                // Reading cannot take an Exclusive lock; only Shared or Unlocked reach
                // FileMode.Open, which fails if the file does not exist.
                if (fileLock == SpcfFileLockEnum.Exclusive)
                    throw new SpcfFileLockException("Cannot request exclusive locking when opening a file for reading.");

                snMode = FileMode.Open;
                snAccess = FileAccess.Read;
                mCanRead = true;
            }

            // Stays false on every failing path, so the finally block resets the flags and drops
            // any half-opened handle.
            bool success = false; //used to close the file in case of an exception

            try
            {
                mFileStream = new FileStream(file.Path,
                    snMode, snAccess, snShare);
                success = true;
            }
            catch (ArgumentNullException anex)
            {
                throw new SpcfIOException(anex);
            }
            catch (NotSupportedException nsex)
            {
                throw new SpcfIOException(nsex);
            }
            catch (FileNotFoundException fnfex)
            {
                throw new SpcfFileNotFoundException(fnfex);
            }
            catch (System.Security.SecurityException segex)
            {
                throw new SpcfSecurityException(segex);
            }
            catch (DirectoryNotFoundException dnfex)
            {
                throw new SpcfIOException(dnfex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new SpcfSecurityException(uaex);
            }
            catch (PathTooLongException pplex)
            {
                throw new SpcfIOException(pplex);
            }
            catch (ArgumentOutOfRangeException aoorex)
            {
                throw new SpcfIOException(aoorex);
            }
            catch (ArgumentException aex)
            {
                throw new SpcfIOException(aex);
            }
            catch (IOException ioex)
            {
                Exception resEx;
                // The lock case applies only when no stream was created, that is, when the open
                // itself was refused.
                if (mFileStream == null && IsSharingViolation(ioex))
                {
                    resEx = new SpcfFileLockException(ioex);                    
                }
                else
                {
                    resEx = new SpcfIOException(ioex);
                }
                throw resEx;
            }
            catch (ObjectDisposedException odex)
            {
                throw new SpcfIOException(odex);
            }
            finally
            {
                // Close also clears CanRead, CanSeek and CanWrite, so a failed constructor never
                // leaves flags claiming an open stream.
                if (!success)
                    Close();
            }
        }
        #endregion

        /// <summary>
        /// A sharing violation has no exception type of its own, so it is told apart by its
        /// HResult, which carries the sharing-violation code on Windows and on Mono.
        /// </summary>
        internal static bool IsSharingViolation(IOException e)
        {
            return e.HResult == unchecked((int)0x80070020);
        }

        #region SpcfStream Bindings
        ///<summary>
        /// Indicates if the stream is ready for reading
        ///</summary>
        ///<returns>True if the stream is readable</returns>
        ///
        public override bool CanRead()
        {
            return mCanRead;
        }
 
        ///<summary>
        /// Indicates if the stream is ready for seeking
        ///</summary>
        ///<returns>True if the stream is seekable</returns>
        ///
        public override bool CanSeek()
        {
            return mCanSeek;
        }
       
        ///<summary>
        /// Indicates if the stream is ready for writing
        ///</summary>
        ///<returns>True if the stream is writable</returns>
        ///
        public override bool CanWrite()
        {
            return mCanWrite;
        }
 
        ///<summary>
        /// Closes the stream
        ///</summary>
        ///
        public override void Close()
        {
            // Safe to call more than once: the second call finds a null stream and only clears the
            // flags again.
            if (mFileStream != null)
            {
                mFileStream.Close();
                mFileStream.Dispose();
                mFileStream = null;
            }
            mCanRead = false;
            mCanSeek = false;
            mCanWrite = false;
        }
        
        ///<summary>
        /// Flushes the stream
        ///</summary>
        ///<exception cref="IOException">Raised when an I/O error occurs</exception>
        ///
        public override void Flush()
        {
            // A null stream means the stream was closed or never opened; every operation below
            // reports that as an I/O error.
            if (mFileStream == null)
                throw new SpcfIOException();
            mFileStream.Flush();
        }
 
        ///<summary>
        /// Length of the file in bytes
        ///</summary>
        ///<exception cref="IOException">Raised when an I/O error occurs</exception>
        ///
        public override long Length
        {
            get
            {
                if (mFileStream == null)
                    throw new SpcfIOException();
                try
                {
                    return mFileStream.Length;
                }
                catch (NotSupportedException nsex)
                {
                    throw new SpcfIOException(nsex);
                }
                catch (IOException ioex)
                {
                    throw new SpcfIOException(ioex);
                }
            }
        }
        
        ///<summary>
        /// Peeks and returns the next byte without placing the reading pointer forward.
        ///</summary>
        ///<returns>The next byte</returns>
        ///<exception cref="IOException">Raised when an I/O error occurs</exception>
        ///<exception cref="EOFException">Raised when EOF is encountered</exception>
        ///<exception cref="InvalidOperationException">Raised when the stream cannot be read</exception>
        ///
        public override byte PeekByte()
        {
            if (mFileStream == null)
                throw new SpcfIOException();
            if (!mCanRead)
                throw new SpcfInvalidOperationException("Peeking is not supported.");

            try
            {
                // The position is saved before the read and restored after it, so peeking leaves
                // the read pointer where it was.
                long curPos = mFileStream.Position;
                int ret = mFileStream.ReadByte();
                // At end of file the position has not moved, so nothing needs restoring before the
                // exception is thrown.
                if (ret == -1)
                    throw new SpcfEofException();
                mFileStream.Position = curPos;
                return (byte)ret;
            }
            catch (NotSupportedException nsex)
            {
                throw new SpcfInvalidOperationException(nsex);
            }
            catch (ArgumentOutOfRangeException aoorex)
            {
                throw new SpcfIOException(aoorex);
            }
            catch (EndOfStreamException eosex)
            {
                throw new SpcfEofException(eosex);
            }
            catch (ObjectDisposedException odex)
            {
                throw new SpcfIOException(odex);
            }
            catch (IOException ioex)
            {
                throw new SpcfIOException(ioex);
            }
        }

        ///<summary>
        /// Current stream position in bytes
        ///
        /// On write mode the automatically known position will be returned
        ///</summary>
        ///<exception cref="IOException">Raised when an I/O error occurs</exception>
        ///<exception cref="IOException">Raised when a premature EOF occurs</exception>
        ///
        public override long Position
        {            
            get
            {
                if (mFileStream == null)
                    throw new SpcfIOException();

                try
                {
                    return mFileStream.Position;
                }
                catch (NotSupportedException nsex)
                {
                    throw new SpcfIOException(nsex);
                }
                catch (ArgumentOutOfRangeException aoorex)
                {
                    throw new SpcfIOException(aoorex);
                }
                catch (EndOfStreamException eosex)
                {
                    throw new SpcfEofException(eosex);
                }
                catch (IOException ioex)
                {
                    throw new SpcfIOException(ioex);
                }
            }
        }

        ///<summary>
        /// Reads bytes from the current position to the specified array.
        ///</summary>
        ///<param name="buffer">The buffer of bytes to read into</param>
        ///<param name="offset">The offset in the buffer to begin reading at</param>
        ///<param name="count">The number of bytes to read</param>
        ///<returns>The number of bytes read or -1 if at EOF</returns>
        ///<exception cref="ArgumentNullException">Raised when bytes is null</exception>
        ///<exception cref="IndexOutOfBoundsException">Raised when index, count, or index + count are not valid</exception>
        ///<exception cref="IOException">Raised when an I/O error occurs</exception>
        ///<exception cref="InvalidOperationException">Raised when the stream cannot be read</exception>
        ///
        public override int Read(byte[] buffer,
            int offset, int count)
        {
            if (mFileStream == null)
                throw new SpcfIOException();
            if (!mCanRead)
                throw new SpcfInvalidOperationException("Reading is not supported.");

            SpcfParamValidator.CheckArrayParams(buffer, offset, count);

            // A zero count returns 0 before reading, so 0 never signals end of file here; -1 does.
            if (count == 0)
                return 0;

            try
            {
                int ret = mFileStream.Read(buffer, offset, count);
                // FileStream.Read returns 0 only at end of file once count is positive; this class
                // reports that as -1.
                if (ret == 0)
                    return -1; //MS returns 0 at EOF, should return -1
                return ret;
            }
            catch (ArgumentNullException anex)
            {
                throw new SpcfArgumentNullException(anex);
            }
            catch (ArgumentOutOfRangeException roorex)
            {
                throw new SpcfIndexOutOfBoundsException(roorex);
            }
            catch (NotSupportedException nsex)
            {
                throw new SpcfIOException(nsex);
            }
            catch (IOException ioex)
            {
                throw new SpcfIOException(ioex);
            }
            catch (ArgumentException aex)
            {
                throw new SpcfIndexOutOfBoundsException(aex);
            }
            catch (ObjectDisposedException odex)
            {
                throw new SpcfIOException(odex);
            }
        }
        
         ///<summary>
        /// Reads and returns the next byte in the stream
        ///</summary>
        ///<returns>The next byte</returns>
        ///<exception cref="IOException">Raised when an I/O error occurs</exception>
        ///<exception cref="EOFException">Raised when EOF is encountered</exception>
        ///<exception cref="InvalidOperationException">Raised when the stream cannot be read</exception>
        ///
        public override byte ReadByte()
        {
            if (mFileStream == null)
                throw new SpcfIOException();
            if (!mCanRead)
                throw new SpcfInvalidOperationException("Reading is not supported.");

            try
            {
                int ret = mFileStream.ReadByte();
                if (ret == -1)
                    throw new SpcfEofException(); // if EOF is reached stream position does not change
                return (byte)ret;
            }
            catch (NotSupportedException nsex)
            {
                throw new SpcfInvalidOperationException(nsex);
            }
            catch (ObjectDisposedException odex)
            {
                throw new SpcfIOException(odex);
            }
            catch (IOException ioex)
            {
                throw new SpcfIOException(ioex);
            }
        }

        ///<summary>
        /// Moves the reader to the specified position.
        ///</summary>
        ///<param name="position">The position to move the reader</param>
        ///<param name="origin">The origin of the position</param>
        ///<exception cref="ArgumentException">Raised when the origin is invalid</exception>
        ///<exception cref="IOException">Raised when an I/O error occurs</exception>
        ///<exception cref="InvalidOperationException">Raised when the stream cannot be sought</exception>
        ///<returns>The new position after the operation</returns>
        ///
        public override long Seek(long position, SpcfSeekOriginEnum origin)
        {
            if (mFileStream == null)
                throw new SpcfIOException();
            if (!mCanSeek)
                throw new SpcfInvalidOperationException("Seeking is not supported.");

            try
            {
                // Every origin is turned into an absolute offset from the start, so the checks
                // below work on one value. Example: Length 100 with FromEnd and position -10 gives
                // 90.
                long newPos = 0;

                if (origin == SpcfSeekOriginEnum.FromBeginning)
                {
                    newPos = position;
                }
                else if (origin == SpcfSeekOriginEnum.FromCurrentPosition)
                {
                    newPos = mFileStream.Position + position;
                }
                else if (origin == SpcfSeekOriginEnum.FromEnd)
                {
                    newPos = mFileStream.Length + position;
                }

                // An offset that resolves before the start of the file is rejected before any seek
                // happens.
                SpcfParamValidator.CheckIsNonNegative(newPos, "New seek position");

                // In append mode only forward moves are allowed; seeking to the current position
                // or past it is accepted.
                if (newPos < Position && mFileAccess == SpcfFileAccessEnum.Append)
                {
                    throw new SpcfIOException("Backwards seek not available in append mode.");
                }

                return mFileStream.Seek(newPos, SeekOrigin.Begin);
            }
            catch (NotSupportedException nsex)
            {
                throw new SpcfIOException(nsex);
            }
            catch (ArgumentException aex)
            {
                throw new SpcfIOException(aex);
            }
            catch (ObjectDisposedException odex)
            {
                throw new SpcfEofException(odex);
            }
            catch (IOException ioex)
            {
                throw new SpcfIOException(ioex);
            }
        }

        ///<summary>
        /// Writes the specified byte in the stream
        ///</summary>
        ///<param name="b">The byte to write</param>
        ///<exception cref="IOException">Raised when an I/O error occurs</exception>
        ///<exception cref="InvalidOperationException">Raised when the stream cannot be written</exception>
        ///
        public override void Write(byte b)
        {
            if (mFileStream == null)
                throw new SpcfIOException();
            if (!mCanWrite)
                throw new SpcfInvalidOperationException("Writing is not supported.");

            try
            {
                mFileStream.WriteByte(b);
            }
            catch (ObjectDisposedException odex)
            {
                throw new SpcfIOException(odex);
            }
            catch (NotSupportedException nsex)
            {
                throw new SpcfInvalidOperationException(nsex);
            }
        }

        ///<summary>
        /// Writes the specified array to the stream
        ///</summary>
        ///<param name="buffer">The bytes to write</param>
        ///<param name="offset">The offset in the buffer to begin writing</param>
        ///<param name="count">The number of bytes to write</param>
        ///<exception cref="ArgumentNullException">Raised when bytes is null</exception>
        ///<exception cref="IndexOutOfBoundsException">Raised when index, count, or index + count are not valid</exception>
        ///<exception cref="IOException">Raised when an I/O error occurs</exception>
        ///<exception cref="InvalidOperationException">Raised when the stream cannot be written</exception>
        ///
        public override void Write(byte[] buffer,
            int offset, int count)
        {
            if (mFileStream == null)
                throw new SpcfIOException();
            if (!mCanWrite)
                throw new SpcfInvalidOperationException("Writing is not supported.");

            // The buffer, offset and count are checked first, so the catch blocks below only map
            // errors raised by FileStream itself.
            SpcfParamValidator.CheckArrayParams(buffer, offset, count);

            try
            {
                mFileStream.Write(buffer, offset, count);
            }
            catch (ArgumentNullException anex)
            {
                throw new SpcfArgumentNullException(anex);
            }
            catch (ArgumentOutOfRangeException aoorex)
            {
                throw new SpcfIndexOutOfBoundsException(aoorex);
            }
            catch (ArgumentException aex)
            {
                throw new SpcfIndexOutOfBoundsException(aex);
            }
            catch (IOException ioex)
            {
                throw new SpcfIOException(ioex);
            }
            catch (ObjectDisposedException odex)
            {
                throw new SpcfIOException(odex);
            }
            catch (NotSupportedException nsex)
            {
                throw new SpcfInvalidOperationException(nsex);
            }
        }
        #endregion

        #region IDisposable Bindings
        ///<summary>
        /// Disposes of the IDisposable, closes the stream if open
        ///</summary>
        void IDisposable.Dispose()
        {
            // Dispose swallows every error from Close, so disposing never throws, even on a closed
            // stream.
            try
            {
                Close();
            }
            catch { }
        }
        #endregion
    }
}
