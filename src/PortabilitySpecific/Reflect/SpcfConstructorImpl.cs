using Intuit.Jalrato.Foundations.PortabilitySpecific;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using System;
using System.Reflection;

namespace  Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect
{
    using Intuit.Jalrato.Foundations.PortabilitySpecific;

/// <summary>
/// This class represents an instantiable class.  It is capable of 
/// creating a "live" instance of the instantiable class represented.
/// </summary>
	public class SpcfConstructorImpl:SpcfConstructor
	{
		/// <summary>
		/// The wrapped ConstructorInfo may be null; every member that reads it first calls
		/// CheckIsNotNull, except GetHashCode, ToString and Equals, which answer 0, "" and false
		/// instead.
		/// </summary>
		private ConstructorInfo mEncapsulatedConstructor;

		/// <summary>
		/// Constructs a new wrapper for using a Constructor of 
		/// any sort that enables a portability layer and includes access 
		/// to an encapsulated ConstructorInfo class. </summary>
		/// <param name="c"> another ConstructorInfo object. </param>
		public SpcfConstructorImpl(ConstructorInfo c)
		{
			// No check here, so a null ConstructorInfo is accepted and only rejected when a member
			// that validates it is used.
			mEncapsulatedConstructor = c;
		}

		/// <summary>
		/// Returns the name of this Constructor, without any part up to
		/// and including its last period. </summary>
		/// <returns> the Constructor name. </returns>
		public override string Name
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated constructor");
				string name = mEncapsulatedConstructor.Name;
				if (name != null)
				{
					// Keeps only the text after the last period, so "A.B.Ctor" becomes "Ctor"; a
					// name ending in a period is returned whole because i + 1 would equal its
					// length.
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
		/// Returns an array of SpcfObjects that represent formal parameter types,
		/// in declaration order, of the constructor this </summary>
		/// <returns> an array of Class objects, or an empty array if there are no params. </returns>
		public override Intuit.Jalrato.Foundations.Portability.Reflect.SpcfClass[] ParameterTypes
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated constructor");
				ParameterInfo[] pType = mEncapsulatedConstructor.GetParameters();
				// The array is created as SpcfClassImpl[] but typed as SpcfClass[], so storing any
				// other SpcfClass implementation in it would throw ArrayTypeMismatchException.
				Intuit.Jalrato.Foundations.Portability.Reflect.SpcfClass[] result = new SpcfClassImpl[pType.Length];
				for (int i = 0; i < result.Length; i++)
				{
					result[i] = new SpcfClassImpl(pType[i].ParameterType);
				}
				return result;
			}
		}

		/// <summary>
		/// Returns the Class object representing the class that declares the
		/// constructor that this SpcfConstructor object has wrapped. </summary>
		/// <returns> A SpcfClass object representing the declaring class. </returns>
		public override Intuit.Jalrato.Foundations.Portability.Reflect.SpcfClass DeclaringClass
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated constructor");
				System.Type type = mEncapsulatedConstructor.DeclaringType;
				return new SpcfClassImpl(type);
			}
		}

		/// <summary>
		/// Returns a hashcode for this SpcfConstructor. 
		/// </summary>
		public override int GetHashCode()
		{
			if (mEncapsulatedConstructor == null)
			{
				return 0;
			}
			else
			{
				// Hashes the wrapped ConstructorInfo so that two wrappers around equal
				// constructors hash alike, matching Equals.
				return mEncapsulatedConstructor.GetHashCode();
			}
		}

		/// <summary>
		/// Returns <tt>true</tt> if this constructor is abstract, 
		/// <tt>false</tt>
		/// otherwise. </summary>
		public override bool IsAbstract()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated constructor");
			return mEncapsulatedConstructor.IsAbstract;
		}

		/// <summary>
		/// Returns <tt>true</tt> if this constructor is final, 
		/// <tt>false</tt>
		/// otherwise. </summary>
		public override bool IsFinal()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated constructor");
			return mEncapsulatedConstructor.IsFinal;
		}


		/// <summary>
		/// Returns <tt>true</tt> if this constructor is private, 
		/// <tt>false</tt>
		/// otherwise. </summary>
		public override bool IsPrivate()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated constructor");
			return mEncapsulatedConstructor.IsPrivate;
		}


		/// <summary>
		/// Returns <tt>true</tt> if this constructor is public, 
		/// <tt>false</tt>
		/// otherwise. </summary>
		public override bool IsPublic()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated constructor");
			return mEncapsulatedConstructor.IsPublic;
		}


		/// <summary>
		/// Returns <tt>true</tt> if this constructor is static, 
		/// <tt>false</tt>
		/// otherwise. </summary>
		public override bool IsStatic()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated constructor");
			return mEncapsulatedConstructor.IsStatic;
		}

		/// <summary>
		/// This method allows the logic in an object to be run.  If the object in the
		/// Constructor class was instantiable it is made so at this point.  If it was just
		/// instantiable it is still just instantiable at this point.  The constructor can be
		/// run multiple times. </summary>
		/// <param name="args"> the parameters for the constructor, an empty array if no parameters exist. </param>
		/// <exception cref="SpcfIllegalArgumentException"> if a parameter does not match or cannot be cast to the correct type. </exception>
		/// <exception cref="SpcfIllegalAccessException"> if the underlying constructor is inaccessible. </exception>
		/// <exception cref="SpcfInstantiationException"> if the declaring class is abstract. </exception>
		/// <exception cref="SpcfInvocationTargetException"> if the underlying constructor throws an exception. </exception>
		/// <exception cref="SpcfNullPointerException"> <code>null</code> was passed in, but should not have been. </exception>
		/// <exception cref="SpcfSecurityException"> if the caller does not have the required permission. </exception>
		public override object Invoke(object[] args)
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated constructor");
			object o = null;
			try
			{
				// A null args array is passed straight to ConstructorInfo.Invoke, which accepts it
				// only for a parameterless constructor.
				o = mEncapsulatedConstructor.Invoke(args);
			}
			catch (MethodAccessException ex)
			{
				throw new SpcfIllegalAccessException(ex);
			}
			catch (MemberAccessException ex)
			{
				// An abstract class is told apart from other access failures only by the English
				// exception text, so a localized or reworded runtime message sends it to
				// SpcfIllegalAccessException instead.
				if (ex.Message.Contains("because it is an abstract class"))
				{
					throw new SpcfInstantiationException(ex);
				}
				throw new SpcfIllegalAccessException(ex);
			}
			catch (TargetInvocationException ex)
			{
				throw new SpcfInvocationTargetException(ex);
			}
			catch (System.Reflection.TargetParameterCountException ex)
			{
				throw new SpcfIllegalArgumentException(ex);
			}
			catch (ArgumentException ex)
			{
				throw new SpcfIllegalArgumentException(ex);
			}
			catch (System.NotSupportedException ex)
			{
				throw new SpcfIllegalAccessException(ex);
			}
			catch (System.Security.SecurityException ex)
			{
				throw new SpcfSecurityException(ex);
			}
			
			return o;
		}

		/// <summary>
		/// Returns a string describing this SpcfConstructor, including
		/// type parameters.
		/// </summary>
		public override string ToString()
		{
			if (mEncapsulatedConstructor == null)
			{
				return "";
			}
			else
			{
				return mEncapsulatedConstructor.ToString();
			}
		}

		/// <summary>
		/// Compares this SpcfConstructorImpl's enclosed ConstructorInfo
		/// to the ConstructorInfo enclosed by the provided SpcfConstructorImpl for
		/// equality. </summary>
		/// <param name="obj"> the SpcfConstructorImpl to compare to. </param>
		/// <returns> <code>true</code> if they are equal; <code>false</code> otherwise. </returns>
		public override bool Equals(Object obj)
		{
			if (mEncapsulatedConstructor == null)
			{
				// A wrapper with no ConstructorInfo is unequal to everything, itself included.
				return false;
			}
			if (obj == null)
			{
				return false;
			}
			// Only another SpcfConstructorImpl can be equal; other SpcfConstructor implementations
			// always compare false.
			if (obj is SpcfConstructorImpl)
			{
				ConstructorInfo c = ((SpcfConstructorImpl)obj).ToSpecific();
				if (c == null)
				{
					return false;
				}

				return mEncapsulatedConstructor.Equals(c);
			}
			return false;
		}

		/// <summary>
		/// Allows the portability layer developer to access the enclosed specific reflection facility. </summary>
		///  <returns> the enclosed Constructor </returns>
		public ConstructorInfo ToSpecific()
		{
			return mEncapsulatedConstructor;
		}
		/// <summary>
		/// This method provides a mechanism for acquiring the declaring class's generic Parameter types 
		/// for this SpcfConstructor.
		/// </summary>
		public override string[] GenericParameterTypes
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated constructor");
				ParameterInfo[] paramTypes = mEncapsulatedConstructor.GetParameters();
				string[] result = new string[paramTypes.Length];
				for (int i = 0; i < paramTypes.Length; i++)
				{
					string s = paramTypes[i].ParameterType.ToString();
					// Generic type names from Type.ToString look like "List`1[System.String]"; the
					// arity and brackets are rewritten to angle brackets, giving
					// "List<System.String>".
					int BackTicPosition = s.IndexOf("`");
					if (BackTicPosition != -1)
					{
						// Every arity and its matching brackets are rewritten, so nested generic
						// arguments and array or by-ref suffixes keep their shape.
						s = RewriteGenericName(s);
					}
					result[i] = s;
				}
				return result;
			}
		}
		/// <summary>
		/// Rewrites each "`n[...]" in a Type.ToString name to "<...>", leaving other brackets as they are.
		/// </summary>
		internal static string RewriteGenericName(string s)
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			System.Collections.Generic.Stack<bool> open = new System.Collections.Generic.Stack<bool>();
			int i = 0;
			while (i < s.Length)
			{
				char ch = s[i];
				if (ch == '`')
				{
					int start = i;
					i++;
					while (i < s.Length && char.IsDigit(s[i]))
					{
						i++;
					}
					if (i < s.Length && s[i] == '[')
					{
						sb.Append('<');
						open.Push(true);
						i++;
					}
					else
					{
						sb.Append(s.Substring(start, i - start));
					}
					continue;
				}
				if (ch == '[')
				{
					open.Push(false);
				}
				else if (ch == ']' && open.Count > 0 && open.Pop())
				{
					sb.Append('>');
					i++;
					continue;
				}
				sb.Append(ch);
				i++;
			}
			return sb.ToString();
		}
		/// <summary>
		/// Returns is this is a generic method.
		/// 
		/// </summary>
		/// <returns> true of the constructor is generic. </returns>
		public override bool IsGenericMethod()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated constructor");
			return mEncapsulatedConstructor.IsGenericMethod;
		}

		/// <summary>
		/// This method provides a mechanism for acquiring the constructor's generic type parameters. </summary>
		/// <returns> A zero-length array, as constructors declare no type variables.
		/// <para>
		/// @since 1.5
		/// </para> 
		/// </returns>
		public override string[] TypeParameters
		{
			get
			{
				// Constructors declare no type variables of their own, so an empty array is
				// returned once the wrapped constructor is known to exist.
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated type");
				return new string[0];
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
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated constructor");
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(type,"type");
			// Reads all attributes, inherited ones included, and returns the first whose type
			// equals the requested one; later matches are ignored.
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
		/// Returns is the annotation of the specified type.
		/// <para> 
		/// @since 1.5
		/// </para>
		/// </summary>
		public override bool IsAnnotationPresent(System.Type type)
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated constructor");
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(type,"type");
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
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedConstructor,"encapsulated constructor");
				object[] annos = mEncapsulatedConstructor.GetCustomAttributes(true);
				SpcfAnnotation[] a = new SpcfAnnotation[annos.Length];
				for (int i=0; i<annos.Length; i++)
				{
					// The cast always holds, because GetCustomAttributes returns only Attribute
					// instances.
					a[i] = new SpcfAnnotationImpl((System.Attribute)annos[i]);
				}
				return a;
			}
		}
	}
}
