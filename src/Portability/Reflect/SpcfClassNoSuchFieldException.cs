using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
	/// A runtime exception when a field does not exist.
	/// </summary>
	[Serializable]
	public class SpcfClassNoSuchFieldException:SpcfPortabilityModuleException
	{
		
		/// <summary>
		/// Returns NoSuchField as this exception's error kind.
		/// </summary>
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.NoSuchField; 
			}
		}

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        public SpcfClassNoSuchFieldException(SerializationInfo info, StreamingContext context)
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
		
		public SpcfClassNoSuchFieldException(System.String message):base(message)
		{
		}
	}
}
