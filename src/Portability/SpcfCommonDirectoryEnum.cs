namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary>
	/// The common directories that SpcfSystem.GetCommonDirectory can look up.
	/// </summary>
	public enum SpcfCommonDirectoryEnum
	{
		/// <summary>The current user's application data directory.</summary>
		UserApplicationData,
		/// <summary>The application data directory shared by all users.</summary>
		AllUsersApplicationData,
		/// <summary>The temporary files directory.</summary>
		Temporary,
		/// <summary>The current user's documents (profile) directory.</summary>
		UserDocuments
	}
}
