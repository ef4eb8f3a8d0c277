using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Declared per class because Serializable is not inherited. The (info, context) constructor is
    /// the matching half for deserialization.
    /// </summary>
    [System.Serializable]
    public class SpcfInvalidOperationException : SpcfPortabilityModuleException
    {
        /// <summary>
        /// Computed once from the InvalidOperation entry when the type initializes. Constructors
        /// given an explicit message bypass it.
        /// </summary>
        private static string
            sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.InvalidOperation.Id);



        private const long serialVersionUID = -1665323515580831033L;

        // Required Constructor for any serializable class
        public SpcfInvalidOperationException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        // GetObjectData() need only be overridden if this class has updated state to be serialized
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Base fields cover everything this class holds today. If that changes, extend this
            // and the serialization constructor together.
            base.GetObjectData(info, context);
        }


        /// <summary>
        /// I am the default constructor for this exception.  I will instantiate this exception to the default message.
        /// </summary>
        public SpcfInvalidOperationException()
            : base(sMessage) { }

        // constructors(string)
        public SpcfInvalidOperationException(string message)
            : base(message) { }

        // constructors(string, exception)
        public SpcfInvalidOperationException(string message, System.Exception e)
            : base(message, e) { }

        // constructors(exception)
        public SpcfInvalidOperationException(System.Exception e)
            : base(e) { }

        // constructors(appID, arcID, modID)
        public SpcfInvalidOperationException(int applicationId, int architectureId, int moduleId)
            : base(sMessage, applicationId, architectureId, moduleId) { }

        // constructors(string, appID, arcID, modID)
        public SpcfInvalidOperationException(string message, int applicationId, int architectureId, int moduleId)
            : base(message, applicationId, architectureId, moduleId) { }

        // constructors(string, exception, appID, arcID, modID)
        public SpcfInvalidOperationException(string message, System.Exception e, int applicationId, int architectureId, int moduleId)
            : base(message, e, applicationId, architectureId, moduleId) { }

        // constructors(exception, appID, arcID, modID)
        public SpcfInvalidOperationException(System.Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId) { }


        /// <summary>
        /// I return the PortabilityModule errorId.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            // Must match the member used for sMessage, or the default text would describe a
            // different error than the one reported.
            get { return SpcfPortabilityErrorEnum.InvalidOperation; }
        }
    }
}
