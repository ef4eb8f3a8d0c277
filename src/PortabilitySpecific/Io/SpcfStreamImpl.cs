/*
 * Adapts a System.IO.Stream to the SpcfStream contract by forwarding each call to the wrapped
 * stream. Reads, writes, seeks and peeks first check the matching CanRead, CanWrite or CanSeek
 * flag and throw SpcfInvalidOperationException when the capability is missing. Platform exceptions
 * are then translated: NotSupportedException becomes SpcfInvalidOperationException, while
 * IOException, ObjectDisposedException and argument exceptions become SpcfIOException. End of
 * stream is reported as -1 by the array Read and as an exception by ReadByte and PeekByte. The
 * wrapper keeps no state beyond the stream, so position and buffering are those of the wrapped
 * stream.
 */
using System;
using System.IO;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Io
{
    public class SpcfStreamImpl : SpcfStream
    {
        /// <summary>
        /// The wrapped stream, assigned once in the constructor; every member dereferences it, and
        /// Close closes it rather than detaching it.
        /// </summary>
        private Stream stream;

        public SpcfStreamImpl(Stream stream)
        {
            // The argument goes through the shared validator before it is stored, since no later
            // member checks the field itself.
            SpcfParamValidator.CheckIsNotNull(stream, "stream");
            this.stream = stream;
        }

        public override bool CanRead()
        {
            return stream.CanRead;
        }

        public override bool CanWrite()
        {
            return stream.CanWrite;
        }

        public override bool CanSeek()
        {
            return stream.CanSeek;
        }

        public override void Close()
        {
            // Forwarded without exception translation, so any platform exception from closing
            // reaches the caller unchanged.
            stream.Close();
        }

        public override void Flush()
        {
            try
            {
                stream.Flush();
            }
            catch (IOException e)
            {
                throw new SpcfIOException(e);
            }
        }

        public override byte PeekByte()
        {
            // Peeking needs both reading and seeking because it reads one byte and then steps
            // back.
            if (!stream.CanSeek || !stream.CanRead)
            {
                throw new SpcfInvalidOperationException();
            }
            try
            {
                // Uses this class's ReadByte, so at end of stream the peek ends in SpcfIOException
                // and the seek back is never reached; nothing was consumed, so the position is
                // unchanged.
                byte lPeekedValue = ReadByte();
                // Steps back over the byte just read, so a peek at position 5 leaves the stream at
                // position 5 again.
                stream.Seek(-1, SeekOrigin.Current);
                return lPeekedValue;
            }
            catch (IOException e)
            {
                throw new SpcfIOException(e);
            }
            catch (NotSupportedException e)
            {
                throw new SpcfInvalidOperationException(e);
            }
            catch (ObjectDisposedException e)
            {
                throw new SpcfIOException(e);
            }
        }

        /// <summary>
        /// Returns the number of bytes actually read, which may be fewer than count and is -1 at
        /// end of stream, as in the other library streams.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (!stream.CanRead)
            {
                throw new SpcfInvalidOperationException();
            }

            SpcfParamValidator.CheckArrayParams(buffer, offset, count);

            try
            {
                int lRead = stream.Read(buffer, offset, count);
                // Maps the platform's 0-at-end result to -1: asking for 10 bytes at the end gives
                // 0 from the stream and -1 here, while a request for 0 bytes still returns 0 so it
                // is not mistaken for end of stream.
                return (lRead == 0 && count > 0) ? -1 : lRead;
            }
            catch (System.ArgumentNullException e)
            {
                throw new SpcfIOException(e);
            }
            catch (System.ArgumentOutOfRangeException e)
            {
                throw new SpcfIOException(e);
            }
            catch (System.ArgumentException e)
            {
                throw new SpcfIOException(e);
            }
            catch (IOException e)
            {
                throw new SpcfIOException(e);
            }
            catch (System.ObjectDisposedException e)
            {
                throw new SpcfIOException(e);
            }
            catch (System.NotSupportedException e)
            {
                throw new SpcfInvalidOperationException(e);
            }
        }

        public override byte ReadByte()
        {
            if (!stream.CanRead)
            {
                throw new SpcfInvalidOperationException();
            }

            try
            {
                // The platform returns -1 at end of stream and 0 to 255 otherwise, so the cast
                // below loses nothing.
                int lValue = stream.ReadByte();
                if (lValue == -1)
                {
                    // End of stream is an error here, unlike the array Read, which returns -1.
                    throw new SpcfIOException();
                }

                return (byte)lValue;
            }
            catch (NotSupportedException e)
            {
                throw new SpcfInvalidOperationException(e);
            }
            catch (ObjectDisposedException e)
            {
                throw new SpcfIOException(e);
            }
        }

        public override long Seek(long position, SpcfSeekOriginEnum origin)
        {
            if (!stream.CanSeek)
            {
                throw new SpcfInvalidOperationException();
            }
            SeekOrigin lNetOrigin;

            // Any value not listed, as well as FromCurrentPosition, falls to the default and seeks
            // relative to the current position; Seek(-4, FromEnd) lands 4 bytes before the end,
            // and the new absolute position is returned.
            switch (origin)
            {
                case SpcfSeekOriginEnum.FromBeginning:
                    lNetOrigin = SeekOrigin.Begin;
                    break;

                case SpcfSeekOriginEnum.FromEnd:
                    lNetOrigin = SeekOrigin.End;
                    break;

                default:
                case SpcfSeekOriginEnum.FromCurrentPosition:
                    lNetOrigin = SeekOrigin.Current;
                    break;
            }

            try
            {
                return stream.Seek(position, lNetOrigin);
            }
            catch (IOException e)
            {
                throw new SpcfIOException(e);
            }
            catch (NotSupportedException e)
            {
                throw new SpcfInvalidOperationException(e);
            }
            catch (ObjectDisposedException e)
            {
                throw new SpcfIOException(e);
            }
        }

        public override void Write(byte b)
        {
            if (!stream.CanWrite)
            {
                throw new SpcfInvalidOperationException();
            }

            try
            {
                stream.WriteByte(b);
            }
            catch (IOException e)
            {
                throw new SpcfIOException(e);
            }
            catch (NotSupportedException e)
            {
                throw new SpcfInvalidOperationException(e);
            }
            catch (ObjectDisposedException e)
            {
                throw new SpcfIOException(e);
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (!stream.CanWrite)
            {
                throw new SpcfInvalidOperationException();
            }

            // Arguments are checked before the write, so bad offsets or counts are reported by the
            // validator instead of by the platform stream.
            SpcfParamValidator.CheckArrayParams(buffer, offset, count);

            try
            {
                stream.Write(buffer, offset, count);
            }
            catch (System.ArgumentNullException e)
            {
                throw new SpcfIOException(e);
            }
            catch (System.ArgumentOutOfRangeException e)
            {
                throw new SpcfIOException(e);
            }
            catch (System.ArgumentException e)
            {
                throw new SpcfIOException(e);
            }
            catch (IOException e)
            {
                throw new SpcfIOException(e);
            }
            catch (NotSupportedException e)
            {
                throw new SpcfInvalidOperationException(e);
            }
            catch (ObjectDisposedException e)
            {
                throw new SpcfIOException(e);
            }
        }

        /// <summary>
        /// Length and Position are read-only here and only translate exceptions; an unseekable
        /// platform stream reports them with NotSupportedException, which becomes
        /// SpcfInvalidOperationException.
        /// </summary>
        public override long Length
        {
            get
            {
                try
                {
                    return stream.Length;
                }
                catch (NotSupportedException e)
                {
                    throw new SpcfInvalidOperationException(e);
                }
                catch (ObjectDisposedException e)
                {
                    throw new SpcfIOException(e);
                }
            }
        }

        public override long Position
        {
            get
            {
                try
                {
                    return stream.Position;
                }
                catch (IOException e)
                {
                    throw new SpcfIOException(e);
                }
                catch (NotSupportedException e)
                {
                    throw new SpcfInvalidOperationException(e);
                }
                catch (ObjectDisposedException e)
                {
                    throw new SpcfIOException(e);
                }
            }
        }
    }
}
