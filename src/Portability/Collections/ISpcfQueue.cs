namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// Untyped view of a queue, so queues of any element type can be compared.
	/// </summary>
	public interface ISpcfQueue
	{
		int Size { get; }

		object[] ToArray();
	}
}
