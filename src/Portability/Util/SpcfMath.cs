/*
 * Exposes a static math API whose work is done by a single platform-specific instance. The static
 * constructor gets that instance from SpcfFactory, stores it in sMath, and caches E and Pi from
 * it. Each public static method then forwards its arguments to the matching protected abstract
 * member on sMath and returns that result unchanged. RandomInt is the only method that checks its
 * arguments before forwarding. A platform supplies behavior by overriding the abstract members in
 * a subclass returned from the factory.
 */
namespace Intuit.Jalrato.Foundations.Portability.Util
{
	using System;

	/// <summary>
	/// <para>
	/// Implements a subset of java.lang.Math
	/// </para>
	/// </summary>
	public abstract class SpcfMath
	{
		#region Static

		/// <summary>
		/// The platform dependent math instance
		/// </summary>
		protected static SpcfMath	sMath;

		/// <summary>
		/// E value
		/// </summary>
		public static readonly double E;

		/// <summary>
		/// Pi value
		/// </summary>
		public static readonly double Pi;

		#endregion Static

		#region Abstract methods

		/// <summary>
		/// Called once by the static constructor, so the value cached in E does not change
		/// afterwards even if a later call would return something else.
		/// </summary>
		protected abstract double	DoGetE();

		protected abstract double	DoGetPI();

		protected abstract double	GetAbs(double a);

		protected abstract float	GetAbs(float a);

		protected abstract int GetAbs(int a);

		protected abstract long		GetAbs(long a);

		protected abstract double	GetAcos(double a);

		protected abstract double	GetAsin(double a);

		protected abstract double	GetAtan(double a);

		protected abstract double	GetAtan2(double y, double x);

		protected abstract double	GetCeil(double a);

		protected abstract double	GetCos(double a);

		protected abstract double	GetExp(double a);

		protected abstract double	GetFloor(double a);

		protected abstract double	DoGetIEEERemainder(double f1, double f2);

		protected abstract long		DoDoubleToLongBits(double d);

		protected abstract double	DoLongBitsToDouble(long l);

		protected abstract string	DoToStringUnrounded(double a);

		protected abstract double	GetLog(double a);

		protected abstract double	GetMax(double a, double b);

		protected abstract float	GetMax(float a, float b);

		protected abstract int GetMax(int a, int b);

		protected abstract long		GetMax(long a, long b);

		protected abstract double	GetMin(double a, double b);

		protected abstract float	GetMin(float a, float b);

		protected abstract int GetMin(int a, int b);

		protected abstract long		GetMin(long a, long b);

		protected abstract double	GetPow(double a, double b);

		protected abstract long		GetRound(double a);

		protected abstract double	GetSin(double a);

		protected abstract double	GetSqrt(double a);

		protected abstract double	GetTan(double a);

		/// <summary>
		/// Within this class it is reached only through RandomInt, which guarantees 0 &lt;= lbound
		/// &lt;= ubound before calling it.
		/// </summary>
		protected abstract int GetRandomInt(int lbound,int ubound);
		#endregion

		#region Constructors

		/// <summary>
		/// The runtime runs this before the first access to any static member, so every static
		/// method below finds sMath already set.
		/// </summary>
		static SpcfMath()
		{
			// This must come before the next two lines, because DoGetE and DoGetPI are instance
			// calls on sMath.
			sMath = SpcfFactory.Instance.CreateMath();
			E = sMath.DoGetE();
			Pi = sMath.DoGetPI();
		}

		#endregion

		#region Static methods

		/// <summary>
		/// Each overload is chosen at compile time by argument type, so an int argument goes to
		/// GetAbs(int) and is never widened to double.
		/// </summary>
		public static double Abs(double a)
		{
			return sMath.GetAbs(a);
		}

		public static float	Abs(float a)
		{
			return sMath.GetAbs(a);
		}

		public static int Abs(int a)
		{
			return sMath.GetAbs(a);
		}

		public static long Abs(long a)
		{
			return sMath.GetAbs(a);
		}

		public static double Acos(double a)
		{
			return sMath.GetAcos(a);
		}

		public static double Asin(double a)
		{
			return sMath.GetAsin(a);
		}

		public static double Atan(double a)
		{
			return sMath.GetAtan(a);
		}

		public static double Atan2(double y, double x)
		{
			return sMath.GetAtan2(y, x);
		}

		public static double Ceil(double a)
		{
			return sMath.GetCeil(a);
		}

		public static double Cos(double a)
		{
			return sMath.GetCos(a);
		}

		public static double Exp(double a)
		{
			return sMath.GetExp(a);
		}

		public static double Floor(double a)
		{
			return sMath.GetFloor(a);
		}

		public static double GetIEEERemainder(double f1, double f2)
		{
			return sMath.DoGetIEEERemainder(f1, f2);
		}

		public static long DoubleToLongBits(double d)
		{
			return sMath.DoDoubleToLongBits(d);
		}

		public static double LongBitsToDouble(long l)
		{
			return sMath.DoLongBitsToDouble(l);
		}

		public static string	ToStringUnrounded(double d)
		{
			return	sMath.DoToStringUnrounded(d);
		}

		public static double Log(double a)
		{
			return sMath.GetLog(a);
		}

		public static double Max(double a, double b)
		{
			return sMath.GetMax(a, b);
		}

		public static float	Max(float a, float b)
		{
			return sMath.GetMax(a, b);
		}

		public static int Max(int a, int b)
		{
			return sMath.GetMax(a, b);
		}

		public static long Max(long a, long b)
		{
			return sMath.GetMax(a, b);
		}

		public static double Min(double a, double b)
		{
			return sMath.GetMin(a, b);
		}

		public static float	Min(float a, float b)
		{
			return sMath.GetMin(a, b);
		}

		public static int Min(int a, int b)
		{
			return sMath.GetMin(a, b);
		}

		public static long Min(long a, long b)
		{
			return sMath.GetMin(a, b);
		}

		public static double Pow(double a, double b)
		{
			return sMath.GetPow(a, b);
		}

		public static long Round(double a)
		{
			return sMath.GetRound(a);
		}

		public static double Sin(double a)
		{
			return sMath.GetSin(a);
		}

		public static double Sqrt(double a)
		{
			return sMath.GetSqrt(a);
		}

		public static double Tan(double a)
		{
			return sMath.GetTan(a);
		}

		public static int RandomInt(int lbound, int ubound)
		{
			// A negative lower bound is rejected first, so RandomInt(-1, 3) throws with the
			// message "SpcfMath.randomInt() -1 < 0".
			if(lbound < 0) {
				throw new SpcfIllegalArgumentException("SpcfMath.randomInt() " + lbound +
													   " < 0");
			}
			// Equal bounds pass this check, so RandomInt(4, 4) reaches GetRandomInt(4, 4).
			if (lbound > ubound) {
				throw new SpcfIllegalArgumentException("SpcfMath.randomInt() " + lbound +
													   " > " + ubound);
			}
			return sMath.GetRandomInt(lbound, ubound);
		}

		/// <summary>
		/// A negative ubound fails the order check in the two-argument overload, so RandomInt(-5)
		/// throws with the message "SpcfMath.randomInt() 0 &gt; -5".
		/// </summary>
		public static int RandomInt(int ubound)
		{
			return RandomInt(0, ubound);
		}
		#endregion
	}
}
