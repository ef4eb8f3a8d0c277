/*
 * Defines the exception for an argument outside its allowed range, a kind of
 * SpcfIllegalArgumentException carrying the ArgumentOutOfRange category. Callers pass the
 * argument's name and value, which are formatted into the message. The parameterless and id-only
 * overloads use the bare default text instead.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary>
	/// A runtime exception when an argument is out of range.
	/// </summary>
	[Serializable]
	public class SpcfArgumentOutOfRangeException:SpcfIllegalArgumentException
	{
		
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.ArgumentOutOfRange; 
			}
		}
		private const long serialVersionUID = 1332131285475222117L;

        public SpcfArgumentOutOfRangeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
             base.GetObjectData(info, context);
        }
		
		static private string sMessage;
		
		static SpcfArgumentOutOfRangeException()
		{
			sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.ArgumentOutOfRange.Id);
		}
		
		/// <summary>
		/// Builds the message from the name and value. For example, name "count" and value "-1"
		/// give the default text followed by " Argument: count Value: -1.". A null value
		/// concatenates as an empty string.
		/// </summary>
		private static string GetErrorMessage(string argumentName, System.Object argumentValue)
		{
            return sMessage + " Argument: " + argumentName + " Value: " + argumentValue + ".";
		}
		
		public SpcfArgumentOutOfRangeException(System.String argumentName, System.String argumentValue):base(GetErrorMessage(argumentName, argumentValue))
		{
		}
		
		/// <summary>
		/// Leaves out the argument details, so the message is only the category's default text.
		/// </summary>
		public SpcfArgumentOutOfRangeException():base(sMessage)
		{
		}
		
		public SpcfArgumentOutOfRangeException(string argumentName, string argumentValue, int applicationId, int architectureId, int moduleId):base(GetErrorMessage(argumentName, argumentValue), applicationId, architectureId, moduleId)
		{
		}
		
		public SpcfArgumentOutOfRangeException(int applicationId, int architectureId, int moduleId):base(sMessage, applicationId, architectureId, moduleId)
		{
		}
	}
}
