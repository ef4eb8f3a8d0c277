using System;
using Intuit.Jalrato.Foundations.Portability.Resources;

namespace Intuit.Jalrato.Foundations.Portability.Collections {

    /// <summary>
    /// <para>Description:  This runtime exception is thrown when a ConcurrentModificationException occurs.</para>
    /// </summary>
    [System.Serializable]
    public class SpcfConcurrentModificationException : SpcfPortabilityModuleException {

        /// <summary>
        /// Generated serialversionuid.
        /// </summary>
        private const long serialVersionUID = -648566403351849094L;

        /// <summary>
        /// The Exception sMessage.
        /// </summary>
        private static string sMessage;

        /// <summary>
        /// Required so a serialized instance can be rebuilt. sMessage is static, so it is not part
        /// of the serialized data and is looked up again in the receiving process.
        /// </summary>
        public SpcfConcurrentModificationException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// There is nothing to add, since this class has no instance fields.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfConcurrentModificationException" /> class.
        /// </summary>
        public SpcfConcurrentModificationException() : base(sMessage) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfConcurrentModificationException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public SpcfConcurrentModificationException(string message) : base(message) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfConcurrentModificationException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="e">The e.</param>
        public SpcfConcurrentModificationException(string message, System.Exception e) : base(message, e) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfConcurrentModificationException" /> class.
        /// </summary>
        /// <param name="e">The e.</param>
        public SpcfConcurrentModificationException(System.Exception e) : base(e) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfConcurrentModificationException" /> class.
        /// </summary>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfConcurrentModificationException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfConcurrentModificationException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfConcurrentModificationException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfConcurrentModificationException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="e">The e.</param>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfConcurrentModificationException(string message, System.Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfConcurrentModificationException" /> class.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfConcurrentModificationException(System.Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId) {
        }
        /// <summary>
        /// The runtime runs this once, before the first instance is created or any static member is
        /// used. That guarantees sMessage is set before the parameterless and the three-id
        /// constructors pass it to the base. The text is fetched once per application domain, and
        /// later culture changes do not alter it.
        /// </summary>
        static SpcfConcurrentModificationException() {
            // If the lookup fails, GetDefaultMessage returns its fallback text instead of
            // throwing. That text then becomes the message of every instance created without an
            // explicit one.
            sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.ConcurrentModification.Id);
        }

        #region Protected Methods

        /// <summary>
        /// Retrieve the SPCF Portability Error constant defined in SpcfPortabilityErrorEnum identifying this instance of SpcfPortabilityException.
        /// </summary>
        /// <value>A SPCF Portability Error constant defined in SpcfPortabilityErrorEnum.</value>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError {
            get {
                // The static constructor looks the default text up with this same constant
                // directly, not through this property. Change both together, or the message and
                // the reported error id will disagree.
                return SpcfPortabilityErrorEnum.ConcurrentModification;
            }
        }
        #endregion
    }
}
