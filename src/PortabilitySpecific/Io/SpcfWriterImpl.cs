/*
 * Writes text to a file or to a library binary stream through a .NET StreamWriter, using the .NET
 * encoding that matches the given SpcfEncoding. Every write and flush first checks that the writer
 * is still open, then maps .NET exceptions to library ones such as SpcfIOException and
 * SpcfIndexOutOfBoundsException. Close releases the StreamWriter and sets it to null, after which
 * every write and flush throws SpcfIOException. IDisposable.Dispose calls Close and discards any
 * exception it raises.
 */
using System;
using System.IO;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
    public class SpcfWriterImpl : Intuit.Jalrato.Foundations.Portability.Io.SpcfWriter, System.IDisposable
    {
        /// <summary>
        /// Null until construction succeeds and again after Close; every method tests it to detect
        /// a closed writer.
        /// </summary>
        protected StreamWriter mStreamWriter = null;
        /// <summary>
        /// The library encoding given at construction, returned unchanged by TextEncoding.
        /// </summary>
        protected Intuit.Jalrato.Foundations.Portability.Text.SpcfEncoding mEncoding = null;

        public SpcfWriterImpl(SpcfFileImpl file, Intuit.Jalrato.Foundations.Portability.Text.SpcfEncoding encoding, Intuit.Jalrato.Foundations.Portability.Io.SpcfFileLockEnum fileLock, bool append)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(file, "File");
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(encoding, "Encoding");
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(fileLock, "File Lock");

            // A blank path, or one that names an existing directory, is rejected before any lock
            // or file is touched.
            if (string.IsNullOrEmpty(file.Path) || (Intuit.Jalrato.Foundations.Portability.Io.SpcfFileSystemEntry.IsDirectory(file.Path)))
                throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfFileNotFoundException("File path cannot be null or blank.");

            FileShare nativeFileLock;
            // Exclusive maps to FileShare.None, so no other handle may open the file. Shared is
            // refused for writing. Any other lock value lets other handles read and write the file
            // at the same time.
            if (fileLock == Intuit.Jalrato.Foundations.Portability.Io.SpcfFileLockEnum.Exclusive)
            {
                nativeFileLock = FileShare.None;
            }
            else if (fileLock == Intuit.Jalrato.Foundations.Portability.Io.SpcfFileLockEnum.Shared)
            {
                throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfFileLockException("Cannot request shared locking when opening a file for writing.");
            }
            else
            {
                nativeFileLock = FileShare.ReadWrite;
            }

            this.mEncoding = encoding;

			// create the stream writer
			FileMode fileMode = FileMode.Create;
			// Without append, FileMode.Create makes a new file or empties an existing one; with
			// append, writing starts at the current end of the file.
			if (append)
				fileMode = FileMode.Append;

			// Set only after both the FileStream and the StreamWriter exist, so any exception
			// leaves it false and the finally block calls Close.
			bool created = false;
			// The catches below list derived exceptions before their bases, as C# requires.
			// DirectoryNotFoundException, FileNotFoundException and PathTooLongException come
			// before IOException, and ArgumentNullException and ArgumentOutOfRangeException come
			// before ArgumentException.
			try
			{
				if (file.Path == null || file.Path == "" || (!Intuit.Jalrato.Foundations.Portability.Io.SpcfFileSystemEntry.IsFile(file.Path) && Intuit.Jalrato.Foundations.Portability.Io.SpcfFileSystemEntry.IsDirectory(file.Path)))
					throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfFileNotFoundException("File path cannot be null, blank, or point to a directory without a file name.");

				// Opens for writing only; the share mode chosen above decides what other handles
				// may do while this one is open.
				FileStream fs = new FileStream(file.Path, fileMode, FileAccess.Write, nativeFileLock);
                this.mStreamWriter = new StreamWriter(fs, Intuit.Jalrato.Foundations.PortabilitySpecific.Text.SpcfEncodingUtility.GetEncoding( encoding.Encoding));
				created = true;
			}
			catch(DirectoryNotFoundException not_found_ex) { throw new SpcfFileNotFoundException(not_found_ex); }
			catch(FileNotFoundException not_found_ex) { throw new SpcfFileNotFoundException(not_found_ex); }
			catch(NotSupportedException not_supported_ex) { throw new SpcfIOException(not_supported_ex); }
			catch(ArgumentNullException arg_null_ex) { throw new SpcfArgumentNullException(arg_null_ex); }
			catch(UnauthorizedAccessException un_authorized_ex) { throw new SpcfSecurityException(un_authorized_ex); }
			catch(System.Security.SecurityException sec_ex) { throw new SpcfSecurityException(sec_ex); }
			catch(ArgumentOutOfRangeException arg_out_of_range_ex) { throw new SpcfIOException(arg_out_of_range_ex); }
			catch(ArgumentException arg_ex) { throw new SpcfIOException(arg_ex); }
			catch(PathTooLongException path_too_long_ex) { throw new SpcfIOException(path_too_long_ex); }
			catch(IOException io_ex) 
			{ 
                Exception ex;
				// check for locking exceptions and wrap them with the right exception
				// A sharing violation arrives as a plain IOException, so it is recognised by its
				// HResult. Any other code falls through to SpcfIOException.
				if (this.mStreamWriter == null && SpcfFileStream.IsSharingViolation(io_ex))
				{
					ex = new Intuit.Jalrato.Foundations.Portability.Io.SpcfFileLockException(io_ex);
				}
				else
				{
					ex = new SpcfIOException(io_ex);
				}
				throw ex;
			}
			finally { if (!created) Close(); }
		}

		/// <summary>
		/// Writes encoded text into a caller's library stream through an SpcfNativeStream adapter.
		/// Closing this writer also closes that stream, because the StreamWriter disposes the
		/// adapter and the adapter closes the stream it wraps.
		/// </summary>
		public SpcfWriterImpl(SpcfStream binaryStream, Intuit.Jalrato.Foundations.Portability.Text.SpcfEncoding encoding)
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(binaryStream, "Binary Stream");
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(encoding, "Encoding");

			this.mEncoding = encoding;

			// Checked before wrapping, so a read-only stream fails here rather than on the first
			// write.
			if (!binaryStream.CanWrite()) throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException("Binary stream must be writable.");

			// setup native Stream wrapper and StreamWriter
			try
			{
				// If the StreamWriter cannot be built, mStreamWriter is still null, so the Close
				// in each catch below does nothing.
				SpcfNativeStream nativeStream = new SpcfNativeStream(binaryStream);
				this.mStreamWriter = new StreamWriter(nativeStream, Intuit.Jalrato.Foundations.PortabilitySpecific.Text.SpcfEncodingUtility.GetEncoding(encoding.Encoding));
			}
			catch (ArgumentNullException arg_null_ex) { Close(); throw new SpcfIOException(arg_null_ex); }
			catch (ArgumentException arg_ex) { Close(); throw new SpcfIOException(arg_ex); }
		}


        /// <summary>
        /// A second call finds mStreamWriter null and does nothing. Setting it to null also makes
        /// later writes and flushes throw SpcfIOException.
        /// </summary>
        public override void Close()
        {
            if (this.mStreamWriter != null)
            {
                this.mStreamWriter.Close();
                this.mStreamWriter.Dispose();
                this.mStreamWriter = null;
            }
        }

        public override void Flush()
        {
			// A closed writer throws SpcfIOException with no inner exception; the write methods
			// below do the same.
			if (this.mStreamWriter == null) throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfIOException();
			try { this.mStreamWriter.Flush(); }
			catch (ObjectDisposedException obj_disp_ex) { throw new SpcfIOException(obj_disp_ex); }
			catch (IOException io_ex) { throw new SpcfIOException(io_ex); }
        }

        public override Intuit.Jalrato.Foundations.Portability.Text.SpcfEncoding TextEncoding
        {
            get 
            {
                return (this.mEncoding);
            }
        }

        public override void Write(char c)
        {
            if (this.mStreamWriter == null) throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfIOException();
			try { this.mStreamWriter.Write(c); }
			catch (ObjectDisposedException obj_disp_ex) { throw new SpcfIOException(obj_disp_ex); }
			catch (NotSupportedException not_sup_ex) { throw new SpcfIOException(not_sup_ex); }
			catch (IOException io_ex) { throw new SpcfIOException(io_ex); }
        }

        public override void Write(char[] buffer, int offset, int count)
        {
            if (this.mStreamWriter == null) throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfIOException();
			// The library validator checks the buffer and range first. Argument errors still
			// raised by the StreamWriter are mapped to SpcfArgumentNullException or
			// SpcfIndexOutOfBoundsException.
			SpcfParamValidator.CheckArrayParams(buffer, offset, count);
			try { this.mStreamWriter.Write(buffer, offset, count); }
			catch (ArgumentNullException arg_null_ex) { throw new SpcfArgumentNullException(arg_null_ex); }
			catch (ArgumentOutOfRangeException arg_out_of_range_ex) { throw new SpcfIndexOutOfBoundsException(arg_out_of_range_ex); }
			catch (ArgumentException arg_ex) { throw new SpcfIndexOutOfBoundsException(arg_ex); }
			catch (ObjectDisposedException obj_disp_ex) { throw new SpcfIOException(obj_disp_ex); }
			catch (NotSupportedException not_sup_ex) { throw new SpcfIOException(not_sup_ex); }
			catch (IOException io_ex) { throw new SpcfIOException(io_ex); }
        }

        public override void Write(string s)
        {
            if (this.mStreamWriter == null) throw new Intuit.Jalrato.Foundations.Portability.Io.SpcfIOException();
			// A null string is rejected here rather than written as nothing.
			SpcfParamValidator.CheckIsNotNull(s, "s");
			try { this.mStreamWriter.Write(s); }
			catch (ObjectDisposedException obj_disp_ex) { throw new SpcfIOException(obj_disp_ex); }
			catch (NotSupportedException not_sup_ex) { throw new SpcfIOException(not_sup_ex); }
			catch (IOException io_ex) { throw new SpcfIOException(io_ex); }
        }
        
        /// <summary>
        /// Implemented explicitly so that using blocks can close the writer. Any exception from
        /// Close is discarded, so leaving a using block never throws.
        /// </summary>
        void IDisposable.Dispose()
        {
            try
            {
                this.Close();
            }
            catch { }
        }
	}
}
