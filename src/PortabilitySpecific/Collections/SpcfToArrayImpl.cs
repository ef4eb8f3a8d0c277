using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
	/// <summary>
	/// <para>
	/// Utility for the toArray methods of the relevant Jalrato collection classes.
	/// 
	/// </para>
	/// </summary>
	public static class SpcfToArrayImpl
	{
		/// <summary>
		/// <para>
		/// Returns an array containing all of the elements in this collection.  If
		/// the collection makes any specific guarantees as to the order of its
		/// elements (such as with Lists and Sorted-Collections) then this method
		/// must preserve the same order as presented by the collection's iterator.
		/// 
		/// </para>
		/// </summary>
		/// <param name="c">
		///            - The collection in which to pull the elements from.
		/// </param>
		/// <returns> An array containing all the elements in this collection. </returns>
		public static object[] ToArray(SpcfCollection<object> c)
		{
			// Handles elements as object, so value types are boxed when copied into the result.
			SpcfParamValidator.CheckIsNotNull(c, "Collection Argument");
			object[] result = null;

			if (c.Size == 0)
			{
				return new object[0];
			}
			else
			{
				result = new object[c.Size];
			}
			int index = 0;
			// Assumes the enumeration yields exactly Size elements; more would overrun the array.
			foreach (object element in c)
			{
				result[index++] = element;
			}
			return result;
		}

		/// <summary>
		/// <para>
		/// Returns an array containing all of the elements in this collection; the
		/// runtime type of the returned array is that of the specified array.  If
		/// the collection makes any specific guarantees as to the order of its
		/// elements (such as with Lists and Sorted-Collections) then this method
		/// must preserve the same order as presented by the collection's iterator.
		/// @param a
		///            the array into which the elements of this collection are to
		///            be stored.
		/// 
		/// </para>
		/// </summary>
		/// <param name="c">
		///            - The collection in which to pull the elements from.
		/// </param>
		/// <returns> An array containing all the elements in this collection.
		/// </returns>
		/// <exception cref="SpcfIllegalArgumentException">
		///             - If the size of the given array is too small.
		/// </exception>
		/// <exception cref="SpcfClassCastException">
		///             - If the runtime type of the specified array is not a
		///             supertype of the runtime type of every element in this
		///             collection. </exception>
		public static E[] ToArray<E>(E[] a, SpcfCollection<object> c)
		{
			SpcfParamValidator.CheckIsNotNull(a, "Array Argument");
			SpcfParamValidator.CheckIsNotNull(c, "Collection Argument");
			// Returns the caller's array, cleared, when it is large enough; otherwise returns a
			// new array of exactly c.Size elements.
			E[] result = InitializeArray(a, c.Size);

			// A zero-length result means the collection is empty, and InitializeArray has already
			// cleared any array that was passed in.
			if (result.Length == 0)
			{
				return result;
			}

			int index = 0;
			foreach (object element in c)
			{
				// Specific implementations of object may not be able to convert
				// between interface and subclasses of
				// object. This test is to make sure they are able
				// and throw an exception if otherwise.
				// It's an exception to this rule if the element is null.
				Object tempObj = element;
				E temp = default(E);
				try
				{
					// A null element casts to null for reference types, so only a type mismatch
					// reaches the catch.
					temp = (E) tempObj;
				}
				catch (Exception e)
				{
					// Any cast failure is reported as the layer's class-cast exception, with the
					// runtime error attached as the cause.
					throw new SpcfClassCastException("Collection element type not convertable to fixed element type.", e);
				}
				result[index++] = temp;
			}
			return result;
		}

		/// <summary>
		/// <para>
		/// Returns an array containing all of the elements in this collection.
		/// 
		/// </para>
		/// </summary>
		/// <param name="c">
		///            - The collection in which to pull the elements from.
		/// </param>
		/// <returns> An array containing all the elements in this collection.
		/// @since 3.0 </returns>
		public static object[] ToArray<T>(SpcfCollection<T> c)
		{
			SpcfParamValidator.CheckIsNotNull(c, "Collection Argument");
			object[] result = null;

			if (c.Size == 0)
			{
				return new object[0];
			}
			else
			{
				result = new object[c.Size];
			}
			int index = 0;
			foreach (T element in c)
			{
				result[index++] = element;
			}
			return result;
		}

		/// <summary>
		/// <para>
		/// Returns an array containing all of the elements in this collection; the
		/// runtime type of the returned array is that of the specified array.
		/// @param a
		///            the array into which the elements of this collection are to
		///            be stored.
		/// 
		/// </para>
		/// </summary>
		/// <param name="c">
		///            - The collection in which to pull the elements from.
		/// </param>
		/// <returns> An array containing all the elements in this collection. </returns>
		/// <exception cref="SpcfIllegalArgumentException">
		///             - If the size of the given array is too small.
		/// </exception>
		/// <exception cref="SpcfClassCastException">
		///             - If the runtime type of the specified array is not a
		///             supertype of the runtime type of every element in this
		///             collection.
		/// @since 3.0 </exception>
		public static E[] ToArray<E, T>(E[] a, SpcfCollection<T> c)
		{
			SpcfParamValidator.CheckIsNotNull(a, "Array Argument");
			SpcfParamValidator.CheckIsNotNull(c, "Collection Argument");
			// Same sizing rule as the object overload: the array is reused when it is big enough,
			// otherwise a new one is created.
			E[] result = InitializeArray(a, c.Size);

			if (result.Length == 0)
			{
				return result;
			}

			int index = 0;
			foreach (T element in c)
			{
				// Specific implementations of T may not be able to convert
				// between interface and subclasses of
				// T. This test is to make sure they are able
				// and throw an exception if otherwise.
				Object tempObj = element;
				E temp = default(E);
				try
				{
					temp = (E) tempObj;
				}
				catch (Exception e)
				{
					throw new SpcfClassCastException("Collection element type not convertable to fixed element type.", e);
				}
				result[index++] = temp;
			}
			return result;
		}

		/// <summary>
		/// Small helper method that initializes an array to the correct size. If
		/// the given object is large enough, it is cleared, otherwise a new object
		/// of the correct size and type is returned.
		/// </summary>
		/// <param name="a"> The array to reuse if large enough. </param>
		/// <param name="requestedSize"> The requested size. </param>
		/// <returns> The initialized array. </returns>
		private static E[] InitializeArray<E>(E[] a, int requestedSize)
		{
			E[] result = a;
			// An empty request returns the caller's array, cleared, even when it has room, so the
			// caller always gets their own array back.
			if (requestedSize == 0)
			{
				if (result.Length > 0)
				{
					// Clearing the whole array means slots past the copied elements read as
					// default(E) instead of keeping stale values. For example, copying 2 items
					// into a length-5 array leaves indexes 2 to 4 at default.
					Array.Clear(result, 0, result.Length);
				}
				return result;
			}
			if (result.Length < requestedSize)
			{
				// The new array takes the runtime element type of the caller's array, which can be
				// more derived than E, so storing an incompatible element can still fail later.
				result = (E[]) Array.CreateInstance(a.GetType().GetElementType(), requestedSize);
			}
			else
			{
				Array.Clear(result, 0, result.Length);
			}
			return result;
		}

		/// <summary>
		/// <para>
		/// Copys the given array to the specified interface array.
		/// 
		/// </para>
		/// </summary>
		/// <param name="c">
		///            - The collection in which to pull the elements from.
		/// </param>
		/// <returns> An array containing all the elements in this collection.
		/// @since 3.0 </returns>
		public static E[] CopyArray<E, T>(E[] a, T[] c)
		{
			SpcfParamValidator.CheckIsNotNull(a, "Array Argument");
			SpcfParamValidator.CheckIsNotNull(c, "Collection Argument");
			// The result is sized from the source array length, not from a collection.
			E[] result = InitializeArray(a, c.Length);

			if (result.Length == 0)
			{
				return result;
			}

			int index = 0;
			for (index = 0; index < c.Length; index++)
			{
				// Specific implementations of T may not be able to convert
				// between interface and subclasses of
				// T. This test is to make sure they are able
				// and throw an exception if otherwise.
				// You can assume the code below will throw an exception if not
				// able to convert between types
				Object tempObj = c[index];
				E temp = default(E);
				try
				{
					// Casting through object allows conversions between unrelated generic type
					// parameters that are checked only at run time.
					temp = (E) tempObj;
				}
				catch (Exception e)
				{
					throw new SpcfClassCastException("Collection element type not convertable to fixed element type.", e);
				}
				result[index] = temp;
			}
			return result;
		}
	}
}
