namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// A collection that can copy itself; Clone is typed so copies need no cast.
	/// </summary>
	public interface ISpcfCloneable<T>
	{
		T Clone();
	}
}
