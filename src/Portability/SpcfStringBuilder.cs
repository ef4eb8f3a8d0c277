using System;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary>
	/// A modifiable sequence of characters, modelled on the Java StringBuilder.
	/// Instances come from the factory's CreateStringBuilder methods or CreateInstance.
	/// </summary>
	public abstract class SpcfStringBuilder : IComparable
	{
		/// <summary>
		/// Instances come from platform subclasses; this type only fixes the shared contract.
		/// </summary>
		protected SpcfStringBuilder()
		{
			/* Block is intentionally empty. */
		}

		/// <summary>
		/// Creates an empty builder through the factory.
		/// </summary>
		/// <returns>A new, empty builder.</returns>
		public static SpcfStringBuilder CreateInstance()
		{
			return SpcfFactory.Instance.CreateStringBuilder();
		}

		#region Comparison

		/// <summary>
		/// Compares this builder's text with another builder's text, ordinally.
		/// </summary>
		public abstract int CompareTo(Object o);

		/// <summary>
		/// Compares this builder's text with a string, ordinally.
		/// </summary>
		public abstract int CompareToString(String str);

		public abstract override bool Equals(Object o);

		public abstract override int GetHashCode();

		public abstract override String ToString();

		#endregion Comparison

		#region Information

		/// <summary>
		/// Settable, so the length can be changed through this property.
		/// </summary>
		public abstract int Length { get; set; }

		/// <summary>
		/// The text as bytes in the default encoding.
		/// </summary>
		public abstract byte[] Bytes { get; }

		public abstract int Capacity { get; }

		public abstract void EnsureCapacity(int minimumCapacity);

		public abstract char CharAt(int index);

		#endregion Information

		#region Modification

		/// <summary>
		/// The modifying members return this builder so calls can be chained.
		/// </summary>
		public abstract SpcfStringBuilder SetCharAt(int index, char ch);

		public abstract SpcfStringBuilder SetToUpperCase();

		public abstract SpcfStringBuilder SetToUpperCase(SpcfLocaleInfo locale);

		public abstract SpcfStringBuilder SetToLowerCase();

		public abstract SpcfStringBuilder SetToLowerCase(SpcfLocaleInfo locale);

		public abstract SpcfStringBuilder ReplaceAll(String regex, String replacement);

		public abstract SpcfStringBuilder ReplaceAll(String regex, String replacement, bool escapeMetaCharacters);

		public abstract SpcfStringBuilder ReplaceFirst(String regex, String replacement);

		public abstract SpcfStringBuilder ReplaceFirst(String regex, String replacement, bool escapeMetaCharacters);

		public abstract SpcfStringBuilder Append(bool b);

		public abstract SpcfStringBuilder Append(char c);

		public abstract SpcfStringBuilder Append(int i);

		public abstract SpcfStringBuilder Append(long l);

		public abstract SpcfStringBuilder Append(float f);

		public abstract SpcfStringBuilder Append(double d);

		public abstract SpcfStringBuilder Append(Object o);

		public abstract SpcfStringBuilder Append(String f);

		public abstract SpcfStringBuilder Append(SpcfStringBuilder sb);

		public abstract SpcfStringBuilder Append(char[] str);

		public abstract SpcfStringBuilder Append(char[] str, int offset, int len);

		public abstract SpcfStringBuilder Insert(int offset, bool b);

		public abstract SpcfStringBuilder Insert(int offset, char c);

		public abstract SpcfStringBuilder Insert(int offset, int i);

		public abstract SpcfStringBuilder Insert(int offset, long l);

		public abstract SpcfStringBuilder Insert(int offset, float f);

		public abstract SpcfStringBuilder Insert(int offset, double d);

		public abstract SpcfStringBuilder Insert(int offset, Object o);

		public abstract SpcfStringBuilder Insert(int offset, String f);

		public abstract SpcfStringBuilder Insert(int offset, SpcfStringBuilder sb);

		public abstract SpcfStringBuilder Insert(int offset, char[] str);

		public abstract SpcfStringBuilder Insert(int index, char[] str, int offset, int len);

		public abstract SpcfStringBuilder DeleteCharAt(int index);

		/// <summary>
		/// Removes the characters from start up to, but not including, end.
		/// </summary>
		public abstract SpcfStringBuilder Delete(int start, int end);

		/// <summary>
		/// Replaces the characters from start up to, but not including, end with str.
		/// </summary>
		public abstract SpcfStringBuilder Replace(int start, int end, String str);

		public abstract SpcfStringBuilder ReplaceAllStrings(String oldValue, String newValue);

		public abstract SpcfStringBuilder ReplaceFirstString(String oldValue, String newValue);

		#endregion Modification
	}
}
