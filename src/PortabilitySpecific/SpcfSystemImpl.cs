using System;
using System.Security;
using System.Security.Cryptography;
using System.Security.Policy;
using System.IO;
using Intuit.Jalrato.Foundations.Portability;
using Microsoft.Win32;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific
{
	/// <summary>
	/// Provides utility functions for working with the system that the program
	/// resides on.
	/// </summary>
	public class SpcfSystemImpl : SpcfSystem
	{
		/// <summary>
		/// The writers are captured once, at type initialization, so the SetBack methods can
		/// restore them after any number of redirects.
		/// </summary>
		private static TextWriter standardOutput = Console.Out;
		private static TextWriter standardError = Console.Error;
		
		/// <summary>
		/// Starts at 2.0 regardless of what is installed; only DoSetRunningAsPlatformVersion
		/// changes it, and the value is shared by all instances.
		/// </summary>
		[CLSCompliant(false)]
		protected static SpcfVersion runningAsPlatformVersion = new SpcfVersionImpl("2.0");

		#region Methods

		#region Member methods

		/// <summary>
		/// Reads the framework install flags from the registry and reports the highest version
		/// found, or null when neither is marked installed.
		/// </summary>
		public override SpcfVersion DoGetPlatformVersion()
		{
		    // Registry.GetValue returns the default string when the key exists but the value does
		    // not, and null when the key itself is missing; both fail the Equals(1) test below.
		    object netframeworkversion = Registry.GetValue(
					@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v2.0.50727",
		            @"Install",
		            "No such value name: Install");

		    object postNetframeworkprevVersion = Registry.GetValue(
					@"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\NET Framework Setup\NDP\v3.0\Setup",
					"InstallSuccess",
					"No such value name: InstallSuccess");

	        // A successful .Net 3.0 installation is checked before the .Net 2.0 framework
            if (postNetframeworkprevVersion != null && postNetframeworkprevVersion.Equals(1))
            {
                // 3.0 is checked first because a 3.0 install still leaves the 2.0 flag set, so
                // checking 2.0 first would hide it.
                return new SpcfVersionImpl("3.0");
            }
            else if (netframeworkversion != null && netframeworkversion.Equals(1))
		    {
                return new SpcfVersionImpl("2.0");
            }
            else
            {
                // Callers that call ToString on the result must handle null when neither flag
                // equals 1.
                return null;
            }
		}
		
		public override SpcfVersion DoGetRunningAsPlatformVersion()
		{
			return runningAsPlatformVersion;
		}
		
		public override String DoGetRunningAsPlatformVersionString()
		{
			return runningAsPlatformVersion.ToString();
		}
		
		public override void DoSetRunningAsPlatformVersion(SpcfVersion sv)
		{
		    // Allows 3.0 only when the installed platform reports 3.0; setting 2.0 needs no
		    // installed check. The platform version is null when no framework flag is set, so it is
		    // read through Convert.ToString, which gives "" for null.
		    if(!Convert.ToString(SpcfSystem.PlatformVersion).Equals("3.0") && sv.ToString().Equals("3.0"))
				throw new SpcfInvalidOperationException("Cannot set the Running As Platform Version to 3.0 while the Platform Version is not 3.0. .Net 3.0 needs to be installed in the system in order to set the Running As Platform Version to 3.0");

		    // Any string other than exactly "2.0" or "3.0" is rejected, so "2.0.0" or "3" throws.
		    if (sv.ToString().Equals("2.0") || sv.ToString().Equals("3.0"))
				runningAsPlatformVersion = sv;
			else 
				throw new SpcfInvalidOperationException("Cannot set the Running As Platform Version to other than 2.0 or 3.0");
		}
		
		public override void DoSetRunningAsPlatformVersionString(String sv)
		{
			DoSetRunningAsPlatformVersion(new SpcfVersionImpl(sv));
		}
		
		/// <summary>
		/// Gets the current new line characters.
		/// </summary>
		/// <returns>The new line characters for this sytem.</returns>
		protected override String DoGetNewLine()
		{
			return Environment.NewLine;
		}
		
		/// <summary>
		/// Gets the current user name.
		/// </summary>
		/// <returns>The name of the current user.</returns>
		protected override String DoGetUserName()
		{
			return Environment.UserName;
		}
		
		/// <summary>
		/// Gets the file separator character used on this operating system.
		/// </summary>
		/// <returns>The file separator character used on this operating system.</returns>
		protected override String DoGetFileSeparator()
		{
			char separator = Path.DirectorySeparatorChar;
			return separator.ToString();
		}
		
		/// <summary>
		/// Gets the path separator used on this operating system.
		/// </summary>
		/// <returns>The path separator used on this operating system.</returns>
		protected override String DoGetPathSeparator()
		{
			char pathSeparator = Path.PathSeparator;
			return pathSeparator.ToString();
		}
		
		/// <summary>
		/// Gets the current working directory.
		/// </summary>
		/// <returns>The current working directory.</returns>
		protected override String DoGetCurrentDirectory()
		{
			return Environment.CurrentDirectory;
		}
		
		/// <summary>
		/// Exits the system.
		/// </summary>
		/// <param name="exitCode">A code indicating error or success.</param>
		protected override void DoExit(int exitCode)
		{
			Environment.Exit(exitCode);
		}
		
		/// <summary>
		/// Runs the 'garbage collector' to free up memory.
		/// </summary>
		protected override void DoGC()
		{
			GC.Collect();
		}
		
		/// <summary>
		/// Gets the amount of allocated memory.
		/// </summary>
		/// <returns>The amount of memory allocated.</returns>
		protected override long DoGetMemoryAllocated()
		{
			return GC.GetTotalMemory(false);
		}
		
		/// <summary>
		/// Reads a line from the console and returns it as a string.
		/// </summary>
		/// <returns>A line from the console as a string.</returns>
		protected override String DoReadConsoleLine()
		{
			return Console.ReadLine();
		}
		
		/// <summary>
		/// Determines if this platform is, in fact, a Java platform.
		/// </summary>
		/// <returns><code>true</code> if this platform is a Java platform; 
		/// otherwise, <code>false</code>.</returns>
		protected override bool DoIsJavaPlatform()
		{
			return false;
		}
		
		/// <summary>
		/// Outputs an error string to the terminal.
		/// </summary>
		/// <param name="strError">A string containing the error to be put on the terminal.</param>
		protected override void DoSystemWriteError(String strError)
		{
			Console.Error.WriteLine(strError);
		}
		
		/// <summary>
		/// Outputs a string to the standard output.
		/// </summary>
		/// <param name="strOut">A string to be output to the standard output.</param>
		protected override void DoSystemWriteOut(String strOut)
		{
			Console.Out.WriteLine(strOut);
		}
		
		/// <summary>
		/// Gets the operating system architecture used on this system.
		/// </summary>
		/// <returns>The architecture of this operating system.</returns>
		protected override String DoGetOSArchitecture()
		{
			return Environment.OSVersion.Platform.ToString();
		}
		
		/// <summary>
		/// Gets the operating system name used on this system.
		/// </summary>
		/// <returns>The name of this operating system.</returns>
		protected override String DoGetOSName()
		{
			return Environment.OSVersion.ToString();
		}
		
		/// <summary>
		/// Gets the operating system version used on this system.
		/// </summary>
		/// <returns>The version of this operating system.</returns>
		protected override String DoGetOSVersion()
		{
			return Environment.OSVersion.Version.ToString();
		}
		
		/// <summary>
		/// Gets the specified directory.
		/// </summary>
		/// <param name="commonDirectory">A common directory for this operating
		/// system.</param>
		/// <returns>The directory for the specified folder.</returns>
		protected override String DoGetCommonDirectory(SpcfCommonDirectoryEnum commonDirectory)
		{
			// Starts empty so that every recognized branch overwrites it.
			String dir = "";

			if (commonDirectory == SpcfCommonDirectoryEnum.UserApplicationData)
			{
				dir = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
			}
			else if (commonDirectory == SpcfCommonDirectoryEnum.AllUsersApplicationData)
			{
				dir = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
			}
			else if (commonDirectory == SpcfCommonDirectoryEnum.Temporary)
			{
				dir = Path.GetTempPath();
			}
			else if (commonDirectory == SpcfCommonDirectoryEnum.UserDocuments)
			{
				// UserDocuments reads the USERPROFILE variable rather than a special folder, so it
				// is null when the variable is not set.
				dir = Environment.GetEnvironmentVariable("USERPROFILE");
			}
			else
			{
				// Unrecognized values return an empty string directly, without going through the
				// directory wrapper.
				return "";
			}

			// The path is passed through SpcfDirectoryImpl so it comes back in that class's
			// normalized form.
			return new PortabilitySpecific.Io.SpcfDirectoryImpl(dir).Path;
		}
		
		/// <summary>
		/// Generates a GUID (globally unique identifier).
		/// </summary>
		/// <returns>The GUID that was generated.</returns>
		protected override String DoGenerateGUID()
		{
			// Upper case so generated identifiers compare equal as plain strings.
			return Guid.NewGuid().ToString().ToUpper();
		}
		
		/// <summary>
		/// Gets the process id of the current process.
		/// </summary>
		/// <returns>The process id of the current process.</returns>
		protected override String DoGetCurrentProcessID()
		{
			return System.Diagnostics.Process.GetCurrentProcess().Id.ToString();
		}
		
		/// <summary>
		/// Redirects the error output to a stream and ignores it.
		/// </summary>
		protected override void DoRedirectConsoleError()
		{
			// Output written while redirected accumulates in a discarded StringWriter;
			// DoSetBackConsoleError restores the writer captured at startup.
			Console.SetError(new StringWriter());
		}
		
		/// <summary>
		/// Sets the error output back to the strandard error.
		/// </summary>
		protected override void DoSetBackConsoleError()
		{
			Console.SetError(standardError);
		}
		
		/// <summary>
		/// Redirects the output to a string and ignores it.
		/// </summary>
		protected override void DoRedirectConsoleOut()
		{
			// Same as the error redirect: output is dropped until DoSetBackConsoleOut is called.
			Console.SetOut(new StringWriter());
		}
		
		/// <summary>
		/// Sets the output back to standard output.
		/// </summary>
		protected override void DoSetBackConsoleOut()
		{
			Console.SetOut(standardOutput);
		}
		
		protected override object DoCastToObject(object obj)
		{
			return (Object)obj;
		}

		#endregion

		#endregion
	}
}
