						using System;
						using System.IO;
						using System.Reflection;
						using Intuit.Jalrato.Foundations.PortabilitySpecific;

						namespace Intuit.Jalrato.Foundations.Portability
						{
							/// <summary>
							/// Underlying Utility class to maintain code within the Portability package.  
							///
							/// It is *NOT expected to be used by client or customers!*
							///</summary> 
							internal class SpcfPortabilityUtilNT
							{
								/// <summary>
								/// The constructor is protected and the class holds only static
								/// members, so it is not meant to be created from outside.
								/// </summary>
								protected SpcfPortabilityUtilNT() : base() 
								{
								}

	internal static String GetAssemblyLocation(Assembly theAssembly)
	{
		// The Uri constructor throws when CodeBase is not a valid URI.
		Uri uri  = new Uri(theAssembly.CodeBase);
		// Only the folder is returned; the assembly file name is removed.
		return Path.GetDirectoryName(uri.LocalPath);
	}

	/// <summary>
	/// Initializes the global factory.
	/// </summary>
	/// <exception cref="SpcfInvalidFactoryStateException">If any problem in creating the instance.</exception>
	internal static void InitializeFactory()
	{
		// Any failure during initialization is reported as one exception type.
		try 
		{
			// Exceptions of every type from Initialize are caught below, including the library's
			// own.
			SpcfFactoryImpl.Initialize();
		}
		catch (Exception e)
		{
			// The original exception is passed in so the cause is kept.
			throw new SpcfInvalidFactoryStateException (e);
		}
	}

	/// <summary>
	/// Get the stack trace info from the exception and return in a String
	/// </summary>
	/// <returns>stack trace within an exception embedded into a String</returns>
	internal static String GetStackTraceInfo(Exception t)
	{
		// A null exception gives an empty string rather than throwing, so callers can log the
		// result without checking.
		if (t == null) 
		{
			return "";
		}
		else 
			return t.ToString();
	}


	}
}
