/*
 * Signals the end-of-input portability error through a subclass that holds no state of its own. A
 * static constructor looks up the default message once, by the Eof error id. The constructors
 * given no message text pass that default upward, and the rest forward their arguments unchanged
 * to the base class. The error property returns that same Eof member, so the reported error and
 * its default text stay matched.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
    [Serializable]
    public class SpcfEofException : SpcfPortabilityModuleException
    {
        private const long serialVersionUID = -89831086393904910L;
        
        private static string sMessage;

        /// <summary>
        /// Rebuilds the exception during deserialization; with no fields declared here, all
        /// restored state comes from the base class.
        /// </summary>
        public SpcfEofException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        static SpcfEofException()
        {
            sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.Eof.Id);
        }

        public SpcfEofException() : base(sMessage)
        {
        }

        public SpcfEofException(String message) : base(message)
        {
        }

        public SpcfEofException(String message, Exception e) : base(message, e)
        {
        }

        public SpcfEofException(Exception e) : base(e)
        {
        }

        /// <summary>
        /// Uses the cached default message, which the static constructor has set before any
        /// instance constructor runs.
        /// </summary>
        public SpcfEofException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
        {
        }

        public SpcfEofException(String message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
        {
        }

        public SpcfEofException(String message, Exception e, int applicationId, int architectureId, int moduleId)
            : base(message, e, applicationId, architectureId, moduleId)
        {
        }

        public SpcfEofException(Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId)
        {
        }

        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get { return SpcfPortabilityErrorEnum.Eof; }
        }
    }

}
