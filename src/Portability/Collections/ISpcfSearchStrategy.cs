namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// An interface that mirror binary search.
	/// </summary>
	public interface ISpcfSearchStrategy
	{		
		/// <summary>
		/// Takes the list as a parameter, so one strategy can serve any list.
		/// </summary>
		int Search(SpcfList list, object obj);
	}	
}
