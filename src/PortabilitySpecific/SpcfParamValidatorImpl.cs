using System;
using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.PortabilitySpecific
{
	/// <summary>
	/// <p><code>SpcfParamValidatorImpl</code> extends <code>SpcfParamValidator</code>.
	/// It also provides additional utility methods to perform 
	/// various kinds of checks of  
	/// method arguments for correct values. 
	/// </p>
	/// <p>
	/// A Check method will throw an exception if the
	/// argument value does not conform to condition. Otherwise a normal 
	/// return from the Check method is implied. 
	/// </p>
	/// <p>
	/// The following excerpt of sample code shows how to use param validator
	/// methods provided by the portability layer of the JALRATO Foundations framework. 
	/// </p>
	/// <pre>
	/// public class SampleClass1
	/// {
	/// 	public static final String CLASS_NAME = "Spcf.Portability.Test.Sample.SampleClass1";
	/// 
	/// 	public static void DemonstrateParamValidatorMethods(Integer tcOIDInteger,
	/// 		                                         String allegerLogFilename)
	/// 	{
	/// 		// some precondition check 
	/// 		SpcfParamValidatorImpl.CheckIsNotNull(tcOIDInteger,
	/// 			                                  "tcOIDInteger");
	/// 		SpcfParamValidatorImpl.CheckIsNotNullOrEmptyString(allegerLogFilename, 
	/// 			                                  "allegerLogFilename");
	/// 
	/// 		// rest of method implementation
	/// 	}
	/// }
	/// </pre>
	/// @version 1.0, 04/01/2006  
	/// @since   1.0
	/// </summary>
	public abstract class SpcfParamValidatorImpl : SpcfParamValidator
	{
		/// <summary>
		/// Checks run in order: null first, then type, then length, so a null argument reports as
		/// null rather than as the wrong type. A non-array object fails the type check before the
		/// cast, so arr is never null at the length test.
		/// </summary>
		public static void CheckIsNotNullOrEmptyArray (Object array, String variableName) 
		{
			CheckIsNotNull(array, variableName);
			CheckIsOfType(array, variableName, typeof(System.Array));
			System.Array arr = array as System.Array;
			// An empty array is reported as an out-of-range length of 0 under the name
			// "<variableName> Length".
			if (arr.Length == 0)
			{
				throw new SpcfArgumentOutOfRangeException(variableName + " Length", "0");
			}
		}
	
		/// <summary>
		/// Same checks as the overload above, with the three ids passed to every check and
		/// exception so the failure carries them.
		/// </summary>
		public static void CheckIsNotNullOrEmptyArray (Object array, String variableName, int applicationId, int architectureId, int moduleId) 
		{
			CheckIsNotNull(array, variableName, applicationId, architectureId, moduleId);
			CheckIsOfType(array, variableName, typeof(System.Array), applicationId, architectureId, moduleId);
			System.Array arr = array as System.Array;
			if (arr.Length == 0)
			{
				throw new SpcfArgumentOutOfRangeException(variableName + " Length", "0", applicationId, architectureId, moduleId);
			}
		}
	
		public static void CheckIsOfType (Object variable, String variableName, System.Type expectedType) 
		{
			CheckIsNotNull(variable, variableName);
			CheckIsNotNull(expectedType, "expectedType");

			// IsAssignableFrom accepts the exact type, any subclass, and any implementer of an
			// interface type, so passing a base type or interface as expectedType is a loose
			// check.
			if (!expectedType.IsAssignableFrom(variable.GetType()))
			{
				// The reported value is the runtime type name of the argument, not the expected
				// type.
				throw new SpcfArgumentOutOfRangeException(variableName + " Type", variable.GetType().ToString());
			}
	
		}
	

		/// <summary>
		/// Same as the overload above, with the three ids forwarded to each check and to the
		/// exception.
		/// </summary>
		public static void CheckIsOfType (Object variable, String variableName, System.Type expectedType, int applicationId, int architectureId, int moduleId) 
		{
			CheckIsNotNull(variable, variableName, applicationId, architectureId, moduleId);
			CheckIsNotNull(expectedType, "expectedType", applicationId, architectureId, moduleId);

			if (!expectedType.IsAssignableFrom(variable.GetType()))
			{
				throw new SpcfArgumentOutOfRangeException(variableName + " Type", variable.GetType().ToString(), applicationId, architectureId, moduleId);
			}
		}
	
		public static void CheckIsInEnumeration (Object variable, String variableName, System.Type enumType) 
		{
			CheckIsNotNull(variable, variableName);
			CheckIsNotNull(enumType, "enumType");
			// Enum.IsDefined throws ArgumentException rather than returning false when variable is
			// neither a number of the enum's underlying type nor a string, or when enumType is not
			// an enum. Only exact named values pass, so a combination of flags is rejected.
			if (!Enum.IsDefined(enumType, variable))
			{
				throw new SpcfArgumentOutOfRangeException(variableName, variable.ToString());
			}
		}
		
		/// <summary>
		/// Same as the overload above, with the three ids forwarded.
		/// </summary>
		public static void CheckIsInEnumeration (Object variable, String variableName, System.Type enumType, int applicationId, int architectureId, int moduleId) 
		{
			CheckIsNotNull(variable, variableName, applicationId, architectureId, moduleId);
			CheckIsNotNull(enumType, "enumType", applicationId, architectureId, moduleId);
			if (!Enum.IsDefined(enumType, variable))
			{
				throw new SpcfArgumentOutOfRangeException(variableName, variable.ToString(), applicationId, architectureId, moduleId);
			}
		}
	}
}
