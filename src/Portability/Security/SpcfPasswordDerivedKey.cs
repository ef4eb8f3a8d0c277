using System;

namespace Intuit.Jalrato.Foundations.Portability.Security
{
	/// <summary>
	/// Derives a secret key from a password (PBKDF2): a random salt is made once, and the same
	/// password, salt, iteration count and key size always give the same key.
	/// </summary>
	public abstract class SpcfPasswordDerivedKey
	{
		/// <summary>
		/// The pseudo-random function handed to GenerateKey.
		/// </summary>
		private const String Prf = "HmacSHA1";

		/// <summary>
		/// The largest iteration count accepted; the count must lie in (0, MaxIterationCount].
		/// </summary>
		private const int MaxIterationCount = 1000;

		public SpcfPasswordDerivedKey()
		{
		}

		/// <summary>
		/// Returns a new random salt.
		/// </summary>
		public byte[] CreateSalt()
		{
			return GenerateSalt();
		}

		/// <summary>
		/// Derives a key of keySize bits from password and salt with iterationCount iterations.
		/// Bad arguments raise SpcfSecurityException carrying the key derivation error code:
		/// PASSWORD_NULL, PASSWORD_INVALID (empty), SALT_INVALID (null or empty),
		/// ITERATION_COUNT_INVALID (not in (0, 1000]), KEY_SIZE_INVALID (not above zero); a failure
		/// while deriving raises DERIVED_KEY_ERROR.
		/// </summary>
		public byte[] DeriveKey(string password, byte[] salt, int iterationCount, int keySize)
		{
			if (password == null)
				throw Fail(SpcfPortabilityErrorEnum.PASSWORD_NULL, null);
			if (password.Length == 0)
				throw Fail(SpcfPortabilityErrorEnum.PASSWORD_INVALID, null);
			if (salt == null || salt.Length == 0)
				throw Fail(SpcfPortabilityErrorEnum.SALT_INVALID, null);
			if (iterationCount <= 0 || iterationCount > MaxIterationCount)
				throw Fail(SpcfPortabilityErrorEnum.ITERATION_COUNT_INVALID, null);
			if (keySize <= 0)
				throw Fail(SpcfPortabilityErrorEnum.KEY_SIZE_INVALID, null);

			try
			{
				return GenerateKey(password, salt, iterationCount, keySize, Prf);
			}
			catch (Exception e)
			{
				throw Fail(SpcfPortabilityErrorEnum.DERIVED_KEY_ERROR, e);
			}
		}

		/// <summary>
		/// Builds the exception for error, with its default message and the cause if any.
		/// </summary>
		private static SpcfSecurityException Fail(SpcfPortabilityErrorEnum error, Exception cause)
		{
			string message = SpcfPortabilityModuleException.GetDefaultMessage(error.Id);
			if (cause == null)
				return new SpcfSecurityException(message, error);
			SpcfSecurityException exception = new SpcfSecurityException(message, cause);
			exception.OverrideErrorId(error.Id);
			return exception;
		}

		protected abstract byte[] GenerateSalt();

		protected abstract byte[] GenerateKey(string password, byte[] salt, int iterationCount, int keySize, String prf);
	}
}
