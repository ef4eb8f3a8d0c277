/*
 * Defines the exception raised when a URL cannot be used because it is malformed, building on
 * SpcfPortabilityModuleException and keeping no state of its own. A static constructor fetches the
 * default message for the MalformedUrl entry a single time. Constructors without a message
 * argument hand that shared text to the base class, and the rest pass their message, inner
 * exception and ids through unchanged. The SpcfPortabilityError override fixes the error kind to
 * MalformedUrl for every instance. The serialization members only forward to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Net
{
    /**
     * The Exception class for all SpcfMalformedUrlExceptions.
     */

    [Serializable()]
    public class SpcfMalformedUrlException : SpcfPortabilityModuleException
    {
        private const long serialVersionUID = 4882933733275380411L;
        /// <summary>
        /// Default text shared across instances; it is set once and never changes afterwards, and
        /// being static it is left out of serialization.
        /// </summary>
        private static String sMessage;

        /**
         * Constructor required for serializable
         */
        public SpcfMalformedUrlException( SerializationInfo info, StreamingContext context )
            : base( info, context )
        {
        }

        /**
         * Method required for serializable
         */
        public override void GetObjectData( SerializationInfo info, StreamingContext context )
        {
            base.GetObjectData( info, context );
        }


        #region Constructors

        /// <summary>
        /// This runs before any instance is built, which guarantees sMessage is assigned before the
        /// message-less constructors read it.
        /// </summary>
        static SpcfMalformedUrlException()
        {
            sMessage = GetDefaultMessage( SpcfPortabilityErrorEnum.MalformedUrl.Id );
        }

        public SpcfMalformedUrlException()
            : base( sMessage )
        {
        }

        public SpcfMalformedUrlException( String message )
            : base( message )
        {
        }

        public SpcfMalformedUrlException( String message, Exception e )
            : base( message, e )
        {
        }

        public SpcfMalformedUrlException( Exception e )
            : base( e )
        {
        }


        /** Main constructors */
        public SpcfMalformedUrlException( int applicationId, int architectureId, int moduleId )
            : base( sMessage, applicationId, architectureId, moduleId )
        {
        }

        public SpcfMalformedUrlException( String message, int applicationId, int architectureId, int moduleId )
            : base( message, applicationId, architectureId, moduleId )
        {
        }

        /// <summary>
        /// Keeps the inner exception as the cause alongside the explicit message and the three ids.
        /// </summary>
        public SpcfMalformedUrlException( String message, Exception e, int applicationId, int architectureId, int moduleId )
            : base( message, e, applicationId, architectureId, moduleId )
        {
        }

        public SpcfMalformedUrlException( Exception e, int applicationId, int architectureId, int moduleId )
            : base( e, applicationId, architectureId, moduleId )
        {
        }

        #endregion // Constructors

        /**
                * These method must be implemented in the Exception class that finds the error string
                */
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get { return SpcfPortabilityErrorEnum.MalformedUrl; }
        }
    }
}
