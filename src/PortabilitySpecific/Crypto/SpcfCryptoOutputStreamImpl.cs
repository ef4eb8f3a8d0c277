using System.Security.Cryptography;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Crypto;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Io;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Crypto
{
    /// <summary>
    /// Writes to the given stream through a .NET CryptoStream, encrypting or decrypting as it
    /// goes. The last block, with its padding, is written on Close, which also closes the given
    /// stream.
    /// </summary>
    public class SpcfCryptoOutputStreamImpl : SpcfCryptoOutputStream
    {
        private CryptoStream mCryptoStream;
        private bool mEncrypt;

        public SpcfCryptoOutputStreamImpl(SpcfStream stream, SpcfCipher cipher, bool encrypt)
        {
            SpcfParamValidator.CheckIsNotNull(stream, "stream");
            SpcfParamValidator.CheckIsNotNull(cipher, "cipher");
            mEncrypt = encrypt;
            mCryptoStream = new CryptoStream(new SpcfNativeStream(stream), ((SpcfCipherImpl)cipher).CreateNativeTransform(encrypt), CryptoStreamMode.Write);
        }

        public override void Write(byte b)
        {
            try
            {
                mCryptoStream.WriteByte(b);
            }
            catch (CryptographicException e)
            {
                throw SpcfCipherImpl.TransformFailure(e, mEncrypt);
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            SpcfParamValidator.CheckArrayParams(buffer, offset, count);
            try
            {
                mCryptoStream.Write(buffer, offset, count);
            }
            catch (CryptographicException e)
            {
                throw SpcfCipherImpl.TransformFailure(e, mEncrypt);
            }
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
