using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
	/// A runtime exception when a method, constructor or property does not exist or cannot be reached.
	/// </summary>
	[Serializable]
	public class SpcfClassNoSuchMethodException:SpcfPortabilityModuleException
	{
		
		/// <summary>
		/// Returns NoSuchMethod as this exception's error kind.
		/// </summary>
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.NoSuchMethod; 
			}
		}

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        public SpcfClassNoSuchMethodException(SerializationInfo info, StreamingContext context)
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
		
		public SpcfClassNoSuchMethodException(System.String message):base(message)
		{
		}
		
		public SpcfClassNoSuchMethodException(System.Exception e):base(e)
		{
		}
	}
}
