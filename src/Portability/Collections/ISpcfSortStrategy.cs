namespace Intuit.Jalrato.Foundations.Portability.Collections
{	
	/// <summary>
	/// An interface that mirror quick sort.
	/// </summary>
	public interface ISpcfSortStrategy
	{		
		/// <summary>
		/// Sorts the given list, so one strategy instance can be shared between lists.
		/// </summary>
		void Sort(SpcfList list);
	}
}
