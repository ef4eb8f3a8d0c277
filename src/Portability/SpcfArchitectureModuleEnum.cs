using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// Identifiers for enumerating each Architecture Module as seen/used by
    /// its clients. For external clients, what is of interest is not
    /// identifying whether the module is  actually a code module, a dll or
    /// a project or a jar etc, which are actually different from the names
    /// of the modules used by the clients.
    /// </summary>
    public class SpcfArchitectureModuleEnum : SpcfIdentifierEnum
    {
        #region Modules

        /// <summary>
        /// The constructor is private, so the set of modules is closed to the instances declared in
        /// this class. Every id passed to the base must stay unique, since the id is all that
        /// distinguishes one module from another.
        /// </summary>
        private SpcfArchitectureModuleEnum(Int32 id) : base(id) { }

        /// <summary> The Portability System.</summary>
        public readonly static SpcfArchitectureModuleEnum Portability = 
            new SpcfArchitectureModuleEnum(1);

        /// <summary> The Primary Module.</summary>
        public readonly static SpcfArchitectureModuleEnum Primary = 
            new SpcfArchitectureModuleEnum(2);

        /// <summary> The Exceptions Module.</summary>
        public readonly static SpcfArchitectureModuleEnum ExceptionHandling =
            new SpcfArchitectureModuleEnum(3);

        /// <summary> The Configuration Module.</summary>
        public readonly static SpcfArchitectureModuleEnum Config =
            new SpcfArchitectureModuleEnum(4);

        /// <summary> The Logging Module.</summary>
        public readonly static SpcfArchitectureModuleEnum Logging =
            new SpcfArchitectureModuleEnum(5);

        ///<summary> The Xml Module.</summary>
        public readonly static SpcfArchitectureModuleEnum Xml =
            new SpcfArchitectureModuleEnum(6);

        /// <summary> The Transactions Module.</summary>
        public readonly static SpcfArchitectureModuleEnum Transactions =
            new SpcfArchitectureModuleEnum(7);

        /// <summary> The Net Module.</summary>
        public readonly static SpcfArchitectureModuleEnum Net =
            new SpcfArchitectureModuleEnum(8);

        /// <summary> The Components Module.</summary>
        public readonly static SpcfArchitectureModuleEnum Component =
            new SpcfArchitectureModuleEnum(9);

        /// <summary> The Data Access Module.</summary>
        public readonly static SpcfArchitectureModuleEnum DataAccess =
            new SpcfArchitectureModuleEnum(10);

        /// <summary> The Micro and Macro Orchestration Module.</summary>
        public readonly static SpcfArchitectureModuleEnum MicroOrchestration =
            new SpcfArchitectureModuleEnum(11);

        /// <summary> The Version Manager System.</summary>
        public readonly static SpcfArchitectureModuleEnum VersionManager =
            new SpcfArchitectureModuleEnum(12);

        #endregion

    }
}
