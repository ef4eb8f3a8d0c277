/*
 * Supplies the platform steps of password-based key derivation: an 8-byte random salt from the
 * system cryptographic generator, and PBKDF2 key bytes from Rfc2898DeriveBytes.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Intuit.Jalrato.Foundations.Portability.Security;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Security
{
    public class SpcfPasswordDerivedKeyImpl : SpcfPasswordDerivedKey
    {

        protected override byte[] GenerateSalt()
        {
            RNGCryptoServiceProvider crypto = new RNGCryptoServiceProvider();
            byte[] salt = new byte[8];

            crypto.GetBytes(salt);

            return salt;
        }

        protected override byte[] GenerateKey(string password, byte[] salt, int iterationCount, int keySize, String prf)
        {
            Rfc2898DeriveBytes d = new Rfc2898DeriveBytes(password, salt, iterationCount);

            // keySize is in bits, so a keySize of 256 yields 32 bytes.
            return d.GetBytes(keySize / 8);
        }
    }
}
