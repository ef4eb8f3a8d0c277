using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Io
{	
	/// <summary>
	/// Raised when an attempt was made to create a directory that has already existed.
	/// </summary>
	[Serializable]
	public class SpcfDirAlreadyExistsException : SpcfPortabilityModuleException
	{		  
        /// <summary>
        /// Maps this exception to its error enum so callers can branch on the code instead of the
        /// message text.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get
            {
                return SpcfPortabilityErrorEnum.DirAlreadyExists;
            }
        }
		/// <summary>
		/// Used only by the parameterless constructor; the other constructors pass their own
		/// message or inner exception.
		/// </summary>
		private static string sMessage = "Directory already exists.";

		/// <summary>
		///	Default Constructor. 
		/// </summary>
		public SpcfDirAlreadyExistsException() : base(sMessage)
		{
		}
		
		
		/// <summary>
		/// Constructs an exception type object.
		/// </summary>
		/// <param name="message">Customized message.</param>
		public SpcfDirAlreadyExistsException(String  message) : base(message)
		{
		}

        /// <summary>
        /// Constructs an exception type object.
        /// </summary>
        /// <param name="message">Customized message.</param>
        /// <param name="e">The inner exception of this exception type</param>
		public SpcfDirAlreadyExistsException(string  message, Exception e) : base(message, e)
		{
		}
		
		
		/// <summary>
		/// Constructs an exception type object.
		/// </summary>
		/// <param name="e">An exception from the original source.</param>
		public SpcfDirAlreadyExistsException(Exception e) : base(e)
		{
		}

        /// <summary>
        /// Creates an SpcfDirAlreadyExistsException object with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo holding the serialized data associated with SpcfDirAlreadyExistsException.</param>
        /// <param name="context">The StreamingContext containing the source and destination of the serialized stream.</param>
        protected SpcfDirAlreadyExistsException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
	}	
}
