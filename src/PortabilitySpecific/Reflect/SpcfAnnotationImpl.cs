/*
 * Wraps a .NET Attribute as an SpcfAnnotation, passing type lookup, equality, hashing and text on
 * to the wrapped attribute. The parameterless constructor leaves no attribute wrapped; then
 * AnnotationType fails validation, Equals returns false for every argument, GetHashCode returns 0
 * and ToString returns an empty string.
 */
using System;

using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect
{
	public class SpcfAnnotationImpl : SpcfAnnotation
	{
		private Attribute mEncapsulatedAnnotation;

		public SpcfAnnotationImpl(Attribute a)
		{
			mEncapsulatedAnnotation = a;
		}

        public SpcfAnnotationImpl()
		{ }

		public override SpcfClass AnnotationType()
		{
			SpcfParamValidator.CheckIsNotNull(mEncapsulatedAnnotation, "encapsulated annotation");
            // Wraps the runtime type of the attribute, so a subclass instance reports the
            // subclass.
            return new SpcfClassImpl(mEncapsulatedAnnotation.GetType());
		}

		/// <summary>
		/// Equal to another wrapper or to a bare Attribute when the wrapped attributes are equal.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (mEncapsulatedAnnotation == null)
			{
				return false;
			}

			if (obj == null)
			{
				return false;
			}
			
			if (obj is SpcfAnnotationImpl)
			{
				Attribute impl = ((SpcfAnnotationImpl)obj).EncapsulatedAnnotation;

				if (impl == null)
				{
					return false;
				}

				return mEncapsulatedAnnotation.Equals(impl);
			}
			
			if (obj is Attribute)
			{
				return mEncapsulatedAnnotation.Equals((Attribute) obj);
			}
			
			return false;
		}

		public override int GetHashCode()
		{
			if (mEncapsulatedAnnotation == null)
			{
				return 0;
			}

			return mEncapsulatedAnnotation.GetHashCode();
		}

        public override string ToString()
		{
			if (mEncapsulatedAnnotation == null)
			{
				return "";
			}

			return mEncapsulatedAnnotation.ToString();
		}

        public override Attribute EncapsulatedAnnotation
		{
			get
			{
				return mEncapsulatedAnnotation;
			}
		}
	}
}
