/*
 * Represents a fixed set of encodings as named instances. Only the static readonly fields below
 * create them through the private constructor, so comparing references identifies an encoding.
 */
namespace Intuit.Jalrato.Foundations.Portability.Text
{
	public class SpcfEncoding
	{
		private string mEncoding;

		private SpcfEncoding(string encoding)
		{
			mEncoding = encoding;
		}

		public virtual string Encoding
		{
			get
			{
				return mEncoding;
			}
		}

		/// <summary>
		/// The string given here is stored as-is and is what the Encoding property returns.
		/// </summary>
		public static readonly SpcfEncoding Utf8 =
			new SpcfEncoding("Utf8");

		public static readonly SpcfEncoding Utf16BigEndianUnmarked =
			new SpcfEncoding("Utf16BigEndianUnmarked");

		public static readonly SpcfEncoding Utf16LittleEndianUnmarked =
			new SpcfEncoding("Utf16LittleEndianUnmarked");

		public static readonly SpcfEncoding Utf16BigEndianByteOrderMarked =
			new SpcfEncoding("Utf16BigEndianByteOrderMarked");

		public static readonly SpcfEncoding Utf16LittleEndianByteOrderMarked =
			new SpcfEncoding("Utf16LittleEndianByteOrderMarked");

		public static readonly SpcfEncoding UsAscii =
			new SpcfEncoding("UsAscii");

		public static readonly SpcfEncoding Latin1 =
			new SpcfEncoding("Latin1");

		public static readonly SpcfEncoding WindowsLatin1 =
			new SpcfEncoding("WindowsLatin1");
	}
}
