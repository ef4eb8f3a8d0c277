namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// Mirrors java.util.Iterator.
	/// </summary>
	public interface ISpcfIterator
	{
		/// <summary>
		/// Call before Next; this interface has no remove operation.
		/// </summary>
		bool HasNext();

		object Next();
	}
}
