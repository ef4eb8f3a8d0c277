using System.Security.Cryptography;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Crypto;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Crypto
{
    /// <summary>
    /// Encrypts or decrypts a whole message per Transform call, padding included, so the same
    /// transform can be used for several messages.
    /// </summary>
    public class SpcfCryptoTransformImpl : ISpcfCryptoTransform
    {
        private SymmetricAlgorithm mAlgorithm;
        private bool mEncrypt;

        public SpcfCryptoTransformImpl(SymmetricAlgorithm algorithm, bool encrypt)
        {
            mAlgorithm = algorithm;
            mEncrypt = encrypt;
        }

        public byte[] Transform(byte[] inputBuffer, int inputOffset, int inputCount)
        {
            SpcfParamValidator.CheckArrayParams(inputBuffer, inputOffset, inputCount);
            try
            {
                using (ICryptoTransform transform = mEncrypt ? mAlgorithm.CreateEncryptor() : mAlgorithm.CreateDecryptor())
                {
                    return transform.TransformFinalBlock(inputBuffer, inputOffset, inputCount);
                }
            }
            catch (CryptographicException e)
            {
                // A wrong key or damaged data on decrypt shows up here as bad padding; input that
                // is not a whole number of blocks without padding fails either way.
                throw SpcfCipherImpl.TransformFailure(e, mEncrypt);
            }
        }
    }
}
