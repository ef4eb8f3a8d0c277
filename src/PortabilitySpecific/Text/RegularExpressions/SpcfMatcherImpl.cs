/*
 * Gives a find-then-query matcher over a .NET Regex. The constructor runs the first match at once.
 * Find hands that result out on its first call and advances with NextMatch on later calls. Group,
 * Start and End read the current Match, and they throw until Find has been called or when the
 * latest attempt failed. Group 0 is the whole match, and numbered groups run up to GroupCount.
 */
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions;

using System;
using System.Text.RegularExpressions;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Text.RegularExpressions {
	internal class SpcfMatcherImpl : SpcfMatcher {

		private Regex mRegex;
		private Match mPlatformSpecific;
		/// <summary>
		/// Stays false until the first Find, which must not advance past the match computed in the
		/// constructor.
		/// </summary>
		private bool mInitilized = false;
		private String mInput;

		public SpcfMatcherImpl(SpcfPatternImpl pattern, String input) :base(pattern) {
            SpcfParamValidator.CheckIsNotNull(input, "input");
			mRegex = pattern.ToSpecific();
			mPlatformSpecific = mRegex.Match(input);
			mInput = input;
		}

		override public bool Find() {
			if (mInitilized) {
				// NextMatch searches on from where the current match ended.
				mPlatformSpecific = mPlatformSpecific.NextMatch();
			} else {
				mInitilized = true;
			}
			return mPlatformSpecific.Success;
		}

		/// <summary>
		/// For example, the pattern "(a)(b)" has group numbers 0, 1 and 2, which gives a count of
		/// 2.
		/// </summary>
		override public int GroupCount() {
			// Counted from the pattern, so a failed match doesn't change it.
			int groupCount = mRegex.GetGroupNumbers().Length;
			if (groupCount > 0) {
				groupCount--; //The first group is the whole match, skip it
			}
			return groupCount;
		}

		override public String Group() {
			if (!mInitilized) {
				throw new SpcfIllegalStateException("Invalid state - no match has yet been attempted.");
			}
			if (!mPlatformSpecific.Success) {
				throw new SpcfIllegalStateException("Invalid state - the previous match operation failed.");
			}
			return mPlatformSpecific.Value;
		}

		override public String Group(int group) {
			if (!mInitilized) {
				throw new SpcfIllegalStateException("Invalid state - no match has yet been attempted.");
			}
			if (!mPlatformSpecific.Success) {
				throw new SpcfIllegalStateException("Invalid state - the previous match operation failed.");
			}
			if (group < 0 || group > this.GroupCount())
			{
				throw new SpcfIndexOutOfBoundsException();
			}
			Group currentGroup = mPlatformSpecific.Groups[group];
			// A group that took no part in the match gives null, not an empty string: "(a)?b" on
			// "b" gives null for group 1.
			return currentGroup.Success ? currentGroup.Value : null;
		}

		override public int Start()	{
			if (!mInitilized) {
				throw new SpcfIllegalStateException("Invalid state - no match has yet been attempted.");
			}
			if (!mPlatformSpecific.Success) {
				throw new SpcfIllegalStateException("Invalid state - the previous match operation failed.");
			}
			return mPlatformSpecific.Index;
		}

		override public int Start(int group) {
			if (!mInitilized) {
				throw new SpcfIllegalStateException("Invalid state - no match has yet been attempted.");
			}
			if (!mPlatformSpecific.Success) {
				throw new SpcfIllegalStateException("Invalid state - the previous match operation failed.");
			}
			if (group < 0 || group > this.GroupCount())
			{
				throw new SpcfIndexOutOfBoundsException();
			}
			// -1 marks a group that took no part in the match.
			int index = -1;
			if (mPlatformSpecific.Groups[group].Success) {
				index = mPlatformSpecific.Groups[group].Index;
			}
			return index;
		}

		override public int End(int group) {
			if (!mInitilized) {
				throw new SpcfIllegalStateException("Invalid state - no match has yet been attempted.");
			}
			if (!mPlatformSpecific.Success) {
				throw new SpcfIllegalStateException("Invalid state - the previous match operation failed.");
			}
			if (group < 0 || group > this.GroupCount()) {
				throw new SpcfIndexOutOfBoundsException();
			}
			int index = -1;
			if (mPlatformSpecific.Groups[group].Success) {
				// End is one past the last character: a group matching "bc" at index 1 ends at 3.
				index = mPlatformSpecific.Groups[group].Index + mPlatformSpecific.Groups[group].Length;
			}
			return index;
		}

		override public int End() {
			if (!mInitilized) {
				throw new SpcfIllegalStateException("Invalid state - no match has yet been attempted.");
			}
			if (!mPlatformSpecific.Success) {
				throw new SpcfIllegalStateException("Invalid state - the previous match operation failed.");
			}
			// The whole match uses the same exclusive end.
			return mPlatformSpecific.Index + mPlatformSpecific.Length;
		}
	}
}
