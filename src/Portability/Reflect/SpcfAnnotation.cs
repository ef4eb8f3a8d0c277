using System;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
	/// SpcfAnnotation
	/// represents an annotation on a type/method/constructor/...
	/// </summary>
	public abstract class SpcfAnnotation
	{
		// returns the Type of SpcfAnnotation
		public abstract SpcfClass AnnotationType();

		// returns true if the two objects are the same, false otherwise.
		public abstract override bool Equals(Object obj);

		// from Object
		public abstract override int GetHashCode();
		/// <summary>
		/// Equals, GetHashCode and ToString are abstract, so every concrete annotation must define
		/// them, keeping equality and hashing consistent with each other.
		/// </summary>
		public abstract override string ToString();

		// Returns the encapsulated annotation.
		public abstract System.Attribute EncapsulatedAnnotation{get;}
	}
}
