using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.Portability.Collections
{
	/// <summary>
	/// A type that records the classes of its type parameters.
	/// </summary>
	public interface ISpcfParameterizedType
	{
		/// <summary>
		/// The type parameters; null until a value is assigned.
		/// </summary>
		SpcfClass[] TypeParams { get; set; }
	}
}
