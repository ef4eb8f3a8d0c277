using System;
using System.Runtime.Serialization;

namespace Intuit.Jalrato.Foundations.Portability.Reflect
{
	/// <summary>
	/// A runtime exception wrapping the exception thrown by an invoked method or constructor.
	/// </summary>
	[Serializable]
	public class SpcfInvocationTargetException:SpcfPortabilityModuleException
	{
		
		/// <summary>
		/// Returns InvocationTarget as this exception's error kind.
		/// </summary>
		override protected SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
			    return SpcfPortabilityErrorEnum.InvocationTarget; 
			}
		}

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        public SpcfInvocationTargetException(SerializationInfo info, StreamingContext context)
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
		
		public SpcfInvocationTargetException(System.Exception e):base(e)
		{
		}
	}
}
