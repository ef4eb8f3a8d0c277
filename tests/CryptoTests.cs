/*
 * Checks the symmetric ciphers, crypto streams and message digests by round-tripping data and
 * comparing with known outputs. The cipher and stream tests loop over every pairing of AES and
 * TripleDES with CBC and ECB, each on an empty plaintext, one exactly a block long and one of
 * several blocks. The stream test checks that the output stream writes the same bytes as a direct
 * encryptor, then reads them back through the input stream in small chunks. The digest test
 * compares each algorithm's digest of abc with a fixed hex string and checks that the slice and
 * stream forms agree.
 */
using System;
using System.Text;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Crypto;
using Intuit.Jalrato.Foundations.Portability.Io;
using Xunit;

namespace Portability.Tests
{
    public class CryptoTests
    {
        private static readonly SpcfCryptoAlgorithmEnum[] Algorithms = { SpcfCryptoAlgorithmEnum.AES, SpcfCryptoAlgorithmEnum.TripleDES };
        private static readonly SpcfCipherModeEnum[] Modes = { SpcfCipherModeEnum.CBC, SpcfCipherModeEnum.ECB };

        /// <summary>Empty, exactly one block, and several blocks with a partial last one.</summary>
        private static byte[][] Plaintexts(int blockSize)
        {
            // With an 8-byte block this gives 29 bytes, ending in a 5-byte partial block; the byte
            // cast wraps the i * 7 + 1 pattern past 255.
            byte[] several = new byte[blockSize * 3 + 5];
            for (int i = 0; i < several.Length; i++) several[i] = (byte)(i * 7 + 1);
            byte[] one = new byte[blockSize];
            Array.Copy(several, one, blockSize);
            return new byte[][] { new byte[0], one, several };
        }

        private static string Hex(byte[] bytes)
        {
            // BitConverter writes bytes as upper-case pairs separated by dashes; dropping the
            // dashes and lowering the case gives the form the expected strings use.
            return BitConverter.ToString(bytes).Replace("-", "").ToLowerInvariant();
        }

        private static byte[] FromHex(string hex)
        {
            // Each byte comes from two hex digits, so the array is half the string length.
            byte[] bytes = new byte[hex.Length / 2];
            for (int i = 0; i < bytes.Length; i++) bytes[i] = Convert.ToByte(hex.Substring(i * 2, 2), 16);
            return bytes;
        }

        /// <summary>Keeps the written bytes, because closing the crypto stream closes this one too.</summary>
        private class KeptMemoryStream : SpcfMemoryStream
        {
            public byte[] Kept;
            public override void Close() { Kept = ToArray(); base.Close(); }
        }

        [Fact]
        public void CipherEncryptsAndDecryptsBackWithAesAndTripleDesInCbcAndEcb()
        {
            foreach (SpcfCryptoAlgorithmEnum algo in Algorithms)
            {
                foreach (SpcfCipherModeEnum mode in Modes)
                {
                    // One cipher object serves both directions, and the round trip only succeeds
                    // because its decryptor uses the same key and, in CBC, the same IV as its
                    // encryptor.
                    SpcfCipher cipher = SpcfCipher.CreateInstance(algo, mode, SpcfPaddingModeEnum.PKCS7);
                    foreach (byte[] plain in Plaintexts(algo.BlockSize))
                    {
                        byte[] encrypted = cipher.CreateEncryptor().Transform(plain, 0, plain.Length);
                        // PKCS7 always adds between one byte and a full block of padding, so the
                        // output is the next whole block above the input: with a 16-byte block, 0
                        // bytes give 16, 16 give 32 and 53 give 64.
                        Assert.Equal((plain.Length / algo.BlockSize + 1) * algo.BlockSize, encrypted.Length);
                        Assert.Equal(plain, cipher.CreateDecryptor().Transform(encrypted, 0, encrypted.Length));
                    }
                }
            }

            // Published AES-128 vector (FIPS-197 C.1), ECB without padding.
            SpcfCipher aes = SpcfCipher.CreateInstance(SpcfCryptoAlgorithmEnum.AES, SpcfCipherModeEnum.ECB, SpcfPaddingModeEnum.None);
            aes.Key = FromHex("009e604a6e419cd6a010ed980eea3d8a");
            byte[] block = FromHex("00112233445566778899aabbccddeeff");
            Assert.Equal("69c4e0d86a7b0430d8cdb78070b4c55a", Hex(aes.CreateEncryptor().Transform(block, 0, block.Length)));

            // A key of a size the algorithm rejects, and decrypting with the wrong key.
            SpcfCipher tdes = SpcfCipher.CreateInstance(SpcfCryptoAlgorithmEnum.TripleDES);
            // A 32-byte key is not a size TripleDES accepts, so setting it throws; the 24-byte key
            // below is accepted.
            Assert.Throws<SpcfCryptoException>(() => tdes.Key = new byte[32]);
            tdes.Key = FromHex("0123456789abcdef23456789abcdef01456789abcdef0123");
            tdes.IV = FromHex("0001020304050607");
            byte[] text = Encoding.ASCII.GetBytes("several blocks of secret text");
            byte[] sealedText = tdes.CreateEncryptor().Transform(text, 0, text.Length);
            // Replacing the key after encrypting makes decryption of the sealed text fail, and the
            // test expects the crypto exception to carry the decryption error id.
            tdes.Key = FromHex("fedcba9876543210dcba9876543210fe98765432fedcba10");
            SpcfCryptoException wrongKey = Assert.Throws<SpcfCryptoException>(() => tdes.CreateDecryptor().Transform(sealedText, 0, sealedText.Length));
            Assert.Equal(SpcfPortabilityErrorEnum.DECRYPTION_ERROR.Id, wrongKey.ErrorId);
        }

        [Fact]
        public void CryptoStreamsEncryptAndDecryptBackOverMemoryStream()
        {
            foreach (SpcfCryptoAlgorithmEnum algo in Algorithms)
            {
                foreach (SpcfCipherModeEnum mode in Modes)
                {
                    SpcfCipher cipher = SpcfCipher.CreateInstance(algo, mode, SpcfPaddingModeEnum.PKCS7);
                    foreach (byte[] plain in Plaintexts(algo.BlockSize))
                    {
                        KeptMemoryStream target = new KeptMemoryStream();
                        // Closing the output stream must flush the last, padded block, so Kept
                        // holds exactly what a one-shot encryptor gives for the same input.
                        SpcfCryptoOutputStream output = SpcfCryptoOutputStream.CreateInstance(target, cipher, true);
                        output.Write(plain, 0, plain.Length);
                        output.Close();
                        Assert.Equal(cipher.CreateEncryptor().Transform(plain, 0, plain.Length), target.Kept);

                        SpcfCryptoInputStream input = SpcfCryptoInputStream.CreateInstance(SpcfMemoryStream.CreateInstance(target.Kept), cipher, false);
                        System.IO.MemoryStream decrypted = new System.IO.MemoryStream();
                        // A 7-byte buffer is smaller than either block size and not a multiple of
                        // it, so reads must be stitched across block boundaries until Read returns
                        // 0.
                        byte[] buffer = new byte[7];
                        int read;
                        while ((read = input.Read(buffer, 0, buffer.Length)) > 0) decrypted.Write(buffer, 0, read);
                        input.Close();
                        Assert.Equal(plain, decrypted.ToArray());
                    }
                }
            }
        }

        [Fact]
        public void DigestsOfAbcMatchPublishedValues()
        {
            byte[] abc = Encoding.ASCII.GetBytes("abc");
            byte[] padded = Encoding.ASCII.GetBytes("xxabcx");
            string[] expected = {
                "900150983cd24fb0d6963f7d28e17f72",
                "a9993e364706816aba3e25717850c26c9cd0d89d",
                "ba7816bf8f01cfea414140de5dae2223b00361a396177a9cb410ff61f20015ad",
                "ddaf35a193617abacc417349ae20413112e6fa4e89a97ea20a9eeee64b55d39a2192992a274fc1a836ba3c23a3feebbd454d4423643ce80e2a9ac94fa54ca49f" };
            SpcfHashAlgorithmEnum[] algos = { SpcfHashAlgorithmEnum.MD5, SpcfHashAlgorithmEnum.SHA1, SpcfHashAlgorithmEnum.SHA256, SpcfHashAlgorithmEnum.SHA512 };
            for (int i = 0; i < algos.Length; i++)
            {
                // ComputeDigest(padded, 2, 3) hashes the three bytes from offset 2 of xxabcx,
                // which are abc, so it must match the whole-array digest; the stream form must
                // match too, while hashing all of xxabcx must not.
                SpcfMessageDigest digest = SpcfMessageDigest.CreateInstance(algos[i]);
                byte[] whole = digest.ComputeDigest(abc);
                Assert.Equal(expected[i], Hex(whole));
                Assert.True(SpcfMessageDigest.IsEqual(whole, digest.ComputeDigest(padded, 2, 3)));
                Assert.True(SpcfMessageDigest.IsEqual(whole, digest.ComputeDigest(SpcfMemoryStream.CreateInstance(abc))));
                Assert.False(SpcfMessageDigest.IsEqual(whole, digest.ComputeDigest(padded)));
            }
        }
    }
}
