using System;
using Intuit.Jalrato.Foundations.Portability.Collections;

namespace Intuit.Jalrato.Foundations.Portability.Security
{
	/// <summary>
	/// A user or system identity: its id and name, the realm it currently acts in, the realms it
	/// belongs to and the roles it holds.
	/// </summary>
	public abstract class SpcfPrincipal
	{
		public SpcfPrincipal()
		{
		}

		/// <summary>
		/// True if the user represented by this principal has been authenticated.
		/// </summary>
		public abstract bool IsAuthenticated();

		/// <summary>
		/// The global identity id of the principal.
		/// </summary>
		public abstract string Id { get; }

		/// <summary>
		/// The name of the principal.
		/// </summary>
		public abstract string Name { get; }

		/// <summary>
		/// The realm the principal currently acts in.
		/// </summary>
		public abstract SpcfRealm CurrentRealm { get; set; }

		/// <summary>
		/// The realms the principal belongs to.
		/// </summary>
		public abstract SpcfList<SpcfRealm> Realms { get; }

		/// <summary>
		/// The roles the principal holds.
		/// </summary>
		public abstract SpcfList<SpcfRole> Roles { get; }
	}
}
