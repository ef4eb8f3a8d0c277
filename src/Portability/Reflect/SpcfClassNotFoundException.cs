/*
 * Defines the exception thrown when a type cannot be found in an assembly, carrying the
 * ClassNotFound error category. Unlike its siblings, most constructors take a library name and a
 * type name and compose the message through GetErrorMessage. Only the single-string overloads take
 * a ready message.
 */
using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
	/// A runtime exception when a class is not found.
	/// </summary>
	[Serializable]	
	public class SpcfClassNotFoundException:SpcfPortabilityModuleException
	{
		
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.ClassNotFound; 
			}
		}
        private const long serialVersionUID = -937767639997583562L;

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public SpcfClassNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Called by the serializer.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
             base.GetObjectData(info, context);
        }
		
	     private static string sMessage;
		

		
		static SpcfClassNotFoundException()
		{
			sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.ClassNotFound.Id);
		}
		
		/// <summary>
		/// Appends the type and assembly names to the default text with no separator after it. For
		/// example, typeName "Widget" and assemblyName "Lib" give the default text followed
		/// directly by "Widget in Lib". The method is public, so callers can build the same text
		/// without throwing.
		/// </summary>
		public static string GetErrorMessage(string assemblyName, string typeName)
		{
			return sMessage + typeName + " in " + assemblyName;
		}
		
		/// <summary>
		/// Here the two strings are a library name and a type name, not a message. The library name
		/// is passed as GetErrorMessage's assemblyName.
		/// </summary>
		public SpcfClassNotFoundException(string library, string typeName, Exception e):base(GetErrorMessage(library, typeName), e)
		{
		}
		
		public SpcfClassNotFoundException(string message):base(message)
		{
		}
		
		public SpcfClassNotFoundException(string library, string typeName, Exception e, int applicationId, int architectureId, int moduleId):base(GetErrorMessage(library, typeName), e, applicationId, architectureId, moduleId)
		{
		}
		
		/// <summary>
		/// Use this overload when the caller already has the full text, so GetErrorMessage is
		/// bypassed.
		/// </summary>
		public SpcfClassNotFoundException(string message, int applicationId, int architectureId, int moduleId):base(message, applicationId, architectureId, moduleId)
		{
		}
	}
}
