/*
 * Base for read-only, non-seekable crypto streams that the factory builds from a source stream and
 * a cipher, with the encrypt flag passed to it unchanged. Neither read method is overridden here.
 */
using Intuit.Jalrato.Foundations.Portability.Io;

namespace Intuit.Jalrato.Foundations.Portability.Crypto
{
    public abstract class SpcfCryptoInputStream : SpcfStream
    {
        public static SpcfCryptoInputStream CreateInstance(SpcfStream stream, SpcfCipher cipher, bool encrypt)
        {
            return SpcfFactory.Instance.CreateCryptoInputStream(stream, cipher, encrypt);
        }

        public override bool CanRead() { return true; }

        public override bool CanWrite() { return false; }

        public override void Flush() { }

        public override bool CanSeek() { return false; }

        /// <summary>
        /// Peeking, seeking, writing, Length and reading Position all throw
        /// SpcfInvalidOperationException, and Flush does nothing.
        /// </summary>
        public override byte PeekByte() { throw new SpcfInvalidOperationException(); }
        public override long Seek(long position, SpcfSeekOriginEnum origin) { throw new SpcfInvalidOperationException(); }

        public override void Write(byte b) { throw new SpcfInvalidOperationException(); }
        public override void Write(byte[] buffer, int offset, int count) { throw new SpcfInvalidOperationException(); }

        public override long Length { get { throw new SpcfInvalidOperationException(); } }

        public override long Position { get { throw new SpcfInvalidOperationException(); } }

        /// <summary>
        /// Kept abstract, so each concrete stream must supply its own Close.
        /// </summary>
        public abstract override void Close();
    }
}
