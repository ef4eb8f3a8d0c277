using System;
using System.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// A resizable Portable List class that mirrors Java's ArrayList.
	/// </summary>
	public abstract class SpcfArrayList : SpcfList
	{
        /// <summary>
        /// The sorting algorithm of data structure
        /// </summary>
		protected ISpcfSortStrategy mSortStrategy = null;
        /// <summary>
        /// The search algorithm of data structure
        /// </summary>
		protected ISpcfSearchStrategy mSearchStrategy = null;
		
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		protected SpcfArrayList()
		{
			
		}		
		
		
		/// <summary>
		/// Clones a specified SpcfArrayList object.
		/// </summary>
		/// <returns>the clone</returns>
		public abstract object Clone();
		
		
		
		/// <summary>
		/// Gets the index of the specified object.
		/// </summary>
		/// <param name="obj">Object to search from the internal data structure.</param>
		/// <returns>index of the object.</returns>
		public abstract int Search(object obj);
		

		/// <summary>
		/// Changes the search algorithm of the data structure. 
		/// The search strategy is not safe if the list is being
		/// modified by another thread. If the list is modified by
		/// more than one thread, original search strategy should be 
		/// restored before unlocking.
		/// </summary>
		public virtual ISpcfSearchStrategy SearchStrategy 
		{
			// Write-only, and the setter only stores the reference; Search and Sort read the
			// stored field, so a null value leaves handling of the absent strategy to those
			// implementations.
			set
			{
				mSearchStrategy = value;
			}
		}
		
		
		/// <summary>
		/// Sorts the data structure based on their current sorting algorithm.
		/// </summary>
		public abstract void Sort();
		
		
		/// <summary>
		/// Changes the sorting algorithm of the data structure. The sorting strategy
		/// is not safe if the list is being modified by another thread.
		/// If the list is modified by more than one thread, original sorting 
		/// strategy should be restored before unlocking.
		/// </summary>
		public virtual ISpcfSortStrategy SortStrategy 
		{
			// Write-only, and the setter only stores the reference; swapping it while another
			// thread sorts changes which strategy that sort sees.
			set
			{
				mSortStrategy = value;
			}
		}
		
		
		/// <summary>
		/// Synchronizes the SpcfArrayList.
		/// </summary>
		/// <param name="portableList">SpcfArrayList to be synchronized.</param>
		/// <returns>A synchronized SpcfArrayList.</returns>
		public static SpcfArrayList Synchronize(SpcfArrayList portableList)
		{
			// Wrapping is delegated to the platform factory, so the returned list is a different
			// object from the argument.
			return SpcfFactory.Instance.CreateSynchronizedArrayList(portableList);
		}
	}	
}
