/*
 * Abstract CRC-32 checksum whose implementation comes from the factory singleton; data is fed
 * through Update, read through Value and cleared with Reset.
 */
namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
	/// <summary>
	/// SpcfCRC32
	/// represents CRC-32 checksum
	/// </summary>
	public abstract class SpcfCRC32: ISpcfChecksum
	{
		public static SpcfCRC32 CreateInstance()
		{
			return SpcfFactory.Instance.CreateCRC32();
		}

		public abstract void Update(byte[] buffer);
		public abstract void Update(int value);
		public abstract void Update(byte[] buffer, int offset, int length);
		public abstract long Value {get;}
		public abstract void Reset();
	}
}
