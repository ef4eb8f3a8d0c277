/*
 * Checks that the system facade reports the same values as the host runtime, swaps and restores
 * console output, and works out the platform version from framework install flags in the registry.
 * The registry tests run inside WithCleanRegistry, which clears both flags, runs the body and then
 * restores the previous state, so each test starts from "no flags" on any machine. The other tests
 * split version strings into parts, edit a string builder through chained calls, and call the
 * static string helpers for case, encoding, regex replace and split.
 */
using System;
using System.IO;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Io;
using Intuit.Jalrato.Foundations.Portability.Text;
using Microsoft.Win32;
using Xunit;

namespace Portability.Tests
{
	public class SystemStringsTests
	{
		/// <summary>
		/// Path under HKEY_LOCAL_MACHINE. The install flags "Install" and "InstallSuccess" live
		/// under Key20 and Key30, and both the version tests and WithCleanRegistry write them
		/// there.
		/// </summary>
		private const string Ndp = @"SOFTWARE\Microsoft\NET Framework Setup\NDP";
		private const string Key20 = Ndp + @"\v2.0.50727";
		private const string Key30 = Ndp + @"\v3.0\Setup";

		[Fact]
		public void SystemInformationComesFromTheHost()
		{
			Assert.Equal(Environment.NewLine, SpcfSystem.NewLine);
			Assert.Equal(Path.DirectorySeparatorChar.ToString(), SpcfSystem.FileSeparator);
			Assert.Equal(Path.PathSeparator.ToString(), SpcfSystem.PathSeparator);
			Assert.Equal(Environment.UserName, SpcfSystem.UserName);
			Assert.Equal(Environment.CurrentDirectory, SpcfSystem.CurrentDirectory);
			// CurrentProcessID is compared as the decimal string of the process id.
			Assert.Equal(System.Diagnostics.Process.GetCurrentProcess().Id.ToString(), SpcfSystem.CurrentProcessID);
			Assert.Equal(Environment.OSVersion.Version.ToString(), SpcfSystem.OSVersion);
			Assert.False(String.IsNullOrEmpty(SpcfSystem.OSName));
			Assert.True(SpcfSystem.MemoryAllocated > 0);
			Assert.False(SpcfSystem.IsJavaPlatform());
			string temp = SpcfSystem.GetCommonDirectory(SpcfCommonDirectoryEnum.Temporary);
			Assert.True(Directory.Exists(temp));
			// Two calls must give different values, and the value must be upper case and still
			// parse as a Guid.
			string guid1 = SpcfSystem.GenerateGUID();
			string guid2 = SpcfSystem.GenerateGUID();
			Assert.NotEqual(guid1, guid2);
			Assert.Equal(guid1.ToUpperInvariant(), guid1);
			Assert.True(Guid.TryParse(guid1, out _));
		}

		[Fact]
		public void ConsoleOutputIsRedirectedAndSetBack()
		{
			// The writer is kept so the test can check that SetBackConsoleOut restores this exact
			// object.
			TextWriter before = Console.Out;
			SpcfSystem.RedirectConsoleOut();
			try
			{
				Assert.NotSame(before, Console.Out);
				// Written while output is redirected; the test only requires that this does not
				// throw.
				SpcfSystem.SystemWriteOut("dropped line");
			}
			finally
			{
				// Placed in finally so a failed assertion still restores Console.Out for the other
				// tests in the process.
				SpcfSystem.SetBackConsoleOut();
			}
			Assert.Same(before, Console.Out);
		}

		[Fact]
		public void PlatformVersionIsReadFromTheRegistry()
		{
			WithCleanRegistry(() =>
			{
				// With both flags cleared there is no version. Setting Install=1 under Key20 gives
				// "2.0". Adding InstallSuccess=1 under Key30 then gives "3.0", so the v3.0 flag
				// wins when both are set.
				Assert.Null(SpcfSystem.PlatformVersion);
				Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + Key20, "Install", 1);
				Assert.Equal("2.0", SpcfSystem.PlatformVersion.ToString());
				Registry.SetValue(@"HKEY_LOCAL_MACHINE\" + Key30, "InstallSuccess", 1);
				Assert.Equal("3.0", SpcfSystem.PlatformVersion.ToString());
			});
		}

		[Fact]
		public void RunningAsVersionTwoIsSetWithoutPlatformKeys()
		{
			// Slip mended: with neither registry flag set, setting "2.0" threw NullReferenceException.
			WithCleanRegistry(() =>
			{
				// Only "2.0" is accepted here. Both "3.0" and a created "2.5" throw, and the
				// stored value stays "2.0", as the last assertion checks.
				SpcfSystem.RunningAsPlatformVersionString = "2.0";
				Assert.Equal("2.0", SpcfSystem.RunningAsPlatformVersionString);
				Assert.Throws<SpcfInvalidOperationException>(() => SpcfSystem.RunningAsPlatformVersionString = "3.0");
				Assert.Throws<SpcfInvalidOperationException>(() => SpcfSystem.RunningAsPlatformVersion = SpcfFactory.Instance.CreateVersion("2.5"));
				Assert.Equal("2.0", SpcfSystem.RunningAsPlatformVersionString);
			});
		}

		[Fact]
		public void VersionStringsAreParsedIntoParts()
		{
			SpcfVersion v = SpcfFactory.Instance.CreateVersion("2.0.50727");
			Assert.Equal("2", v.Major);
			Assert.Equal("0", v.Minor);
			Assert.Equal("2.0", v.MajorAndMinor);
			Assert.Equal("50727", v.Release);
			Assert.Null(v.Patch);
			SpcfVersion w = SpcfFactory.Instance.CreateVersion("1.2.3.4");
			Assert.Equal("4", w.Patch);
			Assert.Equal("1.2.3.4", w.ToString());
			Assert.Throws<SpcfIllegalArgumentException>(() => SpcfFactory.Instance.CreateVersion("7"));
		}

		[Fact]
		public void StringBuilderEditsItsText()
		{
			SpcfStringBuilder sb = SpcfFactory.Instance.CreateStringBuilder("hello");
			// Trace: "hello", "hello ", "hello 42", "hello 42true", "<hello 42true", "<hello
			// 42true>".
			sb.Append(' ').Append(42).Append(true).Insert(0, "<").Append('>');
			Assert.Equal("<hello 42true>", sb.ToString());
			// Delete(1, 3) removes indices 1 and 2 ("he"), giving "<llo 42true>", and Replace
			// turns "<" into "[". C# evaluates the receiver chain before the argument, so
			// sb.Length is read after those two calls: 12 - 1 = 11 drops the ">".
			sb.Delete(1, 3).Replace(0, 1, "[").DeleteCharAt(sb.Length - 1);
			Assert.Equal("[llo 42true", sb.ToString());
			Assert.Equal('l', sb.CharAt(1));
			// "42" becomes "#", only the first "l" becomes "L" ("[Llo #true"), and upper-casing
			// then gives "[LLO #TRUE".
			sb.ReplaceAll("[0-9]+", "#").ReplaceFirst("l", "L").SetToUpperCase();
			Assert.Equal("[LLO #TRUE", sb.ToString());
			Assert.Equal(0, sb.CompareTo(SpcfFactory.Instance.CreateStringBuilder("[LLO #TRUE")));
			Assert.True(sb.CompareToString("a") < 0);
			// A start of 5 past an end of 2 is rejected.
			Assert.Throws<SpcfIndexOutOfBoundsException>(() => sb.Delete(5, 2));
			// Only the exact "ss" is replaced, not the "\u00df" that a culture-aware search matches.
			SpcfStringBuilder german = SpcfFactory.Instance.CreateStringBuilder("Ma\u00dfstab ist gross");
			Assert.Equal("Ma\u00dfstab ist gro\u00df", german.ReplaceFirstString("ss", "\u00df").ToString());
		}

		[Fact]
		public void StringUtilConvertsAndSplits()
		{
			Assert.Equal(0, SpcfStringUtil.CompareStringsIgnoreCase("Hello", "hELLO"));
			Assert.Equal(6, SpcfStringUtil.GetBytes("h\u00e9llo", SpcfEncoding.Utf8).Length);
			char[] dst = new char[3];
			// Copies source indices 1 up to 4 (exclusive), "bcd", into dst from index 0, so dst
			// needs exactly three slots.
			SpcfStringUtil.GetChars("abcdef", 1, 4, dst, 0);
			Assert.Equal("bcd", new string(dst));
			Assert.Equal("x-y-z", SpcfStringUtil.GetReplaceAll("x1y22z", "[0-9]+", "-", false));
			// With true the pattern is literal. A regex "." would give "+.b.c", but only the first
			// real dot is replaced here.
			Assert.Equal("a+b.c", SpcfStringUtil.GetReplaceFirst("a.b.c", ".", "+", true));
			// $1 and $2 in the replacement refer to the capture groups.
			Assert.Equal("[a]-[b]", SpcfStringUtil.GetReplaceAll("a-b", "(\\w)", "[$1]", false));
			Assert.Equal("b=a", SpcfStringUtil.GetReplaceFirst("a=b", "(\\w)=(\\w)", "$2=$1", false));
			Assert.Equal(new[] { "a", "b", "c" }, SpcfStringUtil.Split("a,b;c", "[,;]", 0, false));
			Assert.Equal("\u00c9LAN", SpcfStringUtil.ToUpperCase("\u00e9lan", SpcfLocaleInfo.French));
			Assert.Equal("\u00e9lan", SpcfStringUtil.ToLowerCase("\u00c9LAN", SpcfLocaleInfo.French));
			// A negative split limit throws, while 0 is accepted above.
			Assert.Throws<SpcfIndexOutOfBoundsException>(() => SpcfStringUtil.Split("a,b", ",", -1, false));
		}

		/// <summary>
		/// Runs the body with neither framework flag in the (emulated) registry, then puts the
		/// registry back as it was.
		/// </summary>
		private static void WithCleanRegistry(Action body)
		{
			string created = null;
			// Finds the highest missing parent key. SetOrDelete creates keys through CreateSubKey,
			// so everything from that key down is new and is removed as one tree at the end.
			foreach (string path in new[] { @"SOFTWARE", @"SOFTWARE\Microsoft", @"SOFTWARE\Microsoft\NET Framework Setup" })
			{
				using (RegistryKey k = Registry.LocalMachine.OpenSubKey(path))
				{
					if (k == null) { created = path; break; }
				}
			}
			// A missing value reads as null, which SetOrDelete later treats as "delete" when
			// restoring.
			object old20 = Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + Key20, "Install", null);
			object old30 = Registry.GetValue(@"HKEY_LOCAL_MACHINE\" + Key30, "InstallSuccess", null);
			try
			{
				SetOrDelete(Key20, "Install", null);
				SetOrDelete(Key30, "InstallSuccess", null);
				body();
			}
			finally
			{
				if (created != null)
				{
					// Passing false means a tree that is already gone does not throw.
					Registry.LocalMachine.DeleteSubKeyTree(created, false);
				}
				else
				{
					SetOrDelete(Key20, "Install", old20);
					SetOrDelete(Key30, "InstallSuccess", old30);
				}
			}
		}

		private static void SetOrDelete(string path, string name, object value)
		{
			// CreateSubKey opens or creates the key. Deleting a value under a missing path
			// therefore still creates the path, which is why WithCleanRegistry tracks created.
			// DeleteValue with false ignores a missing value.
			using (RegistryKey k = Registry.LocalMachine.CreateSubKey(path))
			{
				if (value == null) k.DeleteValue(name, false);
				else k.SetValue(name, value);
			}
		}
	}
}
