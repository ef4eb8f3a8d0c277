using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Each subclass carries its own Serializable attribute, because it is not inherited.
    /// </summary>
    [System.Serializable]
    public class SpcfNullPointerException : SpcfPortabilityModuleException
    {
        /// <summary>
        /// Built once from the NullPointer entry at type initialization. A caller-supplied message
        /// replaces it entirely rather than being appended.
        /// </summary>
        private static string
            sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.NullPointer.Id);



        private const long serialVersionUID = 6426383453519254284L;

        // Required Constructor for any serializable class
        public SpcfNullPointerException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        // GetObjectData() need only be overridden if this class has updated state to be serialized
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // New fields added to this class must also be written here and restored in the
            // serialization constructor.
            base.GetObjectData(info, context);
        }


        /// <summary>
        /// I am the default constructor for this exception.  I will instantiate this exception to the default message.
        /// </summary>
        public SpcfNullPointerException()
            : base(sMessage) { }

        // constructors(string)
        public SpcfNullPointerException(string message)
            : base(message) { }

        // constructors(string, exception)
        public SpcfNullPointerException(string message, System.Exception e)
            : base(message, e) { }

        // constructors(exception)
        public SpcfNullPointerException(System.Exception e)
            : base(e) { }

        // constructors(appID, arcID, modID)
        public SpcfNullPointerException(int applicationId, int architectureId, int moduleId)
            : base(sMessage, applicationId, architectureId, moduleId) { }

        // constructors(string, appID, arcID, modID)
        public SpcfNullPointerException(string message, int applicationId, int architectureId, int moduleId)
            : base(message, applicationId, architectureId, moduleId) { }

        // constructors(string, exception, appID, arcID, modID)
        public SpcfNullPointerException(string message, System.Exception e, int applicationId, int architectureId, int moduleId)
            : base(message, e, applicationId, architectureId, moduleId) { }

        // constructors(exception, appID, arcID, modID)
        public SpcfNullPointerException(System.Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId) { }


        /// <summary>
        /// I return the PortabilityModule errorId.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            // Keep this in step with the NullPointer entry used for sMessage, so the error id and
            // the default text match.
            get { return SpcfPortabilityErrorEnum.NullPointer; }
        }
    }
}
