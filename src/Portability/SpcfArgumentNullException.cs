/*
 * Defines the exception for a null argument, a narrower kind of SpcfIllegalArgumentException
 * carrying the ArgumentNull category. Its string constructors take the offending argument's name
 * and build the message from it. The overloads taking an exception wrap that exception instead.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
	[Serializable]
	public class SpcfArgumentNullException:SpcfIllegalArgumentException
	{
		
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
				return SpcfPortabilityErrorEnum.ArgumentNull;
			}
			
		}
		private const long serialVersionUID = 20237686624299104L;

        public SpcfArgumentNullException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
             base.GetObjectData(info, context);
        }
		
		static private string sMessage;
		
		static SpcfArgumentNullException()
		{
			sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.ArgumentNull.Id);
		}
		
		/// <summary>
		/// Appends the name after a fixed label, so argumentName "count" yields the default text
		/// followed by " Argument: count".
		/// </summary>
		private static string GetErrorMessage(string argumentName)
		{
			return sMessage + " Argument: " + argumentName;
		}
		
		/// <summary>
		/// The string is the argument's name, not a full message as in the parent's one-string
		/// constructor.
		/// </summary>
		public SpcfArgumentNullException(string argumentName):base(GetErrorMessage(argumentName))
		{
		}
		
		public SpcfArgumentNullException(Exception ex):base(ex)
		{
		}
		
		public SpcfArgumentNullException(string argumentName, int applicationId, int architectureId, int moduleId):base(GetErrorMessage(argumentName), applicationId, architectureId, moduleId)
		{
		}
		
		public SpcfArgumentNullException(Exception e, int applicationId, int architectureId, int moduleId):base(e, applicationId, architectureId, moduleId)
		{
		}
		
	}
}
