namespace Intuit.Jalrato.Foundations.Portability.Collections
{	
	/// <summary>
	/// Mirrors java.util.TreeMap
	/// </summary>
	public abstract class SpcfTreeMap : SpcfMap
	{   
		/// <summary>
		/// Default Constructor.
		/// </summary>
		protected SpcfTreeMap()
		{

		}		
		
		/// <summary>
		/// Redeclared abstract so each platform subclass must supply its own sorted-map behaviour.
		/// </summary>
		public abstract override object Add(object key, object val);

		
		
		public abstract override void AddAll(SpcfMap map);

		
		
		public abstract override void Clear();
	
		/// <summary>
		/// Clone is declared here rather than inherited, since SpcfMap has none.
		/// </summary>
		public abstract object Clone();

		
		public abstract override bool ContainsKey(object key);
		
		public abstract override bool ContainsValue(object val);

		
		public abstract override object GetItem(object key);
		
		/// <summary>
		/// Gets the collection of key elements of the SpcfMap.
		/// </summary>
		public abstract override SpcfCollection KeyList { get; }
		
		
		/// <summary>
		/// Gets the collection of value elements of the SpcfMap.
		/// </summary>
		public abstract override SpcfCollection ValueList { get; }


		/// <summary>
		/// Redeclared abstract so a synchronized wrapper and a plain tree map can report
		/// differently.
		/// </summary>
		public abstract override bool IsSynchronized();

		public abstract override object Remove(object key);
		
		/// <summary>
		/// Gets the number of key/value pairs in the Map.
		/// </summary>
		public abstract override int Size { get; }
		
		/// <summary>
		/// Synchronizes the SpcfTreeMap.
		/// </summary>
		/// <param name="portableTreeMap">Tree Map to be synchronized.</param>
		/// <returns>A synchronized SpcfTreeMap.</returns>
		public static SpcfTreeMap Synchronize(SpcfTreeMap portableTreeMap)
		{
			// Wrapping is delegated to the platform factory; the returned tree map is a different
			// object from the argument.
			return SpcfFactory.Instance.CreateSynchronizedTreeMap(portableTreeMap);
		}
	}	
}
