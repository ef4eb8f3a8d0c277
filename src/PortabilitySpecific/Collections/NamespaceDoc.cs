namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Collections
{
	/// <summary>
	/// The Intuit.Jalrato.Foundations.PortabilitySpecific.Collections sub-namespace
	/// holds the implementation classes for abstract portability levels.
	/// These are the base concrete collections having no locking implementations.
	/// </summary>
	class NamespaceDoc
	{
		/// <summary>
		/// This type exists only to carry namespace documentation and holds no behaviour.
		/// </summary>
		public NamespaceDoc()
		{
		}
	}
}
