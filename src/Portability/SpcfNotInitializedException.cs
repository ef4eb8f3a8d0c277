using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Serializable must be repeated here, since it is not inherited from the base type.
    /// </summary>
    [System.Serializable]
    public class SpcfNotInitializedException : SpcfPortabilityModuleException
    {
        /// <summary>
        /// Base default for NotInitialized, resolved once at type initialization. GetErrorMessage
        /// appends to it.
        /// </summary>
        private static string
            sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.NotInitialized.Id);



        private const long serialVersionUID = -8712876780626512124L;

        // Required Constructor for any serializable class
        public SpcfNotInitializedException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        // GetObjectData() need only be overridden if this class has updated state to be serialized
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Only base state is serialized, so the argument name survives only inside the message
            // text.
            base.GetObjectData(info, context);
        }


        /// <summary>
        /// Unlike the sibling types, the string constructors treat their text as an argument name,
        /// not a message: "config" gives sMessage + " Argument: config". A null name concatenates
        /// as empty, leaving a trailing " Argument: ".
        /// </summary>
        private static string GetErrorMessage(string argumentName)
        {
            return sMessage + " Argument: " + argumentName;
        }

        /// <summary>
        /// I am the default constructor for this exception.  I will instantiate this exception to the default message.
        /// </summary>
        public SpcfNotInitializedException()
            : base(sMessage) { }

        // constructors(string)
        public SpcfNotInitializedException(string argumentName)
            : base(GetErrorMessage(argumentName)) { }

        // constructors(string, exception)
        public SpcfNotInitializedException(string argumentName, System.Exception e)
            : base(GetErrorMessage(argumentName), e) { }

        // constructors(exception)
        public SpcfNotInitializedException(System.Exception e)
            : base(e) { }

        // constructors(appID, arcID, modID)
        public SpcfNotInitializedException(int applicationId, int architectureId, int moduleId)
            : base(sMessage, applicationId, architectureId, moduleId) { }

        // constructors(string, appID, arcID, modID)
        public SpcfNotInitializedException(string argumentName, int applicationId, int architectureId, int moduleId)
            : base(GetErrorMessage(argumentName), applicationId, architectureId, moduleId) { }

        // constructors(string, exception, appID, arcID, modID)
        public SpcfNotInitializedException(string argumentName, System.Exception e, int applicationId, int architectureId, int moduleId)
            : base(GetErrorMessage(argumentName), e, applicationId, architectureId, moduleId) { }

        // constructors(exception, appID, arcID, modID)
        public SpcfNotInitializedException(System.Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId) { }


        /// <summary>
        /// I return the PortabilityModule errorId.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            // The reported error is NotInitialized with or without an argument name.
            get { return SpcfPortabilityErrorEnum.NotInitialized; }
        }
    }
}
