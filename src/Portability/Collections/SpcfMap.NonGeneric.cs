using System;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{	
	/// <summary>
	/// Mirrors java.util.Map
	/// </summary>
	public abstract class SpcfMap
	{      
		/// <summary>
		/// Default Constructor.
		/// </summary>
		protected SpcfMap()
		{
		
		}		
		
		
		/// <summary>
		/// Gets the collection of key elements of the SpcfMap.
		/// </summary>
		public abstract SpcfCollection KeyList { get; }
		
		
		/// <summary>
		/// Gets the collection of value elements of the SpcfMap.
		/// </summary>
		public abstract SpcfCollection ValueList { get; }
		
		/// <summary>
		/// Gets the number of key/value pairs in the Map.
		/// </summary>
		public abstract int Size { get; }
		
		
		/// <summary>
		/// Adds an entry using the specified key and value.
		/// </summary>
		/// <param name="key">
		/// <see cref="object"/>
		/// Object that key represents.</param>
		/// <param name="val">
		/// <see cref="object"/>
		/// Object that value represents.</param>
		public abstract object Add(object key, object val);
		
		
		/// <summary>
		/// Copies the map entries into the Map.
		/// </summary>
		/// <param name="map">map to be copied with the entries.</param>
		public abstract void AddAll(SpcfMap map);
		
		
		/// <summary>
		/// Clears all the entries from the Map.
		/// </summary>
		public abstract void Clear();
        /// <summary>
        /// Determines whether the Map contains the specified key.
        /// </summary>
        /// <param name="key">key to be checked.</param>
        /// <returns>whether the map contains the specified key.</returns>
		public abstract bool ContainsKey(object key);
        /// <summary>
        /// Determines whether the Map contains the specified value.
        /// </summary>
        /// <param name="val">value to be checked.</param>
        /// <returns>whether the map contains the specified value.</returns>
		public abstract bool ContainsValue(object val);
		/// <summary>
        ///  Returns the value that corresponds to the specified key.
        /// </summary>
        /// <param name="key">The key for the matching value.</param>
		public abstract object GetItem(object key);

        /// <summary>
        /// Determines whether the Map is thread safe.
        /// </summary>
		public abstract bool IsSynchronized();
		
		
		/// <summary>
		/// Removes the specified key-value from the Map.
		/// </summary>
		/// <param name="key">Remove given key-value.</param>
        /// <returns>
        /// Value associated with the specified key-value pair.
        /// </returns>
		public abstract object Remove(object key);
	}	
}
