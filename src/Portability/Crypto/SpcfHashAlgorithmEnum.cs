/*
 * Names the four supported hash algorithms by fixed ids and reports the digest length of each.
 */
namespace Intuit.Jalrato.Foundations.Portability.Crypto
{
    public sealed class SpcfHashAlgorithmEnum : SpcfIdentifierEnum
    {
        private SpcfHashAlgorithmEnum(int id) : base(id)
        {
        }

        public static readonly SpcfHashAlgorithmEnum MD5 = new SpcfHashAlgorithmEnum(1);
        public static readonly SpcfHashAlgorithmEnum SHA1 = new SpcfHashAlgorithmEnum(2);
        public static readonly SpcfHashAlgorithmEnum SHA256 = new SpcfHashAlgorithmEnum(3);
        public static readonly SpcfHashAlgorithmEnum SHA512 = new SpcfHashAlgorithmEnum(4);

        public int DigestLength
        {
            get
            {
                int ret = -1;
                // Lengths are in bits, so divide by 8 to get bytes: SHA256 gives 256, which is a
                // 32-byte digest. An id outside 1 to 4 matches no case and returns -1.
                switch (Id)
                {
                    case 1 /*MD5*/: ret = 128 /*Bits*/; break;

                    case 2 /*SHA1*/: ret = 160 /*Bits*/; break;

                    case 3 /*SHA256*/: ret = 256 /*Bits*/; break;

                    case 4 /*SHA512*/: ret = 512 /*Bits*/; break;
                }
                return ret;
            }
        }
    }
}
