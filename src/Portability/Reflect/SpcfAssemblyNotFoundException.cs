using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
	/// A runtime exception when an assembly cannot be found or loaded.
	/// </summary>
	[Serializable]
	public class SpcfAssemblyNotFoundException:SpcfPortabilityModuleException
	{
		
		/// <summary>
		/// Returns AssemblyNotFound as this exception's error kind.
		/// </summary>
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.AssemblyNotFound; 
			}
		}

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        public SpcfAssemblyNotFoundException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Called by the serializer.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
             base.GetObjectData(info, context);
        }
		
		static private string sMessage;
		
		/// <summary>
		/// sMessage holds the AssemblyNotFound default text, set once before any constructor runs.
		/// </summary>
		static SpcfAssemblyNotFoundException()
		{
			sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.AssemblyNotFound.Id);
		}
		
		/// <summary>
		/// No separator is added after sMessage; a null library name appears as empty.
		/// </summary>
		public static string GetErrorMessage(string library)
		{
			return sMessage + library;
		}
		
		/// <summary>
		/// Builds the message from the library name; the inner exception is kept as the cause.
		/// </summary>
		public SpcfAssemblyNotFoundException(string library, Exception e):base(GetErrorMessage(library), e)
		{
		}
		
		public SpcfAssemblyNotFoundException(System.String message):base(message)
		{
		}
	}
}
