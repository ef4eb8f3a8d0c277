using System;
using System.IO;
using System.Security;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Text;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
    ///<summary>
    /// FileReader, converting bytes to characters based on the encoding.
    ///</summary>
    ///
    public class SpcfReaderImpl : SpcfReader, IDisposable
    {
        #region Protected Members
        ///<summary>
        /// The .NET STREAM, which does all the actual work
        ///</summary>
        ///
        protected System.IO.StreamReader mStreamReader = null;
        ///<summary>
        /// The encoding that this reader uses
        ///</summary>
        ///
        protected SpcfEncoding mEncoding = null;
        #endregion

        #region Public Constructors
        ///<summary>
        /// Constructs a FileReader on this file
        ///</summary>
        ///<param name="file">The BinaryFile to open for reading</param>
        ///<param name="encoding">The encoding to use for byte-to-char conversion</param>
        ///<param name="fileLock">The file locking mode</param>
        ///<exception cref="ArgumentNullException">Raised when the file is null</exception>
        ///<exception cref="UnsupportedOperationException">Raised when the specified encoding is not supported</exception>
        ///<exception cref="FileNotFoundException">Raised when the specified file does not exist</exception>
        ///<exception cref="FileLockException">Raised when the file cannot be locked according to the specified mode</exception>
        ///<exception cref="IOException">Raised when an I/O error occurs</exception>
        ///<exception cref="SecurityException">Raised when the caller does not have the necessary permissions to perform the required action</exception>
        ///
        public SpcfReaderImpl(SpcfFileImpl file, SpcfEncoding encoding, SpcfFileLockEnum fileLock)
        {
            SpcfParamValidator.CheckIsNotNull(file, "File");
            SpcfParamValidator.CheckIsNotNull(encoding, "Encoding");

            // As with the stream class, a directory or empty path is reported as a missing file.
            if (string.IsNullOrEmpty(file.Path) || SpcfFileSystemEntry.IsDirectory(file.Path))
                throw new SpcfFileNotFoundException("File path cannot be null or blank.");

            FileShare snShare;
            // Reading allows only Shared, which lets others read but not write, or Unlocked, which
            // lets others do both.
            if (fileLock == SpcfFileLockEnum.Shared)
            {
                snShare = FileShare.Read;
            }
            else if (fileLock == SpcfFileLockEnum.Exclusive)
            {
                // This is thrown before the file is opened, so no handle needs closing.
                throw new SpcfFileLockException("Cannot request exclusive locking when opening a file for reading.");
            }
            else //fileLock == SpcfFileLockEnum.Unlocked
            {
                snShare = FileShare.ReadWrite;
            }

            mEncoding = encoding;

            bool success = false; //used to close the file in case of an exception

            try
            {
                // FileMode.Open never creates the file; a missing file or folder surfaces below as
                // a not-found error.
                FileStream inStream = new FileStream(file.Path, FileMode.Open,
                      FileAccess.Read, snShare);
 
                // The reader takes ownership of the file stream, so closing the reader also closes
                // the file.
                mStreamReader = new System.IO.StreamReader(inStream,
                    SpcfEncodingUtility.GetEncoding(encoding.Encoding));

                success = true;
            }
            catch (System.IO.DirectoryNotFoundException dnfex)
            {
                throw new SpcfFileNotFoundException(dnfex);
            }
            catch (FileNotFoundException fnfex)
            {
                throw new SpcfFileNotFoundException(fnfex);
            }
            catch (NotSupportedException nsex)
            {
                throw new SpcfIOException(nsex);
            }
            catch (ArgumentNullException anex)
            {
                throw new SpcfArgumentNullException(anex);
            }
            catch (UnauthorizedAccessException uaex)
            {
                throw new SpcfSecurityException(uaex);
            }
            catch (SecurityException segex)
            {
                throw new SpcfSecurityException(segex);
            }
            catch (ArgumentOutOfRangeException aoorex)
            {
                throw new SpcfIOException(aoorex);
            }
            catch (ArgumentException aex)
            {
                throw new SpcfIOException(aex);
            }
            catch (PathTooLongException pplex)
            {
                throw new SpcfIOException(pplex);
            }
            catch (IOException ioex)
            {
                Exception resEx;
                // Sharing violations are found by their HResult, as in the stream class,
                // because they have no type of their own.
                if (mStreamReader == null && SpcfFileStream.IsSharingViolation(ioex))
                {
                    resEx = new SpcfFileLockException(ioex);
                }
                else
                {
                    resEx = new SpcfIOException(ioex);
                }
                throw resEx;
            }
            finally
            {
                // If the reader was never built, Close finds it null and does nothing.
                if (!success)
                    Close();
            }
        }

        ///<summary>
        /// Constructs a FileReader on this stream
        ///</summary>
        ///<param name="binaryStream">The BinaryStream to open for reading</param>
        ///<param name="encoding">The encoding to use for byte-to-char conversion</param>
        ///<exception cref="ArgumentNullException">Raised when the stream is null</exception>
        ///<exception cref="UnsupportedOperationException">Raised when the specified encoding is not supported</exception>
        ///<exception cref="IllegalArgumentException">Raised when the stream is null or is not readable</exception>
        ///<exception cref="FileNotFoundException">Raised when the specified file does not exist</exception>
        ///<exception cref="FileLockException">Raised when the file cannot be locked according to the specified mode</exception>
        ///<exception cref="IOException">Raised when an I/O error occurs</exception>
        ///<exception cref="SecurityException">Raised when the caller does not have the necessary permissions to perform the required action</exception>
        ///
        public SpcfReaderImpl(SpcfStream binaryStream, SpcfEncoding encoding)
        {
            SpcfParamValidator.CheckIsNotNull(binaryStream, "Binary Stream");
            SpcfParamValidator.CheckIsNotNull(encoding, "Encoding");
            mEncoding = encoding;

            // Only readable streams are accepted; a write-only stream is refused before any reader
            // is built.
            if (!binaryStream.CanRead())
                throw new SpcfIllegalArgumentException("Binary stream must be readable.");

           // The wrapper adapts the library stream to a .NET Stream so StreamReader can consume
           // it.
           SpcfNativeStream str = new SpcfNativeStream(binaryStream);
            try
            {
                mStreamReader = new System.IO.StreamReader(str,SpcfEncodingUtility.GetEncoding(encoding.Encoding));
            }
            catch (ArgumentNullException anex)
            {
                Close();
                throw new SpcfArgumentNullException(anex);
            }
            catch (ArgumentException aex)
            {
                Close();
                throw new SpcfIOException(aex);
            }
            catch (IOException ioex)
            {
                Close();
                throw new SpcfIOException(ioex);
            }
        }
        #endregion

        #region SpcfReader Bindings
        ///<summary>
        /// Closes the reader
        ///</summary>
        ///
        public override void Close()
        {
            // Safe to call more than once; afterwards every read throws an I/O error.
            if (mStreamReader != null)
            {
                mStreamReader.Close();
                mStreamReader.Dispose();
                mStreamReader = null;
            }
        }

        ///<summary>
        /// Reads the content and copies it to the specified buffer
        ///</summary>
        ///<param name="buffer">The buffer of chars to read into</param>
        ///<param name="offset">The offset in the buffer to begin reading at</param>
        ///<param name="count">The number of chars to read</param>
        ///<returns>The number of chars read or -1 if at EOF</returns>
        ///<exception cref="ArgumentNullException">Raised when buffer is null</exception>
        ///<exception cref="IndexOutOfBoundsException">Raised when index, count, or index + count are not valid</exception>
        ///<exception cref="IOException">Raised when an I/O error occurs</exception>
        ///
        public override int Read(char[] buffer, 
            int offset, int count)
        {
            if (mStreamReader == null)
                throw new SpcfIOException();

            SpcfParamValidator.CheckArrayParams(buffer, offset, count);

            // A zero count returns 0 without touching the reader, so 0 never means end of file; -1
            // does.
            if (count == 0)
                return 0;

            try
            {
                // EndOfStream is checked first so that end of file gives -1 instead of the 0 that
                // StreamReader.Read returns.
                if (   mStreamReader.EndOfStream)
                        return -1;
                else
                    return mStreamReader.Read(buffer, offset, count);
            }
            catch (ArgumentNullException anex)
            {
                throw new SpcfArgumentNullException(anex);
            }
            catch (ArgumentOutOfRangeException roorex)
            {
                throw new SpcfIndexOutOfBoundsException(roorex);
            }
            catch (ArgumentException aex)
            {
                throw new SpcfIndexOutOfBoundsException(aex);
            }
            catch (IOException ioex)
            {
                throw new SpcfIOException(ioex);
            }
        }       
        
        ///<summary>
        ///Reads the next valid char. Blocks until a character is available or EOF
        ///</summary>
        ///<returns>The next char in the stream</returns>
        ///<exception cref="IOException">Raised when an I/O error occurs</exception>
        ///<exception cref="EOFException">Raised when EOF is encountered</exception>
        ///
        public override char ReadChar()
        {
            if (mStreamReader == null)
                throw new SpcfIOException();
            try
            {
                int t = mStreamReader.Read();

                // StreamReader.Read returns -1 at end of file, which becomes an EOF exception
                // instead of a char.
                if (t < 0) //EOF
                    throw new SpcfEofException();

                return (char)t;
            }
            catch (IOException ioex)
            {
                throw new SpcfIOException(ioex);
            }
        }

        ///<summary>
        /// Return a line of text. A line is considered to be terminated by any
        /// one of a line feed ('\n'), a carriage return ('\r') or a carriage
        /// return followed by a line feed ("\r\n")
        ///</summary>
        ///<returns>A line of text from this Reader or null (line == null) if the end of the stream has been reached</returns>
        ///<exception cref="IOException">Raised when an I/O error occurs or there are insufficient resources for reading text</exception>
        ///
        public override string ReadLine()
        {
            if (mStreamReader == null)
                throw new SpcfIOException();
            try
            {
                // Returns null at end of stream; a final line without a terminator is still
                // returned.
                return mStreamReader.ReadLine();
            }
            catch (OutOfMemoryException oome)
            {
                throw new SpcfIOException(oome);
            }
            catch (IOException ioex)
            {
                throw new SpcfIOException(ioex);
            }            
        }

        ///<summary>
        /// Gets the text encoding of this reader
        ///</summary>
        public override SpcfEncoding TextEncoding
        {
            get
            {
                return mEncoding;
            }
        }
        #endregion

        #region IDisposable Bindings
        ///<summary>
        /// Disposes of the IDisposable, closes the stream if open
        ///</summary>
        void IDisposable.Dispose()
        {
            // Dispose swallows errors from Close so disposing never throws.
            try
            {
                Close();
            }
            catch { }
        }
        #endregion

    }    
}
