/*
 * Decodes URL-encoded text with HttpUtility using UTF-8, the only encoding accepted; null text
 * gives null.
 */
using System.Web;

using Intuit.Jalrato.Foundations.Portability.Net;
using Intuit.Jalrato.Foundations.Portability.Text;

using SysEnc = System.Text.Encoding;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Net
{
	public class SpcfUrlDecoderImpl : SpcfUrlDecoder
	{
		protected override string DoDecode(string encodedText, SpcfEncoding encoding)
		{
			// Checked before the null test, so null text with another encoding still throws.
			if (encoding != SpcfEncoding.Utf8)
			{
				throw new SpcfUnsupportedEncodingException();
			}
			if (encodedText != null)
			{
				return HttpUtility.UrlDecode(encodedText, SysEnc.UTF8);
			}
			return null;
		}
	}
}
