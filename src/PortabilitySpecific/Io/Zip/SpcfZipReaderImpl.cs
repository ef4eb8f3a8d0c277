using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Io.Zip;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io.Zip
{
    /// <summary>
    /// Reads a zip archive entry by entry from a library stream, through ZipInputStream over a
    /// SpcfNativeStream. Closing the reader closes the source stream too. Forward-only: Length and
    /// Position read 0, Seek, PeekByte and Write throw.
    /// </summary>
    public class SpcfZipReaderImpl : SpcfZipReader
    {
        private ZipInputStream mPlatformSpecific;
        private bool mClosed = false;

        public SpcfZipReaderImpl(SpcfStream zipIn)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(zipIn, "zipIn");

            // Nothing is read from zipIn yet. The first local header is read by the first
            // NextEntry.
            this.mPlatformSpecific = new ZipInputStream(new SpcfNativeStream(zipIn));
        }

        /// <summary>
        /// Returns null when the archive holds no more entries.
        /// </summary>
        public override SpcfZipEntry NextEntry
        {
            get
            {
                this.EnsureOpen();
                try
                {
                    // GetNextEntry first closes the current entry, so any unread data of that
                    // entry is skipped.
                    ZipEntry ze = this.mPlatformSpecific.GetNextEntry();
                    return (ze == null) ? null : new SpcfZipEntryImpl(ze);
                }
                catch (ZipException ze) { throw new SpcfZipException(ze); }
                catch (IOException ioe) { throw new SpcfIOException(ioe); }
            }
        }

        public override void CloseEntry()
        {
            this.EnsureOpen();
            try
            {
                this.mPlatformSpecific.CloseEntry();
            }
            catch (ZipException ze) { throw new SpcfZipException(ze); }
            catch (IOException ioe) { throw new SpcfIOException(ioe); }
            catch (InvalidOperationException ioe) { throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalStateException(ioe); }
        }

        /// <summary>
        /// 1 while the current entry may still have data, 0 once it is used up.
        /// </summary>
        public override int Available()
        {
            this.EnsureOpen();
            return this.mPlatformSpecific.Available;
        }

        public override int Read(byte[] buf, int offset, int length)
        {
            this.EnsureOpen();
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckArrayParams(buf, offset, length);

            // A zero-length request returns 0 here because a native 0 below is turned into -1,
            // which means end of entry.
            if (length == 0) return 0;

            try
            {
                int readLength = this.mPlatformSpecific.Read(buf, offset, length);
                // End of the entry (0 natively) is -1, as in SpcfZipEntryReader.
                return (readLength <= 0) ? -1 : readLength;
            }
            catch (ZipException ze) { throw new SpcfZipException(ze); }
            catch (IOException ioe) { throw new SpcfIOException(ioe); }
            catch (ArgumentException argEx) { throw new Intuit.Jalrato.Foundations.Portability.SpcfIndexOutOfBoundsException(argEx); }
        }

        /// <summary>
        /// Reads and drops up to n bytes of the current entry and returns how many were dropped.
        /// </summary>
        public override long Skip(long n)
        {
            this.EnsureOpen();
            // The scratch buffer is at most 2048 bytes and is reused for each read. A zero or
            // negative n gives an empty buffer, skips the loop and returns 0. For example, n =
            // 5000 reads 2048, 2048 and then 904 bytes.
            byte[] tmp = new byte[(int)Math.Min(Math.Max(n, 0L), 2048L)];
            long skipped = 0;
            while (skipped < n)
            {
                int read = this.Read(tmp, 0, (int)Math.Min(tmp.Length, n - skipped));
                // End of the entry stops the skip early, so the result can be less than n.
                if (read <= 0) break;
                skipped += read;
            }
            return skipped;
        }

        public override byte ReadByte()
        {
            int readByte = this.Read();
            // The return type is byte, so end of the entry raises SpcfEofException.
            if (readByte == -1) throw new SpcfEofException();
            return (byte)readByte;
        }

        public override void Close()
        {
            try
            {
                // mClosed is set only after the native close succeeds, so a failed Close leaves
                // the reader usable and Close can be tried again.
                this.mPlatformSpecific.Close();
                this.mClosed = true;
            }
            catch (IOException ioe) { throw new SpcfIOException(ioe); }
        }

        private void EnsureOpen()
        {
            if (mClosed)
            {
                throw new SpcfIOException("Stream closed");
            }
        }

        public override bool CanRead()
        {
            return (!this.mClosed);
        }

        public override bool CanSeek()
        {
            return (false);
        }

        public override bool CanWrite()
        {
            return (false);
        }

        public override void Flush()
        {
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

        public override long Seek(long position, SpcfSeekOriginEnum origin)
        {
            throw new Intuit.Jalrato.Foundations.Portability.SpcfInvalidOperationException("The method or operation is not implemented.");
        }

        public override void Write(byte b)
        {
            throw new Intuit.Jalrato.Foundations.Portability.SpcfInvalidOperationException("The method or operation is not implemented.");
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            throw new Intuit.Jalrato.Foundations.Portability.SpcfInvalidOperationException("The method or operation is not implemented.");
        }
    }
}
