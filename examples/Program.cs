using System;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Crypto;
using Intuit.Jalrato.Foundations.Portability.Net;
using Intuit.Jalrato.Foundations.Portability.Text;
using Intuit.Jalrato.Foundations.Portability.Util;

/// <summary>
/// Runs a few of the library's jobs on the command-line arguments: a text, a decimal and a URL.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		if (args.Length < 3)
		{
			Console.Error.WriteLine("usage: Example.exe <text> <decimal> <url>");
			return 2;
		}
		SpcfFactory factory = SpcfFactory.Instance;

		// The text: its words sorted in a tree set, URL-encoded, and its SHA-256 digest.
		SpcfTreeSet<string> words = factory.CreateTreeSet<string>();
		foreach (string word in args[0].Split(' '))
		{
			words.Add(word);
		}
		Console.WriteLine("sorted words:  " + string.Join(" | ", words.ToArray()));
		Console.WriteLine("url-encoded:   " + SpcfUrlEncoder.Encode(args[0]));
		byte[] digest = SpcfMessageDigest.CreateInstance(SpcfHashAlgorithmEnum.SHA256).ComputeDigest(SpcfStringUtil.GetBytes(args[0], SpcfEncoding.Utf8));
		Console.WriteLine("sha-256:       " + BitConverter.ToString(digest).Replace("-", "").ToLowerInvariant());

		// The decimal: rounded to two places in three modes, and multiplied by itself.
		SpcfDecimal value = factory.CreateDecimal(args[1]);
		Console.WriteLine("half-up:       " + value.SetScale(2, SpcfDecimal.SpcfRoundingType.HalfUp));
		Console.WriteLine("half-even:     " + value.SetScale(2, SpcfDecimal.SpcfRoundingType.HalfEven));
		Console.WriteLine("down:          " + value.SetScale(2, SpcfDecimal.SpcfRoundingType.Down));
		Console.WriteLine("squared:       " + value.Multiply(value));

		// The URL: its parts.
		SpcfUrl url = factory.CreateUrl(args[2]);
		Console.WriteLine("url:           protocol=" + url.Protocol + " host=" + url.Host + " port=" + url.Port
			+ " path=" + url.Path + " query=" + url.Query + " ref=" + url.Ref + " user=" + url.UserInfo);
		return 0;
	}
}
