namespace Intuit.Jalrato.Foundations.Portability.Collections
{	
	/// <summary>
	/// Mirrors java.util.HashMap.
	/// </summary>
	public abstract class SpcfHashMap : SpcfMap
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		protected SpcfHashMap()
		{
			
		}		
		
		/// <summary>
		/// Gets a clone of the SpcfHashMap.
		/// </summary>
		/// <returns>the clone</returns>
		public abstract object Clone();
		
		
		
		/// <summary>
		/// Synchronizes the SpcfHashMap.
		/// </summary>
		/// <param name="portableHashMap">Hash Map to be synchronized.</param>
		/// <returns>A synchronized SpcfHashMap.</returns>
		public static SpcfHashMap Synchronize(SpcfHashMap portableHashMap)
		{
			// Wrapping is delegated to the platform factory, so callers should use the returned
			// map rather than the argument for thread-safe access.
			return SpcfFactory.Instance.CreateSynchronizedHashMap(portableHashMap);
		}
	}	
}
