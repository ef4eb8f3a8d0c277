/*
 * Adapts a library SpcfStream to the .NET Stream API so that .NET readers and writers, such as the
 * StreamWriter built by SpcfWriterImpl, can work on it. Each member forwards to the wrapped stream
 * and converts between the two conventions for seek origins, end-of-data signals and closing.
 */
using System.IO;
using Intuit.Jalrato.Foundations.Portability.Io;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
    public class SpcfNativeStream : Stream
    {
        /// <summary>
        /// The wrapped library stream. Disposing this wrapper closes it, so the wrapper owns it.
        /// </summary>
        protected SpcfStream mBinaryStream;

        public SpcfNativeStream(SpcfStream binaryStream)
        {
            this.mBinaryStream = binaryStream;
        }

        public override bool CanRead
        {
            get
            {
                return (this.mBinaryStream.CanRead());
            }
        }

        public override bool CanSeek
        {
            get
            {
                return (this.mBinaryStream.CanSeek());
            }
        }

        public override bool CanWrite
        {
            get
            {
                return (this.mBinaryStream.CanWrite());
            }
        }


        /// <summary>
        /// Closing or disposing this wrapper, whether directly or through a StreamWriter built on
        /// it, also closes the wrapped library stream.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            this.mBinaryStream.Close();
        }

        public override void Flush()
        {
            this.mBinaryStream.Flush();
        }

        public override long Length
        {
            get
            {
                return (this.mBinaryStream.Length);
            }
        }

        public override long Position
        {
            get
            {
                return (this.mBinaryStream.Position);
            }
            set
            {
                // Setting Position is an absolute seek: a value of 10 moves to byte 10 counted
                // from the start.
                this.mBinaryStream.Seek(value, SpcfSeekOriginEnum.FromBeginning);
            }
        }


        public override int Read(byte[] buffer, int offset, int count)
        {
            // A negative count becomes 0, which is the end marker .NET readers expect. For
            // example, SpcfZipEntryReader returns -1 at end of data.
            int result = this.mBinaryStream.Read(buffer, offset, count);
            return (result < 0) ? 0 : result;
        }

        public override int ReadByte()
        {
            // The library stream reports end of data with SpcfEofException. Native
            // Stream.ReadByte reports it with -1.
            try
            {
                return (this.mBinaryStream.ReadByte());
            }
            catch (SpcfEofException)
            {
                return -1;
            }
        }


        public override long Seek(long offset, SeekOrigin origin)
        {
            // SeekOrigin.Begin keeps this default, and so does any value other than Current or
            // End.
            SpcfSeekOriginEnum seekOrigin = SpcfSeekOriginEnum.FromBeginning;

            if (origin == SeekOrigin.Current)
            {
                seekOrigin = SpcfSeekOriginEnum.FromCurrentPosition;
            }
            else if (origin == SeekOrigin.End)
            {
                seekOrigin = SpcfSeekOriginEnum.FromEnd;
            }

            return (this.mBinaryStream.Seek(offset, seekOrigin));
        }

        public override void SetLength(long value)
        {
            throw new Intuit.Jalrato.Foundations.Portability.SpcfUnsupportedOperationException("Stream.SetLength is not implemented.");
        }


        public override void Write(byte[] buffer, int offset, int count)
        {
            this.mBinaryStream.Write(buffer, offset, count);
        }

        public override void WriteByte(byte value)
        {
            // Routes to the single-byte Write overload of the library stream.
            this.mBinaryStream.Write(value);
        }
    }
}
