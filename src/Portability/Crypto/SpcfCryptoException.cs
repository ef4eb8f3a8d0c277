/*
 * Defines the exception for crypto failures in the portability module, with all of its state and
 * behaviour coming from SpcfPortabilityModuleException. A static constructor looks up a default
 * message once for the CryptoError entry. The two constructors that take no message pass that
 * cached text to the base class, while the others forward their arguments unchanged. The
 * SpcfPortabilityError override ties every instance to CryptoError. Serialization adds no fields
 * here, so the serialization constructor and GetObjectData defer entirely to the base.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Crypto
{
    /**
     * Exception class for all crypto calls
     */
    [Serializable()]
    public class SpcfCryptoException : SpcfPortabilityModuleException
    {
        private const long serialVersionUID = -8155375145727633981L;
        /// <summary>
        /// Shared by all instances and filled once by the static constructor; because it is static,
        /// it is not part of any instance's serialized data.
        /// </summary>
        private static String sMessage;

        /**
         * Constructor required for serializable
         */
        public SpcfCryptoException( SerializationInfo info, StreamingContext context )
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
        /// The runtime runs this before the first instance is created, so sMessage already holds
        /// the default text when a parameterless constructor passes it to base.
        /// </summary>
        static SpcfCryptoException()
        {
            sMessage = GetDefaultMessage( SpcfPortabilityErrorEnum.CryptoError.Id );
        }

        public SpcfCryptoException()
            : base( sMessage )
        {
        }

        public SpcfCryptoException( String message )
            : base( message )
        {
        }

        public SpcfCryptoException( String message, Exception e )
            : base( message, e )
        {
        }

        public SpcfCryptoException( Exception e )
            : base( e )
        {
        }


        /** Main constructors */
        public SpcfCryptoException( int applicationId, int architectureId, int moduleId )
            : base( sMessage, applicationId, architectureId, moduleId )
        {
        }

        /// <summary>
        /// Caller-supplied text takes the place of the cached default, while the three ids go to
        /// the base class as given.
        /// </summary>
        public SpcfCryptoException( String message, int applicationId, int architectureId, int moduleId )
            : base( message, applicationId, architectureId, moduleId )
        {
        }

        public SpcfCryptoException( String message, Exception e, int applicationId, int architectureId, int moduleId )
            : base( message, e, applicationId, architectureId, moduleId )
        {
        }

        public SpcfCryptoException( Exception e, int applicationId, int architectureId, int moduleId )
            : base( e, applicationId, architectureId, moduleId )
        {
        }
        #endregion // Constructors


        /**
         * These method must be implemented in the Exception class that finds the error string
         */
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get { return SpcfPortabilityErrorEnum.CryptoError; }
        }
    }
}
