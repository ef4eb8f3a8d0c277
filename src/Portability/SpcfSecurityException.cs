using System;

namespace Intuit.Jalrato.Foundations.Portability {

	/// <summary>This is the exception thrown when an security error occurs.</summary>
#if !PORTABLECLIENT	
	[global::System.Serializable()]
#endif
	public class SpcfSecurityException : SpcfPortabilityModuleException	{
		private const long serialVersionUID = -6822032405953100660L;
		#region Constructors
#if !PORTABLECLIENT	
		public SpcfSecurityException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
		}

		public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info, context);
		}
#endif
		private static string sMessage;

		static SpcfSecurityException()
		{
			sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.Security.Id);
		}

		public SpcfSecurityException() : this(sMessage)	{
		}

		private SpcfPortabilityErrorEnum errorEnum;

		public SpcfSecurityException(string message, SpcfPortabilityErrorEnum errorEnum) :
			base(message) {
				this.errorEnum = errorEnum;
		}

		public SpcfSecurityException(string message) : base(message)
		{
		}

		public SpcfSecurityException(string message, Exception e) : base(message, e)
		{
		}

		public SpcfSecurityException(Exception e) : base(e)
		{
		}

		public SpcfSecurityException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId)	{
		}

		public SpcfSecurityException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId)	{
		}

		public SpcfSecurityException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId)	{
		}

		public SpcfSecurityException(Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId) {
		}
		#endregion Constructors

		protected override SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get {
				if (errorEnum != null)
					return errorEnum;
				return SpcfPortabilityErrorEnum.Security;
			}
		}
	}
}
