/*
 * Percent-encodes text with HttpUtility using UTF-8, the only encoding accepted; null text gives
 * null.
 */
using System.Web;

using Intuit.Jalrato.Foundations.Portability.Net;
using Intuit.Jalrato.Foundations.Portability.Text;

using SysEnc = System.Text.Encoding;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Net
{
	public class SpcfUrlEncoderImpl : SpcfUrlEncoder
	{
		protected override string DoEncode(string text, SpcfEncoding encoding)
		{
			// The encoding is checked first, so even null text throws for a non-UTF-8 encoding.
			if (encoding != SpcfEncoding.Utf8)
			{
				throw new SpcfUnsupportedEncodingException();
			}
			if (text != null)
			{
				return HttpUtility.UrlEncode(text, SysEnc.UTF8);
			}
			return null;
		}
	}
}
