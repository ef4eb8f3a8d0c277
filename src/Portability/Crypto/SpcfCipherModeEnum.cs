/*
 * Defines the two cipher modes, CBC and ECB, as fixed instances that only this class can
 * construct.
 */
namespace Intuit.Jalrato.Foundations.Portability.Crypto
{
    public sealed class SpcfCipherModeEnum : SpcfIdentifierEnum
    {
        private SpcfCipherModeEnum(int id) : base(id)
        {
        }

        public static readonly SpcfCipherModeEnum CBC = new SpcfCipherModeEnum(1);
        public static readonly  SpcfCipherModeEnum ECB = new SpcfCipherModeEnum(2);
    }
}
