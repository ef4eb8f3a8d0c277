using System;
using Intuit.Jalrato.Foundations.Portability.Reflect;
using Intuit.Jalrato.Foundations.Portability.Resources;

namespace Intuit.Jalrato.Foundations.Portability {

    /// <summary>
    /// <para>Description:  This is the base class for all exceptions that are thrown by the Portability module.</para>
    /// </summary>
    [System.Serializable]
    public abstract class SpcfPortabilityModuleException : SpcfArchitectureException {

        private const long serialVersionUID = 1L;

        /// <summary>
        /// Retrieve the SPCF Portability Error constant defined in SpcfPortabilityErrorEnum corresponding
        /// to this exception.
        /// </summary>
        /// <value>A SPCF Portability Error constant defined in SpcfPortabilityErrorEnum.</value>
        protected abstract SpcfPortabilityErrorEnum SpcfPortabilityError { get; }

        /// <summary>
        /// Deserialization constructor for the portability branch. The concrete collection
        /// exceptions chain their own serialization constructors to it.
        /// </summary>
        public SpcfPortabilityModuleException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// This only delegates, because the class keeps no fields. Its ids come from overridden
        /// properties rather than stored state.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfPortabilityModuleException" /> class.
        /// </summary>
        public SpcfPortabilityModuleException() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfPortabilityModuleException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public SpcfPortabilityModuleException(string message) : base(message) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfPortabilityModuleException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="e">The e.</param>
        public SpcfPortabilityModuleException(string message, System.Exception e) : base(message, e) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfPortabilityModuleException" /> class.
        /// </summary>
        /// <param name="e">The e.</param>
        public SpcfPortabilityModuleException(System.Exception e) : base(e) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfPortabilityModuleException" /> class.
        /// </summary>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfPortabilityModuleException(int applicationId, int architectureId, int moduleId) : base(applicationId, architectureId, moduleId) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfPortabilityModuleException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfPortabilityModuleException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfPortabilityModuleException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="e">The e.</param>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfPortabilityModuleException(string message, System.Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfPortabilityModuleException" /> class.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfPortabilityModuleException(System.Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId) {
        }

        /// <summary>
        /// Retrieve the default exception message for a given id.
        /// </summary>
        /// <param name="messageId">The exception message id.</param>
        /// <returns>A default exception message.</returns>
        public static string GetDefaultMessage(int messageId) {
            // The resource key is the error id in text form, so an id of 42 is looked up under
            // "42".
            string messageIdStr = "" + messageId;
            string defaultMessage = "";

            // Everything that can fail sits inside the try, so no exception leaves this method. It
            // is called from static constructors, where an escaping exception would surface as
            // TypeInitializationException and leave the calling type unusable for the rest of the
            // application domain.
            try {
            // Translate the resource bundle name to a resource type name.
            string resourceBundleName = SpcfPortabilityResolver.TranslateTypeFullName(@"com.intuit.jalrato.foundations.portability.SpcfPortabilityExceptionStrings");

            // Create the assemblyfullname for the ResourceManager.
            string resourceAssemblyName = SpcfClass.CreateAssemblyFullName("Intuit.Jalrato.Foundations.Portability", typeof(SpcfPortabilityModuleException));

            // Create the resource manager.
            SpcfResourceManager resourceManager = SpcfResourceManager.CreateInstance(resourceBundleName, resourceAssemblyName);
            // Whatever GetString returns for the key is handed back unchanged.
            defaultMessage = resourceManager.GetString(messageIdStr);
            } catch (Exception exception) {
                // The fallback keeps the lookup error's text. A missing or broken resource table
                // therefore still yields a readable message instead of an exception.
                defaultMessage = "Could not retrieve exception message from SpcfPortabilityExceptionStrings due to the following error:" + exception.Message;
            }

            return defaultMessage;
        }

        #region Protected Methods
        /// <summary>
        /// Retrieve the id of the SPCF Portability Error constant defined in SpcfPortabilityErrorEnum identifying this instance of SpcfPortabilityException.
        /// </summary>
        /// <value>The id of a SPCF Portability Error constant defined in SpcfPortabilityErrorEnum.</value>
        protected override int ErrorIdForDefiningType {
            // The id is read from the abstract SpcfPortabilityError, so each concrete exception
            // declares its error constant once and the id follows.
            get {
                return SpcfPortabilityError.Id;
            }
        }

        /// <summary>
        /// Retrieve the SPCF Architecture Module constant defined in SpcfArchitectureModuleEnum corresponding
        /// to the module defining this exception.
        /// </summary>
        /// <value>A SPCF Architecture Module constant defined in SpcfArchitectureModuleEnum.</value>
        protected override SpcfArchitectureModuleEnum SpcfArchitectureModule {
            // This is fixed for the whole branch: every subclass reports the Portability module.
            // Together with the base's architecture id of 100, only the error id differs between
            // subclasses.
            get {
                return SpcfArchitectureModuleEnum.Portability;
            }
        }

        #endregion
    }
}
