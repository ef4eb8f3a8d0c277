using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Io
{	
	/// <summary>
	/// Raised when an attempt was made access a directory that doesn't exist.
	/// </summary>
	[Serializable]
	public class SpcfDirNotFoundException : SpcfPortabilityModuleException
	{		  
        /// <summary>
        /// Maps this exception to its error enum so callers can branch on the code instead of the
        /// message text.
        /// </summary>
        protected override SpcfPortabilityErrorEnum SpcfPortabilityError
        {
            get
            {
                return SpcfPortabilityErrorEnum.DirNotFound;
            }
        }
		/// <summary>
		/// Used only by the parameterless constructor; the other constructors pass their own
		/// message or inner exception.
		/// </summary>
		private static string sMessage = "Directory not found.";

		/// <summary>
		///	Default Constructor. 
		/// </summary>
		public SpcfDirNotFoundException() : base(sMessage)
		{
		}
		
		
		/// <summary>
		/// Constructs an exception type object.
		/// </summary>
		/// <param name="message">Customized message.</param>
		public SpcfDirNotFoundException(String  message) : base(message)
		{
		}

        /// <summary>
        /// Constructs an exception type object.
        /// </summary>
        /// <param name="message">Customized message.</param>
        /// <param name="e">The inner exception of this exception type</param>
		public SpcfDirNotFoundException(string  message, Exception e) : base(message, e)
		{
		}
		
		
		/// <summary>
		/// Constructs an exception type object.
		/// </summary>
		/// <param name="e">An exception from the original source.</param>
		public SpcfDirNotFoundException(Exception e) : base(e)
		{
		}

        /// <summary>
        /// Creates an SpcfDirNotFoundException object with serialized data.
        /// </summary>
        /// <param name="info">The SerializationInfo holding the serialized data associated with SpcfDirNotFoundException.</param>
        /// <param name="context">The StreamingContext containing the source and destination of the serialized stream.</param>
        protected SpcfDirNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
	}	
}
