/*
 * Defines the general exception for an unexpected illegal argument, carrying the IllegalArgument
 * category. It is the direct parent of SpcfArgumentNullException and
 * SpcfArgumentOutOfRangeException, which override the category and build their own messages. Its
 * constructors forward a message, an inner exception or both to SpcfPortabilityModuleException,
 * optionally with application, architecture and module ids. When no message is supplied, a
 * category default is used.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
	/// <summary>
	/// A runtime exception when an illegal argument is unexpectedly passed.
	/// </summary>
	[Serializable]
	public class SpcfIllegalArgumentException:SpcfPortabilityModuleException
	{
		
		/// <summary>
		/// Subclasses override this again, so the IllegalArgument category applies only to
		/// instances of this exact type.
		/// </summary>
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.IllegalArgument; 
			}
		}
		private const long serialVersionUID = 1646010767094118449L;

        public SpcfIllegalArgumentException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
             base.GetObjectData(info, context);
        }
		
		/// <summary>
		/// Private to this type, so each subclass keeps its own sMessage for its own category
		/// rather than reusing this one.
		/// </summary>
		static private string sMessage;
		
		static SpcfIllegalArgumentException()
		{
			sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.IllegalArgument.Id);
		}
		
		/// <summary>
		/// With no arguments, the message is the IllegalArgument default that the static
		/// constructor has already resolved.
		/// </summary>
		public SpcfIllegalArgumentException():base(sMessage)
		{
		}
		
		public SpcfIllegalArgumentException(System.String message):base(message)
		{
		}
		
		public SpcfIllegalArgumentException(System.String message, System.Exception e):base(message, e)
		{
		}
		
		public SpcfIllegalArgumentException(System.Exception e):base(e)
		{
		}
		
		public SpcfIllegalArgumentException(int applicationId, int architectureId, int moduleId):base(sMessage, applicationId, architectureId, moduleId)
		{
		}
		
		public SpcfIllegalArgumentException(System.String message, int applicationId, int architectureId, int moduleId):base(message, applicationId, architectureId, moduleId)
		{
		}
		
		public SpcfIllegalArgumentException(System.String message, System.Exception e, int applicationId, int architectureId, int moduleId):base(message, e, applicationId, architectureId, moduleId)
		{
		}
		
		public SpcfIllegalArgumentException(System.Exception e, int applicationId, int architectureId, int moduleId):base(e, applicationId, architectureId, moduleId)
		{
		}
	}
}
