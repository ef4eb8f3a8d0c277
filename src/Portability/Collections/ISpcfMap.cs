namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// Untyped view of a map, so maps of any key and value types can be compared.
	/// </summary>
	public interface ISpcfMap
	{
		int Size { get; }

		bool ContainsKeyObject(object key);

		object GetItemAsObject(object key);
	}
}
