using System;

namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary>
	/// A 128-bit unique identifier (like java.util.UUID): random, empty, or parsed from text, and
	/// written in the standard 8-4-4-4-12 hexadecimal format.
	/// </summary>
	[Serializable]
	public abstract class SpcfUniqueId
	{
		/// <summary>
		/// The standard format of the empty identifier, all digits zero.
		/// </summary>
		public const String EmptyGuid = "00000000-0000-0000-0000-000000000000";

		public SpcfUniqueId()
		{
		}

		/// <summary>
		/// The identifier in the standard format, e.g. "3f2504e0-4f89-11d3-9a0c-0305e82c3301".
		/// </summary>
		public abstract String StandardFormatString { get; }

		/// <summary>
		/// Returns a new random identifier in the standard format.
		/// </summary>
		protected abstract String DoGenerateRandomUniqueIdString();
	}
}
