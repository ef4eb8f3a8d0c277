using System;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Util
{
    /// <summary>
    /// Desktop implementation of the portable math helpers, keeping Java-style results for
    /// infinities, signed zeros and rounding where the .NET Math methods differ.
    /// </summary>
    public class SpcfMathImpl : Portability.Util.SpcfMath
    {
        /// <summary>
        /// Created on first use and shared by all instances; the lazy check is not synchronized, so
        /// concurrent first calls can each create a Random.
        /// </summary>
        static private Random rand= null;

        #region Static Helper Methods

        /// <summary>
        /// The bit pattern of -0.0 has only the top bit set, so it serves as a mask for the IEEE
        /// 754 sign bit.
        /// </summary>
        static readonly long SignBit =
          BitConverter.DoubleToInt64Bits(-0.0);

        private static bool IsSignBitSet(double x)
        {
            long xAsInt64 =
              BitConverter.DoubleToInt64Bits(x);

            return ((xAsInt64 & SignBit) != 0);
        }

        private static bool IsSignBitSet(float x)
        {
            // The float widens to double first; widening keeps the sign, so the double mask still
            // reads the float's sign bit.
            long xAsInt64 =
              BitConverter.DoubleToInt64Bits(x);

            return ((xAsInt64 & SignBit) != 0);
        }

        protected internal static bool IsNegativeZero(double x)
        {
            // The equality test alone is true for both zeros, so the sign bit is what tells -0.0
            // apart from +0.0.
            return x == 0.0 && IsSignBitSet(x);
        }

        protected internal static bool IsNegativeZero(float x)
        {
            return x == 0 && IsSignBitSet(x);
        }

        protected internal static bool IsPositiveZero(double x)
        {
            return x == 0.0 && !IsSignBitSet(x);
        }

        protected internal static bool IsPositiveZero(float x)
        {
            return x == 0 && !IsSignBitSet(x);
        }

        #endregion


        #region Implementation of SpcfMath abstract methods

        protected override double GetAbs(double a) { return Math.Abs(a); }

        protected override float GetAbs(float a) { return Math.Abs(a); }

        /// <summary>
        /// Math.Abs throws OverflowException for Int32.MinValue because its positive counterpart
        /// does not fit, so that value is returned unchanged, as in Java.
        /// </summary>
        protected override int GetAbs(int a)
        {
            if (a == Int32.MinValue)
            {
                return Int32.MinValue;
            }

            return Math.Abs(a);
        }

        /// <summary>
        /// Same rule as the int overload: Int64.MinValue has no positive counterpart and comes back
        /// as itself rather than throwing.
        /// </summary>
        protected override long GetAbs(long a)
        {
            if (a == Int64.MinValue)
            {
                return Int64.MinValue;
            }

            return Math.Abs(a);
        }

        protected override double GetAcos(double a) { return Math.Acos(a); }

        protected override double GetAsin(double a) { return Math.Asin(a); }

        protected override double GetAtan(double a) { return Math.Atan(a); }

        /// <summary>
        /// The four infinite pairs are answered here so each gives its quadrant angle, such as pi/4
        /// for (+Inf, +Inf); every other pair goes to Math.Atan2.
        /// </summary>
        protected override double GetAtan2(double y, double x)
        {
            // workaround for bug: In C#, Math.Atan2(Inf,Inf) returns Nan
            // instead of Pi/4.
            if (y == Double.PositiveInfinity && x == Double.PositiveInfinity)
            {
                return (Math.PI / 4);
            }
                // workaround for bug: In C#, Math.Atan2 returns Nan
                // instead of 3Pi/4.
            else if (y == Double.PositiveInfinity && x == 
                Double.NegativeInfinity)
            {
                return (3 * Math.PI / 4);
            }
                // workaround for bug: In C#, Math.Atan2 returns Nan
                // instead of -Pi/4.
            else if (y == Double.NegativeInfinity && x == 
                Double.PositiveInfinity)
            {
                return -(Math.PI / 4);
            }
                // workaround for bug: In C#, Math.Atan2 returns Nan
                // instead of -3Pi/4.
            else if (y == Double.NegativeInfinity && x == 
                Double.NegativeInfinity)
            {
                return -(3 * Math.PI / 4);
            }
            return Math.Atan2(y, x);
        }

        protected override double GetCeil(double a) { return Math.Ceiling(a); }

        protected override double GetCos(double a) { return Math.Cos(a); }

        protected override double DoGetE() { return Math.E; }

        protected override double GetExp(double a) { return Math.Exp(a); }

        protected override double GetFloor(double a) { return Math.Floor(a); }

        /// <summary>
        /// With a finite dividend and an infinite divisor the dividend comes back unchanged; an
        /// infinite dividend still goes to Math.IEEERemainder.
        /// </summary>
        protected override double DoGetIEEERemainder(double f1, double f2)
        {
            // Mimic J# behaviour for Paranoia
            if ((f2 == Double.PositiveInfinity ||
                 f2 == Double.NegativeInfinity) &&
                (f1 != Double.PositiveInfinity &&
                 f1 != Double.NegativeInfinity))
            {
                return f1;
            }
            return Math.IEEERemainder(f1, f2);
        }

        protected override long DoDoubleToLongBits(double d)
        {
            return BitConverter.DoubleToInt64Bits(d);
        }

        protected override double DoLongBitsToDouble(long l)
        {
            return BitConverter.Int64BitsToDouble(l);
        }

        protected override string DoToStringUnrounded(double a)
        {
            // The "R" round-trip format gives a string that parses back to the same double.
            return a.ToString("R");
        }

        protected override double GetLog(double a) { return Math.Log(a); }

        /// <summary>
        /// Math.Max may not order the two zeros, so the signed-zero pairs are settled first and
        /// +0.0 wins whichever argument holds it.
        /// </summary>
        protected override double GetMax(double a, double b)
        {
            // Positive zero is treated as greater than negative zero
            if (IsNegativeZero(a) && IsPositiveZero(b))
            {
                return b;
            }

            if (IsPositiveZero(a) && IsNegativeZero(b))
            {
                return a;
            }

            return Math.Max(a, b);
        }

        protected override float GetMax(float a, float b)
        {
            // Positive zero is treated as greater than negative zero
            if (IsNegativeZero(a) && IsPositiveZero(b))
            {
                return b;
            }

            if (IsPositiveZero(a) && IsNegativeZero(b))
            {
                return a;
            }

            return Math.Max(a, b);
        }

        protected override Int32 GetMax(Int32 a, Int32 b)
        {
            return Math.Max(a, b);
        }

        protected override Int64 GetMax(Int64 a, Int64 b)
        {
            return Math.Max(a, b);
        }

        /// <summary>
        /// Mirror of GetMax: for a -0.0/+0.0 pair the negative zero is the smaller, whatever the
        /// argument order.
        /// </summary>
        protected override double GetMin(double a, double b)
        {
            // Negative zero is treated as less than positive zero
            if (IsNegativeZero(a) && IsPositiveZero(b))
            {
                return a;
            }

            if (IsPositiveZero(a) && IsNegativeZero(b))
            {
                return b;
            }

            return Math.Min(a, b);
        }

        protected override float GetMin(float a, float b)
        {
            // Negative zero is treated as less than positive zero
            if (IsNegativeZero(a) && IsPositiveZero(b))
            {
                return a;
            }

            if (IsPositiveZero(a) && IsNegativeZero(b))
            {
                return b;
            }

            return Math.Min(a, b);
        }

        protected override Int32 GetMin(Int32 a, Int32 b)
        {
            return Math.Min(a, b);
        }

        protected override Int64 GetMin(Int64 a, Int64 b)
        {
            return Math.Min(a, b);
        }

        protected override double DoGetPI() { return Math.PI; }

        /// <summary>
        /// Math.Pow(1, ±Infinity) gives 1 under IEEE 754; NaN is returned here to keep the
        /// Java-style result.
        /// </summary>
        protected override double GetPow(double a, double b)
        {
            // Workaround for IEEE 754-compliant systems like CLR, which
            // return 1.  These bugs are inconsistent between Windows CE and
            // Windows XP (VJ#, at least, pre-ported code is inconsistent)
            // which is why we can't just check that the system is not
            // Compact Framework.
            if (a == 1.0)
            {
                if (Double.IsNegativeInfinity(b) ||
                    Double.IsPositiveInfinity(b))
                    return Double.NaN;
            }
            return Math.Pow(a, b);
        }

        /// <summary>
        /// NaN and values outside the long range are special-cased; everything else is rounded
        /// half up as Java does (2.5 gives 3, -2.5 gives -2), not to even as Math.Round does.
        /// </summary>
        protected override long GetRound(double a)
        {
            // Special cases:
            //   - If the argument is NaN, the result is 0.
            //   - If the argument is positive infinity or any value greater
            //     than or equal to the value of Long.MAX_VALUE, the
            //     result is equal to the value of Long.MAX_VALUE.
            //   - If the argument is negative infinity or any value less
            //     than or equal to the value of Long.MIN_VALUE, the
            //     result is equal to the value of Long.MIN_VALUE.
            // All other values are rounded to the closest long, halves up.

            if (Double.IsNaN(a))
            {
                return 0;
            }

            // 9.223372036854776e18 is 2^63, the nearest double above Int64.MaxValue, so casting it
            // or anything larger would not fit in a long.
            if (Double.IsPositiveInfinity(a) || a >= 9.223372036854776e18)
            {
                return Int64.MaxValue;
            }

            if (Double.IsNegativeInfinity(a) || a <= -9.223372036854776e18)
            {
                return Int64.MinValue;
            }

            // a - floor(a) is exact, so no half is lost to a rounded a + 0.5.
            double floor = Math.Floor(a);
            return (Int64)floor + (a - floor >= 0.5 ? 1 : 0);
        }

        protected override double GetSin(double a) { return Math.Sin(a); }

        protected override double GetSqrt(double a) { return Math.Sqrt(a); }

        protected override double GetTan(double a) { return Math.Tan(a); }

        protected override int GetRandomInt(int lbound, int ubound)
        {
            if(rand == null)
            { 
                rand = new Random();
            }

            // The upper bound is exclusive: Next(1, 6) returns 1 to 5, and ubound below lbound
            // throws ArgumentOutOfRangeException.
            return rand.Next(lbound, ubound);
        }

        #endregion
    }
}
