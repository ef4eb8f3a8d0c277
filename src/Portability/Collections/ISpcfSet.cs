namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// Untyped view of a set, so sets of any element type can be compared.
	/// </summary>
	public interface ISpcfSet
	{
		int Size { get; }

		bool ContainsObject(object obj);
	}
}
