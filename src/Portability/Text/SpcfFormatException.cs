using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Text
{
	/// <summary>
	/// A runtime exception when a pattern or a formatted value has a format that cannot be used.
	/// </summary>
	[Serializable]
	public class SpcfFormatException:SpcfPortabilityModuleException
	{
		
		/// <summary>
		/// Returns Format as this exception's error kind.
		/// </summary>
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.Format; 
			}
		}

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        public SpcfFormatException(SerializationInfo info, StreamingContext context)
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
		/// sMessage holds the Format default text, set once before any constructor runs.
		/// </summary>
		static SpcfFormatException()
		{
			sMessage = SpcfPortabilityModuleException.GetDefaultMessage(SpcfPortabilityErrorEnum.Format.Id);
		}
		
		public SpcfFormatException():base(sMessage)
		{
		}
		
		public SpcfFormatException(System.String message):base(message)
		{
		}
		
		public SpcfFormatException(System.String message, System.Exception e):base(message, e)
		{
		}
		
		public SpcfFormatException(System.Exception e):base(e)
		{
		}
	}
}
