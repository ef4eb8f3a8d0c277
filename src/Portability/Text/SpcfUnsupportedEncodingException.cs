using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Text
{
	/// <summary>
	/// A runtime exception when a character encoding is not supported.
	/// </summary>
	[Serializable]
	public class SpcfUnsupportedEncodingException:SpcfPortabilityModuleException
	{
		
		/// <summary>
		/// Returns UnsupportedEncoding as this exception's error kind.
		/// </summary>
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.UnsupportedEncoding; 
			}
		}

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        public SpcfUnsupportedEncodingException(SerializationInfo info, StreamingContext context)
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
		/// sMessage holds the UnsupportedEncoding default text, set once before any constructor runs.
		/// </summary>
		static SpcfUnsupportedEncodingException()
		{
			sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.UnsupportedEncoding.Id);
		}
		
		public SpcfUnsupportedEncodingException():base(sMessage)
		{
		}
		
		public SpcfUnsupportedEncodingException(System.String message):base(message)
		{
		}
	}
}
