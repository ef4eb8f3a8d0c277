namespace Intuit.Jalrato.Foundations.Portability.Threading
{
	/// <summary>
	/// Work that can be run on an SpcfThread.
	/// </summary>
	public interface ISpcfRunnable
	{
		/// <summary>
		/// Does the work; called on the thread once it is started.
		/// </summary>
		void Run();
	}
}
