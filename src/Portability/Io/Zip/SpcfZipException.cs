using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Io.Zip
{
	/// <summary>
	/// A runtime exception when an error occurs while zipping or unzipping.
	/// </summary>
	[Serializable]
	public class SpcfZipException:SpcfPortabilityModuleException
	{
		
		/// <summary>
		/// Returns Zip as this exception's error kind.
		/// </summary>
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.Zip; 
			}
		}

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        public SpcfZipException(SerializationInfo info, StreamingContext context)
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
		
		public SpcfZipException(System.Exception e):base(e)
		{
		}
	}
}
