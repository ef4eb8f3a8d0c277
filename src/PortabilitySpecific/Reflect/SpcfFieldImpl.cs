using Intuit.Jalrato.Foundations.PortabilitySpecific;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using System;
using System.Reflection;

namespace  Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect
{
    using Intuit.Jalrato.Foundations.PortabilitySpecific;

/// <summary>
/// A SpcfField provides information about, and dynamic access to, a single
/// field of a class or interface.  The reflected field may be a class
/// (static) field or an instance field.
/// <para>
/// <para>A <code>SpcfField</code> permits widening conversions to occur during a get or set access
/// operation, but throws an <code>SpcfIllegalArgumentException</code> if a
/// narrowing conversion would occur.
/// </para>
/// </para>
/// @see SpcfMember
/// </summary>
	public class SpcfFieldImpl:SpcfField
	{
		/// <summary>
		/// The wrapped FieldInfo may be null; members that read it check it first, while
		/// GetHashCode, ToString and Equals answer 0, "" and false instead.
		/// </summary>
		private FieldInfo mEncapsulatedField;


		/// <summary>
		/// Constructs a new wrapper for using a FieldInfo object of 
		/// any sort that enables a portability layer and includes access 
		/// to an encapsulated FieldInfo class. </summary>
		/// <param name="f"> another FieldInfo object. </param>
		public SpcfFieldImpl(FieldInfo f)
		{
			mEncapsulatedField = f;
		}

		/// <summary>
		/// Returns the SpcfFieldImpl object representing the class or
		/// interface that declares the field represented by this SpcfFieldImpl
		/// object. </summary>
		public override Intuit.Jalrato.Foundations.Portability.Reflect.SpcfClass DeclaringClass
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedField,"encapsulated field");
				System.Type type = mEncapsulatedField.DeclaringType;
				return new SpcfClassImpl(type);
			}
		}

		/// <summary>
		/// Returns a SpcfClass object that identifies the declared type of
		/// the field represented by this SpcfField object. </summary>
		public override Intuit.Jalrato.Foundations.Portability.Reflect.SpcfClass FieldType
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedField,"encapsulated field");
				System.Type type = mEncapsulatedField.FieldType;
				return new SpcfClassImpl(type);
			}
		}

		/// <summary>
		/// Returns the name of this field, without any part up to
		/// and including its last period. </summary>
		/// <returns> the field name. </returns>
		public override string Name
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedField,"encapsulated field");
				string name = mEncapsulatedField.Name;
				if (name != null)
				{
					// Keeps only the text after the last period; a name ending in a period is
					// returned unchanged.
					int i = name.LastIndexOf(".");
					if (i != -1 && i + 1 < name.Length)
					{
						name = name.Substring(i + 1);
					}
				}
				return name;
			}
		}

		/// <summary>
		/// Returns a hashcode for this SpcfFieldImpl object.
		/// 
		/// </summary>
		public override int GetHashCode()
		{
			if (mEncapsulatedField == null)
			{
				return 0;
			}
			else
			{
				return mEncapsulatedField.GetHashCode();
			}
		}

		/// <summary>
		/// Compares this SpcfFieldImpl's enclosed FieldInfo
		/// to the FieldInfo enclosed by the provided SpcfFieldImpl for
		/// equality. </summary>
		/// <param name="obj"> the SpcfFieldImpl to compare to. </param>
		/// <returns> <code>true</code> if they are equal; <code>false</code> otherwise. </returns>
		public override bool Equals(Object obj)
		{
			if (mEncapsulatedField == null)
			{
				return false;
			}
			if (obj == null)
			{
				return false;
			}
			if (obj is SpcfFieldImpl)
			{
				FieldInfo c = ((SpcfFieldImpl)obj).ToSpecific();
				if (c == null)
				{
					return false;
				}

				return mEncapsulatedField.Equals(c);
			}
			return false;
		}

		/// <summary>
		/// Returns the value of the field represented by this SpcfField, on
		/// the specified object. The value is automatically wrapped in an
		/// object if it has a primitive type.
		/// 
		/// <para>If the underlying field is static, the <code>obj</code> argument is
		/// ignored; it may be null.
		/// </para>
		/// </summary>
		/// <param name="obj"> object from which the represented field's value is to be extracted. </param>
		/// <returns> the value of the represented field in object
		///          <code>obj</code>. </returns>
		public override object GetValue(Object obj)
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedField,"encapsulated field");
			try
			{
				// For a static field obj is not used; for an instance field, an obj of the wrong
				// type raises ArgumentException, which becomes SpcfIllegalArgumentException.
				return mEncapsulatedField.GetValue(obj);
			}
			catch (ArgumentException ex)
			{
				throw new SpcfIllegalArgumentException(ex);
			}
			catch (FieldAccessException ex)
			{
				throw new SpcfIllegalAccessException(ex);
			}
		}

		/// <summary>
		/// Returns <tt>true</tt> if this field is final, 
		/// <tt>false</tt>
		/// otherwise. </summary>
		public override bool IsFinal()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedField,"encapsulated field");
			// Final is reported as IsLiteral, which is true only for const fields, so a readonly
			// (InitOnly) field reports false here.
			return mEncapsulatedField.IsLiteral;
		}

		/// <summary>
		/// Returns <tt>true</tt> if this field is private, 
		/// <tt>false</tt>
		/// otherwise. </summary>
		public override bool IsPrivate()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedField,"encapsulated field");
			return mEncapsulatedField.IsPrivate;
		}

		/// <summary>
		/// Returns <tt>true</tt> if this field is public, 
		/// <tt>false</tt>
		/// otherwise. </summary>
		public override bool IsPublic()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedField,"encapsulated field");
			return mEncapsulatedField.IsPublic;
		}
		/// <summary>
		/// Returns <tt>true</tt> if this field is static, 
		/// <tt>false</tt>
		/// otherwise. </summary>
		public override bool IsStatic()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedField,"encapsulated field");
			return mEncapsulatedField.IsStatic;
		}

		/// <summary>
		/// Sets the field represented by this SpcfField object on the specified
		/// object argument to the specified new value. The new value is
		/// automatically unwrapped if the underlying field has a primitive type.
		/// <para>
		/// 
		/// </para>
		/// If the underlying field is static, the <code>obj</code> argument is
		/// ignored; it may be null.
		/// 
		/// <para>If the underlying field is final, the method throws an
		/// <code>SpcfIllegalAccessException</code>.
		/// </para>
		/// </summary>
		/// <exception cref="SpcfNullPointerException"> if obj is null or newValue is null and the field is a primitive type. </exception>
		/// <exception cref="SpcfIllegalAccessException"> if the field is read only. </exception>
		public override void SetValue(Object obj, object newValue)
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedField,"encapsulated field");
			try
			{
				// A value that cannot be converted to the field type raises ArgumentException,
				// which is reported as SpcfIllegalArgumentException.
				mEncapsulatedField.SetValue(obj, newValue);
			}
			catch (ArgumentException ex)
			{
				throw new SpcfIllegalArgumentException(ex);
			}
			catch (FieldAccessException ex)
			{
				throw new SpcfIllegalAccessException(ex);
			}
		}
		
		
		/// <summary>
		/// Returns a string describing this SpcfField, including
		/// type parameters.
		/// </summary>
		public override string ToString()
		{
			if (mEncapsulatedField == null)
			{
				return "";
			}
			else
			{
				return mEncapsulatedField.ToString();
			}
		}

		/// <summary>
		/// Allows the portability layer developer to access the enclosed specific implementation. </summary>
		///  <returns> the enclosed FieldInfo </returns>
		public FieldInfo ToSpecific()
		{
			return mEncapsulatedField;
		}

		/// <summary>
		/// This method provides a mechanism for acquiring the field's generic type. </summary>
		/// <returns> A String object detailing the generic type
		/// <para>
		/// @since 1.5
		/// </para> 
		/// </returns>
		public override string GenericType
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedField,"encapsulated field");
				string result = mEncapsulatedField.FieldType.ToString();
				// Rewrites "Dictionary`2[System.String,System.Int32]" as
				// "Dictionary<System.String,System.Int32>".
				int BackTicPosition = result.IndexOf("`");
				if (BackTicPosition != -1)
				{
					result = SpcfConstructorImpl.RewriteGenericName(result);
				}
				return result;
			}
		}

		/// <summary>
		/// Returns this element's annotations, of the specified type, if
		/// such annotations are present.
		/// <para> 
		/// @since 1.5
		/// </para>
		/// </summary>
		public override SpcfAnnotation GetAnnotation(System.Type type)
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedField,"encapsulated field");
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(type,"type");
			// All attributes, inherited ones included, are searched, and the first whose type
			// matches exactly is returned.
			SpcfAnnotation[] a = Annotations;
			foreach (SpcfAnnotation s in a)
			{
				if (s.AnnotationType().Equals(type))
				{
					return s;
				}
			}
			return null;
		}

		/// <summary>
		/// Returns if the element has an annotation of the specified type.
		/// <para> 
		/// @since 1.5
		/// </para>
		/// </summary>
		public override bool IsAnnotationPresent(System.Type type)
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedField,"encapsulated field");
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(type,"type");
			// Each call rebuilds the whole annotation array through GetAnnotation.
			if (GetAnnotation(type) == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns all annotations present on this element.
		/// </summary>
		public override SpcfAnnotation[] Annotations
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedField,"encapsulated field");
				object[] annos = mEncapsulatedField.GetCustomAttributes(true);
				SpcfAnnotation[] a = new SpcfAnnotation[annos.Length];
				for (int i=0; i<annos.Length; i++)
				{
					// GetCustomAttributes returns only Attribute instances, so this cast cannot
					// fail.
					a[i] = new SpcfAnnotationImpl((System.Attribute)annos[i]);
				}
				return a;
			}
		}
	}
}
