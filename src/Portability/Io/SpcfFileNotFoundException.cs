/*
 * Signals the file-not-found portability error with a subclass that stores nothing of its own. The
 * static constructor resolves the default message from the FileNotFound error id once and keeps it
 * in a static field. The parameterless constructor and the one taking only the three ids pass that
 * text up, and every other constructor forwards its arguments unchanged. The error property names
 * FileNotFound, matching the id used for the default message.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Io
{
    [Serializable]
    public class SpcfFileNotFoundException : SpcfPortabilityModuleException
    {
        private const long serialVersionUID = -3893243310219994688L;
        
        private static string sMessage;

        /// <summary>
        /// Serialization constructor; restoration is left entirely to the base class because this
        /// type declares no instance fields.
        /// </summary>
        public SpcfFileNotFoundException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
        }

        static SpcfFileNotFoundException()
        {
            sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.FileNotFound.Id);
        }

        public SpcfFileNotFoundException() : base(sMessage)
        {
        }

        public SpcfFileNotFoundException(String message) : base(message)
        {
        }

        public SpcfFileNotFoundException(String message, Exception e) : base(message, e)
        {
        }

        public SpcfFileNotFoundException(Exception e) : base(e)
        {
        }

        /// <summary>
        /// Supplies the default FileNotFound text while passing the three ids through unchanged.
        /// </summary>
        public SpcfFileNotFoundException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
        {
        }

        public SpcfFileNotFoundException(String message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
        {
        }

        public SpcfFileNotFoundException(String message, Exception e, int applicationId, int architectureId, int moduleId)
            : base(message, e, applicationId, architectureId, moduleId)
        {
        }

        public SpcfFileNotFoundException(Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId)
        {
        }

        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get { return SpcfPortabilityErrorEnum.FileNotFound; }
        }
    }

}
