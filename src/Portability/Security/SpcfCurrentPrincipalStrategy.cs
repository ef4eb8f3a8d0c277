using System;

namespace Intuit.Jalrato.Foundations.Portability.Security
{
	/// <summary>
	/// Decides where the principal of the current execution is kept, and gives access to it.
	/// </summary>
	public abstract class SpcfCurrentPrincipalStrategy
	{
		public SpcfCurrentPrincipalStrategy()
		{
		}

		/// <summary>
		/// The principal of the current execution, or null when none was set.
		/// </summary>
		public abstract SpcfPrincipal CurrentPrincipal { get; set; }
	}
}
