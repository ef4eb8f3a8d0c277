using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{	
	/// <summary>
	/// Mirrors java.util.List.
	/// </summary>
	public abstract class SpcfList : SpcfCollection
	{    
		/// <summary>
		/// Default Constructor.
		/// </summary>
		protected SpcfList()
		{

		}

		
		
		/// <summary>
		/// Adds the specified object to the SpcfCollection.
		/// </summary>
		/// <param name="index">Determines where the element should be
		///    added in the dynamic array.</param>
		/// <param name="obj">Object to be appended to the internal data
		///    structure.</param>
		public abstract void Add(int index, object obj);

		
		/// <summary>
		/// Gets the specified element in the SpcfCollection through its index.
		/// </summary>
		/// <param name="index">Index of the element.</param>
		public abstract object GetItem(int index);
		
		
		
		
		/// <summary>
		/// Gets the index of the specified object.
		/// </summary>
		/// <param name="obj">Object to search from the internal data structure.</param>
		/// <returns>index of the object</returns>
		public abstract int IndexOf(object obj);

		
		/// <summary>
		/// Removes the object at the specified location from the SpcfCollection.
		/// </summary>
		/// <param name="index">location of the object to be removed.</param>
		public abstract void Remove(int index);
		
		
		/// <summary>
		/// Replaces the element at the specified position in this SpcfList with the 
		///    specified element. 
		/// </summary>
		/// <param name="index">index of element to replace. </param>
		/// <param name="obj">element to be stored at the specified position. </param>
		public abstract void SetItem(int index, object obj);
	}	
}
