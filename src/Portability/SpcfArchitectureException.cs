namespace Intuit.Jalrato.Foundations.Portability {

    /// <summary>
    /// <para>Description:  This is the base class for all exceptions that are thrown by architecture modules.</para>
    /// </summary>
    [System.Serializable]
    public abstract class SpcfArchitectureException : SpcfApplicationException {

        private const long serialVersionUID = 5488048048149393845L;

        /// <summary>
        /// The ID of the architecture.
        /// </summary>
        private const int ArchitectureIdForDefiningTypeConst = 100;

        /// <summary>
        /// Retrieve the SPCF Architecture Module constant defined in SpcfArchitectureModuleEnum corresponding
        /// to the module defining this exception.
        /// </summary>
        /// <value>A SPCF Architecture Module constant defined in SpcfArchitectureModuleEnum.</value>
        protected abstract SpcfArchitectureModuleEnum SpcfArchitectureModule { get; }

        /// <summary>
        /// Deserialization constructor, used when the runtime rebuilds a serialized instance. Every
        /// concrete subclass needs a matching constructor chained to this one, or deserializing
        /// that subclass fails for lack of one.
        /// </summary>
        public SpcfArchitectureException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context) {
        }

        /// <summary>
        /// This class stores no state of its own, so it only delegates. A field added here must
        /// also be written here and read back in the serialization constructor, or its value is
        /// lost across a round trip.
        /// </summary>
        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
            base.GetObjectData(info, context);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfArchitectureException" /> class.
        /// </summary>
        public SpcfArchitectureException() {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfArchitectureException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        public SpcfArchitectureException(string message) : base(message) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfArchitectureException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="e">The e.</param>
        public SpcfArchitectureException(string message, System.Exception e) : base(message, e) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfArchitectureException" /> class.
        /// </summary>
        /// <param name="e">The e.</param>
        public SpcfArchitectureException(System.Exception e) : base(e) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfArchitectureException" /> class.
        /// </summary>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfArchitectureException(int applicationId, int architectureId, int moduleId) : base(applicationId, architectureId, moduleId) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfArchitectureException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfArchitectureException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfArchitectureException" /> class.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="e">The e.</param>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfArchitectureException(string message, System.Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId) {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SpcfArchitectureException" /> class.
        /// </summary>
        /// <param name="e">The e.</param>
        /// <param name="applicationId">The application id.</param>
        /// <param name="architectureId">The architecture id.</param>
        /// <param name="moduleId">The module id.</param>
        public SpcfArchitectureException(System.Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId) {
        }

        #region Protected Methods
        /// <summary>
        /// Retrieve the Module Id defined in SpcfArchitectureModuleEnum corresponding
        /// to the module defining this exception.
        /// </summary>
        /// <value>A SPCF Architecture Module Id defined in SpcfArchitectureModuleEnum.</value>
        protected override int ModuleIdForDefiningType {
            // The id comes from the abstract SpcfArchitectureModule, so a subclass picks only the
            // module constant and the id follows from it. If a subclass returns null there, this
            // getter throws NullReferenceException.
            get {
                return SpcfArchitectureModule.Id;
            }
        }

        /// <summary>
        /// Retrieve the id of Architecture.
        /// </summary>
        /// <value>An architecture id.</value>
        protected override int ArchitectureIdForDefiningType {
            // This is fixed at 100 for every exception below this class, whatever the concrete
            // module. Subclasses choose the module and error ids but never this one.
            get {
                return ArchitectureIdForDefiningTypeConst;
            }
        }
        #endregion
    }
}
