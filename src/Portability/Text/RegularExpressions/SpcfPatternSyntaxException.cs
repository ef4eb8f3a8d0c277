using System;

namespace Intuit.Jalrato.Foundations.Portability.Text.RegularExpressions {
	
	/// <summary>This is the exception thrown when a Regex pattern is not valid.</summary>
#if !PORTABLECLIENT
	[global::System.Serializable()]
#endif
	public class SpcfPatternSyntaxException : SpcfPortabilityModuleException {
		private const long serialVersionUID = 3905448606209470574L;
	#region Constructors
#if !PORTABLECLIENT
		public SpcfPatternSyntaxException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context) {
		}

		public override void GetObjectData(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) {
			base.GetObjectData(info, context);
		}
#endif
		private static string sMessage;

		static SpcfPatternSyntaxException() {
			sMessage = GetDefaultMessage(SpcfPortabilityErrorEnum.InvalidRegex.Id);
		}

		public SpcfPatternSyntaxException() : this(sMessage) {
		}

		public SpcfPatternSyntaxException(string message) : base(message) {
		}

		public SpcfPatternSyntaxException(string message, Exception e) : base(message, e)
		{
		}

		public SpcfPatternSyntaxException(Exception e) : base(e) {
		}

		public SpcfPatternSyntaxException(int applicationId, int architectureId, int moduleId) : base(sMessage, applicationId, architectureId, moduleId) {
		}

		public SpcfPatternSyntaxException(string message, int applicationId, int architectureId, int moduleId) : base(message, applicationId, architectureId, moduleId) {
		}

		public SpcfPatternSyntaxException(string message, Exception e, int applicationId, int architectureId, int moduleId) : base(message, e, applicationId, architectureId, moduleId) {
		}

		public SpcfPatternSyntaxException(Exception e, int applicationId, int architectureId, int moduleId) : base(e, applicationId, architectureId, moduleId) {
		}
	#endregion Constructors

		protected override SpcfPortabilityErrorEnum SpcfPortabilityError
		{
			get
			{
				return SpcfPortabilityErrorEnum.InvalidRegex;
			}
		}
	}
}
