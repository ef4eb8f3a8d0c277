using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// An operational incident: something that happened in a given architecture layer and module,
    /// identified by an operational id and ranked by a priority. Exceptions of the library are
    /// incidents too.
    /// </summary>
    public interface ISpcfIncident
    {
        /// <summary>
        /// The id of the architectural layer in which the incident occurred.
        /// </summary>
        int ArchitectureId { get; }

        /// <summary>
        /// The id of the module within the architectural layer.
        /// </summary>
        int ModuleId { get; }

        /// <summary>
        /// The human readable message describing the incident.
        /// </summary>
        string Message { get; }

        /// <summary>
        /// The priority of the incident.
        /// </summary>
        SpcfPriority Priority { get; set; }

        /// <summary>
        /// The operational id, "architecture.module.incident" unless overridden.
        /// </summary>
        string OperationalId { get; }
    }
}
