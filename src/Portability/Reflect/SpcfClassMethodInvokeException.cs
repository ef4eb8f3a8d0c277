/*
 * Defines the exception thrown when invoking a class's method fails, carrying the
 * ClassMethodInvoke error category. Its constructors mirror those of the other portability
 * exceptions and forward to SpcfPortabilityModuleException. They accept a message, an inner
 * exception, both or neither, with or without application, architecture and module ids. When no
 * message is given, a default text for this category is used, resolved once by the static
 * constructor.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
	/// A runtime exception when invoking a method of a class fails.
	/// </summary>
	[Serializable]
	public class SpcfClassMethodInvokeException:SpcfPortabilityModuleException
	{
		/// <summary>
		/// Fixes the category to ClassMethodInvoke for every instance, regardless of the message
		/// passed in.
		/// </summary>
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.ClassMethodInvoke; 
			}
		}
		private const long serialVersionUID = 7895268043011411182L;

		public SpcfClassMethodInvokeException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Adds nothing before delegating, because this type keeps no per-instance state beyond
        /// what the base serializes.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
             base.GetObjectData(info, context);
        }
		
		static private string sMessage;
		
		static SpcfClassMethodInvokeException()
		{
			sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.ClassMethodInvoke.Id);
		}
		
		/// <summary>
		/// The default message comes from sMessage, which the static constructor has already filled
		/// by the time this body runs.
		/// </summary>
		public SpcfClassMethodInvokeException():base(sMessage)
		{
		}
		
		public SpcfClassMethodInvokeException(System.String message):base(message)
		{
		}
		
		public SpcfClassMethodInvokeException(System.String message, System.Exception e):base(message, e)
		{
		}
		
		public SpcfClassMethodInvokeException(System.Exception e):base(e)
		{
		}
		
		public SpcfClassMethodInvokeException(int applicationId, int architectureId, int moduleId):base(sMessage, applicationId, architectureId, moduleId)
		{
		}
		
		public SpcfClassMethodInvokeException(System.String message, int applicationId, int architectureId, int moduleId):base(message, applicationId, architectureId, moduleId)
		{
		}
		
		public SpcfClassMethodInvokeException(System.String message, System.Exception e, int applicationId, int architectureId, int moduleId):base(message, e, applicationId, architectureId, moduleId)
		{
		}
		
		public SpcfClassMethodInvokeException(System.Exception e, int applicationId, int architectureId, int moduleId):base(e, applicationId, architectureId, moduleId)
		{
		}
	}
}
