using System;
using Intuit.Jalrato.Foundations.Portability;

namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary>
	/// Class <c>SpcfParamValidator</c> defines a class that provides methods
	/// that can be called for validating the input parameters of a method call.
	/// </summary>	
	public abstract class SpcfParamValidator
	{

		/// <summary>
		/// Default constructor that creates a SpcfParamValidator object.
		/// </summary>
		public SpcfParamValidator()
		{
			/* Block is intentionally empty. */
		}


		/// <summary>
		/// Determines if the <c>long</c> value passed in is positive and if it is not, it throws a <c>SpcfArgumentOutOfRangeException</c>.
		/// </summary>
		/// <param name="variable"><c>long</c> value to be tested.</param>
		/// <param name="variableName">The name of the <c>long</c> value.</param>
		/// <exception cref="SpcfArgumentOutOfRangeException">The <c>long</c> value specified is not positive.</exception>
		public static void CheckIsPositive(long variable, String variableName)
		{
			// The name is checked before the value, so a null or empty name throws about
			// "variableName" even when the value is valid.
			CheckIsNotNullOrEmptyString(variableName, "variableName");

			// Zero fails this test, so CheckIsPositive rejects 0 while CheckIsNonNegative accepts
			// it.
			if (false == (variable > 0))
			{
				// The rejected value goes into the exception as text, so -5 is reported as "-5".
				throw new SpcfArgumentOutOfRangeException(variableName, "" + variable);
			}
		}

		/// <summary>
		/// Determines if the <c>long</c> value passed in is positive and if it is not, it throws a <c>SpcfArgumentOutOfRangeException</c>.  
		/// This overloaded method specifies application, architecture and module identifiers which will also be passed to the 
		/// thrown exception.
		/// </summary>
		/// <param name="variable"><c>long</c> value to be tested.</param>
		/// <param name="variableName">The name of the <c>long</c> value.</param>
		/// <param name="applicationId">The application identifier which will be passed to the thrown exception.</param>
		/// <param name="architectureId">The architecture identifier which will be passed to the thrown exception.</param>
		/// <param name="moduleId">The module identifier which will be passed to the thrown exception.</param>
		/// <exception cref="SpcfArgumentOutOfRangeException">The <c>long</c> value specified is not positive.</exception>
		public static void CheckIsPositive(long variable, String variableName, int applicationId, int architectureId, int moduleId)
		{
			// The identifiers go to this inner check too, so a bad name also produces an exception
			// that carries them.
			CheckIsNotNullOrEmptyString(variableName, "variableName", applicationId, architectureId, moduleId);

			if (false == (variable > 0))
			{
				throw new SpcfArgumentOutOfRangeException(variableName, "" + variable, applicationId, architectureId, moduleId);
			}
		}

		/// <summary>
		/// Determines if the <c>long</c> value passed in is non-negative and if it is not, it throws a <c>SpcfArgumentOutOfRangeException</c>.
		/// </summary>
		/// <param name="variable"><c>long</c> value to be tested.</param>
		/// <param name="variableName">The name of the <c>long</c> value.</param>
		/// <exception cref="SpcfArgumentOutOfRangeException">The <c>long</c> value specified is not non-negative.</exception>
		public static void CheckIsNonNegative(long variable, String variableName)
		{
			CheckIsNotNullOrEmptyString(variableName, "variableName");

			// Zero passes here; only values below zero are rejected.
			if (variable < 0)
			{
				throw new SpcfArgumentOutOfRangeException(variableName, "" + variable);
			}
		}

		/// <summary>
		/// Determines if the <c>long</c> value passed in is non-negative and if it is not, it throws a 
		/// <c>SpcfArgumentOutOfRangeException</c>.  This overloaded method specifies application, 
		/// architecture and module identifiers which will also be passed to the 
		/// thrown exception.
		/// </summary>
		/// <param name="variable"><c>long</c> value to be tested.</param>
		/// <param name="variableName">The name of the <c>long</c> value.</param>
		/// <param name="applicationId">The application identifier which will be passed to the thrown exception.</param>
		/// <param name="architectureId">The architecture identifier which will be passed to the thrown exception.</param>
		/// <param name="moduleId">The module identifier which will be passed to the thrown exception.</param>
		/// <exception cref="SpcfArgumentOutOfRangeException">The <c>long</c> value specified is not non-negative.</exception>
		public static void CheckIsNonNegative(long variable, String variableName, int applicationId, int architectureId, int moduleId)
		{
			// A null or empty name is rejected with the caller's identifiers before the value is
			// looked at.
			CheckIsNotNullOrEmptyString(variableName, "variableName", applicationId, architectureId, moduleId);

			if (variable < 0)
			{
				throw new SpcfArgumentOutOfRangeException(variableName, "" + variable, applicationId, architectureId, moduleId);
			}
		}


		/// <summary>
		/// Determines if the object passed in is <c>null</c> and if it is, it throws a <c>SpcfArgumentNullException</c>.
		/// </summary>
		/// <param name ="variable">Object to be tested.</param>
		/// <param name ="variableName">The name of the variable.</param>
		/// <exception cref="SpcfArgumentNullException">The <c>variable</c> specified is <c>null</c>. </exception>
		/// <exception cref="SpcfArgumentOutOfRangeException">The <c>variableName</c> specified is Empty string. </exception>
		public static void CheckIsNotNull(Object variable, String variableName)
		{
			// The name is checked first so that the later exception for a null variable always has
			// a usable argument name.
			if (variableName == null)
			{
				throw new SpcfArgumentNullException("variableName");
			}
			if (variableName.Length == 0)
			{
				// An empty name is reported as out of range with the literal text "" as its value,
				// not as a null argument.
				throw new SpcfArgumentOutOfRangeException("variableName", "\"\"");
			}
			// A null variable is reported only after the name has passed both checks.
			if (variable == null)
			{
				throw new SpcfArgumentNullException(variableName);
			}
		}

		/// <summary>
		/// Determines if the object passed in is <c>null</c> and if it is, it throws a 
		/// <c>SpcfArgumentNullException</c>.  This overloaded method specifies application, 
		/// architecture and module identifiers which will also be passed to the 
		/// thrown exception.
		/// </summary>
		/// <param name ="variable">Object to be tested.</param>
		/// <param name ="variableName">The name of the variable.</param>
		/// <param name="applicationId">The application identifier which will be passed to the thrown exception.</param>
		/// <param name="architectureId">The architecture identifier which will be passed to the thrown exception.</param>
		/// <param name="moduleId">The module identifier which will be passed to the thrown exception.</param>
		/// <exception cref="SpcfArgumentNullException">The <c>variable</c> specified is <c>null</c>. </exception>
		/// <exception cref="SpcfArgumentOutOfRangeException">The <c>variableName</c> specified is Empty string. </exception>
		public static void CheckIsNotNull(Object variable, String variableName, int applicationId, int architectureId, int moduleId)
		{
			// This follows the same order as the overload without identifiers: null name, then
			// empty name, then null variable.
			if (variableName == null)
			{
				throw new SpcfArgumentNullException("variableName", applicationId, architectureId, moduleId);
			}
			if (variableName.Length == 0)
			{
				throw new SpcfArgumentOutOfRangeException("variableName", "\"\"", applicationId, architectureId, moduleId);
			}
			if (variable == null)
			{
				throw new SpcfArgumentNullException(variableName, applicationId, architectureId, moduleId);
			}
		}

		/// <summary>
		/// Determines if the object passed in is <c>null</c> and if it is, it throws a <c>SpcfArgumentNullException</c>.
		/// </summary>
		/// <param name ="variable">Object to be tested.</param>
		/// <param name ="index">The index of the variable in an object array.</param>
		/// <exception cref="SpcfArgumentNullException">The <c>variable</c> specified is <c>null</c>. </exception>
		public static void CheckIsNotNull(Object variable, int index)
		{
			// This overload checks no name and reports the array position as the argument name, so
			// index 3 is reported as "3".
			if (variable == null)
			{
				throw new SpcfArgumentNullException("" + index);
			}
		}

		/// <summary>
		/// Determines if the object passed in is <c>null</c> and if it is, it throws a <c>SpcfArgumentNullException</c>.  
		/// This overloaded method specifies application, architecture and module identifiers which will also be passed to the 
		/// thrown exception.
		/// </summary>
		/// <param name ="variable">Object to be tested.</param>
		/// <param name ="index">The index of the variable in an object array.</param>
		/// <param name="applicationId">The application identifier which will be passed to the thrown exception.</param>
		/// <param name="architectureId">The architecture identifier which will be passed to the thrown exception.</param>
		/// <param name="moduleId">The module identifier which will be passed to the thrown exception.</param>
		/// <exception cref="SpcfArgumentNullException">The <c>variable</c> specified is <c>null</c>. </exception>
		public static void CheckIsNotNull(Object variable, int index, int applicationId, int architectureId, int moduleId)
		{
			// Negative indexes are not rejected; they are converted to text as they are, e.g.
			// "-1".
			if (variable == null)
			{
				throw new SpcfArgumentNullException("" + index, applicationId, architectureId, moduleId);
			}
		}


		/// <summary>
		/// Determines if the <c>String</c> passed in is either <c>null</c> or empty and if it is, it throws a <c>SpcfArgumentNullException</c> or <c>SpcfArgumentOutOfRangeException</c>.
		/// </summary>
		/// <param name="variable"> <c>String</c> to be tested. </param>
		/// <param name="variableName"> The name of the argument. </param>
		public static void CheckIsNotNullOrEmptyString(String variable, String variableName)
		{
			// A null string throws SpcfArgumentNullException here, so the Length read below never
			// runs on null.
			CheckIsNotNull(variable, variableName);

			// An empty string throws SpcfArgumentOutOfRangeException, not the null exception, so
			// callers can tell the two cases apart by type.
			if (variable.Length == 0)
			{
				throw new SpcfArgumentOutOfRangeException(variableName, "\"\"");
			}
		}

		/// <summary>
		/// Determines if the <c>String</c> passed in is either <c>null</c> or empty and if it is, it throws a <c>SpcfArgumentNullException</c> or <c>SpcfArgumentOutOfRangeException</c>.  
		/// This overloaded method specifies application, architecture and module identifiers which will also be passed to the 
		/// thrown exception.
		/// </summary>
		/// <param name="variable"> <c>String</c> to be tested. </param>
		/// <param name="variableName"> The name of the argument. </param>
		/// <param name="applicationId">The application identifier which will be passed to the thrown exception.</param>
		/// <param name="architectureId">The architecture identifier which will be passed to the thrown exception.</param>
		/// <param name="moduleId">The module identifier which will be passed to the thrown exception.</param>
		public static void CheckIsNotNullOrEmptyString(String variable, String variableName, int applicationId, int architectureId, int moduleId)
		{
			// A null string throws here with the identifiers, so Length below never runs on null.
			CheckIsNotNull(variable, variableName, applicationId, architectureId, moduleId);

			if (variable.Length == 0)
			{
				throw new SpcfArgumentOutOfRangeException(variableName, "\"\"", applicationId, architectureId, moduleId);
			}
		}

		/// <summary>
		/// Determines if the <c>String</c> passed in is either <c>null</c> or has no non-whitespace characters (whitespace as defined by <c>Char.IsWhiteSpace()</c>) and if it is, it throws a <c>SpcfArgumentNullException</c> or <c>SpcfArgumentOutOfRangeException</c>.
		/// </summary>
		/// <param name="variable"> <c>String</c> to be tested. </param>
		/// <param name="variableName"> The name of the argument. </param>
		public static void CheckIsNotNullOrBlankString(String variable, String variableName)
		{
			// A null string is rejected here first, so Trim below never runs on null.
			CheckIsNotNull(variable, variableName);

			// Trim removes the whitespace Char.IsWhiteSpace recognises, so "   " or "\t\n" is
			// rejected like an empty string, while " a " passes.
			if ((variable.Trim()).Length == 0)
			{
				// The reported value is "" even when the string held only whitespace, so the
				// original spaces do not appear in the exception.
				throw new SpcfArgumentOutOfRangeException(variableName, "\"\"");
			}
		}

		/// <summary>
		/// Determines whether the <c>String</c> passed in is either <c>null</c> or has no non-whitespace characters (whitespace as defined by <c>Char.IsWhiteSpace()</c>). If it is, a 
		/// <c>SpcfArgumentNullException</c> or <c>SpcfArgumentOutOfRangeException</c> is thrown. This overloaded method specifies application, 
		/// architecture and module identifiers which will also be passed to the 
		/// thrown exception.
		/// </summary>
		/// <param name="variable"> <c>String</c> to be tested. </param>
		/// <param name="variableName"> The name of the argument. </param>
		/// <param name="applicationId">The application identifier which will be passed to the thrown exception.</param>
		/// <param name="architectureId">The architecture identifier which will be passed to the thrown exception.</param>
		/// <param name="moduleId">The module identifier which will be passed to the thrown exception.</param>
		public static void CheckIsNotNullOrBlankString(String variable, String variableName, int applicationId, int architectureId, int moduleId)
		{
			CheckIsNotNull(variable, variableName, applicationId, architectureId, moduleId);

			// A string of only whitespace trims to length 0 and is rejected like an empty string.
			if ((variable.Trim()).Length == 0)
			{
				throw new SpcfArgumentOutOfRangeException(variableName, "\"\"", applicationId, architectureId, moduleId);
			}
		}

		/// <summary>
		/// Determines if the object array passed in is either <c>null</c> or empty and if it is, it throws a <c>SpcfArgumentNullException</c> or <c>SpcfIllegalArgumentException</c>.
		/// </summary>
		/// <param name="variable"> Object array to be tested. </param>
		/// <param name="variableName"> The name of the argument. </param>
		public static void CheckIsNotNullOrEmptyArray(Object[] variable, String variableName)
		{
			// A null array throws SpcfArgumentNullException; only a non-null array with no
			// elements reaches the Length test.
			CheckIsNotNull(variable, variableName);

			// Only the array itself is checked; null elements inside a non-empty array are
			// allowed.
			if (variable.Length == 0)
			{
				// An empty array gives SpcfIllegalArgumentException whose message holds the
				// argument name, e.g. "Empty array- items".
				throw new SpcfIllegalArgumentException("Empty array- " + variableName);
			}
		}

		/// <summary>
		/// Determines if the object array passed in is either <c>null</c> or empty and if it is, it throws a <c>SpcfArgumentNullException</c> or <c>SpcfIllegalArgumentException</c>.  
		/// This overloaded method specifies application, architecture and module identifiers which will also be passed to the 
		/// thrown exception.
		/// </summary>
		/// <param name="variable"> Object array to be tested. </param>
		/// <param name="variableName"> The name of the argument. </param>
		/// <param name="applicationId">The application identifier which will be passed to the thrown exception.</param>
		/// <param name="architectureId">The architecture identifier which will be passed to the thrown exception.</param>
		/// <param name="moduleId">The module identifier which will be passed to the thrown exception.</param>
		public static void CheckIsNotNullOrEmptyArray(Object[] variable, String variableName, int applicationId, int architectureId, int moduleId)
		{
			CheckIsNotNull(variable, variableName, applicationId, architectureId, moduleId);

			if (variable.Length == 0)
			{
				throw new SpcfIllegalArgumentException("Empty array- " + variableName, applicationId, architectureId, moduleId);
			}
		}

		/// <summary>
		/// Determines if the condition passed in is <c>false</c> and if it is, it throws a <c>SpcfArgumentOutOfRangeException</c>.
		/// </summary>
		/// <param name="variable"> The boolean condition to be tested. </param>
		/// <param name="variableName"> The name of the argument. </param>
		public static void CheckIsTrue(bool variable, String variableName)
		{
			// The name is required even though only the condition decides whether this throws.
			CheckIsNotNullOrEmptyString(variableName, "variableName");
	
			if (false == variable)
			{
                            // The value is reported as the text "false", because only a false
                            // condition reaches this line.
                            throw new SpcfArgumentOutOfRangeException(variableName, "false");
			}
		}

		/// <summary>
		/// Determines if the condition passed in is <c>false</c> and if it is, it throws a <c>SpcfArgumentOutOfRangeException</c>.  
		/// This overloaded method specifies application, architecture and module identifiers which will also be passed to the 
		/// thrown exception.
		/// </summary>
		/// <param name="variable"> The boolean condition to be tested. </param>
		/// <param name="variableName"> The name of the argument. </param>
		/// <param name="applicationId">The application identifier which will be passed to the thrown exception.</param>
		/// <param name="architectureId">The architecture identifier which will be passed to the thrown exception.</param>
		/// <param name="moduleId">The module identifier which will be passed to the thrown exception.</param>
		public static void CheckIsTrue(bool variable, String variableName, int applicationId, int architectureId, int moduleId)
		{
			CheckIsNotNullOrEmptyString(variableName, "variableName", applicationId, architectureId, moduleId);
	
			if (false == variable)
			{
                            throw new SpcfArgumentOutOfRangeException(variableName, "false", applicationId, architectureId, moduleId);
			}
		}

		/// <summary>
		/// Determines if the condition passed in is <c>false</c> and if it is, it throws a <c>SpcfIllegalArgumentException</c>.
		/// </summary>
		/// <param name="variable"> The boolean condition to be tested. </param>
		/// <param name="variableName"> The name of the argument. </param>
		/// <param name="message">The error message to include in the thrown exception</param> 
		public static void CheckIsTrue(bool variable, String variableName, String message)
		{
			// The name must be non-empty although only the message goes into the exception.
			CheckIsNotNullOrEmptyString(variableName, "variableName");
			// A null or empty message is rejected before the condition is tested, so bad arguments
			// throw even when the condition is true.
			CheckIsNotNullOrEmptyString(message, "message");
	
			if (false == variable)
			{
				// Unlike the two-argument overload, this throws SpcfIllegalArgumentException
				// carrying the caller's message, not an out-of-range exception.
				throw new SpcfIllegalArgumentException(message);
			}
		}

		/// <summary>
		/// Determines if the condition passed in is <c>false</c> and if it is, it throws a <c>SpcfIllegalArgumentException</c>.
		/// This overloaded method specifies application, architecture and module identifiers which will also be passed to the 
		/// thrown exception.
		/// </summary>
		/// <param name="variable"> The boolean condition to be tested. </param>
		/// <param name="variableName"> The name of the argument. </param>
		/// <param name="message">The error message to include in the thrown exception</param> 
		/// <param name="applicationId">The application identifier which will be passed to the thrown exception.</param>
		/// <param name="architectureId">The architecture identifier which will be passed to the thrown exception.</param>
		/// <param name="moduleId">The module identifier which will be passed to the thrown exception.</param>
		public static void CheckIsTrue(bool variable, String variableName, String message, int applicationId, int architectureId, int moduleId)
		{
			// The name and message are both checked first, and the identifiers are passed to those
			// checks.
			CheckIsNotNullOrEmptyString(variableName, "variableName", applicationId, architectureId, moduleId);
			CheckIsNotNullOrEmptyString(message, "message", applicationId, architectureId, moduleId);
	
			if (false == variable)
			{
				throw new SpcfIllegalArgumentException(message, applicationId, architectureId, moduleId);
			}
		}

		/// <summary>
		/// Verifies that the parameters necessary to read, write or lock (from an offset to an offset plus a count) in an array are valid.  
		/// If they are not, a <c>SpcfArgumentOutOfRangeException</c> or <c>SpcfIndexOutOfBoundsException</c> is thrown.
		/// </summary>
		/// <param name="buffer"> Byte array for verification. </param>
		/// <param name="offset"> Start off set of the array. </param>
		/// <param name="count"> Length of the array. </param>
		public static void CheckArrayParams(byte[] buffer, int offset, int count)
		{
			// The names "Buffer", "Offset" and "Count" are fixed, so exceptions name these
			// parameters, not the caller's own names.
			CheckIsNotNull(buffer, "Buffer");
			// Negative offset or count throws SpcfArgumentOutOfRangeException, which this byte[]
			// overload lets through unchanged.
			CheckIsNonNegative(offset, "Offset");
			CheckIsNonNegative(count, "Count");
			// The range is valid when offset + count equals the length: offset 6 and count 4 on a
			// 10-byte buffer pass, count 5 fails. A count of 0 with offset equal to the length
			// also passes.
			if (offset + count > buffer.Length) throw new SpcfIndexOutOfBoundsException("Offset + count cannot be greater than the size of the buffer.");
		}

		/// <summary>
		/// Verifies that the parameters necessary to read, write or lock (from an offset to an offset plus a count) in an array are valid.  
		/// If they are not, a <c>SpcfArgumentOutOfRangeException</c> or <c>SpcfIndexOutOfBoundsException</c> is thrown.
		/// This overloaded method specifies application, architecture and module identifiers which will also be passed to the 
		/// thrown exception.
		/// </summary>
		/// <param name="buffer"> Byte array for verification. </param>
		/// <param name="offset"> Start off set of the array. </param>
		/// <param name="count"> Length of the array. </param>
		/// <param name="applicationId">The application identifier which may be passed to the thrown exception.</param>
		/// <param name="architectureId">The architecture identifier which may be passed to the thrown exception.</param>
		/// <param name="moduleId">The module identifier which may be passed to the thrown exception.</param>
		public static void CheckArrayParams(byte[] buffer, int offset, int count, int applicationId, int architectureId, int moduleId)
		{
			// A null buffer throws SpcfArgumentNullException with the identifiers before offset
			// and count are checked.
			CheckIsNotNull(buffer, "Buffer", applicationId, architectureId, moduleId);
			CheckIsNonNegative(offset, "Offset", applicationId, architectureId, moduleId);
			CheckIsNonNegative(count, "Count", applicationId, architectureId, moduleId);
			// The end may equal the buffer length but not exceed it: offset 2 and count 8 on 10
			// bytes pass.
			if (offset + count > buffer.Length) throw new SpcfIndexOutOfBoundsException("Offset + count cannot be greater than the size of the buffer.", applicationId, architectureId, moduleId);
		}

		/// <summary>
		/// Verifies that the parameters necessary to read, write or lock (from an offset to an offset plus a count) in an array are valid.  
		/// If they are not, a <c>SpcfArgumentNullException</c> or <c>SpcfIndexOutOfBoundsException</c> is thrown.
		/// </summary>
		/// <param name="buffer"> Character array for verification. </param>
		/// <param name="offset"> Start offset of the array. </param>
		/// <param name="count"> Length of the array. </param>
		public static void CheckArrayParams(char[] buffer, int offset, int count)
		{
			// The char[] overloads turn out-of-range results into SpcfIndexOutOfBoundsException,
			// so callers see an index exception for a negative offset or count.
			try 
			{
				// An empty name cannot occur because "Buffer" is fixed, so a null buffer throws
				// SpcfArgumentNullException, which the catch below does not convert.
				CheckIsNotNull(buffer, "Buffer");
				CheckIsNonNegative(offset, "Offset");
				CheckIsNonNegative(count, "Count");
				// Offset 3 and count 7 on a 10-char buffer pass; count 8 throws.
				if (offset + count > buffer.Length) throw new SpcfIndexOutOfBoundsException("Offset + count cannot be greater than the size of the buffer.");
			}
			catch (SpcfArgumentOutOfRangeException e)
			{
				// The out-of-range exception is passed into the new exception so the details of
				// the original check are kept.
				throw new SpcfIndexOutOfBoundsException (e);
			}
		}


		/// <summary>
		/// Verifies that the parameters necessary to read, write or lock (from an offset to an offset plus a count) in an array are valid.  
		/// If they are not, a <c>SpcfArgumentNullException</c> or <c>SpcfIndexOutOfBoundsException</c> is thrown.
		/// This overloaded method specifies application, architecture and module identifiers which will also be passed to the 
		/// thrown exception.
		/// </summary>
		/// <param name="buffer"> Character array for verification. </param>
		/// <param name="offset"> Start offset of the array. </param>
		/// <param name="count"> Length of the array. </param>
		/// <param name="applicationId">The application identifier which may be passed to the thrown exception.</param>
		/// <param name="architectureId">The architecture identifier which may be passed to the thrown exception.</param>
		/// <param name="moduleId">The module identifier which may be passed to the thrown exception.</param>
		public static void CheckArrayParams(char[] buffer, int offset, int count, int applicationId, int architectureId, int moduleId)
		{
			// A negative offset or count is rethrown below as SpcfIndexOutOfBoundsException with
			// the same identifiers.
			try 
			{
				CheckIsNotNull(buffer, "Buffer", applicationId, architectureId, moduleId);
				CheckIsNonNegative(offset, "Offset", applicationId, architectureId, moduleId);
				CheckIsNonNegative(count, "Count", applicationId, architectureId, moduleId);
				// The end may equal the buffer length but not exceed it.
				if (offset + count > buffer.Length) throw new SpcfIndexOutOfBoundsException("Offset + count cannot be greater than the size of the buffer.", applicationId, architectureId, moduleId);
			}
			catch (SpcfArgumentOutOfRangeException e)
			{
				// The identifiers are passed again because the new exception is created separately
				// from the one it wraps.
				throw new SpcfIndexOutOfBoundsException (e, applicationId, architectureId, moduleId);
			}
		}

	}
}
