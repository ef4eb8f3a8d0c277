namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
	/// <summary>
	/// A running checksum over the bytes passed to Update.
	/// </summary>
	public interface ISpcfChecksum
	{
		void Update(byte[] buffer);
		void Update(int value);
		void Update(byte[] buffer, int offset, int length);
		long Value {get;}
		void Reset();
	}
}
