using System;

namespace Intuit.Jalrato.Foundations.Portability.Security
{
	/// <summary>
	/// A role held by a principal: a name and a role type.
	/// </summary>
	public abstract class SpcfRole
	{
		public SpcfRole()
		{
		}

		/// <summary>
		/// The name of the role.
		/// </summary>
		public abstract string Name { get; }

		/// <summary>
		/// The type of the role; empty when none was given.
		/// </summary>
		public abstract string RoleType { get; }
	}
}
