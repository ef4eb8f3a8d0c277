/*
 * Abstract character reader created through the factory, which falls back to UTF-8 when no
 * encoding is given.
 */
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
	public abstract class SpcfReader
	{
		public abstract void Close ();

		public abstract int Read (char[] buffer, int offset, int count);

		public abstract char ReadChar ();

		public virtual char[] ReadChars (int count)
		{
			SpcfParamValidator.CheckIsPositive(count, "Count");
			char[] retVal = new char[count];
			// One Read call is made for count characters: a result of zero or less, as at end of
			// input, gives an empty array, and a short read is trimmed, so count 10 with 4 read
			// returns 4 characters.
			int read = Read(retVal, 0, count);
			if (read <= 0) return new char[] { };
			if (read >= count) return retVal;
			return SpcfArraysUtil.Resize(retVal, read);
		}

		public abstract string ReadLine ();

		public abstract SpcfEncoding TextEncoding { get; }

		public static SpcfReader CreateInstance (SpcfStream binaryStream, SpcfEncoding encoding)
		{
			return SpcfFactory.Instance.CreateReader(binaryStream, encoding);
		}

		public static SpcfReader CreateInstance (SpcfStream binaryStream)
		{
			return SpcfFactory.Instance.CreateReader(binaryStream, SpcfEncoding.Utf8);
		}
	}
}
