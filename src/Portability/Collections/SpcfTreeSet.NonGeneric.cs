namespace Intuit.Jalrato.Foundations.Portability.Collections
{	
	/// <summary>
	/// Mirrors java.util.TreeSet
	/// </summary>
	public abstract class SpcfTreeSet : SpcfSet
	{      
		/// <summary>
		/// Default Constructor.
		/// </summary>
		protected SpcfTreeSet()
		{
		
		}		
		
		
		/// <summary>
		/// Returns bool, following the SpcfCollection contract for whether the element was added.
		/// </summary>
		public abstract override bool Add(object obj);

		
		public abstract override bool AddAll(SpcfCollection collection);

		
		/// <summary>
		/// Clone is declared here because SpcfSet and SpcfCollection declare none.
		/// </summary>
		public abstract object Clone();
		
		
		public abstract override bool Contains(object obj);
		
		public abstract override void Remove(object obj);

		
		/// <summary>
		/// Synchronizes the SpcfTreeSet.
		/// </summary>
		/// <param name="portableTreeSet">SpcfTreeSet to be synchronized.</param>
		/// <returns>A synchronized SpcfTreeSet.</returns>
		public static SpcfTreeSet Synchronize(SpcfTreeSet portableTreeSet)
		{
			// Wrapping is delegated to the platform factory; use the returned set for thread-safe
			// access.
			return SpcfFactory.Instance.CreateSynchronizedTreeSet(portableTreeSet);
		}
	}	
}
