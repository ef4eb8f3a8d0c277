using System.Security.Cryptography;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Crypto;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Io;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Crypto
{
    /// <summary>
    /// Reads the given stream through a .NET CryptoStream, encrypting or decrypting as it goes.
    /// Closing this stream also closes the given stream.
    /// </summary>
    public class SpcfCryptoInputStreamImpl : SpcfCryptoInputStream
    {
        private CryptoStream mCryptoStream;
        private bool mEncrypt;

        public SpcfCryptoInputStreamImpl(SpcfStream stream, SpcfCipher cipher, bool encrypt)
        {
            SpcfParamValidator.CheckIsNotNull(stream, "stream");
            SpcfParamValidator.CheckIsNotNull(cipher, "cipher");
            mEncrypt = encrypt;
            mCryptoStream = new CryptoStream(new SpcfNativeStream(stream), ((SpcfCipherImpl)cipher).CreateNativeTransform(encrypt), CryptoStreamMode.Read);
        }

        /// <summary>
        /// As with the other library streams, -1 is returned at the end of the data.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            SpcfParamValidator.CheckArrayParams(buffer, offset, count);
            if (count == 0) return 0;
            try
            {
                int read = mCryptoStream.Read(buffer, offset, count);
                return (read == 0) ? -1 : read;
            }
            catch (CryptographicException e)
            {
                throw SpcfCipherImpl.TransformFailure(e, mEncrypt);
            }
        }

        /// <summary>
        /// Throws SpcfEofException at the end of the data.
        /// </summary>
        public override byte ReadByte()
        {
            int value;
            try
            {
                value = mCryptoStream.ReadByte();
            }
            catch (CryptographicException e)
            {
                throw SpcfCipherImpl.TransformFailure(e, mEncrypt);
            }
            if (value == -1)
            {
                throw new SpcfEofException();
            }
            return (byte)value;
        }

        public override void Close()
        {
            try
            {
                mCryptoStream.Close();
            }
            catch (CryptographicException e)
            {
                throw SpcfCipherImpl.TransformFailure(e, mEncrypt);
            }
        }
    }
}
