using System;

namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary>
	/// Provides information about, and a few services of, the system that the program runs on:
	/// separators, user and directories, operating system, memory, the console and the platform
	/// versions. Each static member hands the work to the platform instance made by the
	/// factory's CreateSystem.
	/// </summary>
	public abstract class SpcfSystem
	{
		private static SpcfSystem sInstance;

		/// <summary>
		/// The static constructor asks the platform factory for the instance once, before the
		/// first static call.
		/// </summary>
		static SpcfSystem()
		{
			sInstance = SpcfFactory.Instance.CreateSystem();
		}

		#region Static members

		/// <summary>
		/// The new line characters of this system.
		/// </summary>
		public static String NewLine
		{
			get { return sInstance.DoGetNewLine(); }
		}

		/// <summary>
		/// The name of the current user.
		/// </summary>
		public static String UserName
		{
			get { return sInstance.DoGetUserName(); }
		}

		/// <summary>
		/// The separator between the directories and the file name of a path.
		/// </summary>
		public static String FileSeparator
		{
			get { return sInstance.DoGetFileSeparator(); }
		}

		/// <summary>
		/// The separator between the paths of a path list.
		/// </summary>
		public static String PathSeparator
		{
			get { return sInstance.DoGetPathSeparator(); }
		}

		/// <summary>
		/// The current working directory.
		/// </summary>
		public static String CurrentDirectory
		{
			get { return sInstance.DoGetCurrentDirectory(); }
		}

		/// <summary>
		/// The amount of memory allocated, in bytes.
		/// </summary>
		public static long MemoryAllocated
		{
			get { return sInstance.DoGetMemoryAllocated(); }
		}

		/// <summary>
		/// The operating system architecture.
		/// </summary>
		public static String OSArchitecture
		{
			get { return sInstance.DoGetOSArchitecture(); }
		}

		/// <summary>
		/// The operating system name.
		/// </summary>
		public static String OSName
		{
			get { return sInstance.DoGetOSName(); }
		}

		/// <summary>
		/// The operating system version.
		/// </summary>
		public static String OSVersion
		{
			get { return sInstance.DoGetOSVersion(); }
		}

		/// <summary>
		/// The process id of the current process.
		/// </summary>
		public static String CurrentProcessID
		{
			get { return sInstance.DoGetCurrentProcessID(); }
		}

		/// <summary>
		/// The installed platform version read from the system, or null when none is found.
		/// </summary>
		public static SpcfVersion PlatformVersion
		{
			get { return sInstance.DoGetPlatformVersion(); }
		}

		/// <summary>
		/// The platform version the program runs as, "2.0" or "3.0".
		/// </summary>
		public static SpcfVersion RunningAsPlatformVersion
		{
			get { return sInstance.DoGetRunningAsPlatformVersion(); }
			set { sInstance.DoSetRunningAsPlatformVersion(value); }
		}

		/// <summary>
		/// The platform version the program runs as, as a string, "2.0" or "3.0".
		/// </summary>
		public static String RunningAsPlatformVersionString
		{
			get { return sInstance.DoGetRunningAsPlatformVersionString(); }
			set { sInstance.DoSetRunningAsPlatformVersionString(value); }
		}

		/// <summary>
		/// Exits the process with the given code.
		/// </summary>
		public static void Exit(int exitCode)
		{
			sInstance.DoExit(exitCode);
		}

		/// <summary>
		/// Runs the garbage collector.
		/// </summary>
		public static void CollectGarbage()
		{
			sInstance.DoGC();
		}

		/// <summary>
		/// Reads a line from the console.
		/// </summary>
		public static String ReadConsoleLine()
		{
			return sInstance.DoReadConsoleLine();
		}

		/// <summary>
		/// Determines if this platform is a Java platform.
		/// </summary>
		public static bool IsJavaPlatform()
		{
			return sInstance.DoIsJavaPlatform();
		}

		/// <summary>
		/// Writes a line to the error output.
		/// </summary>
		public static void SystemWriteError(String strError)
		{
			sInstance.DoSystemWriteError(strError);
		}

		/// <summary>
		/// Writes a line to the standard output.
		/// </summary>
		public static void SystemWriteOut(String strOut)
		{
			sInstance.DoSystemWriteOut(strOut);
		}

		/// <summary>
		/// Gets the path of a common directory.
		/// </summary>
		public static String GetCommonDirectory(SpcfCommonDirectoryEnum commonDirectory)
		{
			return sInstance.DoGetCommonDirectory(commonDirectory);
		}

		/// <summary>
		/// Generates a GUID (globally unique identifier).
		/// </summary>
		public static String GenerateGUID()
		{
			return sInstance.DoGenerateGUID();
		}

		/// <summary>
		/// Redirects the error output so that it is dropped.
		/// </summary>
		public static void RedirectConsoleError()
		{
			sInstance.DoRedirectConsoleError();
		}

		/// <summary>
		/// Sets the error output back to the standard error.
		/// </summary>
		public static void SetBackConsoleError()
		{
			sInstance.DoSetBackConsoleError();
		}

		/// <summary>
		/// Redirects the standard output so that it is dropped.
		/// </summary>
		public static void RedirectConsoleOut()
		{
			sInstance.DoRedirectConsoleOut();
		}

		/// <summary>
		/// Sets the output back to the standard output.
		/// </summary>
		public static void SetBackConsoleOut()
		{
			sInstance.DoSetBackConsoleOut();
		}

		/// <summary>
		/// Casts the value to object.
		/// </summary>
		public static object CastToObject(object obj)
		{
			return sInstance.DoCastToObject(obj);
		}

		#endregion Static members

		#region Platform methods

		public abstract SpcfVersion DoGetPlatformVersion();

		public abstract SpcfVersion DoGetRunningAsPlatformVersion();

		public abstract String DoGetRunningAsPlatformVersionString();

		public abstract void DoSetRunningAsPlatformVersion(SpcfVersion sv);

		public abstract void DoSetRunningAsPlatformVersionString(String sv);

		protected abstract String DoGetNewLine();

		protected abstract String DoGetUserName();

		protected abstract String DoGetFileSeparator();

		protected abstract String DoGetPathSeparator();

		protected abstract String DoGetCurrentDirectory();

		protected abstract void DoExit(int exitCode);

		protected abstract void DoGC();

		protected abstract long DoGetMemoryAllocated();

		protected abstract String DoReadConsoleLine();

		protected abstract bool DoIsJavaPlatform();

		protected abstract void DoSystemWriteError(String strError);

		protected abstract void DoSystemWriteOut(String strOut);

		protected abstract String DoGetOSArchitecture();

		protected abstract String DoGetOSName();

		protected abstract String DoGetOSVersion();

		protected abstract String DoGetCommonDirectory(SpcfCommonDirectoryEnum commonDirectory);

		protected abstract String DoGenerateGUID();

		protected abstract String DoGetCurrentProcessID();

		protected abstract void DoRedirectConsoleError();

		protected abstract void DoSetBackConsoleError();

		protected abstract void DoRedirectConsoleOut();

		protected abstract void DoSetBackConsoleOut();

		protected abstract object DoCastToObject(object obj);

		#endregion Platform methods
	}
}
