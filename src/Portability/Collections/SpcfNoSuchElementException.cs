using System;
using Intuit.Jalrato.Foundations.Portability.Resources;

namespace Intuit.Jalrato.Foundations.Portability.Collections {

    /// <summary>
    /// <para>Description: This runtime exception is thrown when a NoSuchElementException occurs.</para>
    /// </summary>
    [System.Serializable]
    public class SpcfNoSuchElementException : SpcfPortabilityModuleException {

        /// <summary>
        /// Generated serialversionuid.
        /// </summary>
        private const long serialVersionUID = -4068541742741623325L;

        /// <summary>
        /// The Exception sMessage.
        /// </summary>
        private static string sMessage;

        /// <summary>
        /// Needed so a serialized instance can be rebuilt. The static sMessage is not serialized
        /// and is fetched again on the receiving side.
        /// </summary>
        public SpcfNoSuchElementException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// This only delegates, because this class adds no instance fields.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfNoSuchElementException" /> class.
        /// </summary>
        public SpcfNoSuchElementException() : base(sMessage) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfNoSuchElementException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public SpcfNoSuchElementException(string message) : base(message) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfNoSuchElementException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="e">The e.</param>
        public SpcfNoSuchElementException(string message, System.Exception e) : base(message, e) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfNoSuchElementException" /> class.
        /// </summary>
        /// <param name="e">The e.</param>
        public SpcfNoSuchElementException(System.Exception e) : base(e) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfNoSuchElementException" /> class.
        /// </summary>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfNoSuchElementException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfNoSuchElementException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfNoSuchElementException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfNoSuchElementException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="e">The e.</param>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfNoSuchElementException(string message, System.Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfNoSuchElementException" /> class.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfNoSuchElementException(System.Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId) {
        }
        /// <summary>
        /// This runs once, before any instance exists, so sMessage is already set when the
        /// parameterless and three-id constructors hand it to the base. The message is read once
        /// per application domain, in the culture current at that moment.
        /// </summary>
        static SpcfNoSuchElementException() {
            // This cannot throw. On a failed lookup, GetDefaultMessage supplies the fallback text,
            // which every instance built without a message then carries.
            sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.NoSuchElement.Id);
        }

        #region Protected Methods

        /// <summary>
        /// Retrieve the SPCF Portability Error constant defined in SpcfPortabilityErrorEnum identifying this instance of SpcfPortabilityException.
        /// </summary>
        /// <value>A SPCF Portability Error constant defined in SpcfPortabilityErrorEnum.</value>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError {
            get {
                // The static constructor uses the NoSuchElement constant directly for its lookup.
                // Keep the two in step, or the default message will describe a different error
                // than the id reported here.
                return SpcfPortabilityErrorEnum.NoSuchElement;
            }
        }
        #endregion
    }
}
