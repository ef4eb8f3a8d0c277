namespace Intuit.Jalrato.Foundations.Portability.Util
{
	using System;

	[Serializable]
	public abstract class SpcfDecimal : IComparable 
	{
		private const long serialVersionUID = 3161650585897546850L;

		/// <summary>
		/// Positive Infinity for all platforms. This value is guaranteed to not
		/// compare equals() with any value.
		/// </summary>
		public const string PositiveInfinityString = "Infinity";

		/// <summary>
		/// Negative Infinity for all platforms.  This value is guaranteed to not
		/// compare equals() with any value.
		/// </summary>
		public const string NegativeInfinityString = "-Infinity";

		/// <summary>
		/// NaN if any of the NaNs is returned, tha actual value is
		/// platform-specific.  This value is guaranteed to not equal any value.
		/// </summary>
		public const string NanString = "NAN";

		/// <summary>
		/// The integer part of the BigDecimal if the BigDecimal represents
		/// positive infinity. This value is guaranteed to not equal any value.
		/// </summary>
		/// <see cref="NegativeInfinityIntegerPart"/>
		/// <see cref="DoGetPlatformSpecificNegativeInfinityIntegerPart()"/>
		public const long PositiveInfinityIntegerPart = 9218868437227405312L;

		/// <summary>
		/// The integer part of the BigDecimal if the BigDecimal represents
		/// negative infinity.  This value is platform-specific.  The value is
		/// guaranteed to not equal any value.  It is calculated in the
		/// ClassInitializer.
		/// </summary>
		/// <see cref="DoGetPlatformSpecificNegativeInfinityIntegerPart()"/>
		public static readonly long NegativeInfinityIntegerPart =
				 CreateInstance(0L).DoGetPlatformSpecificNegativeInfinityIntegerPart();

		/// <summary>
		/// The integer part of the BigDecimal if the BigDecimal represents a
		/// NaN.  Valus is guaranteed to not equal any other value.
		/// </summary>
		public const long NanIntegerPart = 9221120237041090560L;

		/// <summary>
		/// The number of valid integer digits. This value is platform-specific.
		/// This is the number of significant digits between -999999999999 and
		/// 9999999999999. This value does not have a "-". 12 integers and a
		/// algned(+/-) integer.
		/// </summary>
		public const int MaxIntDigits = 13;

		/// <summary>
		/// The number of significant fractional digits after the '.'. (i.e
		/// 0.12345678).
		/// </summary>
		public const int MaxScale = 8;

		/// <summary>
		/// Platform specific class to signal errors. The value is set in
		/// SetSignalError.
		/// </summary>
		protected static ISpcfSignalError sSignal;

		/// <summary>
		/// Class used to signal errors
		/// </summary>
		/// <seealso cref="SpcfDecimal.SetSignalError"/>
		public interface ISpcfSignalError
		{
			/// <summary>
			/// Signal errors
			/// </summary>
			/// <param name="type">
			/// The type of signal. Currently errors are
			/// SpcfErrorType.ARITHMETIC_OVERFLOW, SpcfErrorType.DIVIDE_BY_ZERO
			/// </param>
			void Signal(int type);
		}


		/// <summary>
		/// Sets the signal error class.
		/// </summary>
		/// <param name="signal">The signal error class.</param>
		public static bool SetSignalError(ISpcfSignalError signal)
		{
			// This replaces any earlier handler without checking and accepts null. The method
			// always returns true, so the result carries no information.
			sSignal = signal;
			return true;
		}

		#region Rounding Type enum

		[Serializable]
		public class SpcfRoundingType
		{
			private const long serialVersionUID = 3218171342263505831L;

			/// <summary>
			/// Rounding modes are compared by reference; each static instance is one distinct mode,
			/// and a new SpcfRoundingType() will never equal any of them.
			/// </summary>
			public static readonly SpcfRoundingType HalfUp = new SpcfRoundingType();

			public static readonly SpcfRoundingType HalfEven = new SpcfRoundingType();

			public static readonly SpcfRoundingType HalfDown = new SpcfRoundingType();

			public static readonly SpcfRoundingType Up = new SpcfRoundingType();

			public static readonly SpcfRoundingType Down = new SpcfRoundingType();

			public static readonly SpcfRoundingType Floor = new SpcfRoundingType();

			public static readonly SpcfRoundingType Ceiling = new SpcfRoundingType();

			public SpcfRoundingType()
			{
			}
		}

		#endregion

		
		/// <summary>
		/// Gets the scale.
		/// </summary>
		/// <value>The scale.</value>
		public abstract int Scale {
			get;
		}

		#region Factory methods

		/// <summary>
		/// Creates an instance by the string version of the number. Valid strings
		/// are limited to values that can be converted to a double.
		/// </summary>
		/// <returns>
		/// A SpcfDecimal object with the value.
		/// </returns>
		/// <param name="decimalString">
		/// The string with the decimal value.
		/// </param>
		public static SpcfDecimal CreateInstance(string decimalString) {
			return SpcfFactory.Instance.CreateDecimal(decimalString);
		}

		/// <summary>
		/// Creates an instance by the bytes version of the number.
		/// The bytes value must represent a valid double between:
		///  MIN_VALUE and Double.MAX_VALUE
		/// </summary>
		/// <returns>
		/// A SpcfDecimal object with the value.
		/// </returns>
		/// <param name="bytes">the platform-specific bytes.</param>
		public static SpcfDecimal CreateInstance(byte[] bytes) {
			return SpcfFactory.Instance.CreateDecimal(bytes);
		}

		/// <summary>
		/// Creates an instance by the double.
		/// </summary>
		/// <returns>
		/// A SpcfDecimal object with the value.
		/// </returns>
		/// <param name="decimalVar">The decimal value.</param>
		public static SpcfDecimal CreateInstance(double decimalVar) {
			return SpcfFactory.Instance.CreateDecimal(decimalVar);
		}

		/// <summary>
		/// Creates an instance by the long.
		/// </summary>
		/// <returns>
		/// A SpcfDecimal object with the value.
		/// </returns>
		/// <param name="decimalVar">The decimal value.</param>
		public static SpcfDecimal CreateInstance(long decimalVar) {
			return SpcfFactory.Instance.CreateDecimal(decimalVar);
		}

		/// <summary>
		/// Creates an instance by the sign, integerPart, fractionalPart, scale.
		/// </summary>
		/// <returns>
		/// A SpcfDecimal object with the value.
		/// </returns>
		/// <param name="sign">
		///	whether the integer part is positive or negative. Values allowed are
		///  zero (0) for negative and non-zero (1) for positive values.
		/// </param>
		/// <param name="integerPart">The integer part.</param>
		/// <param name="fractionalPart">The fractional part.</param>
		/// <param name="scale">
		/// The number of significant fractional digits after '.'
		/// (i.e 0.[12345678]).
		/// </param>
		public static SpcfDecimal CreateInstance(int sign, long integerPart,
												 int fractionalPart, int scale) {
			// Here sign 0 means negative and any non-zero value means positive, which is the
			// reverse of the usual zero/positive convention.
			return SpcfFactory.Instance.CreateDecimal(sign, integerPart,
													  fractionalPart, scale);
		}
		#endregion

		#region Abstract methods

		public abstract SpcfDecimal SetScale(int scale);

		public abstract SpcfDecimal SetScale(int scale, SpcfRoundingType roundingType);

		public abstract SpcfDecimal Negate();

		public abstract SpcfDecimal Add(SpcfDecimal val);

		public abstract SpcfDecimal Subtract(SpcfDecimal val);

		public abstract SpcfDecimal Multiply(SpcfDecimal val);

		public abstract SpcfDecimal Multiply(SpcfDecimal val, int scale,
											 SpcfRoundingType roundingType);

		public abstract SpcfDecimal Divide(SpcfDecimal val);

		public abstract SpcfDecimal Divide(SpcfDecimal val, int scale,
										   SpcfRoundingType roundingType);

		public abstract SpcfDecimal Remainder(SpcfDecimal val);

		public abstract override String ToString();

		public abstract int CompareTo(SpcfDecimal val);

		/// <summary>
		/// Compares this dec with the given one.
		/// </summary>
		/// <returns>
		/// A negative integer if this dec is less than the given one; a 
		///	positive integer if this dec is greater than the given one, and
		///  0 if they are equal.
		/// </returns>
		/// <param name="val">The object to test.</param>
		public abstract int CompareTo(Object val);

		/// <summary>
		/// Returns true if the given object is a dec equal to this dec.
		/// </summary>
		/// <returns>
		/// true if they are equal; false otherwise.
		/// </returns>
		/// <param name="val"></param>
		public abstract override bool Equals(Object val);

		/// <summary>
		/// Return a hashcode representing this dec.
		/// </summary>
		/// <returns>The hash code.</returns>
		public abstract override int GetHashCode();

		/// <summary>
		/// Returns the platform-specific bytes that represents this dec.
		/// </summary>
		public abstract byte[] ToBytes();

		public abstract SpcfDecimal Abs();

		/// <summary>
		/// Returns true if this dec is positive infinity.
		/// </summary>
		/// <returns>true if its positive infinity; false otherwise.</returns>
		public abstract bool IsPositiveInfinity();

		/// <summary>
		/// Returns true if this dec is negative infinity.
		/// </summary>
		/// <returns>true if its negative infinity; false otherwise.</returns>
		public abstract bool IsNegativeInfinity();

		/// <summary>
		/// Returns true if this dec is not a number.
		/// </summary>
		/// <returns>true if NaN; false otherwise.</returns>
		public abstract bool IsNAN();

		/// <summary>
		/// Returns true if this dec is not infinity or NaN.
		/// </summary>
		/// <returns>true if this is a number; false otherwise.</returns>
		public abstract bool IsNumber();

		/// <summary>
		/// Calculates the mid-point between this and the given interval.
		/// The interval type is platform-specific.
		/// For example, 0.45.MidPoint(2) == 0.5
		/// </summary>
		/// <returns>The mid-point-value.</returns>
		/// <param name="intervalSize">The interval size.</param>
		public abstract SpcfDecimal MidPoint(long intervalSize);

		/// <summary>
		/// Returns the implementation of this object. If the platform is a
		/// J2ME platform, the implementation is a string.
		/// </summary>
		/// <returns>
		/// The implementation of this object. If the platform is a J2ME
		/// platform, the implementation is a string
		/// </returns>
		public abstract object ToImpl();

		protected abstract long DoGetPlatformSpecificNegativeInfinityIntegerPart();

		#endregion

		#region Abstract property getter/setters

		/// <summary>
		/// Gets the sign.
		/// </summary>
		/// <value>Sign.</value>
		public abstract int Sign {
			get;
		}

		/// <summary>
		/// Gets the fractional part.
		/// </summary>
		/// <value>Fractional Part.</value>
		public abstract int FractionalPart {
			get;
		}

		/// <summary>
		/// Gets the integer part.
		/// </summary>
		/// <value>Integer Part.</value>
		public abstract long IntegerPart {
			get;
		}

		#endregion

	}

}
