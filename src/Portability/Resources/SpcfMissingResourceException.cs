using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Resources
{
	/// <summary>
	/// A runtime exception when a resource or a resource bundle cannot be found.
	/// </summary>
	[Serializable]
	public class SpcfMissingResourceException:SpcfPortabilityModuleException
	{
		
		/// <summary>
		/// Returns MissingResource as this exception's error kind.
		/// </summary>
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.MissingResource; 
			}
		}

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        public SpcfMissingResourceException(SerializationInfo info, StreamingContext context)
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
		
		public SpcfMissingResourceException(System.String message):base(message)
		{
		}
		
		public SpcfMissingResourceException(System.Exception e):base(e)
		{
		}
	}
}
