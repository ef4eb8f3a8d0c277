using System;

namespace Intuit.Jalrato.Foundations.Portability {
	/// <summary>This is the exception thrown when an unsupported operation is encountered</summary>
#if !PORTABLECLIENT	
	[global::System.Serializable()]
#endif
	public class SpcfUnsupportedOperationException : SpcfPortabilityModuleException 
	{
		private const long serialVersionUID = 6513079389796770340L;
		#region Constructors
#if !PORTABLECLIENT	
    public SpcfUnsupportedOperationException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
		}

		public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info, context);
		}
#endif
		private static string sMessage;

		static SpcfUnsupportedOperationException()
		{
			sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.UnsupportedOperation.Id);
		}

		public SpcfUnsupportedOperationException() : this(sMessage)
		{
		}

		public SpcfUnsupportedOperationException(string message) : base(message)
		{
		}

		public SpcfUnsupportedOperationException(string message, Exception e) : base(message, e)
		{
		}

		public SpcfUnsupportedOperationException(Exception e) : base(e)
		{
		}

		public SpcfUnsupportedOperationException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)
		{
		}

		public SpcfUnsupportedOperationException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)
		{
		}

		public SpcfUnsupportedOperationException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)
		{
		}

		public SpcfUnsupportedOperationException(Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId)
		{
		}

		#endregion Constructors

		protected override SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
				return SpcfPortabilityErrorEnum.UnsupportedOperation;
			}
		}
	}
}
