/*
 * Describes each supported symmetric algorithm by its valid key lengths, block size and default
 * key length, all in bytes. SpcfCipher uses these values to validate keys and IVs and to size the
 * ones it generates.
 */
namespace Intuit.Jalrato.Foundations.Portability.Crypto
{
    public sealed class SpcfCryptoAlgorithmEnum : SpcfIdentifierEnum
    {
        private int[] mValidKeySizes;
        private int mBlockSize;
        private int mDefaultKeySize;

        public static readonly SpcfCryptoAlgorithmEnum AES;
        public static readonly SpcfCryptoAlgorithmEnum TripleDES;

        private SpcfCryptoAlgorithmEnum(int id, int[] validKeySizes, int blockSize, int defaultKeySize) : base(id)
        {
            mValidKeySizes = validKeySizes;
            mBlockSize = blockSize;
            mDefaultKeySize = defaultKeySize;
        }

        static SpcfCryptoAlgorithmEnum()
        {
            // AES takes 16, 24 or 32 byte keys with a 16-byte block and defaults to 32; TripleDES
            // takes 16 or 24 with an 8-byte block and defaults to 24.
            AES = new SpcfCryptoAlgorithmEnum(1, new int[] { 16, 24, 32 }, 16, 32);

            TripleDES = new SpcfCryptoAlgorithmEnum(2, new int[] { 16, 24 }, 8, 24);
        }

        /// <summary>
        /// Scans for an exact match: 24 is valid for both algorithms, 32 only for AES, and 20 for
        /// neither.
        /// </summary>
        public bool IsValidKeySize(int length)
        {
            bool valid = false;

            for (int i = 0; i < mValidKeySizes.Length; i++)
            {
                if (mValidKeySizes[i] == length)
                {
                    valid = true;
                    break;
                }
            }
            
            return valid;
        }

        public int[] ValidKeySizes
        {
            get { return mValidKeySizes; }
        }

        public int BlockSize
        {
            get { return mBlockSize; }
        }

        public int DefaultKeySize
        {
            get { return mDefaultKeySize; }
        }
    }
}
