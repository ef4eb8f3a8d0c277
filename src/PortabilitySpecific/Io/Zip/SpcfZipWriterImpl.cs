/*
 * Adapts a SharpZipLib ZipOutputStream to the library's zip writer contract, sending all output
 * through a SpcfNativeStream wrapped around the caller's SpcfStream. Callers put an entry, write
 * its bytes and close it, repeating for each entry, and then finish or close. The entry, write and
 * finish calls first check the closed flag, which only a successful Close sets. SharpZipLib and
 * I/O failures come back as the library's own exception types, and the default method chosen
 * through DefaultCompressionMethod is applied to each entry as PutNextEntry receives it.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Io.Zip;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip
{
    /// <summary>
    /// Writes a zip archive to a library stream, through ZipOutputStream over a SpcfNativeStream.
    /// Closing the writer finishes the archive and closes the target stream. Write-only: Length and
    /// Position read 0, Read, ReadByte, PeekByte and Seek throw.
    /// </summary>
    public class SpcfZipWriterImpl : SpcfZipWriter
    {
        /// <summary>
        /// The SharpZipLib stream holding all archive state; it is created once in the constructor
        /// and never replaced.
        /// </summary>
        private ZipOutputStream mPlatformSpecific;
        /// <summary>
        /// Set only after ZipOutputStream.Close returns, so a close that throws leaves the writer
        /// counted as open.
        /// </summary>
        private bool mClosed = false;

        /// <summary>
        /// Unknown until DefaultCompressionMethod is set; entries then keep their own method.
        /// </summary>
        private SpcfCompressionMethod mDefaultMethod = SpcfCompressionMethod.Unknown;

        public SpcfZipWriterImpl(SpcfStream zipOut)
        {
            // A null target is rejected before any wrapper is built.
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(zipOut, "zipOut");

            // SpcfNativeStream presents the library stream as a System.IO.Stream, which is the
            // form ZipOutputStream writes to.
            this.mPlatformSpecific = new ZipOutputStream(new SpcfNativeStream(zipOut));
        }

        public override string Comment
        {
            set
            {
                try
                {
                    // A comment SharpZipLib refuses with ArgumentOutOfRangeException is reported
                    // as the library's illegal argument exception.
                    this.mPlatformSpecific.SetComment(value);
                }
                catch (ArgumentOutOfRangeException ex) { throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException(ex); }
            }
        }

        public override SpcfCompressionMethod DefaultCompressionMethod
        {
            set
            {
                // Only Stored and Deflated are accepted; Unknown or any other value throws and
                // leaves the earlier default unchanged.
                if (value != SpcfCompressionMethod.Stored && value != SpcfCompressionMethod.Deflated)
                {
                    throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException("invalid compression method");
                }
                this.mDefaultMethod = value;
            }
        }

        public override int DefaultCompressionLevel
        {
            set
            {
                try
                {
                    // A level that SharpZipLib rejects is rethrown as an illegal argument, and the
                    // previous level stays in force.
                    this.mPlatformSpecific.SetLevel(value);
                }
                catch (ArgumentOutOfRangeException ex) { throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException(ex); }
            }
        }

        /// <summary>
        /// A new ZipEntry is Deflated unless set otherwise, so a Stored default applies to the
        /// entries still carrying that initial Deflated method.
        /// </summary>
        public override void PutNextEntry(SpcfZipEntry zipEntry)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(zipEntry, "zipEntry");
            this.EnsureOpen();

            // The cast requires the entry to be this layer's SpcfZipEntryImpl; any other
            // SpcfZipEntry type fails with InvalidCastException before anything is written.
            ZipEntry entry = ((SpcfZipEntryImpl)zipEntry).ToSpecific();
            // With the default set to Stored, an entry still at Deflated becomes Stored. With the
            // default at Deflated or Unknown, the entry keeps its own method.
            if (this.mDefaultMethod == SpcfCompressionMethod.Stored && entry.CompressionMethod == CompressionMethod.Deflated)
            {
                entry.CompressionMethod = CompressionMethod.Stored;
            }

            try
            {
                // Besides I/O and zip errors, SharpZipLib's InvalidOperationException is mapped to
                // the library's illegal state exception.
                this.mPlatformSpecific.PutNextEntry(entry);
            }
            catch (ZipException ze) { throw new SpcfZipException(ze); }
            catch (IOException ioe) { throw new SpcfIOException(ioe); }
            catch (InvalidOperationException ioe) { throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalStateException(ioe); }
        }

        public override void CloseEntry()
        {
            this.EnsureOpen();
            try
            {
                // Lets SharpZipLib complete the current entry's data before the next PutNextEntry.
                this.mPlatformSpecific.CloseEntry();
            }
            catch (ZipException ze) { throw new SpcfZipException(ze); }
            catch (IOException ioe) { throw new SpcfIOException(ioe); }
            catch (InvalidOperationException ioe) { throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalStateException(ioe); }
        }

        public override void Write(byte[] buf, int offset, int length)
        {
            this.EnsureOpen();
            // The closed check runs before argument validation, so a closed writer reports the
            // closed stream even when the arguments are also bad.
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckArrayParams(buf, offset, length);

            try
            {
                this.mPlatformSpecific.Write(buf, offset, length);
            }
            catch (ZipException ze) { throw new SpcfZipException(ze); }
            catch (IOException ioe) { throw new SpcfIOException(ioe); }
            catch (InvalidOperationException ioe) { throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalStateException(ioe); }
        }

        public override void Write(byte b)
        {
            // Goes through the checked array overload, sharing its closed check and its exception
            // mapping.
            this.Write(new byte[] { b }, 0, 1);
        }

        public override void Finish()
        {
            this.EnsureOpen();
            try
            {
                // Completes the archive but, unlike Close, leaves the target stream open.
                this.mPlatformSpecific.Finish();
            }
            catch (ZipException ze) { throw new SpcfZipException(ze); }
            catch (IOException ioe) { throw new SpcfIOException(ioe); }
        }

        public override void Close()
        {
            try
            {
                // ZipOutputStream.Close finishes the archive and also closes the wrapped target
                // stream.
                this.mPlatformSpecific.Close();
                this.mClosed = true;
            }
            catch (ZipException ze) { throw new SpcfZipException(ze); }
            catch (IOException ioe) { throw new SpcfIOException(ioe); }
        }

        private void EnsureOpen()
        {
            if (mClosed)
            {
                // Entry, write and finish calls on a closed writer end here.
                throw new SpcfIOException("Stream closed");
            }
        }

        public override bool CanRead()
        {
            return (false);
        }

        public override bool CanSeek()
        {
            return (false);
        }

        public override bool CanWrite()
        {
            // Writable until a Close succeeds.
            return (!this.mClosed);
        }

        public override void Flush()
        {
            try
            {
                // Pushes buffered compressed output on to the wrapped stream; it does not consult
                // the closed flag.
                this.mPlatformSpecific.Flush();
            }
            catch (IOException ioe) { throw new SpcfIOException(ioe); }
        }

        public override long Length
        {
            get
            {
                return (0L);
            }
        }

        public override long Position
        {
            get
            {
                return (0L);
            }
        }

        public override byte PeekByte()
        {
            throw new Intuit.Jalrato.Foundations.Portability.SpcfInvalidOperationException("The method or operation is not implemented.");
        }

        public override byte ReadByte()
        {
            throw new Intuit.Jalrato.Foundations.Portability.SpcfInvalidOperationException("The method or operation is not implemented.");
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            throw new Intuit.Jalrato.Foundations.Portability.SpcfInvalidOperationException("The method or operation is not implemented.");
        }

        public override long Seek(long position, SpcfSeekOriginEnum origin)
        {
            throw new Intuit.Jalrato.Foundations.Portability.SpcfInvalidOperationException("The method or operation is not implemented.");
        }
    }
}
