namespace Intuit.Jalrato.Foundations.Portability.Threading
{
	/// <summary>
	/// The state of an SpcfThread.
	/// </summary>
	public enum SpcfThreadState
	{
		/// <summary>Created and not yet started.</summary>
		Initialized,
		/// <summary>Started and running.</summary>
		Running,
		/// <summary>Blocked in a sleep, join or wait.</summary>
		Waiting,
		/// <summary>Finished, normally or by an exception.</summary>
		Terminated
	}
}
