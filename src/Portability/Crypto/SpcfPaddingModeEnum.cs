namespace Intuit.Jalrato.Foundations.Portability.Crypto
{
    /// <summary>
    /// Only these two padding instances exist, because the constructor is private.
    /// </summary>
    public sealed class SpcfPaddingModeEnum : SpcfIdentifierEnum
    {
        private SpcfPaddingModeEnum(int id) : base(id)
        {
        }

        public static readonly SpcfPaddingModeEnum None = new SpcfPaddingModeEnum(1);
        public static readonly SpcfPaddingModeEnum PKCS7 = new SpcfPaddingModeEnum(2);
    }
}
