using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
	/// A runtime exception when a field, method or constructor is reached without access to it.
	/// </summary>
	[Serializable]
	public class SpcfIllegalAccessException:SpcfPortabilityModuleException
	{
		
		/// <summary>
		/// Returns IllegalAccess as this exception's error kind.
		/// </summary>
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.IllegalAccess; 
			}
		}

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        public SpcfIllegalAccessException(SerializationInfo info, StreamingContext context)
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
		
		public SpcfIllegalAccessException(System.Exception e):base(e)
		{
		}
	}
}
