/*
 * Wraps a .NET StringBuilder held in mStringBuilder and exposes Java-style operations over it; the
 * mutating ones return this so calls can be chained. Arguments are checked through
 * SpcfParamValidator, and out-of-range errors raised by the platform are rethrown as
 * SpcfIndexOutOfBoundsException. Whole-content changes such as case conversion and regex
 * replacement build a new string from ToString() and hand it to the protected Replace(String),
 * which rewrites the buffer in place. Comparison, equality and hashing all work on the current
 * text, so their results follow the content as it changes.
 */
using System;
using System.Text;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.PortabilitySpecific.Text;
using System.Globalization;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific
{
	/// <summary>
	/// <p>
	/// Handles emulation of Java StringBuilder in .NET 
	/// </p>
	/// 
	/// <p>
	/// See javadoc for details. 
	/// </p>
	/// 
	/// <p>
	/// To be overridden by applications as required. 
	/// </p>
	/// 
	/// @version 1.0, 04/01/2006
	/// @since   1.0
	/// </summary>
	public class SpcfStringBuilderImpl : SpcfStringBuilder
	{
		/// <summary>
		/// The one buffer behind every operation; when built from a StringBuilder it is the
		/// caller's own object, so changes are visible on both sides.
		/// </summary>
		protected StringBuilder mStringBuilder;

		/// <summary>
		/// Hands out the live buffer, not a copy, so edits through the returned object change this
		/// instance too.
		/// </summary>
		public StringBuilder ToSpecific()
		{
			return mStringBuilder;
		}


		/// <summary>
		/// Constructs instance
		/// </summary>
		public SpcfStringBuilderImpl()
		{
			mStringBuilder = new StringBuilder();
		}

		/// <summary>
		/// The given builder is kept by reference rather than copied.
		/// </summary>
		public SpcfStringBuilderImpl(StringBuilder aString)
		{
			SpcfParamValidator.CheckIsNotNull(aString, "aString");
			mStringBuilder = aString;
		}


		/// <summary>
		/// Constructs instance
		/// </summary>
		public SpcfStringBuilderImpl(String aString)
		{
			SpcfParamValidator.CheckIsNotNull(aString, "aString");
			mStringBuilder = new StringBuilder(aString);
		}

		/// <summary>
		/// Constructs instance
		/// </summary>
		public SpcfStringBuilderImpl(SpcfStringBuilder str)
		{
			SpcfParamValidator.CheckIsNotNull(str, "str");
			// Copies the other builder's current text, so later edits to either one do not affect
			// the other.
			mStringBuilder = new StringBuilder(str.ToString());
		}

		/// <summary>
		/// Constructs instance
		/// </summary>
		public SpcfStringBuilderImpl(char[] buffer)
		{
			SpcfParamValidator.CheckIsNotNull(buffer, "buffer");
			// Capacity is sized to the array so appending its characters needs no growth.
			mStringBuilder = new StringBuilder(buffer.Length);
			mStringBuilder.Append(buffer);
		}

		/// <summary>
		/// Constructs instance
		/// </summary>
		public SpcfStringBuilderImpl(int capacity)
		{
			// A negative capacity is rejected here so callers see SpcfIllegalArgumentException
			// rather than the platform's own exception.
			if (capacity < 0)
			{
				throw new SpcfIllegalArgumentException();
			}
			mStringBuilder = new StringBuilder(capacity);
		}

		public SpcfStringBuilderImpl(byte[] buffer, int offset, int length, SpcfEncoding encoding)
		{
			SpcfParamValidator.CheckIsNotNull(buffer, "buffer");
			// A null encoding falls back to the platform default encoding.
			Encoding enc = null;
			if (encoding != null)
			{
				enc = SpcfEncodingUtility.GetEncoding(encoding.Encoding);
			}
			else
			{
				enc = System.Text.Encoding.Default;
			}
			try
			{
				// A range outside the array makes GetChars throw, which is rethrown below; for
				// example a 4-byte buffer with offset 2 and length 3 fails.
				char[] chars = enc.GetChars(buffer, offset, length);
				String str = new String(chars);
				mStringBuilder = new StringBuilder(str);
			}
			catch (System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
		}

		public override int CompareTo(Object o)
		{
			// A null argument fails validation, while a non-null object of another type raises
			// SpcfClassCastException.
			SpcfParamValidator.CheckIsNotNull(o, "o");			
			if (o is SpcfStringBuilder)
			{
				String str = ToString();
				String otherStr = ((SpcfStringBuilder)o).ToString();
				// Ordinal comparison by UTF-16 code unit, independent of culture, so "B" (0x42)
				// sorts before "a" (0x61).
				return String.CompareOrdinal(str, otherStr);
			}

			else throw new SpcfClassCastException();
		}

		public override int CompareToString(String str)
		{
			SpcfParamValidator.CheckIsNotNull(str, "str");
			String strToCompare = ToString();
			return String.CompareOrdinal(strToCompare, str);
		}

		public override bool Equals(Object o)
		{
			// Null is simply unequal here, whereas CompareTo treats it as an error.
			if (o == null)
			{
				return false;
			}		
			else if (o is SpcfStringBuilder)
			{
				String str = ToString();
				String otherStr = ((SpcfStringBuilder)o).ToString();
				// String.Equals is ordinal, so equality agrees with CompareTo returning 0.
				return str.Equals(otherStr);
			}

			else return false;
		}


		public override int GetHashCode()
		{
			// The hash comes from the content, consistent with Equals, so it changes whenever the
			// text is mutated.
			return mStringBuilder.ToString().GetHashCode();
		}

		public override String ToString()
		{
			return mStringBuilder.ToString();
		}

		public override int Length 
		{ 
			get 
			{ 
				return mStringBuilder.Length; 
			}
			set 
			{ 
				// A shorter length truncates the text and a longer one pads it with '\0'; a
				// negative length is rejected by the platform and rethrown.
				try
				{
					mStringBuilder.Length = value;
				}
				catch (System.ArgumentOutOfRangeException e)
				{
					throw new SpcfIndexOutOfBoundsException(e);
				}
			}
		}
				
		public override byte[] Bytes 
		{ 
			get 
			{ 
				// The typed null local selects the SpcfEncoding overload without a cast.
				SpcfEncoding encoding = null;
				return SpcfStringUtil.GetBytes (ToString(), encoding);
			}	
		}
		

		public override char CharAt(int index)
		{
			// Reading past the end through the StringBuilder indexer raises
			// IndexOutOfRangeException, unlike the setter below, which raises
			// ArgumentOutOfRangeException.
			try
			{
				return mStringBuilder[index];
			}
			catch(IndexOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
		}

		public override SpcfStringBuilder SetCharAt(int index, char ch)
		{
			try
			{
				mStringBuilder[index] = ch; 
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
			return this;
		}

		public override SpcfStringBuilder SetToUpperCase()
		{
			// The typed null selects the locale overload, where null means the current culture.
			SpcfLocaleInfo locale = null;
			return SetToUpperCase(locale);
		}


		public override SpcfStringBuilder SetToUpperCase(SpcfLocaleInfo locale)
		{
			String str = null;
			if (locale == null)
			{
				// With no locale, the current culture's casing rules apply.
				str = mStringBuilder.ToString().ToUpper();
			}
			else
			{
				CultureInfo cultureInfo = SpcfLocaleInfoUtility.GetCultureInfo(locale);
				str = mStringBuilder.ToString().ToUpper(cultureInfo);
			}
			// Rewrites the existing buffer, so this instance and any shared StringBuilder both see
			// the result.
			return Replace(str);
		}

		public override SpcfStringBuilder SetToLowerCase()
		{
			SpcfLocaleInfo locale = null;
			return SetToLowerCase(locale);
		}

		public override SpcfStringBuilder SetToLowerCase(SpcfLocaleInfo locale)
		{
			String str = null;
			if (locale == null)
			{
				str = mStringBuilder.ToString().ToLower();
			}
			else
			{
				CultureInfo cultureInfo = SpcfLocaleInfoUtility.GetCultureInfo(locale);
				str = mStringBuilder.ToString().ToLower(cultureInfo);
			}
			return Replace(str);
		}

		public override SpcfStringBuilder ReplaceAll(String regex, String replacement)
		{
			// Passing false treats regex as a pattern rather than as literal text.
			return Replace(SpcfStringUtil.GetReplaceAll(ToString(), regex, replacement, false));
		}

		public override SpcfStringBuilder ReplaceAll(String regex, String replacement, bool escapeMetaCharacters)
		{
			return Replace(SpcfStringUtil.GetReplaceAll(ToString(), regex, replacement, escapeMetaCharacters));
		}

		public override SpcfStringBuilder ReplaceFirst(String regex, String replacement)
		{
			return Replace(SpcfStringUtil.GetReplaceFirst(ToString(), regex, replacement, false));
		}

		public override SpcfStringBuilder ReplaceFirst(String regex, String replacement, bool escapeMetaCharacters)
		{
			return Replace(SpcfStringUtil.GetReplaceFirst(ToString(), regex, replacement, escapeMetaCharacters));
		}

		public override SpcfStringBuilder Append(bool b)
		{
			// Writes lowercase text; StringBuilder.Append(bool) would write "True" or "False".
			mStringBuilder.Append(b ? "true" : "false");
			return this;
		}

		public override SpcfStringBuilder Append(char c)
		{
			mStringBuilder.Append(c);
			return this;
		}

		public override SpcfStringBuilder Append(int i)
		{
			mStringBuilder.Append(i);
			return this;
		}

		public override SpcfStringBuilder Append(long l)
		{
			mStringBuilder.Append(l);
			return this;
		}

		public override SpcfStringBuilder Append(float f)
		{
			// The platform formats the number with the current culture, so 1.5 may appear as
			// "1,5".
			mStringBuilder.Append(f);
			return this;
		}

		public override SpcfStringBuilder Append(double d)
		{
			mStringBuilder.Append(d);
			return this;
		}

		public override SpcfStringBuilder Append(Object o)
		{
			mStringBuilder.Append(o);
			return this;
		}

		public override SpcfStringBuilder Append(String f)
		{
			mStringBuilder.Append(f);
			return this;
		}

		public override SpcfStringBuilder Append(SpcfStringBuilder sb)
		{
			// A null builder appends the text "null", whereas Append(Object) below passes null to
			// StringBuilder, which appends nothing.
			if (sb == null)
			{
				mStringBuilder.Append("null");
			}
			else
			{
				mStringBuilder.Append(sb.ToString());
			}
			return this;
		}

		public override SpcfStringBuilder Append(char[] str)
		{
			// Unlike the builder overload, a null array is rejected.
			SpcfParamValidator.CheckIsNotNull(str, "str");
			mStringBuilder.Append(str);
			return this;
		}

		public override SpcfStringBuilder Append(char[] str, int offset, int len)
		{
			SpcfParamValidator.CheckIsNotNull(str, "str");
			try
			{
				// An offset or length outside the array makes the String constructor throw before
				// anything is appended, so the content is left unchanged.
				String content = new String(str, offset, len);
				mStringBuilder.Append(content);
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
			return this;
		}

		public override SpcfStringBuilder Insert(int offset, bool b)
		{
			try
			{
				// Inserts the same lowercase text as Append(bool).
				mStringBuilder.Insert(offset, b ? "true" : "false");
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
			return this;
		}

		public override SpcfStringBuilder Insert(int offset, char c)
		{
			try
			{
				mStringBuilder.Insert(offset, c);
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
			return this;
		}

		public override SpcfStringBuilder Insert(int offset, int i)
		{
			try
			{
				// An offset equal to Length inserts at the end; a negative offset or one beyond
				// Length is rejected and rethrown.
				mStringBuilder.Insert(offset, i);
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
			return this;
		}

		public override SpcfStringBuilder Insert(int offset, long l)
		{
			try
			{
				mStringBuilder.Insert(offset, l);
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
			return this;
		}

		public override SpcfStringBuilder Insert(int offset, float f)
		{
			try
			{
				mStringBuilder.Insert(offset, f);
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
			return this;
		}

		public override SpcfStringBuilder Insert(int offset, double d)
		{
			try
			{
				mStringBuilder.Insert(offset, d);
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
			return this;
		}

		public override SpcfStringBuilder Insert(int offset, Object o)
		{
			try
			{
				mStringBuilder.Insert(offset, o);
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
			return this;
		}

		public override SpcfStringBuilder Insert(int offset, String f)
		{
			try
			{
				mStringBuilder.Insert(offset, f);
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
			return this;
		}

		public override SpcfStringBuilder Insert(int offset, SpcfStringBuilder sb)
		{
			try
			{
				if (sb == null)
				{
					mStringBuilder.Insert(offset, "null");
				}
				else
				{
					mStringBuilder.Insert(offset, sb.ToString());
				}
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
			return this;
		}

		public override SpcfStringBuilder Insert(int offset, char[] str)
		{
			SpcfParamValidator.CheckIsNotNull(str, "str");
			try
			{
				mStringBuilder.Insert(offset, str);
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
			return this;
		}

		public override SpcfStringBuilder Insert(int index, char[] str, int offset, int len)
		{
			SpcfParamValidator.CheckIsNotNull(str, "str");
			try
			{
				String content = new String(str, offset, len);
				mStringBuilder.Insert(index, content);
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
			return this;
		}

		public override SpcfStringBuilder DeleteCharAt(int index)
		{
			try
			{
				// Fails for any index at or past Length, including every index on an empty
				// builder.
				mStringBuilder.Remove(index, 1);
			}
			catch(System.ArgumentOutOfRangeException e)
			{
				throw new SpcfIndexOutOfBoundsException(e);
			}
			return this;
		}

		public override SpcfStringBuilder Delete(int start, int end)
		{
			// start must be an existing index, so deleting from an empty builder always throws;
			// start equal to end removes nothing.
			if (start < 0 || start > end || start >= mStringBuilder.Length)
			{
				throw new SpcfIndexOutOfBoundsException();
			}
			// An end past the text is clamped; with length 5, Delete(2, 10) removes indices 2 to 4
			// and leaves 2 characters.
			if (end > mStringBuilder.Length)
				end = mStringBuilder.Length;
			mStringBuilder.Remove(start, end-start);
			return this;
		}

		public override SpcfStringBuilder Replace(int start, int end, String str)
		{
			SpcfParamValidator.CheckIsNotNull(str, "str");
			// Repeats Delete's check so a bad range fails before anything is removed.
			if (start < 0 || start > end || start >= mStringBuilder.Length)
			{
				throw new SpcfIndexOutOfBoundsException();
			}
			// Deletes the range, then inserts at the same start; "hello" with Replace(1, 3, "XY")
			// becomes "hlo" and then "hXYlo".
			Delete(start, end).Insert(start, str);
			return this;
		}

		public override SpcfStringBuilder ReplaceAllStrings(String oldValue, String newValue)
		{     
			// An empty oldValue is rejected, since StringBuilder.Replace does not accept an empty
			// search string.
			SpcfParamValidator.CheckIsNotNullOrEmptyString(oldValue, "oldValue");
			SpcfParamValidator.CheckIsNotNull(newValue, "newValue");

			// Replaces every non-overlapping match, scanning left to right with ordinal
			// comparison.
			mStringBuilder.Replace(oldValue, newValue);			 
			return this;
		}
		
		public override SpcfStringBuilder ReplaceFirstString(String oldValue, String newValue)
		{     
			SpcfParamValidator.CheckIsNotNullOrEmptyString(oldValue, "oldValue");
			SpcfParamValidator.CheckIsNotNull(newValue, "newValue");
			// Searched ordinally, as StringBuilder.Replace compares when replacing all, so the
			// match is exactly oldValue.Length characters long.
			int index = mStringBuilder.ToString().IndexOf(oldValue, StringComparison.Ordinal);
			// -1 means no match, and the content is left as it was.
			if (index != -1)
			{
				// Removes the match, then inserts at the same index; "a-b-c" with "-" replaced by
				// "+" becomes "a+b-c".
				mStringBuilder.Remove(index, oldValue.Length);
				mStringBuilder.Insert(index, newValue);
			}
			return this;
		}

		public override int Capacity
		{ 
			get 
			{
				return mStringBuilder.Capacity;
			}
		}

		public override void EnsureCapacity(int minimumCapacity)
		{
			// A negative minimum is rejected; otherwise capacity only grows and is never reduced.
			if (minimumCapacity < 0)
			{
				throw new SpcfIllegalArgumentException();
			}
			mStringBuilder.EnsureCapacity(minimumCapacity);
		}


		// ***********************************
		// Protected method(s)
		// ***********************************

		protected SpcfStringBuilder Replace(String str) 
		{ 
			// Clearing and refilling keeps the same StringBuilder object, so references from
			// ToSpecific or the StringBuilder constructor stay in step.
			mStringBuilder.Remove(0, mStringBuilder.Length);
			mStringBuilder.Append(str);
			return this;
		}
	}
}
