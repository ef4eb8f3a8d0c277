using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Serializable is not inherited. Without it here, serializing this exception fails even though
    /// the base is marked.
    /// </summary>
    [ System.Serializable ]
    public class SpcfNumberFormatException : SpcfPortabilityModuleException
    {
        /// <summary>
        /// One shared default from the NumberFormat entry, set once and used by the parameterless
        /// and id-only constructors.
        /// </summary>
        private static string
            sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.NumberFormat.Id);



        private const long serialVersionUID = -7645987993550219991L;

        // Required Constructor for any serializable class
        public SpcfNumberFormatException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        // GetObjectData() need only be overridden if this class has updated state to be serialized
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Delegates entirely to the base. If this class gains state, extend this together with
            // the serialization constructor.
            base.GetObjectData(info, context);
        }


        /// <summary>
        /// I am the default constructor for this exception.  I will instantiate this exception to the default message.
        /// </summary>
        public SpcfNumberFormatException()
            : base(sMessage) { }

        // constructors(string)
        public SpcfNumberFormatException(string message)
            : base(message) { }

        // constructors(string, exception)
        public SpcfNumberFormatException(string message, System.Exception e)
            : base(message, e) { }

        // constructors(exception)
        public SpcfNumberFormatException(System.Exception e)
            : base(e) { }

        // constructors(appID, arcID, modID)
        public SpcfNumberFormatException(int applicationId, int architectureId, int moduleId)
            : base(sMessage, applicationId, architectureId, moduleId) { }

        // constructors(string, appID, arcID, modID)
        public SpcfNumberFormatException(string message, int applicationId, int architectureId, int moduleId)
            : base(message, applicationId, architectureId, moduleId) { }

        // constructors(string, exception, appID, arcID, modID)
        public SpcfNumberFormatException(string message, System.Exception e, int applicationId, int architectureId, int moduleId)
            : base(message, e, applicationId, architectureId, moduleId) { }

        // constructors(exception, appID, arcID, modID)
        public SpcfNumberFormatException(System.Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId) { }


        /// <summary>
        /// I return the PortabilityModule errorId.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            // The reported error stays NumberFormat regardless of which constructor built the
            // exception.
            get { return SpcfPortabilityErrorEnum.NumberFormat; }
        }
    }
}
