using System.Security.Cryptography;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Crypto;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Io;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Crypto
{
    /// <summary>
    /// Message digest over the .NET hash algorithms. Each ComputeDigest call starts a new digest.
    /// </summary>
    public class SpcfMessageDigestImpl : SpcfMessageDigest
    {
        private SpcfHashAlgorithmEnum mAlgorithm;
        private HashAlgorithm mHashAlgorithm;

        public SpcfMessageDigestImpl(SpcfHashAlgorithmEnum algo)
        {
            mAlgorithm = algo;
            // Any other enum value throws HASH_ALGORITHM_ERROR, so a hash added to the enum also
            // needs a branch here.
            if (algo == SpcfHashAlgorithmEnum.MD5)
            {
                mHashAlgorithm = MD5.Create();
            }
            else if (algo == SpcfHashAlgorithmEnum.SHA1)
            {
                mHashAlgorithm = SHA1.Create();
            }
            else if (algo == SpcfHashAlgorithmEnum.SHA256)
            {
                mHashAlgorithm = SHA256.Create();
            }
            else if (algo == SpcfHashAlgorithmEnum.SHA512)
            {
                mHashAlgorithm = SHA512.Create();
            }
            else
            {
                throw SpcfCipherImpl.Fail("Unsupported hash algorithm.", null, SpcfPortabilityErrorEnum.HASH_ALGORITHM_ERROR);
            }
        }

        public override SpcfHashAlgorithmEnum Algorithm
        {
            get { return mAlgorithm; }
        }

        public override byte[] ComputeDigest(byte[] input)
        {
            // ComputeHash resets the algorithm after each call, so digests never accumulate across
            // calls. The single HashAlgorithm instance is shared by every call on this object, and
            // HashAlgorithm is not thread-safe, so one digest object must not be used from two
            // threads at once.
            return mHashAlgorithm.ComputeHash(input);
        }

        public override byte[] ComputeDigest(byte[] input, int offset, int len)
        {
            return mHashAlgorithm.ComputeHash(input, offset, len);
        }

        /// <summary>
        /// Reads the stream from its current position to the end. The stream is not closed.
        /// </summary>
        public override byte[] ComputeDigest(SpcfStream inputStream)
        {
            return mHashAlgorithm.ComputeHash(new SpcfNativeStream(inputStream));
        }
    }
}
