using Intuit.Jalrato.Foundations.Portability.Io;
using System.Security.Cryptography;

namespace Intuit.Jalrato.Foundations.Portability.Crypto
{
    /// <summary>
    /// A message digest class helps to compute cryptographic checksum on a given messages.
    /// This class is an abstraction to the platform specific cryptographic algorithms.
    /// </summary>
    public abstract class SpcfMessageDigest
    {
        /// <summary>
        /// Factory method for creating a SpcfMessageDigest instance
        /// </summary>
        public static SpcfMessageDigest CreateInstance(SpcfHashAlgorithmEnum algo)
        {
            // The concrete digest comes from the platform factory.
            return SpcfFactory.Instance.CreateMessageDigest(algo);
        }

        /// <summary>
        /// Checks if the specified digests are equal. Digests are deemed equal if their lengths and the 
        /// corresponding bytes are equal.
        /// </summary>
        /// <param name="digesta"> first digest array </param>
        /// <param name="digestb"> second digest array </param>
        /// <returns>
        ///  a boolean indicating if the two digests are equal
        /// </returns>
        public static bool IsEqual(byte[] digesta, byte[] digestb)
        {
            // Two empty arrays compare equal. A null argument throws when its Length is read.
            bool match = true;
            // Arrays of different lengths are unequal, so no bytes are compared.
            if (digesta.Length != digestb.Length)
            {
                match = false;
            }
            else
            {
                for (int x = 0; x < digesta.Length; x++)
                {
                    // Comparison stops at the first differing byte.
                    if (digesta[x] != digestb[x])
                    {
                        match = false;
                        break;
                    }
                }
            }
            return match;
        }

        /// <summary>
        /// The algorithm this digest was created for. Its DigestLength is in bits.
        /// </summary>
        public abstract SpcfHashAlgorithmEnum Algorithm { get; }

        /// <summary>
        /// Computes the cryptographic checksum of specified input
        /// </summary>
        /// <param name="input">input content</param>
        /// <returns>cryptographic checksum</returns>
        public abstract byte[] ComputeDigest(byte[] input);

        /// <summary>
        /// Computes the cryptographic checksum of specified input
        /// </summary>
        /// <param name="input">input content</param>
        /// <param name="offset">content start offset</param>
        /// <param name="len">length of content</param>
        /// <returns>cryptographic checksum</returns>
        public abstract byte[] ComputeDigest(byte[] input, int offset, int len);

        /// <summary>
        /// Computes the cryptographic checksum of specified input stream. 
        /// This method internally uses platform specific streaming capabilities to stream the contents of input 
        /// stream. This method is relatively efficient for computing memory and is recommended over other 
        /// variants.
        /// </summary>
        /// <param name="inputStream"> input stream</param>
        /// <returns> 
        /// resulting cryptographic checksum 
        /// </returns>
        public abstract byte[] ComputeDigest(SpcfStream inputStream);
    }
}
