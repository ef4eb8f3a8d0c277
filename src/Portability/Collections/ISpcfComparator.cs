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
