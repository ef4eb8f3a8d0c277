namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Util
{
    using System;
    using Intuit.Jalrato.Foundations.Portability;
    using Intuit.Jalrato.Foundations.Portability.Numerics;
    using Intuit.Jalrato.Foundations.Portability.Util;

    /// <summary>
    /// Simplified implementation of SpcfDecimal for .NET, that has maximum value consists of 13 integral digits (9,999,999,999,999) and maximum 8 fractional precision.
    /// </summary>
    [Serializable]
    public class SpcfDecimalImpl : Intuit.Jalrato.Foundations.Portability.Util.SpcfDecimal
    {
        /// <summary>
        /// Type codes stored in mType. Their values are also passed to the signal handler, and
        /// GetHashCode returns them for non-numbers.
        /// </summary>
        private const Int32 ValidNumberType = 2;
        private const Int32 PositiveInfinityType = 1;
        private const Int32 NegativeInfinityType = -1;
        private const Int32 NaNType = 0;

        /// <summary>
        /// Shared singletons returned by arithmetic on overflow and on non-number operands, so
        /// callers may receive the same instance many times.
        /// </summary>
        private static readonly Intuit.Jalrato.Foundations.Portability.Util.SpcfDecimal PositiveInfinity =
            new SpcfDecimalImpl(PositiveInfinityType);
        private static readonly Intuit.Jalrato.Foundations.Portability.Util.SpcfDecimal NegativeInfinity =
            new SpcfDecimalImpl(NegativeInfinityType);
        private static readonly Intuit.Jalrato.Foundations.Portability.Util.SpcfDecimal NaN = new SpcfDecimalImpl(NaNType);
        /// <summary>
        /// Built from a string, so Init runs during static initialization; "0" parses at scale 0
        /// and never overflows.
        /// </summary>
        private static readonly Intuit.Jalrato.Foundations.Portability.Util.SpcfDecimal Zero = new SpcfDecimalImpl("0");
        private static readonly Intuit.Jalrato.Foundations.Portability.Util.SpcfDecimal Two = new SpcfDecimalImpl("2");
        /// <summary>
        /// Zero compared against with compareTo, which ignores scale, so 0.00 and 0 both match.
        /// </summary>
        private static readonly BigDecimal ZeroDecimal = new BigDecimal("0");

        /// <summary>
        /// Max magnitude of integer part in supported range of values
        /// </summary>
        internal protected const Int64 MaxInt = 9999999999999L;

        /// <summary>
        /// A version of serialized byte array format. If the format of this implementation is changed in incompatible way, this version should be incremented.
        /// </summary>
        internal const SByte ByteSerializationVersion = 0;

        /// <summary>
        /// Platform dependent BigDecimal.
        /// </summary>
        protected BigDecimal mDecimal;

        /// <summary>
        /// Type of value: 
        /// ValidNumberType for ordinary numbers; 
        /// PositiveInfinityType for positive infinity; 
        /// NegativeInfinityType for negative infinity; 
        /// NaNType for NaN.
        /// </summary>
        protected internal Int32 mType = ValidNumberType;

        /// <summary>
        /// Default constructor, setup by default value for internal mDecimal.
        /// </summary>
        public SpcfDecimalImpl() : base() { }

        /// <summary>
        /// Wraps an already computed value without rounding or overflow checks; callers must have
        /// done both first.
        /// </summary>
        private SpcfDecimalImpl(BigDecimal decimalVar)
            : this()
        {
            mType = ValidNumberType;
            mDecimal = decimalVar;
        }

        /// <summary>
        /// Constructs a SpcfDecimal from a decimal number.
        /// The decimal number can have 8 or less of its fractional
        /// decimal digits, if more then precision will be rounded just for construction.
        /// </summary>
        /// <param name="decimalVar">A real number</param>
        public SpcfDecimalImpl(decimal decimalVar)
        {
            mType = ValidNumberType;

            // Values with more than 8 fractional digits are rounded half-up to 8; more than 13
            // integer digits give an infinity.
            mDecimal = new BigDecimal(decimalVar);
            if (mDecimal.scale() > MaxScale)
            {
                // some loss of precision will be accepted
                mDecimal = mDecimal.setScale(MaxScale, BigDecimal.ROUND_HALF_UP);
            }

            SetInfinityIfOverflow();
        }

        /// <summary>
        /// Only for the infinity and NaN singletons; mDecimal stays unset, so every member must
        /// test mType before touching it.
        /// </summary>
        private SpcfDecimalImpl(Int32 type)
        {
            mType = type;
        }

        /// <summary>
        /// Constructs a SpcfDecimal from a double floating-point argument.
        /// The floating point number will be truncated to the largest decimal 
        /// number it represents out of 8 or less decimal digits,
        /// if more then precision will be rounded just for construction.
        /// </summary>
        /// <param name="decimalVar"></param>
        public SpcfDecimalImpl(System.Double decimalVar)
        {
            mType = ValidNumberType;

            // Same 8-digit half-up rounding and overflow mapping as the decimal constructor,
            // applied to whatever BigDecimal makes of the double.
            mDecimal = new BigDecimal(decimalVar);
            if (mDecimal.scale() > MaxScale)
            {
                // some loss of precision will be accepted
                mDecimal = mDecimal.setScale(MaxScale, BigDecimal.ROUND_HALF_UP);
            }

            SetInfinityIfOverflow();
        }

        /// <summary>
        /// Constructs a SpcfDecimal from a long decimal.
        /// </summary>
        /// <param name="decimalVar"></param>
        public SpcfDecimalImpl(long decimalVar)
        {
            mType = ValidNumberType;
            mDecimal = new BigDecimal(decimalVar);

            SetInfinityIfOverflow();
        }

        /// <summary>
        /// Constructs a SpcfDecimal from a string containing a decimal number
        /// in a format optionally beginning with '+' or '-', followed
        /// by a sequence digits, one of which is a decimal point.
        /// The string can have 8 or less of its fractional digi4ts,
        /// if more then precision will be rounded just for construction.
        /// </summary>
        /// <param name="decimalString">A string containing a decimal number</param>
        /// <exception cref="SpcfIllegalArgumentException">if the string bad formatted</exception>
        public SpcfDecimalImpl(System.String decimalString) : base()
        {
            // Parsing, rounding and overflow mapping are shared with the Serialized setter.
            Init(decimalString);
        }

		/// <summary>
        /// Returns byte array representation of this decimal, could be parsed back to decimal using constructor with signature SpcfDecimal(sbyte[]).
        /// </summary>
        /// <returns>byte array representation of this decimal definition</returns>
        public override System.Byte[] ToBytes()
        {
            // Null is returned only if ToSBytes yields null; every path shown returns an array.
            System.Byte[] result = null;

			// a sequence of signed chars
            SByte[] chars = ToSBytes();
            if (chars != null)
            {
				// converting array of signed chars to byte array
                result = new System.Byte[chars.Length];
                for (Int32 i = 0; i < chars.Length; i++)
                {
                    // Bit-for-bit reinterpretation: a signed -1 becomes byte 255, and the byte
                    // constructor reverses it.
                    result[i] = (Byte)chars[i];
                }
            }

            return result;
        }

        /// <summary>
        /// Encodes as a header byte plus an optional little-endian mantissa. Header bits 0-3 hold
        /// the scale (0-8). Bit 4 marks NaN or infinity, and bit 5 marks a negative sign; bits 6-7
        /// are always 0. Example: 12.34 has scale 2 and unscaled 1234 = 0x04D2, giving {0x02, 0xD2,
        /// 0x04}; -12.34 gives {0x22, 0xD2, 0x04}.
        /// </summary>
        private SByte[] ToSBytes()
        {
            // the bit fields value
            SByte bits = 0;

            // Sign is read first because it works for all types, including infinities, which need
            // bit 5 in the header.
            bits = 0;

            // mask for sign bit
            SByte signBit;

            // writing sign bit at proper place
            if (Sign < 0)
            {
                // the bit is set only for negative numbers, if number is 0 or positive, the bit value is 0
                signBit = 1; // mask for the bit
                // Bit 5 (0x20) is the sign bit that Init reads back with bytes[0] & 32.
                signBit <<= 5; // shift to proper place
                bits |= signBit; // setting the bit in bit fields
            }

            SByte[] byteStream;

            // A valid number's scale is at most 8 here, so adding it to bits fills only the low
            // four bits and cannot disturb the sign bit.
            if (mType == SpcfDecimalImpl.ValidNumberType)
            {
                // an ordinary number

				// number of digits after the decimal point
                SByte scale = (SByte)mDecimal.scale();

				// filling scale value
                bits += scale;

                // if number is zero
                if (mDecimal.compareTo(SpcfDecimalImpl.ZeroDecimal) == 0)
                {
                    // Zero is only the header, so its scale survives: 0.00 encodes as {0x02}.
                    byteStream = new SByte[] { bits };
                    return byteStream;
                }

                // mantissa digits of unscaled value
                SByte[] mantissa = mDecimal.getMantissa();
                // the number of mantissa digits
                Int32 mantissaLength = mantissa.Length;
                // mantissa first value
                Int64 mantissaValue = 0;

                // if digits number is 18 or greater, long could be overflow
                if (mantissaLength >= 18)
                {
                    // check what amount of digits we have, 18 or 19
                    Int32 length = mantissaLength == 18 ? 18 : 19;

                    // Only the first 18 or 19 digits go into the 64-bit field; for 20 or 21 digits
                    // the rest goes into byte 9 below.
                    SByte[] maxLongDecimalMantissa = new SByte[length];
                    for (Int32 i = 0; i < length; i++)
                    {
                        maxLongDecimalMantissa[i] = mantissa[i];
                    }

                    // Rebuilds the leading digits as a positive integer so they can be compared
                    // with Int64.MaxValue.
                    BigDecimal maxLongDecimal = new BigDecimal(0, 1, maxLongDecimalMantissa);

                    // Digit runs above Int64.MaxValue are stored as the excess, negated. Init sees
                    // a negative value and adds Int64.MaxValue back.
                    BigDecimal longMaxDecimal = new BigDecimal(Int64.MaxValue);

                    // if the leading digits don't fit into long
                    if (maxLongDecimal.compareTo(longMaxDecimal) > 0)
                    {
                        // subtract long maximum from mantissa, now it can be stored in the long value without overflow
                        maxLongDecimal = maxLongDecimal.subtract(longMaxDecimal);
                        // negate the result to mark the overflow
                        mantissaValue = -MantissaAsLong(maxLongDecimal);
                    }
                    else
                    {
                        mantissaValue = MantissaAsLong(maxLongDecimal);
                    }
                }
                else
                {// we are sure that no overflow will be happened here
                    // Fewer than 18 digits always fit, since 10^17 - 1 is well below
                    // Int64.MaxValue.
                    mantissaValue = MantissaAsLong(mDecimal);
                }

                // converting mantissa to 8-byte array, lowest octet first
                SByte[] mantissaBytes = new SByte[8];
                // Little-endian: byte 0 is the lowest octet. A negated overflow value carries its
                // sign bits into the high bytes, so those are never all zero.
                for (Int32 i = 0; i < 8; i++)
                {
                    // take 8 last bits of mantissa value
                    mantissaBytes[i] = (SByte)(mantissaValue & 0xFF);
                    // move mantissa bits to the right by 8 to draw next line in next iteration
                    mantissaValue >>= 8;
                }

                // With 20 or 21 digits, all 8 mantissa bytes are kept and byte 9 holds the
                // trailing digit or digits.
                if (mantissaLength > 19)
                {
                    // the maximum freedom in case if Decimal has 20 or 21 mantissa digits
                    byteStream = new SByte[10];

                    // header first byte ...
                    byteStream[0] = bits;

                    // the remaining bytes of mantissa
                    for (Int32 i = 1; i < 9; i++)
                    {
                        byteStream[i] = mantissaBytes[i - 1];
                    }

                    if (mantissaLength > 20)
                    {
                        // Two trailing digits are packed as a two-digit number (10-99), which fits
                        // in a signed byte; 00-09 are stored as 100-109 so that Init does not take
                        // them for the single digit of a 20-digit mantissa.
                        byteStream[9] = (SByte)(mantissa[19] * 10 + mantissa[20] + (mantissa[19] == 0 ? 100 : 0));
                    }
                    else
                    {
                        byteStream[9] = mantissa[19];
                    }

                    // no options for discarding
                }
                else
                {
                    // our maximum is 13 digits integer part, fractional part (8 mantissa digits) and rest memory structure

                    // now let's check last several bytes in mantissa array and discard it if they are 0
                    Int32 lessIndex = mantissaBytes.Length;
                    // High zero bytes are dropped, so small mantissas take fewer bytes. At least
                    // one byte remains because the value is non-zero.
                    while (lessIndex > 0)
                    {
                        if (mantissaBytes[lessIndex - 1] != 0)
                        {
                            break;
                        }
                        lessIndex--;
                    }

                    // One header byte plus the kept mantissa bytes; Init treats length 1 as zero,
                    // which is why zero returned earlier.
                    byteStream = new SByte[lessIndex + 1];
                    byteStream[0] = bits;

                    // copy only bytes we want to store, other discarded
                    for (Int32 i = 1; i <= lessIndex; i++)
                    {
                        byteStream[i] = mantissaBytes[i - 1];
                    }
                }
            }
            else
            {
                // this is one of NaN or Infinity
                // setting the 4-th bit of header
                SByte isNanBit = 1;
                // Bit 4 (0x10) marks a non-number; for these the low bit tells NaN (0) from
                // infinity (1), and the sign bit tells which infinity.
                isNanBit <<= 4;
                bits |= isNanBit;

                // let's store the type: 0 for NaN, 1 for infinities
                SByte typeBits = (SByte)(mType == NaNType ? 0 : 1);
                bits |= typeBits;

                byteStream = new SByte[1];
                byteStream[0] = bits;
            }

            // result buffer
            return byteStream;
        }

        /// <summary>
        /// Folds decimal digits, most significant first, into a long; callers guarantee at most 19
        /// digits that fit.
        /// </summary>
        private static Int64 MantissaAsLong(BigDecimal decimalVar)
        {
            Int64 @out = 0;
            SByte[] intCoeff = decimalVar.getMantissa();
            for (Int32 i = 0; i < intCoeff.Length; i++)
            {
                if (i != 0)
                    @out *= 10;
                @out += intCoeff[i];
            }
            return @out;
        }

        /// <summary>
        /// Initializes this object by byte array representation of decimal definition, could be obtained using of ToBytes method.
        /// </summary>
        /// <param name="bytes">byte array representation of decimal, obtained using ToBytes method</param>
        public SpcfDecimalImpl(byte[] bytes)
        {
            // Null is rejected before the byte-by-byte copy dereferences the array.
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(bytes, "bytes");

            SByte[] chars = new SByte[bytes.Length];
            for (Int32 i = 0; i < bytes.Length; i++)
            {
                // Reverses the reinterpretation in ToBytes.
                chars[i] = (SByte)bytes[i];
            }

            Init(chars);
        }

        /// <summary>
        /// Decodes the format written by ToSBytes and throws SpcfIllegalArgumentException on
        /// malformed input.
        /// </summary>
        private void Init(SByte[] bytes)
        {
            mType = SpcfDecimalImpl.ValidNumberType;

            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(bytes, "bytes");

            Int32 len = bytes.Length;

            // Empty arrays, arrays longer than the 10-byte maximum, and headers with bits 6-7 set
            // are not valid encodings.
            if (len == 0
                || len > 10
                || 0 != (bytes[0] & 0xC0))
            {
                throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException();
            }

            // extracting sign and number type
            SByte sign = (SByte)((bytes[0] & 32) >> 5);
            SByte isNan = (SByte)((bytes[0] & 16) >> 4);

            // is NaN, or Infinity
            if (isNan != 0)
            { // stop processing and initialize -Inf, Inf, NaN as specified above
                // For non-numbers the low bit separates NaN from infinity; the scale bits are
                // otherwise ignored.
                if ((bytes[0] & 1) == 0)
                {
                    mType = NaNType;
                    // Decoding a non-number raises the same signal as producing one in arithmetic.
                    SignalError(mType);
                }
                else if ((bytes[0] & 1) == 1)
                {
                    mType = sign == 1 ? NegativeInfinityType : PositiveInfinityType;
                    SignalError(mType);
                }
            }
            else
            { // normal number, let's continue processing

                // extracting scale from 4 lowest bits of header
                Int32 scale = bytes[0] & 15;
                // scale could be from 0 to 8 only, setting maximum scale
                if (scale > MaxScale)
                {
                    // The four scale bits can hold up to 15, but only 0-8 are valid.
                    throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException();
                }

                SByte[] mantissa;
                if (len == 1)
                {
                    // number is Zero
                    mantissa = new SByte[1] { 0 };
                    // A one-byte encoding is zero with the header's scale, matching the early
                    // return in ToSBytes.
                    mDecimal = new BigDecimal(-scale, 0, mantissa);
                }
                else
                {

                    // we convert byte array to 64-bit value, lowest octet first
                    Int64 mantissaValue = 0;
                    // Byte 9, if present, holds trailing decimal digits rather than binary
                    // mantissa bits, so at most 8 bytes are read here.
                    Int32 mantissaBytesLen = len - 1;
                    if (mantissaBytesLen > 8) mantissaBytesLen = 8;

                    for (Int32 k = 0; k < mantissaBytesLen; k++)
                    {
                        // Bytes are read from the highest index down, so the last one ORed in is
                        // the lowest octet. This undoes the little-endian order.
                        mantissaValue |= (Byte)(bytes[mantissaBytesLen - k] & 0xFF);
                        // last one byte should not be shifted
                        if (k != mantissaBytesLen - 1) mantissaValue <<= 8;
                    }

                    // The magnitude is turned into decimal digits because BigDecimal is built from
                    // a digit array here.
                    String mantissaStr = Convert.ToString(Math.Abs(mantissaValue));

                    // negative value in mantissa means, we have 19+ digits
                    if (mantissaValue < 0)
                    {
                        // restoring the leading digits by adding long maximum back
                        mantissaStr = new BigDecimal(mantissaStr).add(
                            new BigDecimal(Int64.MaxValue)).ToString();
                    }

                    // adding latest blob of mantissa, 10th byte, if it presents
                    if (len > 9)
                    {
                        // The trailing digits are appended as text after the restored leading
                        // digits; 100-109 stand for the two digits 00-09.
                        mantissaStr += bytes[9] >= 100 ? (bytes[9] - 100).ToString("00") : bytes[9].ToString();
                    }

                    // constructing mantissa as array for BigDecimal
                    mantissa = new SByte[mantissaStr.Length];
                    for (Int32 i = 0; i < mantissa.Length; i++)
                    {
                        // Each character is a decimal digit, so subtracting '0' gives its 0-9
                        // value.
                        mantissa[i] = (SByte)(mantissaStr[i] - '0');
                    }

                    // here is the trick: we are constructing number without decimal point
                    // in fact - it's integer, but scale tells us how many digits
                    // it has after the decimal point and how many digits need to be cut off in this constructed number.
                    mDecimal = new BigDecimal(-scale, (sign == 0) ? (SByte)1 : (SByte)(-1), mantissa);
                }
            }
        }

        /// <summary>
        /// Constructs a SpcfDecimal from its separate sign, integer and fractional digit
        /// representation with specified scale
        /// </summary>
        /// <param name="sign">negative if lessThan 0, zero if equals to 0, positive if greaterThan 0</param>
        /// <param name="integerPart">absolute value of integer part</param>
        /// <param name="fractionalPart">absolute value of fractional part</param>
        /// <param name="scale">fractional part precision</param>
        public SpcfDecimalImpl(Int32 sign, Int64 integerPart, Int32 fractionalPart, Int32 scale) : base()
        {
            // Validity is assumed until the integer-part range check decides otherwise.
            mType = SpcfDecimalImpl.ValidNumberType;

            Int64 absIntegerPart = System.Math.Abs(integerPart);

            // overflow
            if (absIntegerPart > SpcfDecimalImpl.MaxInt)
            {
                // The NaN sentinel integer part takes priority over treating the value as an
                // out-of-range magnitude.
                if (integerPart == SpcfDecimal.NanIntegerPart)
                {
                    mType = SpcfDecimalImpl.NaNType; // nan
                    SignalError(mType);
                }
                else
                {
                    // An out-of-range magnitude with sign 0 has no infinity to map to, so it is
                    // rejected.
                    if (sign == 0)
                    {
                        throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException();
                    }

                    mType = sign > 0 ? SpcfDecimalImpl.PositiveInfinityType
                                     : SpcfDecimalImpl.NegativeInfinityType;
                    SignalError(mType);
                }

                // mDecimal stays unset for these non-number results.
                return;
            }
            else
            {
                // Scale is checked only for finite values; overflowing inputs return before
                // reaching this check.
                if (scale < 0 || scale > MaxScale)
                {
                    throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException();
                }

                fractionalPart = System.Math.Abs(fractionalPart);
                // The sign comes only from the sign argument; the signs of integerPart and
                // fractionalPart are dropped.
                String str = (sign < 0 ? "-" : "") + (Convert.ToString(absIntegerPart));
                String fractStr = Convert.ToString(fractionalPart);
                // Left-pads so the fraction lines up with scale. Example: fractionalPart 5 with
                // scale 3 gives ".005". A fraction with more digits than scale is rounded half-up
                // by setScale.
                while (fractStr.Length < scale)
                {
                    fractStr = "0" + fractStr;
                }
                str = str + "." + fractStr;

                mDecimal = new BigDecimal(str);
                // Forces the requested scale even when the fraction had fewer digits.
                mDecimal = mDecimal.setScale(scale, BigDecimal.ROUND_HALF_UP);

                // final overflow check
                if (IsOverflow(mDecimal))
                {
                    // Unlike other overflow paths, this leaves this instance as an infinity rather
                    // than returning a singleton. IsOverflow has already raised the signal.
                    mType = mDecimal.signum() < 0
                                ? SpcfDecimalImpl.NegativeInfinityType : SpcfDecimalImpl.PositiveInfinityType;

                    mDecimal = null;
                }
                else if (sign == 0 && mDecimal.compareTo(SpcfDecimalImpl.ZeroDecimal) != 0)
                {
                    throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException();
                }
            }
        }

        // template signal method
        private static void SignalError(Int32 type)
        {
            // The signal handler is optional; with none installed, errors are reported only
            // through the returned type.
            if (SpcfDecimal.sSignal != null)
            {
                SpcfDecimal.sSignal.Signal(type);
            }
        }

        /// <summary>
        /// Returns an SpcfDecimal scaled to fractional decimal digits precision
        /// rounded to HALF_UP type with largest magnitude values on ended calls.
        /// <br/>
        /// If value is greater than allowed will be rounded up,
        /// thus loss some of the precision error can ocur.
        /// </summary>
        /// <param name="scale">the scale of the SpcfDecimal to be returned.</param>
        /// <returns>an SpcfDecimal scaled to fractional decimal digits precision.</returns>
        /// <exception cref="SpcfIllegalArgumentException">if retarget scale lesser than zero and greater then 8</exception>
        public override SpcfDecimal SetScale(Int32 scale)
        {
            // Scale 0-8 is checked before the type test, so an invalid scale throws even for NaN
            // or infinity.
            if (scale < 0 || scale > MaxScale)
            {
                throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException();
            }

            // Non-numbers and values already at the target scale return this instance, not a copy.
            if (mType != SpcfDecimalImpl.ValidNumberType || scale == mDecimal.scale())
            {
                return this;
            }

            // round
            BigDecimal newDecimal = mDecimal.setScale(scale, BigDecimal.ROUND_HALF_UP);

            // Rounding up can add an integer digit. Example: 9999999999999.995 to scale 2 becomes
            // 10000000000000.00, which is 14 digits.
            if (IsOverflow(newDecimal)) // infinity
            {
                return (newDecimal.signum() > 0) ? SpcfDecimalImpl.PositiveInfinity : SpcfDecimalImpl.NegativeInfinity;
            }
            else
            {
                return new SpcfDecimalImpl(newDecimal);
            }
        }

        /// <summary>
        /// Unrecognized rounding types fall back to half-up rather than failing.
        /// </summary>
        private static Int32 RoundToBigDecimalType(SpcfRoundingType roundingType)
        {
            if (roundingType == SpcfRoundingType.HalfUp)
                return BigDecimal.ROUND_HALF_UP;
            else if (roundingType == SpcfRoundingType.HalfEven)
                return BigDecimal.ROUND_HALF_EVEN;
            else if (roundingType == SpcfRoundingType.HalfDown)
                return BigDecimal.ROUND_HALF_DOWN;
            else if (roundingType == SpcfRoundingType.Down)
                return BigDecimal.ROUND_DOWN;
            else if (roundingType == SpcfRoundingType.Up)
                return BigDecimal.ROUND_UP;
            else if (roundingType == SpcfRoundingType.Floor)
                return BigDecimal.ROUND_FLOOR;
            else if (roundingType == SpcfRoundingType.Ceiling)
                return BigDecimal.ROUND_CEILING;
            else
                return BigDecimal.ROUND_HALF_UP;
        }

        /// <summary>
        /// Returns an SpcfDecimal scaled to fractional decimal digits precision
        /// rounded to specified rounding type with specified scale
        /// </summary>
        /// <returns>an SpcfDecimal scaled to fractional decimal digits precision
        /// rounded to specified rounding type.</returns>
        /// <param name="scale">the scale of the SpcfDecimal to be returned.</param>
        /// <param name="roundingType">rounding type.</param>
        /// <exception cref="SpcfIllegalArgumentException">if retarget scale lesser than zero and greater then 8</exception>
        public override SpcfDecimal SetScale(Int32 scale, SpcfDecimal.SpcfRoundingType roundingType)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(roundingType, "roundingType");

            if (scale < 0 || scale > MaxScale)
            {
                throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException();
            }

            // Same rules as the one-argument SetScale; only the rounding mode differs.
            if (mType != SpcfDecimalImpl.ValidNumberType || scale == mDecimal.scale())
            {
                return this;
            }

            // round
            BigDecimal newDecimal = mDecimal.setScale(scale, RoundToBigDecimalType(roundingType));

            if (IsOverflow(newDecimal)) // infinity
            {
                return (newDecimal.signum() > 0) ? SpcfDecimalImpl.PositiveInfinity : SpcfDecimalImpl.NegativeInfinity;
            }
            else
            {
                return new SpcfDecimalImpl(newDecimal);
            }
        }

        /// <summary>
        /// Returns sign number. Value equals -1 if this value (or infinity) is less then 0,    
        /// value equals 0 if this value (or infinity) equals to 0 and value equals
        /// to 1 if this value (or infinity) is greater then 0.
        /// </summary>
        /// <returns>sign of this decimal value or infinity</returns>
        public override Int32 Sign
        {
            get
            {
                // For non-numbers mDecimal is unset, so the type must be checked first; NaN
                // reports 0.
                if (mType == SpcfDecimalImpl.ValidNumberType)
                {
                    return mDecimal.signum();
                }

                switch (mType)
                {
                    case SpcfDecimalImpl.PositiveInfinityType:
                        return 1;
                    case SpcfDecimalImpl.NegativeInfinityType:
                        return -1;
                }

                return 0;
            }
        }

        /// <summary>
        /// Returns an SpcfDecimal whose value is <c>(-this)</c>.
        /// </summary>
        /// <returns></returns>
        public override SpcfDecimal Negate()
        {
            // Negating zero returns this, so no negative zero is created.
            if (mType == SpcfDecimalImpl.ValidNumberType)
            {
                if (mDecimal.signum() != 0)
                {
                    return new SpcfDecimalImpl(mDecimal.negate());
                }
            }
            else
            {
                switch (mType)
                {
                    case PositiveInfinityType:
                        return NegativeInfinity;
                    case NegativeInfinityType:
                        return PositiveInfinity;
                }
            }
            return this;
        }

        /// <summary>
        /// Returns count of digits after decimal point in fractional part of this decimal
        /// value or infinity, zero is a result if this decimal value is integral
        /// </summary>
        /// <returns></returns>
        public override System.Int32 Scale
        {
            get
            {
                if (mType == SpcfDecimalImpl.ValidNumberType)
                {
                    return mDecimal.scale();
                }

                // -1 marks a non-number, since valid scales are 0-8. Multiply and Divide can pass
                // this value on.
                return -1;
            }
        }

        /// <summary>
        /// Returns the fractional part of the absolute value of this decimal number using
        /// decimal fixed-point semantic.
        /// </summary>
        /// <returns>Value of the fractional part</returns>
        public override Int32 FractionalPart
        {
            get
            {
                if (mType == SpcfDecimalImpl.ValidNumberType)
                {
                    // The digit array is most significant first, so the last scale digits are the
                    // fraction. Example: 12.345 has digits 1,2,3,4,5 and scale 3, giving 345.
                    SByte[] arr = mDecimal.getMantissa();
                    Int32 scaleValue = mDecimal.scale();
                    if (arr == null || scaleValue == 0)
                    {
                        return 0;
                    }

                    Int32 intValue = 0;
                    // Stops at the digit count when the scale exceeds it. Example: 0.05 may hold
                    // digits {5} with scale 2, giving 5.
                    for (Int32 i = 0, len = System.Math.Min(scaleValue, arr.Length); i < len; i++)
                    {
                        // At most 8 fraction digits, matching the 8-entry power table.
                        intValue += arr[arr.Length - 1 - i] * SpcfDecimalImpl.FractionalPowers10[i];
                    }

                    return intValue;
                }

                return -1;
            }
        }

        /// <summary>
        /// Returns the integer part of the absolute value of this decimal number or infinity.
        /// </summary>
        /// <returns>Value of the integral part</returns>
        public override System.Int64 IntegerPart
        {
            get
            {
                if (mType == SpcfDecimalImpl.ValidNumberType)
                {
                    // Digits before the last scale ones form the integer part; up to 13 of them,
                    // matching IntegerPowers10.
                    SByte[] arr = mDecimal.getMantissa();
                    Int32 scaleValue = mDecimal.scale();
                    // A scale larger than the digit count means a value with no integer digits.
                    if (arr == null || scaleValue > arr.Length)
                    {
                        return 0L;
                    }

                    Int64 int64Value = 0L;
                    for (Int32 i = 0, len = arr.Length - scaleValue; i < len; i++)
                    {
                        int64Value += arr[len - 1 - i] * SpcfDecimalImpl.IntegerPowers10[i];
                    }

                    // The result is signed, although the property summary speaks of the absolute
                    // value.
                    if (Sign < 0)
                    {
                        int64Value = -int64Value;
                    }

                    return int64Value;
                }

                // Non-numbers report sentinel integer parts, which CompareTo and Equals rely on.
                switch (mType)
                {
                    case PositiveInfinityType:
                        return PositiveInfinityIntegerPart;
                    case NegativeInfinityType:
                        return NegativeInfinityIntegerPart;
                }

                return NanIntegerPart;
            }
        }

        /// <summary>
        /// The integer digit count is digits minus scale. Example: 12345678901234.5 has 15 digits
        /// and scale 1, giving 14 &gt; 13. The signal is raised here, so callers that map overflow
        /// to an infinity do not raise it again.
        /// </summary>
        private static bool IsOverflow(BigDecimal bigDecimal)
        {
            // 13 digits in integer part
            if (bigDecimal.getMantissa().Length - bigDecimal.scale() > MaxIntDigits)
            {
                SignalError(bigDecimal.signum() > 0
                    ? PositiveInfinityType : NegativeInfinityType);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Adds <c>val</c> to this decimal, and returns a SpcfDecimal
        /// whose value is <c>(this + val)</c>.
        /// </summary>
        /// <param name="val">value to be added to this value</param>
        /// <returns>this + val.</returns>
        public override SpcfDecimal Add(SpcfDecimal val)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(val, "val");

            // Operands are treated as this implementation; another SpcfDecimal type fails the
            // cast.
            SpcfDecimalImpl value = (SpcfDecimalImpl)val.ToImpl();

            // numbers
            if (mType == SpcfDecimalImpl.ValidNumberType
                && value.mType == SpcfDecimalImpl.ValidNumberType)
            {
                // BigDecimal addition keeps the larger operand scale, so sums never need rounding.
                BigDecimal result = mDecimal.add(value.mDecimal);
                if (IsOverflow(result))
                {
                    return result.signum() > 0
                                   ? SpcfDecimalImpl.PositiveInfinity
                                   : SpcfDecimalImpl.NegativeInfinity;
                }
                else
                {
                    return new SpcfDecimalImpl(result);
                }
            }

            // NaN + (Inf or -Inf) -> NaN error
            // NaN + number -> NaN error
            // NaN + NaN -> NaN error
            if (mType == SpcfDecimalImpl.NaNType
                || value.mType == SpcfDecimalImpl.NaNType
                || (mType == SpcfDecimalImpl.PositiveInfinityType && value.mType == SpcfDecimalImpl.NegativeInfinityType)
                || (mType == SpcfDecimalImpl.NegativeInfinityType && value.mType == SpcfDecimalImpl.PositiveInfinityType))
            {
                SignalError(SpcfDecimalImpl.NaNType);
                return SpcfDecimalImpl.NaN;
            }

            // number + (Inf or -Inf) -> Inf value
            if (mType == SpcfDecimalImpl.PositiveInfinityType || value.mType == SpcfDecimalImpl.PositiveInfinityType)
            {
                SignalError(SpcfDecimalImpl.PositiveInfinityType);
                return SpcfDecimalImpl.PositiveInfinity;
            }

            SignalError(SpcfDecimalImpl.NegativeInfinityType);
            return SpcfDecimalImpl.NegativeInfinity;
        }

        /// <summary>
        /// Subtracts <c>val</c> from this value, and returns a SpcfDecimal
        /// whose value is <c>(this - val)</c>.
        /// </summary>
        /// <param name="val">value to be subtracted from this value</param>
        /// <returns>this - val</returns>
        public override SpcfDecimal Subtract(SpcfDecimal val)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(val, "val");

            SpcfDecimalImpl value = (SpcfDecimalImpl)val.ToImpl();

            // number
            if (mType == SpcfDecimalImpl.ValidNumberType
                && value.mType == SpcfDecimalImpl.ValidNumberType)
            {
                BigDecimal result = mDecimal.subtract(value.mDecimal);
                if (IsOverflow(result))
                {
                    return result.signum() > 0 ? SpcfDecimalImpl.PositiveInfinity : SpcfDecimalImpl.NegativeInfinity;
                }
                else
                {
                    return new SpcfDecimalImpl(result);
                }
            }

            // NaN - (Inf or -Inf) error
            // NaN - number error
            // NaN - NaN error
            if (mType == SpcfDecimalImpl.NaNType
                || value.mType == SpcfDecimalImpl.NaNType
                || (mType == SpcfDecimalImpl.PositiveInfinityType && value.mType == SpcfDecimalImpl.PositiveInfinityType)
                || (mType == SpcfDecimalImpl.NegativeInfinityType && value.mType == SpcfDecimalImpl.NegativeInfinityType))
            {

                SignalError(SpcfDecimalImpl.NaNType);
                return SpcfDecimalImpl.NaN;
            }

            // Inf - number -> Inf
            // number - -Inf -> Inf
            if (mType == SpcfDecimalImpl.PositiveInfinityType || value.mType == SpcfDecimalImpl.NegativeInfinityType)
            {
                SignalError(SpcfDecimalImpl.PositiveInfinityType);
                return SpcfDecimalImpl.PositiveInfinity;
            }

            SignalError(SpcfDecimalImpl.NegativeInfinityType);
            return SpcfDecimalImpl.NegativeInfinity;
        }

        /// <summary>
        /// Multiplies this value by <c>val</c>, and returns an SpcfDecimal
        /// that has a value <c>(this * val)</c>.
        /// </summary>
        /// <param name="val">value to be multiplied by this value</param>
        /// <returns>this * val</returns>
        public override SpcfDecimal Multiply(SpcfDecimal val)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(val, "val");

            // The default scale is the sum of operand scales capped at 8. Example: 1.25 × 0.5 is
            // scale 2 + 1 = 3. Abs keeps a non-number's -1 scale from going negative.
            return Multiply(
                val,
                Intuit.Jalrato.Foundations.Portability.Util.SpcfMath.Abs(
                    Intuit.Jalrato.Foundations.Portability.Util.SpcfMath.Min(MaxScale, Scale + val.Scale)),
                    Intuit.Jalrato.Foundations.Portability.Util.SpcfDecimal.SpcfRoundingType.HalfUp);
        }

        /// <summary>
        /// Multiplies this value by <c>val</c> with result rounded to <c>scale</c> and rounding
        /// strategy presented by <c>roundingType</c>
        /// </summary>
        /// <param name="val">value to be multiplied by this value</param>
        /// <param name="scale">target precision for the product;</param>
        /// <param name="roundingType">rounding strategy to get to the target precision.</param>
        /// <returns>this * val</returns>
        public override SpcfDecimal Multiply(SpcfDecimal val, Int32 scale, SpcfDecimal.SpcfRoundingType roundingType)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(val, "val");
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(roundingType, "roundingType");

            // The scale range is checked before operand types, so it throws even for NaN operands.
            if (scale < 0 || scale > MaxScale)
            {
                throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException();
            }

            SpcfDecimalImpl value = (SpcfDecimalImpl)val.ToImpl();

            // ok to go
            if (mType == SpcfDecimalImpl.ValidNumberType
                && value.mType == SpcfDecimalImpl.ValidNumberType)
            {
                BigDecimal result = mDecimal.multiply(value.mDecimal);
                // Overflow is tested before rounding, on the exact product.
                if (IsOverflow(result))
                {
                    return result.signum() > 0 ? SpcfDecimalImpl.PositiveInfinity : SpcfDecimalImpl.NegativeInfinity;
                }
                else
                {
                    // Rounding to at most 8 places runs only after the exact product passed the
                    // overflow check.
                    return new SpcfDecimalImpl(result.setScale(scale, RoundToBigDecimalType(roundingType)));
                }
            }

            // Inf * 0 -> NaN error
            // 0 * Inf -> NaN error
            // NaN * number -> NaN error
            // number * NaN -> NaN error
            // NaN * NaN -> NaN error
            if (mType == SpcfDecimalImpl.NaNType
                || value.mType == SpcfDecimalImpl.NaNType
                || ((mType == SpcfDecimalImpl.PositiveInfinityType || mType == SpcfDecimalImpl.NegativeInfinityType)
                    && value.CompareTo(SpcfDecimalImpl.Zero) == 0)
                || ((value.mType == SpcfDecimalImpl.PositiveInfinityType || value.mType == SpcfDecimalImpl.NegativeInfinityType)
                    && CompareTo(SpcfDecimalImpl.Zero) == 0))
            {
                SignalError(SpcfDecimalImpl.NaNType);
                return SpcfDecimalImpl.NaN;
            }

            // +- * +- -> inf
            if (Sign * val.Sign < 0)
            {
                SignalError(SpcfDecimalImpl.NegativeInfinityType);
                return SpcfDecimalImpl.NegativeInfinity;
            }

            // +- * +- -> inf
            SignalError(SpcfDecimalImpl.PositiveInfinityType);
            return SpcfDecimalImpl.PositiveInfinity;
        }

        /// <summary>
        /// Divides this value by <c>val</c>, and returns an SpcfDecimal
        /// that has a value <c>(this / val)</c>.
        ///
        /// Note that theoretically overflow can occur here if
        /// the value of divisor is .00000000000 ... 1. On most
        /// platforms in such case mantissa can have a greater then
        /// 18 / 19 digits in integer part and will be too greater to be
        /// stored by 64-bit integer representation, giving undefined behavior.
        /// In such case "SPCF_DECIMAL_INEXACT_RESULT" will be signaled.
        /// </summary>
        /// <param name="val">value by which this value to be divided</param>
        /// <returns>this / val</returns>
        public override SpcfDecimal Divide(SpcfDecimal val)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(val, "val");

            // The quotient uses this value's scale, so an integer dividend gives an integer
            // quotient. Example: 7 / 2 gives 4 with half-up rounding.
            return DividePrivate(val, Scale, SpcfDecimal.SpcfRoundingType.HalfUp);
        }

        /// <summary>
        /// Divides this value by <c>val</c> with result rounded to <c>scale</c> and rounding
        /// strategy presented by <c>roundingType</c>
        /// <br/>
        /// Note that theoretically overflow can occur here if
        /// the value of divisor is .00000000000 ... 1. On most
        /// platforms in such case mantissa can have a greater then
        /// 18 / 19 digits in integer part and will be too greater to be
        /// stored by 64-bit integer representation, giving undefined behavior.
        /// In such case "SPCF_DECIMAL_INEXACT_RESULT" will be signaled.
        /// </summary>
        /// <param name="val">value by which this value to be divided</param>
        /// <param name="scale">target precision for the product;</param>
        /// <param name="roundingType">rounding strategy to get to the target precision.</param>
        /// <returns>this / val</returns>
        public override SpcfDecimal Divide(SpcfDecimal val, Int32 scale, SpcfDecimal.SpcfRoundingType roundingType)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(val, "val");
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(roundingType, "roundingType");

            if (scale < 0 || scale > MaxScale)
            {
                throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException();
            }

            return DividePrivate(val, scale, roundingType);
        }

        /// <summary>
        /// Shared by both Divide overloads; the scale is validated by the public caller only.
        /// </summary>
        private SpcfDecimal DividePrivate(SpcfDecimal val, Int32 scale, SpcfDecimal.SpcfRoundingType roundingType)
        {

            SpcfDecimalImpl value = (SpcfDecimalImpl)val.ToImpl();

            // ok to go
            if (mType == SpcfDecimalImpl.ValidNumberType
                && value.mType == SpcfDecimalImpl.ValidNumberType)
            {
                // divide by zero
                if (value.CompareTo(SpcfDecimalImpl.Zero) == 0)
                {
                    // 0 / 0 -> NaN
                    // number / 0 -> either Inf or -Inf depending on sign
                    if (CompareTo(SpcfDecimalImpl.Zero) == 0)
                    {
                        SignalError(SpcfDecimalImpl.NaNType);
                        return SpcfDecimalImpl.NaN;
                    }

                    if (Sign > 0)
                    {
                        SignalError(SpcfDecimalImpl.PositiveInfinityType);
                        return SpcfDecimalImpl.PositiveInfinity;
                    }

                    SignalError(SpcfDecimalImpl.NegativeInfinityType);
                    return SpcfDecimalImpl.NegativeInfinity;
                }

                // Divides and rounds in one step at the requested scale.
                BigDecimal result = mDecimal.divide(value.mDecimal, scale, RoundToBigDecimalType(roundingType));
                if (IsOverflow(result))
                {
                    return result.signum() > 0
                        ? SpcfDecimalImpl.PositiveInfinity : SpcfDecimalImpl.NegativeInfinity;
                }
                else
                {
                    return new SpcfDecimalImpl(result);
                }
            }

            // Inf / Inf -> NaN
            // Inf / -Inf -> NaN
            // -Inf / Inf -> NaN
            // -Inf / -Inf -> NaN
            // NaN / number -> NaN
            // number / NaN -> NaN
            // NaN / NaN -> NaN
            if (mType == SpcfDecimalImpl.NaNType
                || value.mType == SpcfDecimalImpl.NaNType
                || ((mType == SpcfDecimalImpl.PositiveInfinityType || mType == SpcfDecimalImpl.NegativeInfinityType)
                    && (value.mType == SpcfDecimalImpl.PositiveInfinityType || value.mType == SpcfDecimalImpl.NegativeInfinityType)))
            {

                SignalError(SpcfDecimalImpl.NaNType);
                return SpcfDecimalImpl.NaN;
            }

            // infinity processing
            if (mType == SpcfDecimalImpl.PositiveInfinityType || mType == SpcfDecimalImpl.NegativeInfinityType)
            {
                // Inf / - > -Inf
                // -Inf / + > -Inf
                if (Sign * val.Sign < 0)
                {
                    SignalError(SpcfDecimalImpl.NegativeInfinityType);
                    return SpcfDecimalImpl.NegativeInfinity;
                }

                if (Sign * val.Sign > 0)
                {
                    SignalError(SpcfDecimalImpl.PositiveInfinityType);
                    return SpcfDecimalImpl.PositiveInfinity;
                }

                // Reached when the divisor is zero: the infinity keeps its own sign.
                SignalError(Sign > 0
                    ? SpcfDecimalImpl.PositiveInfinityType : SpcfDecimalImpl.NegativeInfinityType);

                return Sign > 0
                    ? SpcfDecimalImpl.PositiveInfinity : SpcfDecimalImpl.NegativeInfinity;
            }
            else
            {
                // number / Inf -> 0
                // number / -Inf -> 0
                return SpcfDecimalImpl.Zero.SetScale(scale, roundingType);
            }
        }


        /// <summary>
        /// Calculates the remainder from <c>val</c> in such case that result has the same sign
        /// as this value and a magnitude less then divisor magnitude
        /// </summary>
        /// <param name="val">divisor</param>
        /// <returns>reminder</returns>
        public override SpcfDecimal Remainder(SpcfDecimal val)
        {
            // The result sign follows this value, as with BigDecimal.remainder.
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(val, "val");

            SpcfDecimalImpl value = (SpcfDecimalImpl)val.ToImpl();

            // ok to go
            if (mType == SpcfDecimalImpl.ValidNumberType
                && value.mType == SpcfDecimalImpl.ValidNumberType)
            {
                // divide by zero
                if (value.CompareTo(SpcfDecimalImpl.Zero) == 0)
                {
                    // if divisor is zero, NaN is a result
                    SignalError(SpcfDecimalImpl.NaNType);
                    return SpcfDecimalImpl.NaN;
                }

                BigDecimal result = mDecimal.remainder(value.mDecimal);

                // A zero remainder is reset to this value's scale, so 10.00 % 5 gives 0.00.
                if (result.compareTo(SpcfDecimalImpl.ZeroDecimal) == 0)
                {
                    result = result.setScale(Scale, BigDecimal.ROUND_HALF_UP);
                }

                return new SpcfDecimalImpl(result);
            }

            // any action with NaN
            // Inf / 0 -> NaN error
            // -Inf / 0 -> NaN error
            // Inf / number -> NaN error
            // -Inf / number -> NaN error
            // Inf / Inf -> NaN error
            // Inf / -Inf -> NaN error
            // -Inf / Inf -> NaN error
            // -Inf / -Inf -> NaN error
            // 0 / NaN ->  NaN error
            // number / NaN ->  NaN error

            if (value.mType == SpcfDecimalImpl.NaNType
                || !IsNumber())
            {

                SignalError(SpcfDecimalImpl.NaNType);
                return SpcfDecimalImpl.NaN;
            }

            // number / Inf = number
            // number / -Inf = number
            return this;
        }

        /// <summary>
        /// Returns platform specific serialized decimal value or infinities.
        /// </summary>
        public override System.String ToString()
        {
            switch (mType)
            {
                case SpcfDecimalImpl.ValidNumberType:
                    // Text from BigDecimal keeps the scale, for example "1.50"; Init parses it
                    // back.
                    return mDecimal.ToString();

                case SpcfDecimalImpl.PositiveInfinityType:
                    return PositiveInfinityString;

                case SpcfDecimalImpl.NegativeInfinityType:
                    return NegativeInfinityString;

                default:
                    return NanString;
            }
        }

        /// <summary>
        /// Compares this decimal to specified value or infinity. Returns less then zero if
        /// this value is less then specified value and infinity is less or equals to this value,
        /// or specified value is infinity and this value is less or equals to this value.
        /// Returns zero if this value is equals to specified value
        /// and negative infinities are both. If this value is infinity and specified number
        /// is finite or negative infinity and this value is greater or positive infinity and
        /// specified value is finite or any infinity and this value is positive returns
        /// greater then zero value. If this value is NaN -1 is a result.
        /// </summary>
        /// <param name="val">a value to compare</param>
        /// <returns>int  &lt; 0 if this val less then specified value or infinity, 0 if this val equal to specified value or if this val equal to infinity and specified value is infinity, int > 0 if this val great than specified value or infinity</returns>
        public override Int32 CompareTo(SpcfDecimal val)
        {
            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(val, "val");

            SpcfDecimalImpl value = (SpcfDecimalImpl)val.ToImpl();

            if (mType == SpcfDecimalImpl.ValidNumberType
                && value.mType == SpcfDecimalImpl.ValidNumberType)
            {
                // Numeric comparison ignores scale, so 1.5 and 1.50 compare equal here, unlike
                // Equals.
                return mDecimal.compareTo(value.mDecimal);
            }
            else
            {
                // convert to integers and compare
                long integerPart = IntegerPart;
                long comparatorIntegerPart = val.IntegerPart;

                if (integerPart == comparatorIntegerPart)
                {
                    return 0;
                }

                if (integerPart > comparatorIntegerPart)
                {
                    return 1;
                }
            }

            return -1;
        }

        /// <summary>
        /// Compares this decimal to specific object value or infinity, should it be
        /// an SpcfDecimal
        /// </summary>
        /// <param name="val">a value to compare</param>
        public override System.Int32 CompareTo(System.Object val)
        {
            try
            {
                return CompareTo((SpcfDecimal)val);
            }
            catch (System.InvalidCastException e)
            {
                // A wrong type is rethrown as the library's own class-cast exception.
                throw new Intuit.Jalrato.Foundations.Portability.SpcfClassCastException(e);
            }
        }

        /// <summary>
        /// Checks if given object is an SpcfDecimal and this value or infinity is equal to
        /// the given value or infinity;
        /// </summary>
        /// <param name="x">An object to check equality with</param>
        public override System.Boolean Equals(System.Object x)
        {
            if (x == null || !(x is SpcfDecimal))
            {
                return false;
            }

            SpcfDecimal val = (SpcfDecimal)x;

            SpcfDecimalImpl value = (SpcfDecimalImpl)val.ToImpl();

            if (mType == SpcfDecimalImpl.ValidNumberType
                && value.mType == SpcfDecimalImpl.ValidNumberType)
            {
                // BigDecimal equality may also compare scale, unlike CompareTo.
                return mDecimal.Equals(value.mDecimal);
            }
            else
            {
                // convert to integers and compare
                long integerPart = IntegerPart;
                long comparatorIntegerPart = value.IntegerPart;

                if (integerPart == comparatorIntegerPart)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Returns a hash code value for this decimal or infinity.
        /// </summary>
        public override System.Int32 GetHashCode()
        {
            if (mType == SpcfDecimalImpl.ValidNumberType)
            {
                return mDecimal.GetHashCode();
            }

            // Non-numbers hash to their type code, consistent with Equals for the three sentinels.
            return mType;
        }

        /// <summary>
        /// Returns an SpcfDecimal whose value is the absolute value of this
        /// SpcfDecimal or infinity.
        /// </summary>
        /// <returns>an SpcfDecimal whose value is the absolute value of this SpcfDecimal or infinity.</returns>
        public override SpcfDecimal Abs()
        {
            if (mType == SpcfDecimalImpl.ValidNumberType)
            {
                // Non-negative numbers return this instance.
                if (mDecimal.signum() < 0)
                {
                    return new SpcfDecimalImpl(mDecimal.abs());
                }
            }
            else if (mType == SpcfDecimalImpl.NegativeInfinityType)
            {
                return SpcfDecimalImpl.PositiveInfinity;
            }

            // already +Inf or NaN or positive
            return this;
        }

        /// <summary>
        /// Finds the midpoint of the interval which the decimal belongs
        /// using the fixed-point decimal interval size
        /// <br/>
        /// Examples: for this decimal value 14.2 and interval size 100 result will be 50.0
        /// <br/>
        /// for this decimal value 9.87 and interval size 10 result will be 5
        /// </summary>
        /// <param name="intervalSize">a positive interval size to find intervals range</param>
        /// <returns>midpoint of the interval which the decimal belongs</returns>
        public override SpcfDecimal MidPoint(System.Int64 intervalSize)
        {
            // Example: 9.87 with interval 10 gives floor(9.87/10) = 0, then 0 × 10 = 0, then 10/2
            // at scale 2 with ceiling = 5.00, then 5.00 + 0 = 5.00.
            if (IsNumber())
            {
                if (intervalSize == 0)
                {
                    // Interval zero is returned unchanged to avoid dividing by zero.
                    return this;
                }

                SpcfDecimal interval = new SpcfDecimalImpl(new BigDecimal(intervalSize.ToString()));
                SpcfDecimal absThis = Abs();
                // The absolute value is divided so that floor picks the lower bound by magnitude;
                // the sign is restored at the end.
                SpcfDecimal quotient = absThis.Divide(interval, 0, SpcfDecimal.SpcfRoundingType.Floor);
                quotient = quotient.Multiply(interval);
                SpcfDecimal result = interval.Divide(
                    Two, Scale, SpcfDecimal.SpcfRoundingType.Ceiling).Add(quotient);

                // Negative inputs mirror the positive midpoint: -14.2 gives -50.0.
                if (Sign < 0)
                {
                    result = result.Negate();
                }

                return result;
            }
            else if (IsNAN())
            {
                // NaN returns the shared NaN instance, and infinities return themselves.
                return NaN;
            }
            else
            {
                return this;
            }
        }

        /// <summary>
        /// Returns true if this decimal is NaN
        /// </summary>
        /// <returns>true if and only if this decimal is NaN</returns>
        public override System.Boolean IsNAN()
        {
            return mType == SpcfDecimalImpl.NaNType;
        }

        /// <summary>
        /// Returns true if this decimal is positive infinity
        /// </summary>
        /// <returns>true if and only if this decimal is positive infinity</returns>
        public override Boolean IsPositiveInfinity()
        {
            return mType == SpcfDecimalImpl.PositiveInfinityType;
        }

        /// <summary>
        /// Returns true if this decimal is negative infinity
        /// </summary>
        /// <returns>true if and only if this decimal is negative infinity</returns>
        public override System.Boolean IsNegativeInfinity()
        {
            return mType == SpcfDecimalImpl.NegativeInfinityType;
        }

        /// <summary>
        /// Returns true if this decimal and is not NaN or Infinity
        /// </summary>
        /// <returns>true if and only if this decimal is not NaN or Infinity</returns>
        public override System.Boolean IsNumber()
        {
            return mType == SpcfDecimalImpl.ValidNumberType;
        }

        /// <summary>
        /// Converts SpcfDecimal to platform specific decimal value
        /// </summary>
        /// <returns>A platform depended decimal value.</returns>
        public decimal ToSpecific()
        {
            // Only meaningful for numbers; for non-numbers mDecimal is unset.
            return mDecimal.ToDecimal();
        }

        /// <summary>
        /// Returns this object, already implements Object.
        /// </summary>
        /// <returns></returns>
        public override System.Object ToImpl()
        {
            return this;
        }

        /// <summary>
        /// Returns platform depended negative infinity integerPart
        /// </summary>
        /// <returns>platform depended negative infinity integerPart</returns>
        protected override Int64 DoGetPlatformSpecificNegativeInfinityIntegerPart()
        {
            // 2L << 51 is 2^52; ORed with the top 12 bits it gives a negative value with the top
            // 13 bits set.
            const Int64 magnitude = 2L << (52 - 1);
            const Int64 minus = unchecked((Int64)0xFFF0000000000000);
            return minus | magnitude;
        }

        /// <summary>
        /// Powers used by FractionalPart for up to 8 fraction digits.
        /// </summary>
        private static readonly int[] FractionalPowers10 = { 1, 10, 100, 1000, 10000, 100000, 1000000, 10000000 };
        /// <summary>
        /// Powers used by IntegerPart for up to 13 integer digits, matching MaxInt.
        /// </summary>
        private static readonly long[] IntegerPowers10 = { 1L, 10L, 100L, 1000L, 10000L, 100000L, 1000000L, 10000000L,
                                                           100000000L, 1000000000L, 10000000000L, 100000000000L,
                                                           1000000000000L };

        /// <summary>
        /// Gets external representation for decimal value or infinities
        /// </summary>
        /// <value>platform specific String representation.</value>
        public System.String Serialized
        {
            get
            {
                return ToString();
            }
            set
            {
                // The setter reuses string parsing, so it can turn this instance into an infinity
                // or NaN.
                Init(value);
            }
        }

        /// <summary>
        /// Parses a plain decimal or one of the three non-number strings. It rounds to 8 places and
        /// turns values with more than 13 integer digits into infinities.
        /// </summary>
        private void Init(System.String decimalString)
        {
            // default value
            mType = SpcfDecimalImpl.ValidNumberType;

            Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(decimalString, "decimalString");

            // E is not supported, exception is not declared
            if (decimalString.IndexOf('E') >= 0 || decimalString.IndexOf('e') >= 0)
            {
                throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException("E is not allowed");
            }
            try
            {
                // The non-number strings are tried only after a FormatException, so numeric text
                // always takes precedence.
                mDecimal = new BigDecimal(decimalString);
            }
            catch (System.FormatException e)
            { // catching all parsing errors
                // NaN and Infinities representations
                if (decimalString.Equals(SpcfDecimalImpl.PositiveInfinityString))
                {
                    mType = SpcfDecimalImpl.PositiveInfinityType;
                }
                else if (decimalString.Equals(SpcfDecimalImpl.NegativeInfinityString))
                {
                    mType = SpcfDecimalImpl.NegativeInfinityType;
                }
                else if (decimalString.Equals(SpcfDecimalImpl.NanString))
                {
                    mType = SpcfDecimalImpl.NaNType;
                }
                else
                {
                    // rethrowing exception if it is not a valid Infinity or NaN string representation.
                    throw new Intuit.Jalrato.Foundations.Portability.SpcfIllegalArgumentException(e);
                }
                // Reading a non-number string raises the same signal that arithmetic would.
                SignalError(mType); // if error is tolerable
                return;
            }

            // Rounding happens before the overflow check, so a carry from rounding is counted.
            // Example: 9999999999999.999999999 becomes 10000000000000.00000000, which then
            // overflows.
            if (mDecimal.scale() > MaxScale)
            {
                // some lose of precision will be accepted
                mDecimal = mDecimal.setScale(MaxScale, BigDecimal.ROUND_HALF_UP);
            }

            // final overflow check
            SetInfinityIfOverflow();
        }

        /// <summary>
        /// Makes this instance the infinity of its sign when mDecimal has more than MaxIntDigits
        /// integer digits. IsOverflow has already raised the signal; mDecimal is cleared because
        /// non-numbers never use it.
        /// </summary>
        private void SetInfinityIfOverflow()
        {
            if (IsOverflow(mDecimal))
            {
                mType = mDecimal.signum() < 0
                            ? SpcfDecimalImpl.NegativeInfinityType : SpcfDecimalImpl.PositiveInfinityType;

                mDecimal = null;
            }
        }
    }
}
