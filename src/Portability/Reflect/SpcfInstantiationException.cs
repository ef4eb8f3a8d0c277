using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
	/// A runtime exception when an instance of a class cannot be created.
	/// </summary>
	[Serializable]
	public class SpcfInstantiationException:SpcfPortabilityModuleException
	{
		
		/// <summary>
		/// Returns Instantiation as this exception's error kind.
		/// </summary>
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.Instantiation; 
			}
		}

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        public SpcfInstantiationException(SerializationInfo info, StreamingContext context)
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
		
		public SpcfInstantiationException(System.String message):base(message)
		{
		}
		
		public SpcfInstantiationException(System.Exception e):base(e)
		{
		}
	}
}
