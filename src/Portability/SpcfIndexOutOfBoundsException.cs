using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Serializable is not inherited, so every subclass needs its own attribute alongside the
    /// serialization constructor.
    /// </summary>
    [ System.Serializable ]
    public class SpcfIndexOutOfBoundsException : SpcfPortabilityModuleException
    {
        /// <summary>
        /// Resolved once at type initialization from the IndexOutOfBounds entry and shared by the
        /// parameterless and id-only constructors. If the lookup throws, every use of this type
        /// fails.
        /// </summary>
        private static string
            sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.IndexOutOfBounds.Id);



        private const long serialVersionUID = -4751072765992689564L;

        // Required Constructor for any serializable class
        public SpcfIndexOutOfBoundsException(SerializationInfo info, StreamingContext context)
            : base(info, context) { }

        // GetObjectData() need only be overridden if this class has updated state to be serialized
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // A field added to this class must be written here and read back in the serialization
            // constructor, or it is lost on a round trip.
            base.GetObjectData(info, context);
        }


        /// <summary>
        /// I am the default constructor for this exception.  I will instantiate this exception to the default message.
        /// </summary>
        public SpcfIndexOutOfBoundsException()
            : base(sMessage) { }

        // constructors(string)
        public SpcfIndexOutOfBoundsException(string message)
            : base(message) { }

        // constructors(string, exception)
        public SpcfIndexOutOfBoundsException(string message, System.Exception e)
            : base(message, e) { }

        // constructors(exception)
        public SpcfIndexOutOfBoundsException(System.Exception e)
            : base(e) { }

        // constructors(appID, arcID, modID)
        public SpcfIndexOutOfBoundsException(int applicationId, int architectureId, int moduleId)
            : base(sMessage, applicationId, architectureId, moduleId) { }

        // constructors(string, appID, arcID, modID)
        public SpcfIndexOutOfBoundsException(string message, int applicationId, int architectureId, int moduleId)
            : base(message, applicationId, architectureId, moduleId) { }

        // constructors(string, exception, appID, arcID, modID)
        public SpcfIndexOutOfBoundsException(string message, System.Exception e, int applicationId, int architectureId, int moduleId)
            : base(message, e, applicationId, architectureId, moduleId) { }

        // constructors(exception, appID, arcID, modID)
        public SpcfIndexOutOfBoundsException(System.Exception e, int applicationId, int architectureId, int moduleId)
            : base(e, applicationId, architectureId, moduleId) { }


        /// <summary>
        /// I return the PortabilityModule errorId.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            // Keep this the same member sMessage is built from, so the default text and the
            // reported error agree.
            get { return SpcfPortabilityErrorEnum.IndexOutOfBounds; }
        }
    }
}
