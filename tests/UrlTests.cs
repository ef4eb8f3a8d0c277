/*
 * Checks URL parsing into parts, building a URL from parts, rejection of bad specs, and URL
 * encoding and decoding of text with reserved and non-ASCII characters.
 */
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Net;
using Intuit.Jalrato.Foundations.Portability.Text;
using Xunit;

namespace Portability.Tests
{
	public class UrlTests
	{
		[Fact]
		public void Url_SeveralSpecs_ParseIntoParts()
		{
			SpcfUrl full = SpcfUrl.CreateInstance("http://ann:pw@www.example.com:8080/dir/page.html?a=1&b=x%20y#sec");
			Assert.Equal("http", full.Protocol);
			Assert.Equal("www.example.com", full.Host);
			// Port is the explicit 8080, while DefaultPort stays the http default of 80.
			Assert.Equal(8080, full.Port);
			Assert.Equal(80, full.DefaultPort);
			Assert.Equal("/dir/page.html", full.Path);
			// Query and File come back with %20 decoded to a space, and File is Path followed by ?
			// and the query.
			Assert.Equal("a=1&b=x y", full.Query);
			Assert.Equal("/dir/page.html?a=1&b=x y", full.File);
			Assert.Equal("sec", full.Ref);
			Assert.Equal("ann:pw", full.UserInfo);
			Assert.Equal("www.example.com:8080", full.Authority);

			SpcfUrl plain = SpcfUrl.CreateInstance("https://example.org/");
			// Without an explicit port, Port reports the scheme default, and a path of only /
			// reads back as empty.
			Assert.Equal(443, plain.Port);
			Assert.Equal("", plain.Path);
			Assert.Null(plain.Query);
			Assert.Null(plain.Ref);
			Assert.Null(plain.UserInfo);

			SpcfUrl built = SpcfUrl.CreateInstance("ftp", "files.example.net", 2121, "/pub/notes.txt");
			Assert.Equal("ftp", built.Protocol);
			Assert.Equal(2121, built.Port);
			Assert.Equal(21, built.DefaultPort);
			Assert.Equal("/pub/notes.txt", built.File);

			// An unsupported protocol and a non-numeric port are both rejected as malformed.
			Assert.Throws<SpcfMalformedUrlException>(() => SpcfUrl.CreateInstance("gopher://example.com/"));
			Assert.Throws<SpcfMalformedUrlException>(() => SpcfUrl.CreateInstance("http://example.com:port/"));
		}

		[Fact]
		public void UrlEncoderDecoder_NonAsciiText_RoundTrips()
		{
			string text = "a b&c=d/e?f#g é€中";
			string encoded = SpcfUrlEncoder.Encode(text);
			// Spaces become +, reserved characters become lower-case %xx escapes, and non-ASCII
			// characters become their UTF-8 bytes: two for é, three each for € and 中.
			Assert.Equal("a+b%26c%3dd%2fe%3ff%23g+%c3%a9%e2%82%ac%e4%b8%ad", encoded);
			Assert.Equal(text, SpcfUrlDecoder.Decode(encoded));
			Assert.Equal(text, SpcfUrlDecoder.Decode(SpcfUrlEncoder.Encode(text, SpcfEncoding.Utf8), SpcfEncoding.Utf8));
			// Encoding the same text with Latin1 throws an unsupported-encoding exception.
			Assert.Throws<SpcfUnsupportedEncodingException>(() => SpcfUrlEncoder.Encode(text, SpcfEncoding.Latin1));
		}
	}
}
