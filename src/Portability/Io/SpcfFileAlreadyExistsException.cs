/*
 * Signals the file-already-exists portability error through a subclass that adds no fields. Its
 * default message is fetched once, in the static constructor, from the FileAlreadyExists error id
 * and cached in a static field for the constructors that receive no text. All other constructors
 * hand their message, inner exception and application, architecture and module ids straight to the
 * base class. The error property returns the FileAlreadyExists member whose id chose that default
 * text.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
    [Serializable]
    public class SpcfFileAlreadyExistsException : SpcfPortabilityModuleException
    {
        private const long serialVersionUID = 783375553653853373L;
        
        /// <summary>
        /// Shared by every instance; filled once for the type before the first constructor call
        /// reads it.
        /// </summary>
        private static string sMessage;

        public SpcfFileAlreadyExistsException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Only delegates, since this class writes nothing beyond what the base class serializes.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        static SpcfFileAlreadyExistsException()
        {
            sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.FileAlreadyExists.Id);
        }

        public SpcfFileAlreadyExistsException() : base(sMessage)
        {
        }

        public SpcfFileAlreadyExistsException(String message) : base(message)
        {
        }

        public SpcfFileAlreadyExistsException(String message, Exception e) : base(message, e)
        {
        }

        public SpcfFileAlreadyExistsException(Exception e) : base(e)
        {
        }

        public SpcfFileAlreadyExistsException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
        {
        }

        public SpcfFileAlreadyExistsException(String message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
        {
        }

        public SpcfFileAlreadyExistsException(String message, Exception e, int applicationId, int architectureId, int moduleId)
            : base(message, e, applicationId, architectureId, moduleId)
        {
        }

        public SpcfFileAlreadyExistsException(Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId)
        {
        }

        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get { return SpcfPortabilityErrorEnum.FileAlreadyExists; }
        }
    }

}
