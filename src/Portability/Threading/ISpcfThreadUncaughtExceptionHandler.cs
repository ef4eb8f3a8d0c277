using System;

namespace Intuit.Jalrato.Foundations.Portability.Threading
{
	/// <summary>
	/// Receives an exception that escapes the runnable of an SpcfThread. It is set for the
	/// whole process through SpcfThread.InitializeUncaughtExceptionHandler or
	/// SpcfThread.UncaughtExceptionHandler.
	/// </summary>
	public interface ISpcfThreadUncaughtExceptionHandler
	{
		/// <summary>
		/// Called on the failing thread, which ends after this returns.
		/// </summary>
		/// <param name="thread">The thread whose runnable threw.</param>
		/// <param name="e">The exception that was not caught.</param>
		void UncaughtException(SpcfThread thread, Exception e);
	}
}
