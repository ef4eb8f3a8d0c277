using System;

namespace Intuit.Jalrato.Foundations.Portability
{
    /// <summary>
    /// An exception carrying application, architecture, module and error ids, a per-instance id
    /// and its chain of causes.
    /// </summary>
    public interface ISpcfException
    {
        /// <summary>
        /// The id of the application that raised the exception.
        /// </summary>
        int ApplicationId { get; }

        /// <summary>
        /// The id of the architectural layer that raised the exception.
        /// </summary>
        int ArchitectureId { get; }

        /// <summary>
        /// The id of the module within the architectural layer.
        /// </summary>
        int ModuleId { get; }

        /// <summary>
        /// The id of the error within the module.
        /// </summary>
        int ErrorId { get; }

        /// <summary>
        /// The composite "application.architecture.module.error" code.
        /// </summary>
        string ExceptionCode { get; }

        /// <summary>
        /// The id of this exception instance.
        /// </summary>
        string InstanceId { get; }

        /// <summary>
        /// The human readable message.
        /// </summary>
        string Message { get; }

        /// <summary>
        /// The direct cause of this exception, or null.
        /// </summary>
        System.Exception InnerCause { get; }

        /// <summary>
        /// The deepest cause in the chain; the exception itself when it has no cause.
        /// </summary>
        System.Exception InnerMostCause { get; }

        /// <summary>
        /// The stack trace information of this exception.
        /// </summary>
        string StackTraceInfo { get; }

        /// <summary>
        /// This exception's implementation.
        /// </summary>
        System.Exception Exception { get; }
    }
}
