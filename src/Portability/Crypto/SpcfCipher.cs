/*
 * Holds the algorithm, mode, padding, key and IV for a symmetric cipher, and leaves the
 * transforms, weak-key checks and random bytes to subclasses that the shared factory creates. The
 * key and IV are made lazily by GenerateRandomBytes on first read. Both getters return new arrays
 * rather than the stored ones. Setting KeySize discards the key, and Clear zeroes it and drops
 * both.
 */
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Crypto
{
    public abstract class SpcfCipher
    {
        /// <summary>
        /// Fixed at construction; no setter exists for the algorithm, mode or padding.
        /// </summary>
        private SpcfCryptoAlgorithmEnum mAlgorithm;
        private SpcfCipherModeEnum mCipherMode;
        private SpcfPaddingModeEnum mPaddingMode;

        /// <summary>
        /// Key length in bytes, checked against the algorithm's valid sizes; it starts at the
        /// algorithm's default, so AES gives 32.
        /// </summary>
        int mKeySize;
        /// <summary>
        /// Null until the key is set or first read, and again after Clear.
        /// </summary>
        byte[] mKey;
        byte[] mIV;

        /// <summary>
        /// Defaults to AES in CBC mode with PKCS7 padding.
        /// </summary>
        protected SpcfCipher() : this(SpcfCryptoAlgorithmEnum.AES, SpcfCipherModeEnum.CBC, SpcfPaddingModeEnum.PKCS7) { }

        protected SpcfCipher(SpcfCryptoAlgorithmEnum algo) : this(algo, SpcfCipherModeEnum.CBC, SpcfPaddingModeEnum.PKCS7) { }

        /// <summary>
        /// The enum values are class instances, so each is checked for null before it is stored.
        /// </summary>
        protected SpcfCipher(SpcfCryptoAlgorithmEnum algo, SpcfCipherModeEnum mode, SpcfPaddingModeEnum padding)
        {
            SpcfParamValidator.CheckIsNotNull(algo, "algo");
            SpcfParamValidator.CheckIsNotNull(mode, "mode");
            SpcfParamValidator.CheckIsNotNull(padding, "padding");

            mAlgorithm = algo;
            mCipherMode = mode;
            mPaddingMode = padding;
            mKeySize = mAlgorithm.DefaultKeySize;
        }

        /// <summary>
        /// Each factory overload delegates to the shared SpcfFactory instance, which supplies the
        /// concrete subclass.
        /// </summary>
        public static SpcfCipher CreateInstance(SpcfCryptoAlgorithmEnum algo, SpcfCipherModeEnum mode, SpcfPaddingModeEnum padding)
        {
            return SpcfFactory.Instance.CreateCipher(algo, mode, padding);
        }

        public static SpcfCipher CreateInstance(SpcfCryptoAlgorithmEnum algo)
        {
            return SpcfFactory.Instance.CreateCipher(algo);
        }

        public static SpcfCipher CreateInstance()
        {
            return SpcfFactory.Instance.CreateCipher();
        }
        
        /// <summary>
        /// Writes zero over each key byte before dropping the reference, then drops the IV; the key
        /// size stays, so the next Key read makes a fresh random key of that size.
        /// </summary>
        public virtual void Clear()
        {
            if (mKey != null)
            {
                for (int i = 0; i < mKey.Length; i++)
                {
                    mKey[i] = 0;
                }
            }

            mKey = null;
            mIV = null;
        }

        public virtual SpcfCryptoAlgorithmEnum Algorithm
        {
            get { return mAlgorithm; }
        }

        public virtual SpcfCipherModeEnum CipherMode
        {
            get { return mCipherMode; }
        }

        public virtual SpcfPaddingModeEnum Padding
        {
            get { return mPaddingMode;  }
        }

        public abstract ISpcfCryptoTransform CreateEncryptor();

        public abstract ISpcfCryptoTransform CreateDecryptor();

        public virtual int KeySize
        {
            get { return mKeySize; }
            // Rejects sizes the algorithm lacks, such as 20 for AES, and discards the current key
            // so the next read makes one of the new length.
            set 
            {
                if (!mAlgorithm.IsValidKeySize(value))
                {
                    throw new SpcfCryptoException("Invalid key size.");
                }
                mKeySize = value;
                mKey = null;
            }
        }

        public virtual byte[] Key
        {
            get
            {
                // Reading before any set makes and keeps a random key, so later reads return the
                // same bytes.
                if (mKey == null)
                {
                    mKey = GenerateRandomBytes(KeySize);
                }
                // A new array is returned, so the caller gets the bytes but not the stored array
                // itself.
                byte[] result = new byte[mKey.Length];
                SpcfArraysUtil.Copy(mKey, 0, result, 0, mKey.Length);
                return result;
            }

            set
            {
                SpcfParamValidator.CheckIsNotNull(value, "key");
                // The length check runs first, so IsWeakKey only sees lengths the algorithm
                // accepts.
                if (!mAlgorithm.IsValidKeySize(value.Length))
                {
                    throw new SpcfCryptoException("Invalid key size.");
                }
                if (IsWeakKey(value))
                {
                    throw new SpcfCryptoException("Specified key is a known weak key and can not be used.");
                }
                mKey = new byte[value.Length];
                SpcfArraysUtil.Copy(value, 0, mKey, 0, value.Length);
                // Keeps KeySize in step with the key just stored.
                mKeySize = value.Length;
            }
        }

        public virtual ISpcfKeyProvider KeyProvider
        {
            // Write-only; reads the provider's key once and sends it through the Key setter, so
            // the same size and weak-key checks apply.
            set
            {
                SpcfParamValidator.CheckIsNotNull(value, "keyProvider");
                this.Key = value.Key;
            }
        }

        public virtual byte[] IV
        {
            get
            {
                // Made lazily at the algorithm's block size, 16 bytes for AES and 8 for TripleDES;
                // this also happens in ECB mode.
                if (mIV == null)
                {
                    mIV = GenerateRandomBytes(mAlgorithm.BlockSize);
                }
                byte[] result = new byte[mIV.Length];
                SpcfArraysUtil.Copy(mIV, 0, result, 0, mIV.Length);
                return result;
            }

            set
            {
                // The ECB check comes first, so a null IV in ECB mode raises the ECB error rather
                // than the null check.
                if (CipherMode == SpcfCipherModeEnum.ECB)
                {
                    throw new SpcfCryptoException("IV can not be set for ECB cipher mode.");
                }
                SpcfParamValidator.CheckIsNotNull(value, "iv");
                if (value.Length != mAlgorithm.BlockSize)
                {
                    throw new SpcfCryptoException("Initialization vector length must be " + mAlgorithm.BlockSize);
                }
                mIV = new byte[value.Length];
                SpcfArraysUtil.Copy(value, 0, mIV, 0, value.Length);
            }
        }

        /// <summary>
        /// Called by the Key setter after the length check; a true result makes the setter throw.
        /// </summary>
        public abstract bool IsWeakKey(byte[] key);

        /// <summary>
        /// Called lazily by the Key and IV getters to fill a missing key or IV.
        /// </summary>
        public abstract byte[] GenerateRandomBytes(int totalBytes);

    }
}
