namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// Untyped view of a list, so lists of any element type can be compared.
	/// </summary>
	public interface ISpcfList
	{
		int Size { get; }

		object GetItemAsObject(int index);
	}
}
