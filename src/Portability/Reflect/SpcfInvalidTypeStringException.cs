using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
	/// A runtime exception when a portable type string is not valid.
	/// </summary>
	[Serializable]
	public class SpcfInvalidTypeStringException:SpcfPortabilityModuleException
	{
		
		/// <summary>
		/// Returns InvalidTypeString as this exception's error kind.
		/// </summary>
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.InvalidTypeString; 
			}
		}

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        public SpcfInvalidTypeStringException(SerializationInfo info, StreamingContext context)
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
		/// sMessage holds the InvalidTypeString default text, set once before any constructor runs.
		/// </summary>
		static SpcfInvalidTypeStringException()
		{
			sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.InvalidTypeString.Id);
		}
		
		/// <summary>
		/// No separator is added after sMessage; a null type string appears as empty.
		/// </summary>
		public static string GetErrorMessage(string typeString)
		{
			return sMessage + typeString;
		}
		
		/// <summary>
		/// The message is the default text followed by the rejected type string.
		/// </summary>
		public SpcfInvalidTypeStringException(string typeString):base(GetErrorMessage(typeString))
		{
		}
	}
}
