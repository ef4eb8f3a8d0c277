/*
 * Maps a portable encoding name onto a .NET Encoding by testing it against each SpcfEncoding
 * constant's name in turn; the first match decides, and an unmatched name yields null rather than
 * an exception.
 */
using System;
using System.Text;

using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Text
{
    public class SpcfEncodingUtility
    {
        /// <summary>
        /// A null name throws NullReferenceException at the first CompareTo, since that is an
        /// instance call on the argument.
        /// </summary>
        public static Encoding GetEncoding(string portableEncodingName)
        {
            Encoding platformEncoding = null;

            if (portableEncodingName.CompareTo(SpcfEncoding.Utf8.Encoding) == 0)
            {
                // First flag false means no byte order mark is emitted; second false means invalid
                // input is replaced rather than raising an error.
                platformEncoding = new System.Text.UTF8Encoding(false, false);
            }
            else if (portableEncodingName.CompareTo(SpcfEncoding.Utf16BigEndianUnmarked.Encoding) == 0)
            {
                // Arguments are (bigEndian, byteOrderMark), so the four UTF-16 branches differ
                // only in these two flags.
                platformEncoding = new System.Text.UnicodeEncoding(true, false);
            }
            else if (portableEncodingName.CompareTo(SpcfEncoding.Utf16BigEndianByteOrderMarked.Encoding) == 0)
            {
                platformEncoding = new System.Text.UnicodeEncoding(true, true);
            }
            else if (portableEncodingName.CompareTo(SpcfEncoding.Utf16LittleEndianUnmarked.Encoding) == 0)
            {
                platformEncoding = new System.Text.UnicodeEncoding(false, false);
            }
            else if (portableEncodingName.CompareTo(SpcfEncoding.Utf16LittleEndianByteOrderMarked.Encoding) == 0)
            {
                platformEncoding = new System.Text.UnicodeEncoding(false, true);
            }
            else if (portableEncodingName.CompareTo(SpcfEncoding.UsAscii.Encoding) == 0)
            {
                platformEncoding = System.Text.Encoding.ASCII;
            }
            else if (portableEncodingName.CompareTo(SpcfEncoding.WindowsLatin1.Encoding) == 0)
            {
                platformEncoding = System.Text.Encoding.GetEncoding(1252);
            }
            else if (portableEncodingName.CompareTo(SpcfEncoding.Latin1.Encoding) == 0)
            {
                platformEncoding = System.Text.Encoding.GetEncoding("ISO-8859-1");
            }

            // Callers must handle null here for any name not listed above.
            return platformEncoding;
        }
    }
}
