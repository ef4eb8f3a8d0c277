/*
 * Defines the exception raised for a class-cast error in the portability module. Every constructor
 * forwards to SpcfPortabilityModuleException. The ones that take no message text pass a default
 * text instead, looked up once by the ClassCast error id when the type is first used. The
 * SpcfPortabilityError override tells the base which error kind this exception stands for.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
    [System.Serializable] 
    public class SpcfClassCastException : SpcfPortabilityModuleException
    {
        private const long serialVersionUID = - 1509236377633373078L;

        private static string sMessage;

        static SpcfClassCastException()
        {
            // Runs once before any constructor, so sMessage is already set when the constructors
            // without a message pass it on.
            sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.ClassCast.Id);
        }

        /// <remarks>
        /// For the de-serialization of remote exceptions
        /// </remarks>
        public SpcfClassCastException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Adds no state of its own, so the serialized form is exactly the base's. Any field added
        /// here must be written here and read back in the (info, context) constructor.
        /// </summary>
        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public SpcfClassCastException() : base(sMessage)
        {
        }

        public SpcfClassCastException(string message) : base(message)
        {
        }

        public SpcfClassCastException(string message, Exception e) : base(message, e)
        {
        }

        public SpcfClassCastException(Exception e) : base(e)
        {
        }

        public SpcfClassCastException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
        {
        }

        public SpcfClassCastException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
        {
        }

        public SpcfClassCastException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
        {
        }

        public SpcfClassCastException(Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId)
        {
        }

		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
				return SpcfPortabilityErrorEnum.ClassCast;
			}
		}
	}
}
