/*
 * Reads characters in order from an in-memory string builder, with one position cursor shared by
 * Read, ReadChar and ReadLine so calls can be mixed. The builder's length is read again on every
 * call, so text the caller appends to a shared builder becomes readable. At the end, Read returns
 * -1, ReadChar throws SpcfEofException and ReadLine returns null; after Close, all three throw
 * SpcfIOException.
 */
using System;

using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
	/// <summary>
	/// SpcfStringReader
	/// represents a simple data reader that takes string as underlying source
	/// </summary>
	public class SpcfStringReader: SpcfReader
	{
		public SpcfStringReader(string s)
		{
			SpcfParamValidator.CheckIsNotNull(s, "Input String");
			mStringBuilder = SpcfFactory.Instance.CreateStringBuilder(s);
		}

		public SpcfStringReader(SpcfStringBuilder stringBuilder)
		{
			SpcfParamValidator.CheckIsNotNull(stringBuilder, "Input String Builder");
			mStringBuilder = stringBuilder;
		}

		public static SpcfStringReader CreateInstance(string s)
		{
			return new SpcfStringReader(s);
		}

		public static SpcfStringReader CreateInstance(SpcfStringBuilder stringBuilder)
		{
			return new SpcfStringReader(stringBuilder);
		}

		public override void Close()
		{
			mStringBuilder = null;	
		}

		public override int Read(char[] buffer, int offset, int count)
		{
			if (null == mStringBuilder) throw new SpcfIOException();
			SpcfParamValidator.CheckArrayParams(buffer, offset, count);
			// A zero count returns 0 before the end check, so it returns 0 even when the reader is
			// already at the end.
			if (0 == count)
				return 0;
			int totalChars = mStringBuilder.Length;
			if (mCurrentPosition >= totalChars)
				return -1;
			int remainingChars = totalChars - mCurrentPosition;
			// Example: length 10, position 7, count 5 gives 3 remaining, so 3 characters are
			// copied and the position becomes 10; the next call returns -1.
			int charsGot = (count < remainingChars) ? count : remainingChars;
			// The third argument is an end index (position plus charsGot), not a count.
			SpcfStringUtil.GetChars(mStringBuilder.ToString(), mCurrentPosition, mCurrentPosition + charsGot, buffer, offset);
			mCurrentPosition += charsGot;
			return charsGot;
		}
		public override char ReadChar()
		{
			if (null == mStringBuilder) throw new SpcfIOException();
			int remainingChars = mStringBuilder.Length - mCurrentPosition;
			if (remainingChars <= 0)
				throw new SpcfEofException();
			char readChar = mStringBuilder.CharAt(mCurrentPosition); 
			++mCurrentPosition;
			return readChar;
		}

		public override string ReadLine()
		{
			if (null == mStringBuilder) throw new SpcfIOException();
			int charCount = mStringBuilder.Length;
			if (mCurrentPosition >= charCount)
				return null; // end of data
			SpcfStringBuilder sb = SpcfStringBuilder.CreateInstance();
			bool done = false;
			while (!done && (mCurrentPosition < charCount))
			{
                char readChar = mStringBuilder.CharAt(mCurrentPosition);
				++mCurrentPosition;
				// CR, LF and CRLF each end a line, and the terminator is never added to the
				// result.
				if ('\r' == readChar)
				{
					done = true;
					// Looks ahead one character so that CRLF is used up as one terminator; a CR as
					// the last character needs no look-ahead.
					if (mCurrentPosition < charCount)
					{
                        char peekChar = mStringBuilder.CharAt(mCurrentPosition);
						if ('\n' == peekChar)
							++mCurrentPosition;
					}
				}
				else if ('\n' == readChar)
				{
					done = true;
				}
				else
				{
					sb.Append(readChar);
				}
			}
			// A line with nothing before its terminator gives an empty string, which is different
			// from the null returned at the end of data; text after the last terminator is
			// returned as the last line.
			return sb.ToString();
		}

		public virtual SpcfStringBuilder StringBuilder { get{return mStringBuilder;}}

		public override SpcfEncoding TextEncoding { get{return SpcfEncoding.Utf8;}}

		protected SpcfStringBuilder mStringBuilder = null;
		protected int				mCurrentPosition = 0;
	}
}
