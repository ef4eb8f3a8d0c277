namespace Intuit.Jalrato.Foundations.Portability.Numerics
{
    using System;
    using System.Globalization;
    using System.Numerics;

    /// <summary>
    /// Immutable arbitrary-precision signed decimal number in the style of java.math.BigDecimal:
    /// an unscaled integer value and a scale, the value being unscaled × 10^-scale. Arithmetic is
    /// exact; only setScale and divide round, using one of the ROUND_* modes.
    /// </summary>
    [Serializable]
    public sealed class BigDecimal
    {
        /// <summary>
        /// Rounds away from zero whenever a discarded fraction is non-zero.
        /// </summary>
        public const Int32 ROUND_UP = 0;

        /// <summary>
        /// Rounds towards zero (truncation).
        /// </summary>
        public const Int32 ROUND_DOWN = 1;

        /// <summary>
        /// Rounds towards positive infinity.
        /// </summary>
        public const Int32 ROUND_CEILING = 2;

        /// <summary>
        /// Rounds towards negative infinity.
        /// </summary>
        public const Int32 ROUND_FLOOR = 3;

        /// <summary>
        /// Rounds to the nearest neighbour, halves away from zero.
        /// </summary>
        public const Int32 ROUND_HALF_UP = 4;

        /// <summary>
        /// Rounds to the nearest neighbour, halves towards zero.
        /// </summary>
        public const Int32 ROUND_HALF_DOWN = 5;

        /// <summary>
        /// Rounds to the nearest neighbour, halves to the even neighbour.
        /// </summary>
        public const Int32 ROUND_HALF_EVEN = 6;

        /// <summary>
        /// The unscaled value; its sign is the sign of the number.
        /// </summary>
        private readonly BigInteger mUnscaled;

        /// <summary>
        /// Number of digits after the decimal point.
        /// </summary>
        private readonly Int32 mScale;

        private BigDecimal(BigInteger unscaled, Int32 scale)
        {
            mUnscaled = unscaled;
            mScale = scale;
        }

        /// <summary>
        /// Parses an optional sign, digits with at most one decimal point, and an optional
        /// exponent. The scale is the number of digits after the point, so "1.50" has scale 2.
        /// </summary>
        /// <param name="val">text of the number</param>
        /// <exception cref="FormatException">if the text is not a number</exception>
        public BigDecimal(String val)
        {
            if (val == null)
            {
                throw new ArgumentNullException("val");
            }

            Int32 pos = 0;
            Boolean negative = false;
            if (pos < val.Length && (val[pos] == '+' || val[pos] == '-'))
            {
                negative = val[pos] == '-';
                pos++;
            }

            System.Text.StringBuilder digits = new System.Text.StringBuilder();
            Int32 scale = 0;
            Boolean point = false;
            for (; pos < val.Length && val[pos] != 'e' && val[pos] != 'E'; pos++)
            {
                Char c = val[pos];
                if (c >= '0' && c <= '9')
                {
                    digits.Append(c);
                    if (point)
                    {
                        scale++;
                    }
                }
                else if (c == '.' && !point)
                {
                    point = true;
                }
                else
                {
                    throw new FormatException("Not a decimal number: " + val);
                }
            }

            if (digits.Length == 0)
            {
                throw new FormatException("Not a decimal number: " + val);
            }

            if (pos < val.Length)
            {
                // exponent part
                Int32 exponent;
                if (!Int32.TryParse(val.Substring(pos + 1), NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out exponent))
                {
                    throw new FormatException("Not a decimal number: " + val);
                }
                scale -= exponent;
            }

            BigInteger unscaled = BigInteger.Parse(digits.ToString(), CultureInfo.InvariantCulture);
            if (scale < 0)
            {
                unscaled *= BigInteger.Pow(10, -scale);
                scale = 0;
            }

            mUnscaled = negative ? -unscaled : unscaled;
            mScale = scale;
        }

        /// <summary>
        /// Takes the value and the scale of a .NET decimal, so 1.50m has scale 2.
        /// </summary>
        public BigDecimal(Decimal val)
            : this(val.ToString(CultureInfo.InvariantCulture))
        {
        }

        /// <summary>
        /// Takes the exact binary value of a double, so 0.1 becomes
        /// 0.1000000000000000055511151231257827021181583404541015625.
        /// </summary>
        /// <exception cref="FormatException">if the value is NaN or an infinity</exception>
        public BigDecimal(Double val)
        {
            if (Double.IsNaN(val) || Double.IsInfinity(val))
            {
                throw new FormatException("Infinite or NaN");
            }

            Int64 bits = BitConverter.DoubleToInt64Bits(val);
            Int32 exponent = (Int32)((bits >> 52) & 0x7FF);
            Int64 significand = bits & 0xFFFFFFFFFFFFFL;
            if (exponent == 0)
            {
                // subnormal
                exponent = 1;
            }
            else
            {
                significand |= 1L << 52;
            }
            exponent -= 1075;
            if (significand == 0)
            {
                exponent = 0;
            }

            // value is significand × 2^exponent; drop trailing zero bits to keep the scale small
            while (significand != 0 && (significand & 1) == 0 && exponent < 0)
            {
                significand >>= 1;
                exponent++;
            }

            BigInteger unscaled = significand;
            Int32 scale = 0;
            if (exponent >= 0)
            {
                unscaled <<= exponent;
            }
            else
            {
                // m / 2^n = m × 5^n / 10^n
                unscaled *= BigInteger.Pow(5, -exponent);
                scale = -exponent;
            }

            mUnscaled = bits < 0 ? -unscaled : unscaled;
            mScale = scale;
        }

        /// <summary>
        /// Takes a long with scale 0.
        /// </summary>
        public BigDecimal(Int64 val)
        {
            mUnscaled = val;
            mScale = 0;
        }

        /// <summary>
        /// Builds signum × digits × 10^exponent from decimal digits given most significant first.
        /// Example: exponent -2, signum -1 and digits {1, 2, 3, 4} give -12.34.
        /// </summary>
        /// <param name="exponent">power of ten of the last digit, the negated scale</param>
        /// <param name="signum">negative for a negative number, zero or positive otherwise</param>
        /// <param name="digits">decimal digits 0-9, most significant first</param>
        public BigDecimal(Int32 exponent, Int32 signum, SByte[] digits)
        {
            BigInteger unscaled = BigInteger.Zero;
            for (Int32 i = 0; i < digits.Length; i++)
            {
                unscaled = unscaled * 10 + digits[i];
            }

            Int32 scale = -exponent;
            if (scale < 0)
            {
                unscaled *= BigInteger.Pow(10, -scale);
                scale = 0;
            }

            mUnscaled = signum < 0 ? -unscaled : unscaled;
            mScale = scale;
        }

        /// <summary>
        /// Returns the number of digits after the decimal point.
        /// </summary>
        public Int32 scale()
        {
            return mScale;
        }

        /// <summary>
        /// Returns -1, 0 or 1 as this number is negative, zero or positive.
        /// </summary>
        public Int32 signum()
        {
            return mUnscaled.Sign;
        }

        /// <summary>
        /// Returns the decimal digits of the absolute unscaled value, most significant first;
        /// zero gives {0}. Example: 12.34 gives {1, 2, 3, 4}, 0.05 gives {5}.
        /// </summary>
        public SByte[] getMantissa()
        {
            String text = BigInteger.Abs(mUnscaled).ToString(CultureInfo.InvariantCulture);
            SByte[] digits = new SByte[text.Length];
            for (Int32 i = 0; i < digits.Length; i++)
            {
                digits[i] = (SByte)(text[i] - '0');
            }
            return digits;
        }

        /// <summary>
        /// Returns this number at the given scale, rounding with the given ROUND_* mode when
        /// digits are dropped.
        /// </summary>
        public BigDecimal setScale(Int32 newScale, Int32 roundingMode)
        {
            if (newScale >= mScale)
            {
                return new BigDecimal(mUnscaled * BigInteger.Pow(10, newScale - mScale), newScale);
            }

            return new BigDecimal(DivideAndRound(mUnscaled, BigInteger.Pow(10, mScale - newScale), roundingMode), newScale);
        }

        /// <summary>
        /// Returns this + augend exactly, at the larger of the two scales.
        /// </summary>
        public BigDecimal add(BigDecimal augend)
        {
            Int32 scale = Math.Max(mScale, augend.mScale);
            return new BigDecimal(Rescaled(scale) + augend.Rescaled(scale), scale);
        }

        /// <summary>
        /// Returns this - subtrahend exactly, at the larger of the two scales.
        /// </summary>
        public BigDecimal subtract(BigDecimal subtrahend)
        {
            Int32 scale = Math.Max(mScale, subtrahend.mScale);
            return new BigDecimal(Rescaled(scale) - subtrahend.Rescaled(scale), scale);
        }

        /// <summary>
        /// Returns this × multiplicand exactly, at the sum of the two scales.
        /// </summary>
        public BigDecimal multiply(BigDecimal multiplicand)
        {
            return new BigDecimal(mUnscaled * multiplicand.mUnscaled, mScale + multiplicand.mScale);
        }

        /// <summary>
        /// Returns this / divisor at the given scale, rounded with the given ROUND_* mode.
        /// </summary>
        /// <exception cref="DivideByZeroException">if the divisor is zero</exception>
        public BigDecimal divide(BigDecimal divisor, Int32 scale, Int32 roundingMode)
        {
            // this / divisor × 10^scale = u1 × 10^(scale - s1 + s2) / u2
            Int32 shift = scale - mScale + divisor.mScale;
            BigInteger numerator = mUnscaled;
            BigInteger denominator = divisor.mUnscaled;
            if (shift >= 0)
            {
                numerator *= BigInteger.Pow(10, shift);
            }
            else
            {
                denominator *= BigInteger.Pow(10, -shift);
            }

            return new BigDecimal(DivideAndRound(numerator, denominator, roundingMode), scale);
        }

        /// <summary>
        /// Returns this % divisor: the sign follows this number and the magnitude is below the
        /// divisor's. The scale is the larger of the two scales.
        /// </summary>
        /// <exception cref="DivideByZeroException">if the divisor is zero</exception>
        public BigDecimal remainder(BigDecimal divisor)
        {
            Int32 scale = Math.Max(mScale, divisor.mScale);
            return new BigDecimal(BigInteger.Remainder(Rescaled(scale), divisor.Rescaled(scale)), scale);
        }

        /// <summary>
        /// Returns -this at the same scale.
        /// </summary>
        public BigDecimal negate()
        {
            return new BigDecimal(-mUnscaled, mScale);
        }

        /// <summary>
        /// Returns |this| at the same scale.
        /// </summary>
        public BigDecimal abs()
        {
            return mUnscaled.Sign < 0 ? negate() : this;
        }

        /// <summary>
        /// Compares numerically, ignoring scale, so 1.5 and 1.50 compare as 0.
        /// </summary>
        public Int32 compareTo(BigDecimal val)
        {
            Int32 scale = Math.Max(mScale, val.mScale);
            return Rescaled(scale).CompareTo(val.Rescaled(scale));
        }

        /// <summary>
        /// Converts to a .NET decimal with the same scale.
        /// </summary>
        public Decimal ToDecimal()
        {
            return Decimal.Parse(ToString(), NumberStyles.AllowLeadingSign | NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Equal only if both value and scale are equal, so 1.5 and 1.50 differ, unlike compareTo.
        /// </summary>
        public override Boolean Equals(Object obj)
        {
            BigDecimal other = obj as BigDecimal;
            return other != null && mScale == other.mScale && mUnscaled.Equals(other.mUnscaled);
        }

        /// <summary>
        /// Hash of value and scale, consistent with Equals.
        /// </summary>
        public override Int32 GetHashCode()
        {
            return 31 * mUnscaled.GetHashCode() + mScale;
        }

        /// <summary>
        /// Plain notation with all digits of the scale, trailing zeros kept: "-12.340", "0.05".
        /// </summary>
        public override String ToString()
        {
            String digits = BigInteger.Abs(mUnscaled).ToString(CultureInfo.InvariantCulture);
            if (mScale > 0)
            {
                if (digits.Length <= mScale)
                {
                    digits = new String('0', mScale - digits.Length + 1) + digits;
                }
                digits = digits.Substring(0, digits.Length - mScale) + "." + digits.Substring(digits.Length - mScale);
            }
            return mUnscaled.Sign < 0 ? "-" + digits : digits;
        }

        /// <summary>
        /// The unscaled value of this number at a scale not below its own.
        /// </summary>
        private BigInteger Rescaled(Int32 scale)
        {
            return scale == mScale ? mUnscaled : mUnscaled * BigInteger.Pow(10, scale - mScale);
        }

        /// <summary>
        /// Integer quotient numerator / denominator rounded with a ROUND_* mode.
        /// </summary>
        private static BigInteger DivideAndRound(BigInteger numerator, BigInteger denominator, Int32 roundingMode)
        {
            BigInteger rest;
            BigInteger quotient = BigInteger.DivRem(numerator, denominator, out rest);
            if (rest.IsZero)
            {
                return quotient;
            }

            // the exact quotient lies between quotient and quotient + sign
            Int32 sign = numerator.Sign * denominator.Sign;
            Int32 half = (BigInteger.Abs(rest) * 2).CompareTo(BigInteger.Abs(denominator));
            Boolean away;
            switch (roundingMode)
            {
                case ROUND_UP:
                    away = true;
                    break;
                case ROUND_DOWN:
                    away = false;
                    break;
                case ROUND_CEILING:
                    away = sign > 0;
                    break;
                case ROUND_FLOOR:
                    away = sign < 0;
                    break;
                case ROUND_HALF_UP:
                    away = half >= 0;
                    break;
                case ROUND_HALF_DOWN:
                    away = half > 0;
                    break;
                case ROUND_HALF_EVEN:
                    away = half > 0 || (half == 0 && !quotient.IsEven);
                    break;
                default:
                    throw new ArgumentException("Invalid rounding mode: " + roundingMode);
            }

            return away ? quotient + sign : quotient;
        }
    }
}
