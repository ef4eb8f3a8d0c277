using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability;
using System;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using System.Collections.Generic;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
	/// <summary>
	/// <para>
	/// The default specific implementation of an JALRATO Portable Stack.  Uses the .NET implementation of
	/// Stack internally.
	/// 
	/// </para>
	/// </summary>
	/// @param <T> The type of Stack
	/// </param>
	/// <seealso cref= SpcfStack<T> </seealso>
    [Serializable]
	public class SpcfStackImpl<T> : SpcfStack<T>, ICloneable
	{
        /// <summary>
        /// Const value used in calculating hashcode.
        /// </summary>
        private const int HashConst = 31;

		/// <summary>
		/// The Stack Object backing all calls to this class.  This is a delegation approach that
		/// allows for full design flexibility in wrapping the behaviors of pre-existing implementations
		/// for alternate runtime environments.
		/// </summary>
		protected System.Collections.Generic.Stack<T> mThirdPartyStack;

		/// <summary>
		/// Default Constructor
		/// </summary>
		public SpcfStackImpl()
		{
			mThirdPartyStack = new System.Collections.Generic.Stack<T>();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="typeParam">
		/// The Type parameter class. </param>
		public SpcfStackImpl(SpcfClass typeParam)
		{
			this.mTypeParameters = new SpcfClass[] {typeParam};
			this.mThirdPartyStack = new System.Collections.Generic.Stack<T>();
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SpcfStackImpl(int initialCapacity)
		{
			try
			{
				mThirdPartyStack = new System.Collections.Generic.Stack<T>(initialCapacity);
			}
			catch (System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="typeParam">
		/// The Type parameter class. </param>
		public SpcfStackImpl(int initialCapacity, SpcfClass typeParam)
		{
			try
			{
				this.mTypeParameters = new SpcfClass[] {typeParam};
				mThirdPartyStack = new System.Collections.Generic.Stack<T>(initialCapacity);
			}
			catch (System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIllegalArgumentException(e);
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public SpcfStackImpl(System.Collections.Generic.Stack<T> thirdPartyStack)
		{
			SpcfParamValidator.CheckIsNotNull(thirdPartyStack, "thirdPartyStack");
			// The given stack is kept by reference, not copied, so later pushes or pops through
			// either reference are seen by both.
			mThirdPartyStack = thirdPartyStack;
		}

		/// <seealso cref="java.lang.Object#override Clone()" </seealso>
		public override SpcfStack<T> Clone()
		{
			// Stack<T>.ToArray returns items top first, while the Stack<T>(IEnumerable)
			// constructor pushes in enumeration order; reversing first keeps the clone's top equal
			// to this stack's top. For a stack pushed 1, 2, 3, ToArray gives [3, 2, 1], the
			// reverse is [1, 2, 3], and pushing those leaves 3 on top.
			T[] temp = mThirdPartyStack.ToArray();
			System.Array.Reverse(temp);
			// The clone gets a new backing stack but shares the element references, so it is a
			// shallow copy; it also drops any type parameters held by this instance.
			System.Collections.Generic.Stack<T> tempStack = new System.Collections.Generic.Stack<T>(temp);
			return new SpcfStackImpl<T>(tempStack);
		}

		/// <seealso cref="java.lang.Object#equals(java.lang.Object)" </seealso>
		public override bool Equals(object obj)
		{
			SpcfStackImpl<T> other = obj as SpcfStackImpl<T>;
			if (other == null)
			{
				return false;
			}

			// Reference equality short-circuits before the element-by-element comparison.
			if (this == other)
			{
				return true;
			}
			// Equality depends on element order, so two stacks with the same items in a different
			// order are not equal.
			return SpcfEqualsImpl.InOrderEquals(this, other);
		}

		/// <seealso cref="java.lang.Object#hashCode()" </seealso>
		public override int GetHashCode()
		{
			// Order-sensitive hash that keeps agreeing with the in-order Equals. For elements with
			// hashes 1 then 2 from the iterator, the result is (0*31+1)*31+2 = 33. Overflow wraps
			// silently in an unchecked context. A null element contributes 0.
			int hashCodeValue = 0;
			ISpcfIterator<T> it = Iterator;
			while (it.HasNext())
			{
				T item = it.Next();
				hashCodeValue = hashCodeValue * HashConst + (item == null ? 0 : item.GetHashCode());
			}
			return hashCodeValue;
		}

		/// <seealso cref="SpcfStack#empty()" </seealso>
		public override bool Empty()
		{
			return mThirdPartyStack.Count == 0;
		}

		/// <seealso cref="SpcfStack#peek()" </seealso>
		/// <exception cref="SpcfInvalidOperationException">
		///             If the Stack is empty. </exception>
		public override T Peek()
		{
			try
			{
				return mThirdPartyStack.Peek();
			}
			catch (System.InvalidOperationException e)
			{
				throw new SpcfInvalidOperationException(e);
			}
		}

		/// <seealso cref="SpcfStack#pop()" </seealso>
		/// <exception cref="SpcfInvalidOperationException">
		///             If the stack is empty.
		/// @note throws UnsupportedOperationException
		///             if the corrosponding specific implementation does not
		///             support this operation. </exception>
		public override T Pop()
		{
			// Checking Count first gives an explicit message for the empty case; the catch below
			// only handles failures that happen after this check.
			if (mThirdPartyStack.Count == 0)
			{
				throw new SpcfInvalidOperationException("Stack is empty!");
			}
			try
			{
				return mThirdPartyStack.Pop();
			}
			catch (System.InvalidOperationException e)
			{
				throw new SpcfInvalidOperationException(e);
			}
			catch (System.NotSupportedException e)
			{
				throw new SpcfUnsupportedOperationException(e);
			}
		}

		/// <seealso cref="SpcfStack#push(java.lang.Object)" </seealso>
		/// <exception cref="SpcfUnsupportedOperationException">
		///             if the corrosponding specific implementation does not
		///             support this operation. </exception>
		public override void Push(T item)
		{
			try
			{
				mThirdPartyStack.Push(item);
			}
			catch (System.NotSupportedException e)
			{
				throw new SpcfUnsupportedOperationException(e);
			}
		}

		/// <seealso cref="SpcfStack#clear()" </seealso>
		/// <exception cref="SpcfUnsupportedOperationException">
		///             if the corresponding specific implemenation does not
		///             support this operation. </exception>
		public override void Clear()
		{
			try
			{
				mThirdPartyStack.Clear();
			}
			catch (System.NotSupportedException e)
			{
				throw new SpcfUnsupportedOperationException(e);
			}
		}

		/// <seealso cref="SpcfStack#contains(T)" </seealso>
		public override bool Contains(T obj)
		{
			return mThirdPartyStack.Contains(obj);
		}

		/// <seealso cref="SpcfStack#size()" </seealso>
		public override int Size
		{
			get
			{
				return mThirdPartyStack.Count;
			}
		}

		/// <seealso cref="SpcfStack#iterator()" </seealso>
		public override ISpcfIterator<T> Iterator
		{
			get
			{
				// Iteration follows Stack<T> enumeration order, top of stack first.
				return new SpcfIteratorImpl<T>(mThirdPartyStack.GetEnumerator());
			}
		}

		/// <summary>
		/// Getter for Specific Implementation
		/// </summary>
		/// <returns> Specific Stack
		/// </returns>
		public System.Collections.Generic.Stack<T> ToSpecific()
		{
			// Returns the live backing stack; changes made through it show up in this wrapper.
			return mThirdPartyStack;
		}

		/// <seealso cref="java.lang.Cloneable#clone()" </seealso>
		object System.ICloneable.Clone()
		{
			return Clone();
		}

		/// <seealso cref="SpcfStack#toArray()" </seealso>
		public override object[] ToArray()
		{
			// The array is top first, the same order as the iterator.
			return SpcfArraysUtilImpl.CopyToObjectArray<T>(mThirdPartyStack.ToArray());
		}

		/// <seealso cref="SpcfStack#toArray(E[])" </seealso>
		/// <exception cref="SpcfIllegalArgumentException">
		///             If the given array is too small. </exception>
		/// <exception cref="SpcfClassCastException">
		///             If the corresponding implementation throws
		///             ArrayStoreException. </exception>
		public override E[] ToArray<E>(E[] a)
		{
			return SpcfToArrayImpl.CopyArray<E, T>(a, mThirdPartyStack.ToArray());
		}
	}
}
