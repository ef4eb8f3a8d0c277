/*
 * Defines the exception raised when the portability module finds an illegal state. The
 * constructors only forward their arguments to SpcfPortabilityModuleException. The variants
 * without a message use a default text taken from the IllegalState error id, fetched once per
 * type. The SpcfPortabilityError override returns IllegalState, so the base can tell this error
 * kind from its siblings.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
    [System.Serializable] 
    public class SpcfIllegalStateException : SpcfPortabilityModuleException
    {
        private const long serialVersionUID = 5252717068877776532L;

        private static string sMessage;

        static SpcfIllegalStateException()
        {
            // The static constructor completes before any instance is built, so the default
            // message is ready for the constructors that pass sMessage.
            sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.IllegalState.Id);
        }

        /// <remarks>
        /// For the de-serialization of remote exceptions
        /// </remarks>
        public SpcfIllegalStateException(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Only calls the base, so no extra data is stored. New fields would need writing here and
        /// restoring in the deserialization constructor.
        /// </summary>
        public override void GetObjectData (SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        public SpcfIllegalStateException() : base(sMessage)
        {
        }

        public SpcfIllegalStateException(string message) : base(message)
        {
        }

        public SpcfIllegalStateException(string message, Exception e) : base(message, e)
        {
        }

        public SpcfIllegalStateException(Exception e) : base(e)
        {
        }

        /// <summary>
        /// Passes the default text, so the caller supplies only the three ids.
        /// </summary>
        public SpcfIllegalStateException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
        {
        }

        public SpcfIllegalStateException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
        {
        }

        public SpcfIllegalStateException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
        {
        }

        public SpcfIllegalStateException(Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId)
        {
        }

		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
				return SpcfPortabilityErrorEnum.IllegalState;
			}
		}
	}
}
