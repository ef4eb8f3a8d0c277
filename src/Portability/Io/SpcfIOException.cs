/*
 * Signals the general I/O portability error through a subclass that adds no state. Its static
 * constructor caches the default message for the Io error id. The constructors without message
 * text pass that default to the base class, while the rest forward message, inner exception and
 * ids as given. The error property returns the Io member, the same one whose id selected the
 * default message.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
    [Serializable]
    public class SpcfIOException : SpcfPortabilityModuleException
    {
        private const long serialVersionUID = 2864290274936496607L;
        
        private static string sMessage;

        public SpcfIOException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        static SpcfIOException()
        {
            // Runs once for the type before any instance is built, so the sMessage read by the
            // constructors below is already set.
            sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.Io.Id);
        }

        public SpcfIOException() : base(sMessage)
        {
        }

        public SpcfIOException(String message) : base(message)
        {
        }

        public SpcfIOException(String message, Exception e) : base(message, e)
        {
        }

        /// <summary>
        /// Gives no message of its own; the resulting text is up to the base constructor that takes
        /// only the inner exception.
        /// </summary>
        public SpcfIOException(Exception e) : base(e)
        {
        }

        public SpcfIOException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
        {
        }

        public SpcfIOException(String message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
        {
        }

        public SpcfIOException(String message, Exception e, int applicationId, int architectureId, int moduleId)
            : base(message, e, applicationId, architectureId, moduleId)
        {
        }

        public SpcfIOException(Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId)
        {
        }

        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get { return SpcfPortabilityErrorEnum.Io; }
        }
    }

}
