using Intuit.Jalrato.Foundations.PortabilitySpecific;
using Intuit.Jalrato.Foundations.Portability;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using System;
using System.Reflection;

namespace  Intuit.Jalrato.Foundations.PortabilitySpecific.Reflect
{
    using Intuit.Jalrato.Foundations.PortabilitySpecific;

/// <summary>
/// This class represents an method. 
/// </summary>
	public class SpcfMethodImpl:SpcfMethod
	{
		/// <summary>
		/// The wrapped MethodInfo may be null; members that read it check it first, while
		/// GetHashCode, ToString and Equals answer 0, "" and false instead.
		/// </summary>
		private MethodInfo mEncapsulatedMethod;

		/// <summary>
		/// Constructs a new wrapper for using a Method of 
		/// any sort that enables a portability layer and includes access 
		/// to an encapsulated MethodInfo class. </summary>
		/// <param name="c"> another MethodInfo object. </param>
		public SpcfMethodImpl(MethodInfo c)
		{
			mEncapsulatedMethod = c;
		}

		/// <summary>
		/// Returns the name of this Method, without any part up to
		/// and including its last period. </summary>
		/// <returns> the Method name. </returns>
		public override string Name
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated Method");
				string name = mEncapsulatedMethod.Name;
				if (name != null)
				{
					// Explicit interface implementations have names such as "Ns.IFoo.Bar"; only
					// "Bar" after the last period is kept.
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
		/// Returns an array of SpcfClass objects that represent formal parameter types,
		/// in declaration order, of the Method this </summary>
		/// <returns> an array of SpcfClass objects, or an empty array if there are no params. </returns>
		public override Intuit.Jalrato.Foundations.Portability.Reflect.SpcfClass[] ParameterTypes
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated Method");
				ParameterInfo[] pType = mEncapsulatedMethod.GetParameters();
				// The array is created as SpcfClassImpl[], so storing any other SpcfClass
				// implementation in it would throw ArrayTypeMismatchException.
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
		/// Method that this SpcfMethod object has wrapped. </summary>
		/// <returns> A SpcfClass object representing the declaring class. </returns>
		public override Intuit.Jalrato.Foundations.Portability.Reflect.SpcfClass DeclaringClass
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated Method");
				System.Type type = mEncapsulatedMethod.DeclaringType;
                return new SpcfClassImpl(type);
			}
		}

		/// <summary>
		/// Returns a hashcode for this SpcfMethod. 
		/// </summary>
		public override int GetHashCode()
		{
			if (mEncapsulatedMethod == null)
			{
				return 0;
			}
			else
			{
				return mEncapsulatedMethod.GetHashCode();
			}
		}

		/// <summary>
		/// Returns <tt>true</tt> if this Method is abstract, 
		/// <tt>false</tt>
		/// otherwise. </summary>
		public override bool IsAbstract()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated Method");
			return mEncapsulatedMethod.IsAbstract;
		}

		/// <summary>
		/// Returns <tt>true</tt> if this Method is final, 
		/// <tt>false</tt>
		/// otherwise. </summary>
		public override bool IsFinal()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated Method");
			return mEncapsulatedMethod.IsFinal;
		}


		/// <summary>
		/// Returns <tt>true</tt> if this Method is private, 
		/// <tt>false</tt>
		/// otherwise. </summary>
		public override bool IsPrivate()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated Method");
			return mEncapsulatedMethod.IsPrivate;
		}


		/// <summary>
		/// Returns <tt>true</tt> if this Method is public, 
		/// <tt>false</tt>
		/// otherwise. </summary>
		public override bool IsPublic()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated Method");
			return mEncapsulatedMethod.IsPublic;
		}


		/// <summary>
		/// Returns <tt>true</tt> if this Method is static, 
		/// <tt>false</tt>
		/// otherwise. </summary>
		public override bool IsStatic()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated Method");
			return mEncapsulatedMethod.IsStatic;
		}

		/// <summary>
		/// Invokes the underlying method represented by this SpcfMethod,
		/// on the specified object with the specified parameters.
		/// Individual parameters are automatically unwrapped to match
		/// primitive formal parameters, and both primitive and reference
		/// parameters are subject to method invocation conversions as
		/// necessary.
		/// 
		/// <para>If the underlying method is static, then the specified <code>obj</code>
		/// argument is ignored. It may be null.
		/// </para>
		/// <para>If the number of formal parameters required by the underlying method is
		/// 0, the supplied <code>args</code> array may be of length 0 or null.
		/// </para>
		/// <para>If the method completes normally, the value it returns is
		/// returned to the caller of invoke; if the value has a primitive
		/// type, it is first appropriately wrapped in an object.  If the
		/// underlying method return type is void, the invocation returns
		/// null.
		/// </para>
		/// </summary>
		/// <param name="obj">  the object the underlying method is invoked from </param>
		/// <param name="args"> the arguments used for the method call
		/// </param>
		/// <returns> the result of dispatching the method represented by
		/// this object on <code>obj</code> with parameters
		/// <code>args</code>
		/// </returns>
		/// <exception cref="SpcfIllegalAccessException">    if the underlying
		///                 method is inaccessible.
		/// </exception>
		/// <exception cref="SpcfIllegalArgumentException">  if the method is an
		///                 instance method and the specified object argument
		///                 is not an instance of the class or interface
		///                 declaring the underlying method (or of a subclass
		///                 or implementor thereof);
		///                 if the number of actual and formal parameters
		///                 differ;
		///                 or if a parameter value cannot be converted to the
		///                 corresponding formal parameter type.
		/// </exception>
		/// <exception cref="SpcfInvocationTargetException"> if the underlying method
		///                 throws an exception.
		/// </exception>
		public override object Invoke(Object obj, Object[] args)
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated Method");
			object o = null;
			try
			{
				// For a static method obj is not used; a null args array is accepted only when the
				// method takes no parameters.
				o = mEncapsulatedMethod.Invoke(obj, args);
			}
			catch (MemberAccessException ex)
			{
				throw new SpcfIllegalAccessException(ex);
			}
			catch (TargetException ex)
			{
				throw new SpcfIllegalArgumentException(ex);
			}
			catch (System.Reflection.TargetParameterCountException ex)
			{
				throw new SpcfIllegalArgumentException(ex);
			}
			catch (TargetInvocationException ex)
			{
				throw new SpcfInvocationTargetException(ex);
			}
			catch (ArgumentException ex)
			{
				throw new SpcfIllegalArgumentException(ex);
			}
			return o;
		}
		
		/// <summary>
		/// Returns a string describing this SpcfMethod, including
		/// type parameters.
		/// </summary>
		public override string ToString()
		{
			if (mEncapsulatedMethod == null)
			{
				return "";
			}
			else
			{
				return mEncapsulatedMethod.ToString();
			}
		}

		/// <summary>
		/// Returns a SpcfClass object that represents the formal return type
		/// of the method represented by this SpcfMethod object.
		/// </summary>
		/// <returns> The type of the return <result>
		/// </result></returns>
		public override Intuit.Jalrato.Foundations.Portability.Reflect.SpcfClass ReturnType
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated Method");
				return new SpcfClassImpl(mEncapsulatedMethod.ReturnType);
			}
		}

		/// <summary>
		/// Compares this SpcfMethodImpl's enclosed MethodInfo
		/// to the MethodInfo enclosed by the provided SpcfMethodImpl for
		/// equality. </summary>
		/// <param name="obj"> the SpcfMethodImpl to compare to. </param>
		/// <returns> <code>true</code> if they are equal; <code>false</code> otherwise. </returns>
		public override bool Equals(Object obj)
		{
			if (mEncapsulatedMethod == null)
			{
				return false;
			}
			if (obj == null)
			{
				return false;
			}
			// Only another SpcfMethodImpl can be equal; other SpcfMethod implementations always
			// compare false.
			if (obj is SpcfMethodImpl)
			{
				MethodInfo c = ((SpcfMethodImpl)obj).ToSpecific();
				if (c == null)
				{
					return false;
				}

				return mEncapsulatedMethod.Equals(c);
			}
			return false;
		}
		/// <summary>
		/// This method provides a mechanism for acquiring the method's generic return type. </summary>
		/// <returns> A string detailing the generic return type 
		/// <para>
		/// @since 1.5
		/// </para>
		/// </returns>
		public override string GenericReturnType
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated Method");
				// ReturnParameter.ParameterType is the same type as ReturnType;
				// "List`1[System.String]" becomes "List<System.String>".
				string result = mEncapsulatedMethod.ReturnParameter.ParameterType.ToString();
				// A name with no backtick, such as "System.Void", is returned unchanged.
				int BackTicPosition = result.IndexOf("`");
				if (BackTicPosition != -1)
				{
					result = SpcfConstructorImpl.RewriteGenericName(result);
				}
				return result;
			}
		}

		/// <summary>
		/// This method provides a mechanism for acquiring the method's generic parameter types. </summary>
		/// <returns> A string array of generic parameter type names. </returns>
		public override string[] GenericParameterTypes
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated Method");
				ParameterInfo[] paramTypes = mEncapsulatedMethod.GetParameters();
				string[] result = new string[paramTypes.Length];
				for (int i = 0; i < paramTypes.Length; i++)
				{
					string s = paramTypes[i].ParameterType.ToString();
					// Each parameter type goes through the same backtick rewrite.
					int BackTicPosition = s.IndexOf("`");
					if (BackTicPosition != -1)
					{
						s = SpcfConstructorImpl.RewriteGenericName(s);
					}
					result[i] = s;
				}
				return result;
			}
		}

		/// <summary>
		/// Allows the portability layer developer to access the enclosed specific reflection facility. </summary>
		///  <returns> the enclosed Method </returns>
		public MethodInfo ToSpecific()
		{
			return mEncapsulatedMethod;
		}

		/// <summary>
		/// Returns is is a generic method.
		/// 
		/// </summary>
		/// <returns> true of the method is generic. </returns>
		public override bool IsGenericMethod()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated Method");
			return mEncapsulatedMethod.IsGenericMethod;
		}

		/// <summary>
		/// This method provides a mechanism for acquiring the method's generic type parameters. </summary>
		/// <returns> An array of SpcfStrings that represents the type variables declared by this method, 
		///  in declaration order. A zero-length array is returned if this method has no generic parameters.
		/// <para>
		/// @since 1.5
		/// </para> 
		/// </returns>
		public override string[] TypeParameters
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated method");
				// For a method that is not generic this is empty, giving a zero-length array.
				System.Type[] generics = mEncapsulatedMethod.GetGenericArguments();
				string[] result = new string[generics.Length];
				for (int i = 0; i < generics.Length; i++)
					result[i] = generics[i].ToString();
				return result;
			}
		}
		/// <summary>
		/// This method allows a method to determine if it is a property accessor.
		/// It looks for a get_ or set_ prefix and checks whether the declaring class
		/// has the accompanying property. 
		/// </summary>
		public override bool IsPropertyAccessor()
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated method");
			// Name has already lost any part up to its last period, so an explicitly implemented
			// accessor is matched by its short name.
			if (Name.StartsWith("get_") || Name.StartsWith("set_"))
			{
				// Both prefixes are four characters long, so "get_Count" gives the property name
				// "Count".
				string propName = Name.Substring(4 );
				Intuit.Jalrato.Foundations.Portability.Reflect.SpcfClass declaringClass = DeclaringClass;
				// A get_ or set_ method is counted as an accessor only if the declaring class
				// reports a public property with that name; HasProperty answers false rather than
				// throwing when there is none.
				if (declaringClass.HasProperty(propName, false))
					return true;
			}
			return false;
		}
		/// <summary>
		/// Returns all annotations present on this element.
		/// </summary>
		public override SpcfAnnotation[] Annotations
		{
			get
			{
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated method");
				object[] annos = mEncapsulatedMethod.GetCustomAttributes(true);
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

		/// <summary>
		/// Returns this element's annotations, of the specified type, if
		/// such annotations are present.
		/// <para> 
		/// @since 1.5
		/// </para>
		/// </summary>
		public override SpcfAnnotation GetAnnotation(System.Type type)
		{
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated method");
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(type,"type");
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
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated method");
			Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(type,"type");
			if (GetAnnotation(type) == null)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns the encapsulated method.
		/// </summary>
		public System.Reflection.MethodInfo EncapsulatedMethod
		{
			get
			{
				// Unlike ToSpecific, this throws instead of returning null when no method is
				// wrapped.
				Intuit.Jalrato.Foundations.Portability.SpcfParamValidator.CheckIsNotNull(mEncapsulatedMethod,"encapsulated method");
				return mEncapsulatedMethod;
			}
		}
	}
}
