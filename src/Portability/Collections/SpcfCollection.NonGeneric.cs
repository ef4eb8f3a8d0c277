using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{	
	/// <summary>
	/// Root/Base collection by mirroring java.util.Collection.
	/// </summary>
	public abstract class SpcfCollection
	{
		
		/// <summary>
		/// Default Constructor.
		/// </summary>
		protected SpcfCollection()
		{
			
		}		
		
		
		/// <summary>
		/// Gets an iterator that represents the collection
		/// </summary>
		public abstract ISpcfIterator Iterator { get; }

		
		/// <summary>
		/// Adds the specific object to the internal data
		///    structure.
		/// </summary>
		/// <param name="obj">Object to be added.</param>
		/// <returns><see cref="bool"/>
		/// Class{Boolean} </returns>
		public abstract bool Add(object obj);
		
		
		/// <summary>
		/// Adds the specified SpcfCollection to the internal data
		///    structure.
		/// </summary>
		/// <param name="collection">SpcfCollection to be added.</param>
		/// <returns><see cref="bool"/>
		/// Class{Boolean}</returns>
		public abstract bool AddAll(SpcfCollection collection);
		
		
		/// <summary>
		/// Gets the quantity of elements in the SpcfCollection.
		/// </summary>
		public abstract int Size { get; }
		
		
		/// <summary>
		/// Removes all the elements in the SpcfCollection if it exists.
		/// </summary>
		public abstract void Clear();


        /// <summary>
        /// Check for the presence of a specified object in the internal data structure.
        /// </summary>
        /// <param name="obj">Object looking for in Data Structure</param>
        /// <returns>whether the SpcfCollection contains the specified object</returns>
        public abstract bool Contains(object obj);

		
		/// <summary>
		/// Determines whether the SpcfCollection is thread safe.
		/// </summary>
		/// <returns>
		/// <see cref="bool"/>  
		/// Class{Boolean}
		///    <c>true</c> if the collections is syncrnoized (thread safe); 
		///    <c>false</c> if otherwise.
		/// </returns>
		public abstract bool IsSynchronized();
		
		
		/// <summary>
		/// Removes the specified object from the SpcfCollection.
		/// </summary>
		/// <param name="obj">Object to be removed.</param>
		public abstract void Remove(object obj);
	}	
}
