/*
 * Supplies key bytes, which a cipher's KeyProvider setter validates and stores.
 */
namespace Intuit.Jalrato.Foundations.Portability.Crypto
{
    public interface ISpcfKeyProvider
    {
        byte[] Key { get; }
    }
}
