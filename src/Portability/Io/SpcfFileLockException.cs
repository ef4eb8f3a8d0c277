/*
 * Signals the file-lock portability error; the class keeps no instance state and only fixes which
 * error it stands for. A static constructor reads the default message for the FileLock id once.
 * The two constructors without a message argument pass that cached text to the base class, while
 * the others forward what they get. The error property returns FileLock, the same member used for
 * that lookup.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
    [Serializable]
    public class SpcfFileLockException : SpcfPortabilityModuleException
    {
        private const long serialVersionUID = -813230748662897403L;
        
        private static string sMessage;

        public SpcfFileLockException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        static SpcfFileLockException()
        {
            sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.FileLock.Id);
        }

        /// <summary>
        /// Falls back to the FileLock default text, which the static constructor has already
        /// loaded.
        /// </summary>
        public SpcfFileLockException() : base(sMessage)
        {
        }

        public SpcfFileLockException(String message) : base(message)
        {
        }

        public SpcfFileLockException(String message, Exception e) : base(message, e)
        {
        }

        public SpcfFileLockException(Exception e) : base(e)
        {
        }

        public SpcfFileLockException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
        {
        }

        public SpcfFileLockException(String message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
        {
        }

        public SpcfFileLockException(String message, Exception e, int applicationId, int architectureId, int moduleId)
            : base(message, e, applicationId, architectureId, moduleId)
        {
        }

        public SpcfFileLockException(Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId)
        {
        }

        /// <summary>
        /// Tells base-class code which error this is; it must name the same member as the static
        /// constructor's lookup, or the default text and reported error would disagree.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get { return SpcfPortabilityErrorEnum.FileLock; }
        }
    }

}
