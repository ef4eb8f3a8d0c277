using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Needed on each subclass, since the attribute does not pass down from the base exception.
    /// </summary>
    [System.Serializable]
    public class SpcfInvalidFactoryStateException : SpcfPortabilityModuleException
    {
        /// <summary>
        /// A fixed literal, unlike the sibling types, so this default does not follow
        /// GetDefaultMessage's text for InvalidFactoryState. The parameterless and id-only
        /// constructors use it.
        /// </summary>
        private static string
            sMessage = "Invalid factory state.";

        // Required Constructor for any serializable class
        public SpcfInvalidFactoryStateException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        // GetObjectData() need only be overridden if this class has updated state to be serialized
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only base state is written. New fields here need matching writes here and reads in
            // the serialization constructor.
            base.GetObjectData(info, context);
        }


        private const long serialVersionUID = -4632784395166753893L;

        /// <summary>
        /// I am the default constructor for this exception.  I will instantiate this exception to the default message.
        /// </summary>
        public SpcfInvalidFactoryStateException()
            : base(sMessage) { }

        // constructors(string)
        public SpcfInvalidFactoryStateException(string message)
            : base(message) { }

        // constructors(string, exception)
        public SpcfInvalidFactoryStateException(string message, System.Exception e)
            : base(message, e) { }

        // constructors(exception)
        public SpcfInvalidFactoryStateException(System.Exception e)
            : base(e) { }

        // constructors(appID, arcID, modID)
        public SpcfInvalidFactoryStateException(int applicationId, int architectureId, int moduleId)
            : base(sMessage, applicationId, architectureId, moduleId) { }

        // constructors(string, appID, arcID, modID)
        public SpcfInvalidFactoryStateException(string message, int applicationId, int architectureId, int moduleId)
            : base(message, applicationId, architectureId, moduleId) { }

        // constructors(string, exception, appID, arcID, modID)
        public SpcfInvalidFactoryStateException(string message, System.Exception e, int applicationId, int architectureId, int moduleId)
            : base(message, e, applicationId, architectureId, moduleId) { }

        // constructors(exception, appID, arcID, modID)
        public SpcfInvalidFactoryStateException(System.Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId) { }


        /// <summary>
        /// I return the PortabilityModule errorId.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            // The reported error stays InvalidFactoryState whatever message a caller passes in.
            get { return SpcfPortabilityErrorEnum.InvalidFactoryState; }
        }
    }
}
