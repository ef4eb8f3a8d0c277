using System;

namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary>
	/// A version of the form "major.minor[.release[.patch]]", with each part kept as text.
	/// Instances come from the factory's CreateVersion.
	/// </summary>
	public abstract class SpcfVersion
	{
		/// <summary>
		/// The major part, e.g. "2" in "2.0.50727".
		/// </summary>
		public abstract String Major { get; }

		/// <summary>
		/// The minor part, e.g. "0" in "2.0.50727".
		/// </summary>
		public abstract String Minor { get; }

		/// <summary>
		/// The major and minor parts joined by a dot, e.g. "2.0".
		/// </summary>
		public abstract String MajorAndMinor { get; }

		/// <summary>
		/// The release part, or null when the version has none.
		/// </summary>
		public abstract String Release { get; }

		/// <summary>
		/// The patch part, or null when the version has none.
		/// </summary>
		public abstract String Patch { get; }

		/// <summary>
		/// The parts joined by dots.
		/// </summary>
		public abstract override String ToString();
	}
}
