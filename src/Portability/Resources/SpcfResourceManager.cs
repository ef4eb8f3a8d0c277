using System;
using Intuit.Jalrato.Foundations.Portability.Collections;
using Intuit.Jalrato.Foundations.Portability.Text;

namespace Intuit.Jalrato.Foundations.Portability.Resources
{
	/// <summary>
	/// Gives access to localized strings and objects kept in a resource bundle of an assembly,
	/// looked up by key for the current locale or for a given one.
	/// </summary>
	public abstract class SpcfResourceManager
	{
		public SpcfResourceManager()
		{
		}

		// methods

		/// <summary>
		/// Returns the object stored under key; a missing key raises SpcfMissingResourceException.
		/// </summary>
		public abstract Object GetObject(String key);

		/// <summary>
		/// Returns the object stored under key as a T; a value of another type raises
		/// SpcfClassCastException.
		/// </summary>
		public abstract T GetTypedObject<T>(String key);

		/// <summary>
		/// Returns the string stored under key; a missing key raises SpcfMissingResourceException.
		/// </summary>
		public abstract String GetString(String key);

		/// <summary>
		/// The keys of the resources for this manager's locale.
		/// </summary>
		public abstract SpcfIterator<String> Keys { get; }

		// static methods

		/// <summary>
		/// Creates a resource manager over baseName in the named assembly, for the current locale.
		/// </summary>
		public static SpcfResourceManager CreateInstance(String baseName, String assemblyName)
		{
			return SpcfFactory.Instance.CreateResourceManager(baseName, assemblyName);
		}

		/// <summary>
		/// Creates a resource manager over baseName in the named assembly, for the given locale.
		/// </summary>
		public static SpcfResourceManager CreateInstance(String baseName, SpcfLocaleInfo locale, String assemblyName)
		{
			return SpcfFactory.Instance.CreateResourceManager(baseName, locale, assemblyName);
		}
	}
}
