namespace Intuit.Jalrato.Foundations.Portability.Collections
{	
	/// <summary>
	/// Mirrors java.util.Set.
	/// </summary>
	abstract public class SpcfSet : SpcfCollection
	{
		/// <summary>
		/// Default Constructor.
		/// </summary>
		protected SpcfSet()
		{

		}
	}	
}
