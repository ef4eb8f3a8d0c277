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

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// Typed java.util.Iterator; it is also an IEnumerator so foreach can walk it.
	/// </summary>
	public interface ISpcfIterator<T> : System.Collections.Generic.IEnumerator<T>
	{
		/// <summary>
		/// Call before Next; this interface has no remove operation.
		/// </summary>
		bool HasNext();

		T Next();
	}
}
