using System.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// Used to sort data.
	/// </summary>
	public interface ISpcfComparator : IComparer
	{
		/// <summary>
		/// Redeclares IComparer.Compare so Java-style code can depend on this interface alone.
		/// </summary>
		int Compare(object o1, object o2);
	}
}

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// Typed comparator, used to sort and search data; it is an IComparer so the .NET sort and
	/// search routines take it as it is.
	/// </summary>
	public interface ISpcfComparator<T> : System.Collections.Generic.IComparer<T>
	{
	}
}
