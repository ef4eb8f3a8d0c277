using System;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// A modifiable sequence of characters.
    /// </summary>
    ///
    /// <remarks>
    /// This class is used for converting native strings to a common type suited for
    /// both Java and .Net.
    /// </remarks>
    public abstract class SpcfString : IComparable
    {
        /// <summary>
        /// Instances come from platform subclasses; this type only fixes the shared contract.
        /// </summary>
        protected SpcfString()
        {

        }

        #region Comparison

        /// <summary>
        /// Compares this instance against another object in the same type.
        /// </summary>
        /// <param name="o">
        /// The object to compare with this instance. This argument should accept SpcfString.
        /// </param>
        /// <returns>
        /// Returns "0" when this instance equals the "o". Otherwise, returns "1" if
        /// this instance is greater then "o", or "-1" if this instance is lesser.
        /// </returns>
        public abstract int CompareTo(object o);

        
        /// <summary>
        /// Compares this instance against another string.
        /// </summary>
        /// <param name="s">
        /// The string to compare with this instance.
        /// </param>
        /// <returns>
        /// Returns "0" when this instance equals the "s". Otherwise, returns "1" if
        /// this instance is greater then "s", or "-1" if this instance is lesser.
        /// </returns>
        public abstract int CompareToString(string s);


        /// <summary>
        /// Checks the equality of this instance against another object.
        /// </summary>
        /// <param name="o">
        /// The object to be compared against. This argument should accept SpcfString.
        /// </param>
        /// <returns>
        /// Returns true when this instance equals the "o", otherwise, returns false if
        /// this instance does not equal "o".
        /// </returns>
        public abstract override bool Equals(object o);


        /// <summary>
        /// Checks the equality of this instance against a given string.
        /// </summary>
        /// <param name="s">
        /// The string to be compared against.
        /// </param>
        /// <returns>
        /// Returns true when this instance equals the "s", otherwise, returns false if
        /// this instance does not equal "s".
        /// </returns>
        public abstract bool EqualsString(string s);


        /// <summary>
        /// Generates a platform specific hash code (identifier) for this instance.
        /// </summary>
        /// <returns>
        /// A 32-bit integer identifying this instance.
        /// </returns>
        public abstract override int GetHashCode();


        /// <summary>
        /// Compares two native strings, given as the argument.
        /// </summary>
        /// <param name="strA">A string to be compared.</param>
        /// <param name="strB">A string to compare with.</param>
        /// <returns>
        /// Returns 0 if the strings are equal, a negative integer if strA is less than strB
        /// or a positive integer if strA is greater than strB.
        /// </returns>
        public static int CompareStrings(string strA, string strB)
        {
            // Both arguments are checked so a null string raises the portable null-pointer error
            // on both platforms.
            if (strA == null || strB == null)
                throw new SpcfNullPointerException();

            // Ordinal comparison compares UTF-16 code units and ignores culture, e.g. "B" sorts
            // before "a".
            return String.CompareOrdinal(strA, strB);
        }


        /// <summary>
        /// Converts this character sequence to a string, effectively a typecast.
        /// </summary>
        /// <returns>
        /// Returns the native string version of the character sequence represented by this instance.
        /// </returns>
        public abstract override string ToString();

        #endregion Comparison


        #region Information

        /// <summary>
        /// Settable, so the length can be changed through this property.
        /// </summary>
        public abstract int Length { get; set; }
        
        public abstract char CharAt(int index);

        /// <summary>
        /// Returns SpcfString so calls can be chained.
        /// </summary>
        public abstract SpcfString SetCharAt(int index, char ch);

        public abstract int CompareToIgnoreCase(string str);

        public abstract bool Matches(string regex);

        /// <summary>
        /// Bytes are signed to match Java byte arrays.
        /// </summary>
        public abstract sbyte[] Bytes { get; }

        public abstract sbyte[] GetBytes(SpcfEncoding encoding);

        /// <summary>
        /// srcEnd is exclusive, following the Java getChars convention.
        /// </summary>
        public abstract void GetChars(int srcBegin, int srcEnd, char[] dst, int dstBegin);

        public abstract String[] Split(string regex);

        /// <summary>
        /// limit caps the number of resulting pieces, as in Java's split.
        /// </summary>
        public abstract String[] Split(string regex, int limit);

        public abstract SpcfString ToUpperCase();

        public abstract SpcfString ToUpperCase(SpcfLocaleInfo locale);

        public abstract SpcfString ToLowerCase();

        public abstract SpcfString ToLowerCase(SpcfLocaleInfo locale);

        public abstract SpcfString ReplaceAll(string regex, string replacement);

        public abstract SpcfString ReplaceFirst(string regex, string replacement);

        #endregion Information


        #region Modification

        /// <summary>
        /// All Append overloads return SpcfString so calls can be chained.
        /// </summary>
        public abstract SpcfString Append(bool b);

        public abstract SpcfString Append(char c);

        public abstract SpcfString Append(int i);

        public abstract SpcfString Append(long l);

        public abstract SpcfString Append(float f);

        public abstract SpcfString Append(double d);

        public abstract SpcfString Append(object o);

        public abstract SpcfString Append(string f);

        public abstract SpcfString Append(SpcfString spcfString);

        public abstract SpcfString Append(char[] str);

        public abstract SpcfString Append(char[] str, int offset, int len);


        /// <summary>
        /// offset is the character position at which the value is inserted.
        /// </summary>
        public abstract SpcfString Insert(int offset, bool b);

        public abstract SpcfString Insert(int offset, char c);

        public abstract SpcfString Insert(int offset, int i);

        public abstract SpcfString Insert(int offset, long l);

        public abstract SpcfString Insert(int offset, float f);

        public abstract SpcfString Insert(int offset, double d);

        public abstract SpcfString Insert(int offset, object o);

        public abstract SpcfString Insert(int offset, string f);

        public abstract SpcfString Insert(int offset, SpcfString spcfString);

        public abstract SpcfString Insert(int offset, char[] str);

        /// <summary>
        /// index is the insert position in this string; offset and len select the part of str to
        /// insert.
        /// </summary>
        public abstract SpcfString Insert(int index, char[] str, int offset, int len);

        public abstract SpcfString DeleteCharAt(int index);

        /// <summary>
        /// end is exclusive, so Delete(1, 3) removes two characters.
        /// </summary>
        public abstract SpcfString Delete(int start, int end);

        /// <summary>
        /// Replaces the characters from start up to the exclusive end with str, which may be longer
        /// or shorter.
        /// </summary>
        public abstract SpcfString Replace(int start, int end, string str);

        #endregion Modification


        #region Capacity

        /// <summary>
        /// Gets the size of SpcfString, if any, or zero.
        /// </summary>
        public abstract int Capacity { get; }

        /// <summary>
        /// Allocates memory resources based on the given value.
        /// </summary>
        public abstract void EnsureCapacity(int minimumCapacity);

        #endregion
    }
}
