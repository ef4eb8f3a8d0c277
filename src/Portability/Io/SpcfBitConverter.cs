/*
 * Declares a byte-order-aware converter between primitive values and byte arrays, with concrete
 * instances supplied by SpcfFactory.Instance. One big-endian and one little-endian instance are
 * built once and shared, and CreateInstance asks the factory for a new converter of a given order.
 */
namespace Intuit.Jalrato.Foundations.Portability.Io
{
	public abstract class SpcfBitConverter
	{
		public abstract bool ToBoolean (byte[] buffer);
		public abstract char ToChar (byte[] buffer);
		public abstract double ToDouble (byte[] buffer);
		public abstract float ToFloat (byte[] buffer);
		public abstract int ToInt (byte[] buffer);
		public abstract long ToLong (byte[] buffer);
		public abstract short ToShort (byte[] buffer);
		public abstract byte[] FromBoolean (bool b);
		public abstract byte[] FromChar (char c);
		public abstract byte[] FromDouble (double d);
		public abstract byte[] FromFloat (float f);
		public abstract byte[] FromInt (int i);
		public abstract byte[] FromLong (long l);
		public abstract byte[] FromShort (short s);
		public abstract SpcfByteOrderEnum ByteOrder { get; }

		/// <summary>
		/// These shared converters are what streams switch between; being static readonly, they are
		/// created when the type initializes, so the factory must already be usable then.
		/// </summary>
		public static readonly SpcfBitConverter BigEndianBitConverter = SpcfFactory.Instance.CreateBitConverter(SpcfByteOrderEnum.BigEndian);
		public static readonly SpcfBitConverter LittleEndianBitConverter = SpcfFactory.Instance.CreateBitConverter(SpcfByteOrderEnum.LittleEndian);

		public static SpcfBitConverter CreateInstance (SpcfByteOrderEnum byteOrder)
		{
			return SpcfFactory.Instance.CreateBitConverter(byteOrder);
		}
	} //SpcfBitConverter
}
